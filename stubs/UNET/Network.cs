// Stand-in for Unity's legacy networking class UnityEngine.Network and its NetworkPlayer (the engine is not
// available here): the legacy system is never started under UNET, so it has no connected players.
namespace UnityEngine
{
    public struct NetworkPlayer
    {
    }

    public sealed class Network
    {
        private static readonly NetworkPlayer[] s_Players = new NetworkPlayer[0];

        public static NetworkPlayer[] connections
        {
            get { return (NetworkPlayer[])s_Players.Clone(); }
        }
    }
}
