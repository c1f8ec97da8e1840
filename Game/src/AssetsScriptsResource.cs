// ChooseAndBuyPlane.cs imports this folder namespace but uses no type from it; declaring the
// namespace (even empty) is enough for its using directive to compile.
namespace Assets.Scripts.Resource
{
}
