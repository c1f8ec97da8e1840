// Stand-in for UNET's NetworkServer, NetworkClient, ClientScene and NetworkConnection (the engine is not available
// here): an in-process host with one remote client. Stand-in only: NetworkServer.StartHost() starts the host
// (connection 0 = the host's own client, 1 = the remote client), NetworkServer.Shutdown() stops it, and
// NetworkClient.RunAsRemoteClient(action) runs code as the remote client (no server there; its commands go to the host).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace UnityEngine.Networking
{
    public class NetworkConnection
    {
    }

    public sealed class NetworkServer
    {
        private static readonly List<NetworkConnection> s_Connections = new List<NetworkConnection>();
        private static readonly ReadOnlyCollection<NetworkConnection> s_NoConnections = new List<NetworkConnection>().AsReadOnly();
        private static bool s_Active;

        public static bool active
        {
            // Reads false while NetworkClient.RunAsRemoteClient runs, so code there sees no
            // server. In UNET this flag only tells whether the server is listening.
            get { return s_Active && NetworkClient.remote == null; }
        }

        public static bool localClientActive
        {
            get { return active; }
        }

        public static ReadOnlyCollection<NetworkConnection> connections
        {
            get { return active ? s_Connections.AsReadOnly() : s_NoConnections; }
        }

        public static void StartHost()
        {
            Shutdown();
            s_Active = true;
            s_Connections.Add(new NetworkConnection());
            s_Connections.Add(new NetworkConnection());
        }

        public static void Shutdown()
        {
            s_Active = false;
            s_Connections.Clear();
            NetworkClient.remote = null;
        }

        // A command message as the weaver's senders write it: size, type, packed hash, target net id, arguments.
        internal static void HandleMessage(byte[] message)
        {
            if (!active)
            {
                Debug.LogError("Command message received with no server running.");
                return;
            }

            var reader = new NetworkReader(message);
            var size = reader.ReadUInt16();
            var msgType = reader.ReadInt16();
            // Only command messages are accepted here, whereas UNET's server dispatches any
            // message type with a registered handler.
            if (msgType != MsgType.Command || size != message.Length - 4)
            {
                Debug.LogError("Unknown message type " + msgType + " or size " + size + ".");
                return;
            }

            var cmdHash = (int)reader.ReadPackedUInt32();
            var target = NetworkIdentity.Find(reader.ReadNetworkId());
            if (target == null)
            {
                Debug.LogWarning("Instance not found when handling Command message [" + cmdHash + "].");
                return;
            }

            NetworkBehaviour.HandleCommand(cmdHash, target, reader);
        }
    }

    public class NetworkClient
    {
        internal static NetworkConnection remote;

        public static bool active
        {
            get { return NetworkServer.active || remote != null; }
        }

        internal static NetworkConnection connection
        {
            get { return remote ?? (NetworkServer.active ? NetworkServer.connections[0] : null); }
        }

        public static void RunAsRemoteClient(Action action)
        {
            var host = NetworkServer.connections;
            if (host.Count < 2)
            {
                throw new InvalidOperationException("No host with a remote client is running.");
            }

            remote = host[1];
            try
            {
                action();
            }
            finally
            {
                remote = null;
            }
        }

        internal static void SendToServer(byte[] message)
        {
            var sender = remote;
            // Clearing remote for the call makes the host's server code see itself as active, so
            // the command runs at once as the server. UNET queues the bytes for the transport
            // instead.
            remote = null;
            try
            {
                NetworkServer.HandleMessage(message);
            }
            finally
            {
                remote = sender;
            }
        }
    }

    public class ClientScene
    {
        public static GameObject FindLocalObject(NetworkInstanceId netId)
        {
            var identity = NetworkIdentity.Find(netId);
            return identity == null ? null : identity.gameObject;
        }
    }
}
