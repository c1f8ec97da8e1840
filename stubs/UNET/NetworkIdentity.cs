// Stand-in for UNET's UnityEngine.Networking.NetworkIdentity and NetworkInstanceId (the engine is not available
// here): an identity takes the next net id in Awake and is found by it until destroyed.
using System.Collections.Generic;

namespace UnityEngine.Networking
{
    public struct NetworkInstanceId
    {
        private readonly uint m_Value;

        public NetworkInstanceId(uint value)
        {
            m_Value = value;
        }

        public uint Value
        {
            get { return m_Value; }
        }
    }

    public sealed class NetworkIdentity : MonoBehaviour
    {
        private static uint s_NextId;
        private static readonly Dictionary<uint, NetworkIdentity> s_Spawned = new Dictionary<uint, NetworkIdentity>();

        private NetworkInstanceId m_NetId;
        private NetworkConnection m_ClientAuthorityOwner;

        public NetworkInstanceId netId
        {
            get { return m_NetId; }
        }

        public bool isServer
        {
            get { return NetworkServer.active && m_NetId.Value != 0; }
        }

        // On the host: objects owned by the server or by the host's own connection. On the remote client: objects
        // whose authority the server gave to that client's connection.
        public bool hasAuthority
        {
            get
            {
                if (NetworkServer.active)
                {
                    return m_ClientAuthorityOwner == null || m_ClientAuthorityOwner == NetworkServer.connections[0];
                }

                return m_ClientAuthorityOwner != null && m_ClientAuthorityOwner == NetworkClient.connection;
            }
        }

        public bool AssignClientAuthority(NetworkConnection conn)
        {
            if (!NetworkServer.active || conn == null)
            {
                return false;
            }

            m_ClientAuthorityOwner = conn;
            return true;
        }

        internal static NetworkIdentity Find(NetworkInstanceId netId)
        {
            NetworkIdentity identity;
            return s_Spawned.TryGetValue(netId.Value, out identity) && identity != null ? identity : null;
        }

        private void Awake()
        {
            m_NetId = new NetworkInstanceId(++s_NextId);
            s_Spawned[m_NetId.Value] = this;
        }

        private void OnDestroy()
        {
            s_Spawned.Remove(m_NetId.Value);
        }
    }
}
