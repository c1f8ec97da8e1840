// Stand-in for UNET's UnityEngine.Networking.NetworkBehaviour, MsgType and the [Command]/[ClientRpc] attributes
// (the engine is not available here): commands registered by hash and delivered in-process to the server's handler.
using System;
using System.Collections.Generic;

namespace UnityEngine.Networking
{
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ClientRpcAttribute : Attribute
    {
    }

    public class MsgType
    {
        public const short Command = 5;
    }

    public class NetworkBehaviour : MonoBehaviour
    {
        public delegate void CmdDelegate(NetworkBehaviour obj, NetworkReader reader);

        private static readonly Dictionary<int, KeyValuePair<Type, CmdDelegate>> s_CmdHandlers = new Dictionary<int, KeyValuePair<Type, CmdDelegate>>();

        public bool isServer
        {
            get
            {
                var identity = GetComponent<NetworkIdentity>();
                return identity != null && identity.isServer;
            }
        }

        public bool hasAuthority
        {
            get
            {
                var identity = GetComponent<NetworkIdentity>();
                return identity != null && identity.hasAuthority;
            }
        }

        protected static void RegisterCommandDelegate(Type invokeClass, int cmdHash, CmdDelegate func)
        {
            if (s_CmdHandlers.ContainsKey(cmdHash))
            {
                return;
            }

            s_CmdHandlers[cmdHash] = new KeyValuePair<Type, CmdDelegate>(invokeClass, func);
        }

        // Client side: finishes the message (fills the size slot) and hands the bytes to the server.
        protected void SendCommandInternal(NetworkWriter writer, int channelId, string cmdName)
        {
            if (!hasAuthority)
            {
                Debug.LogWarning("Trying to send command for object without authority.");
                return;
            }

            if (!NetworkClient.active)
            {
                Debug.LogError("Send command attempted with no client running [" + cmdName + "].");
                return;
            }

            // UNET sends the finished writer on channelId over the network. This stub ignores
            // channelId, and the server's handler runs synchronously inside this call.
            writer.FinishMessage();
            NetworkClient.SendToServer(writer.ToArray());
        }

        // Server side: runs the handler registered for the hash on the behaviour of that object.
        internal static void HandleCommand(int cmdHash, NetworkIdentity target, NetworkReader reader)
        {
            KeyValuePair<Type, CmdDelegate> handler;
            if (!s_CmdHandlers.TryGetValue(cmdHash, out handler))
            {
                Debug.LogError("Found no receiver for incoming command [" + cmdHash + "].");
                return;
            }

            foreach (var behaviour in target.GetComponents<NetworkBehaviour>())
            {
                if (handler.Key.IsInstanceOfType(behaviour))
                {
                    handler.Value(behaviour, reader);
                    return;
                }
            }

            Debug.LogError("Found no behaviour for incoming command [" + cmdHash + "] on " + target.name + ".");
        }

        public virtual bool OnSerialize(NetworkWriter writer, bool initialState)
        {
            return false;
        }

        public virtual void OnDeserialize(NetworkReader reader, bool initialState)
        {
        }
    }
}
