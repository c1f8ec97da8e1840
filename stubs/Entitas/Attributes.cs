// Stand-in for the Entitas code-generator attributes (not available here): metadata only, no run-time effect.
using System;

namespace Entitas.CodeGeneration.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public class UniqueAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class PostConstructorAttribute : Attribute
    {
    }
}
