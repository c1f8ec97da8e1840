/*
 * Sends playlist requests from a client to the server as UNet commands, with one public CallCmd
 * method for each server-side Cmd method. Every sender takes the same path. It logs an error and
 * stops when no network client is active. When this object is also the server, it calls the
 * matching Cmd method directly in-process. Otherwise it writes a command message and passes it to
 * SendCommandInternal. The message holds a leading zero short, the Command message type, the
 * command's kCmd hash, this object's netId and then any string arguments in parameter order. The
 * senders share no state, and each call builds its own writer.
 */
using UnityEngine;
using UnityEngine.Networking;
using DarkTonic.MasterAudio;

namespace DarkTonic.MasterAudio.Multiplayer
{
    public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour
    {
        /// <summary>
        /// Client entry point for CmdMutePlaylist. It takes no arguments, so on a remote client the
        /// message ends right after the netId.
        /// </summary>
        public void CallCmdMutePlaylist()
        {
            // The client check runs before the server check. On a process that runs a server but
            // no client, even an isServer object gets the error and the command is never executed.
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdMutePlaylist called on server.");
                return;
            }

            // On a host, the client and the server share this object, so the command runs as a
            // plain method call with nothing sent over the network. The message below is built
            // only on a remote client.
            if (isServer)
            {
                CmdMutePlaylist();
                return;
            }

            // The writer is a local created on every call, so repeated calls never append to each
            // other's bytes.
            NetworkWriter writer = new NetworkWriter();
            // UNet messages start with a two-byte size field followed by a two-byte message type.
            // Writing a zero short first puts the type that follows at the offset the receiver
            // expects.
            writer.Write((short)0);
            // The Command message type makes the server treat the rest of the message as a command
            // call on a networked object, not as a custom message.
            writer.Write(MsgType.Command);

            // The kCmd constant tells the server which command to invoke, and it is written packed
            // so small values take fewer bytes. If another method's constant were used here, the
            // server would run that command and read these bytes as its arguments.
            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdMutePlaylist);
            // The netId tells the server which networked object the command is for, so it reaches
            // this adapter's instance and not some other object.
            writer.Write(GetComponent<NetworkIdentity>().netId);

            // Sends on channel index 0 and passes the command name along with the message. Every
            // sender in this class uses channel 0.
            SendCommandInternal(writer, 0, "CmdMutePlaylist");
        }

        /// <summary>
        /// Same pattern with one string argument. On a host the name goes straight into
        /// CmdMutePlaylistControllerByName; on a remote client it is written after the netId.
        /// </summary>
        public void CallCmdMutePlaylistControllerByName(string playlistControllerName)
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdMutePlaylistControllerByName called on server.");
                return;
            }

            if (isServer)
            {
                CmdMutePlaylistControllerByName(playlistControllerName);
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdMutePlaylistControllerByName);
            writer.Write(GetComponent<NetworkIdentity>().netId);
            // The controller name is the only payload after the netId, and the receiving side must
            // read it from this position. Nothing here checks the name before it is sent.
            writer.Write(playlistControllerName);

            SendCommandInternal(writer, 0, "CmdMutePlaylistControllerByName");
        }

        /// <summary>
        /// Sender for CmdMuteAllPlaylists with no arguments. The remote message carries only the
        /// header, the kCmdCmdMuteAllPlaylists hash and the netId.
        /// </summary>
        public void CallCmdMuteAllPlaylists()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdMuteAllPlaylists called on server.");
                return;
            }

            if (isServer)
            {
                CmdMuteAllPlaylists();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdMuteAllPlaylists);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdMuteAllPlaylists");
        }

        /// <summary>
        /// Counterpart of CallCmdMutePlaylist. The two differ only in the kCmd constant and the
        /// name string, so keeping each pair matched is what picks the right command on the server.
        /// </summary>
        public void CallCmdUnmutePlaylist()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdUnmutePlaylist called on server.");
                return;
            }

            if (isServer)
            {
                CmdUnmutePlaylist();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdUnmutePlaylist);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdUnmutePlaylist");
        }

        /// <summary>
        /// Routes one controller name to CmdUnmutePlaylistControllerByName, either by a direct call
        /// on a host or as one string written after the netId on a remote client.
        /// </summary>
        public void CallCmdUnmutePlaylistControllerByName(string playlistControllerName)
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdUnmutePlaylistControllerByName called on server.");
                return;
            }

            if (isServer)
            {
                CmdUnmutePlaylistControllerByName(playlistControllerName);
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdUnmutePlaylistControllerByName);
            writer.Write(GetComponent<NetworkIdentity>().netId);
            // Any string is written as given, including a name that matches no controller. What
            // happens to an unknown name is decided on the receiving side.
            writer.Write(playlistControllerName);

            SendCommandInternal(writer, 0, "CmdUnmutePlaylistControllerByName");
        }

        /// <summary>
        /// Sender for CmdUnmuteAllPlaylists with no arguments. A call made where no client is
        /// active only logs the error and returns.
        /// </summary>
        public void CallCmdUnmuteAllPlaylists()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdUnmuteAllPlaylists called on server.");
                return;
            }

            if (isServer)
            {
                CmdUnmuteAllPlaylists();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdUnmuteAllPlaylists);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdUnmuteAllPlaylists");
        }

        /// <summary>
        /// Requests CmdToggleMutePlaylist. No current mute state is sent, so the outcome depends
        /// only on what the receiving side does when the command arrives.
        /// </summary>
        public void CallCmdToggleMutePlaylist()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdToggleMutePlaylist called on server.");
                return;
            }

            if (isServer)
            {
                CmdToggleMutePlaylist();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdToggleMutePlaylist);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdToggleMutePlaylist");
        }

        /// <summary>
        /// Toggle request aimed at one controller by name. The name is the single argument and
        /// follows the netId in the remote message.
        /// </summary>
        public void CallCmdToggleMutePlaylistControllerByName(string playlistControllerName)
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdToggleMutePlaylistControllerByName called on server.");
                return;
            }

            if (isServer)
            {
                CmdToggleMutePlaylistControllerByName(playlistControllerName);
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdToggleMutePlaylistControllerByName);
            writer.Write(GetComponent<NetworkIdentity>().netId);
            writer.Write(playlistControllerName);

            SendCommandInternal(writer, 0, "CmdToggleMutePlaylistControllerByName");
        }

        /// <summary>
        /// Toggle request for all playlists with no arguments. On a host it runs
        /// CmdToggleMuteAllPlaylists at once rather than going through the network.
        /// </summary>
        public void CallCmdToggleMuteAllPlaylists()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdToggleMuteAllPlaylists called on server.");
                return;
            }

            if (isServer)
            {
                CmdToggleMuteAllPlaylists();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdToggleMuteAllPlaylists);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdToggleMuteAllPlaylists");
        }

        /// <summary>
        /// Sender for CmdPausePlaylist. On a remote client the message ends with the netId, since
        /// the command takes no parameters.
        /// </summary>
        public void CallCmdPausePlaylist()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdPausePlaylist called on server.");
                return;
            }

            if (isServer)
            {
                CmdPausePlaylist();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdPausePlaylist);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdPausePlaylist");
        }

        /// <summary>
        /// On a host the name goes straight into CmdPausePlaylistControllerByName. On a remote
        /// client it is written as the only argument after the netId.
        /// </summary>
        public void CallCmdPausePlaylistControllerByName(string playlistControllerName)
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdPausePlaylistControllerByName called on server.");
                return;
            }

            if (isServer)
            {
                CmdPausePlaylistControllerByName(playlistControllerName);
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdPausePlaylistControllerByName);
            writer.Write(GetComponent<NetworkIdentity>().netId);
            writer.Write(playlistControllerName);

            SendCommandInternal(writer, 0, "CmdPausePlaylistControllerByName");
        }

        /// <summary>
        /// Sender for CmdPauseAllPlaylists with no arguments, built the same way as the other
        /// argument-free senders.
        /// </summary>
        public void CallCmdPauseAllPlaylists()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdPauseAllPlaylists called on server.");
                return;
            }

            if (isServer)
            {
                CmdPauseAllPlaylists();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdPauseAllPlaylists);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdPauseAllPlaylists");
        }

        /// <summary>
        /// Requests CmdUnpausePlaylist. Its kCmd constant must stay distinct from the pause
        /// constant, or the server would run the wrong one of the pair.
        /// </summary>
        public void CallCmdUnpausePlaylist()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdUnpausePlaylist called on server.");
                return;
            }

            if (isServer)
            {
                CmdUnpausePlaylist();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdUnpausePlaylist);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdUnpausePlaylist");
        }

        /// <summary>
        /// Unpause request for one controller by name, written after the netId when sent from a
        /// remote client.
        /// </summary>
        public void CallCmdUnpausePlaylistControllerByName(string playlistControllerName)
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdUnpausePlaylistControllerByName called on server.");
                return;
            }

            if (isServer)
            {
                CmdUnpausePlaylistControllerByName(playlistControllerName);
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdUnpausePlaylistControllerByName);
            writer.Write(GetComponent<NetworkIdentity>().netId);
            // This is the only argument. Writing a second value here would shift what the
            // receiving side reads for any later field.
            writer.Write(playlistControllerName);

            SendCommandInternal(writer, 0, "CmdUnpausePlaylistControllerByName");
        }

        /// <summary>
        /// Sender for CmdUnpauseAllPlaylists with no arguments. Like every sender here, it does
        /// nothing beyond the error log when no client is active.
        /// </summary>
        public void CallCmdUnpauseAllPlaylists()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdUnpauseAllPlaylists called on server.");
                return;
            }

            if (isServer)
            {
                CmdUnpauseAllPlaylists();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdUnpauseAllPlaylists);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdUnpauseAllPlaylists");
        }

        /// <summary>
        /// Requests CmdStopPlaylist. The message is the fixed header, the hash and the netId, with
        /// nothing after them.
        /// </summary>
        public void CallCmdStopPlaylist()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdStopPlaylist called on server.");
                return;
            }

            if (isServer)
            {
                CmdStopPlaylist();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdStopPlaylist);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdStopPlaylist");
        }

        /// <summary>
        /// Stop request for one controller by name, with the name as the single argument after the
        /// netId.
        /// </summary>
        public void CallCmdStopPlaylistControllerByName(string playlistControllerName)
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdStopPlaylistControllerByName called on server.");
                return;
            }

            if (isServer)
            {
                CmdStopPlaylistControllerByName(playlistControllerName);
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdStopPlaylistControllerByName);
            writer.Write(GetComponent<NetworkIdentity>().netId);
            writer.Write(playlistControllerName);

            SendCommandInternal(writer, 0, "CmdStopPlaylistControllerByName");
        }

        /// <summary>
        /// Sender for CmdStopAllPlaylists with no arguments. On a host the call completes
        /// synchronously inside this method.
        /// </summary>
        public void CallCmdStopAllPlaylists()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdStopAllPlaylists called on server.");
                return;
            }

            if (isServer)
            {
                CmdStopAllPlaylists();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdStopAllPlaylists);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdStopAllPlaylists");
        }

        /// <summary>
        /// Requests CmdTriggerNextPlaylistClip. No clip is named, so the choice of the next clip is
        /// left entirely to the receiving side.
        /// </summary>
        public void CallCmdTriggerNextPlaylistClip()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdTriggerNextPlaylistClip called on server.");
                return;
            }

            if (isServer)
            {
                CmdTriggerNextPlaylistClip();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdTriggerNextPlaylistClip);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdTriggerNextPlaylistClip");
        }

        /// <summary>
        /// Sends the controller name for CmdTriggerNextClipInPlaylistControllerByName. The constant
        /// and the name string both follow this command's own naming and must match each other.
        /// </summary>
        public void CallCmdTriggerNextClipInPlaylistControllerByName(string playlistControllerName)
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdTriggerNextClipInPlaylistControllerByName called on server.");
                return;
            }

            if (isServer)
            {
                CmdTriggerNextClipInPlaylistControllerByName(playlistControllerName);
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdTriggerNextClipInPlaylistControllerByName);
            writer.Write(GetComponent<NetworkIdentity>().netId);
            writer.Write(playlistControllerName);

            SendCommandInternal(writer, 0, "CmdTriggerNextClipInPlaylistControllerByName");
        }

        /// <summary>
        /// Sender for CmdTriggerNextClipAllPlaylists with no arguments.
        /// </summary>
        public void CallCmdTriggerNextClipAllPlaylists()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdTriggerNextClipAllPlaylists called on server.");
                return;
            }

            if (isServer)
            {
                CmdTriggerNextClipAllPlaylists();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdTriggerNextClipAllPlaylists);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdTriggerNextClipAllPlaylists");
        }

        /// <summary>
        /// Requests CmdTriggerRandomPlaylistClip. No seed or clip is sent, so any random choice is
        /// made where the command runs: locally on a host, on the server otherwise.
        /// </summary>
        public void CallCmdTriggerRandomPlaylistClip()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdTriggerRandomPlaylistClip called on server.");
                return;
            }

            if (isServer)
            {
                CmdTriggerRandomPlaylistClip();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdTriggerRandomPlaylistClip);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdTriggerRandomPlaylistClip");
        }

        /// <summary>
        /// Random-clip request for one controller by name, with the name written after the netId.
        /// </summary>
        public void CallCmdTriggerRandomClipInPlaylistControllerByName(string playlistControllerName)
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdTriggerRandomClipInPlaylistControllerByName called on server.");
                return;
            }

            if (isServer)
            {
                CmdTriggerRandomClipInPlaylistControllerByName(playlistControllerName);
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdTriggerRandomClipInPlaylistControllerByName);
            writer.Write(GetComponent<NetworkIdentity>().netId);
            writer.Write(playlistControllerName);

            SendCommandInternal(writer, 0, "CmdTriggerRandomClipInPlaylistControllerByName");
        }

        /// <summary>
        /// Sender for CmdTriggerRandomClipAllPlaylists with no arguments. It is built like the
        /// other argument-free senders but uses its own kCmd constant.
        /// </summary>
        public void CallCmdTriggerRandomClipAllPlaylists()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdTriggerRandomClipAllPlaylists called on server.");
                return;
            }

            if (isServer)
            {
                CmdTriggerRandomClipAllPlaylists();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdTriggerRandomClipAllPlaylists);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdTriggerRandomClipAllPlaylists");
        }

        /// <summary>
        /// Requests CmdRestartPlaylist. There are no arguments, so the remote message ends with the
        /// netId.
        /// </summary>
        public void CallCmdRestartPlaylist()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdRestartPlaylist called on server.");
                return;
            }

            if (isServer)
            {
                CmdRestartPlaylist();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdRestartPlaylist);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdRestartPlaylist");
        }

        /// <summary>
        /// Restart request for one controller by name. On a host the string is passed straight to
        /// CmdRestartPlaylistControllerByName.
        /// </summary>
        public void CallCmdRestartPlaylistControllerByName(string playlistControllerName)
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdRestartPlaylistControllerByName called on server.");
                return;
            }

            if (isServer)
            {
                CmdRestartPlaylistControllerByName(playlistControllerName);
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdRestartPlaylistControllerByName);
            writer.Write(GetComponent<NetworkIdentity>().netId);
            writer.Write(playlistControllerName);

            SendCommandInternal(writer, 0, "CmdRestartPlaylistControllerByName");
        }

        /// <summary>
        /// Sender for CmdRestartAllPlaylists with no arguments.
        /// </summary>
        public void CallCmdRestartAllPlaylists()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdRestartAllPlaylists called on server.");
                return;
            }

            if (isServer)
            {
                CmdRestartAllPlaylists();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdRestartAllPlaylists);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdRestartAllPlaylists");
        }

        /// <summary>
        /// Sends one playlist name to CmdStartPlaylist. Unlike the controller senders, this
        /// argument names a playlist, not a controller.
        /// </summary>
        public void CallCmdStartPlaylist(string playlistName)
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdStartPlaylist called on server.");
                return;
            }

            if (isServer)
            {
                CmdStartPlaylist(playlistName);
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdStartPlaylist);
            writer.Write(GetComponent<NetworkIdentity>().netId);
            // The playlist name is the only payload after the netId.
            writer.Write(playlistName);

            SendCommandInternal(writer, 0, "CmdStartPlaylist");
        }

        /// <summary>
        /// Sends two strings to CmdStartPlaylistInPlaylistControllerByName. The host call and the
        /// remote message use the same order: controller name first, then playlist name.
        /// </summary>
        public void CallCmdStartPlaylistInPlaylistControllerByName(string playlistControllerName, string playlistName)
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdStartPlaylistInPlaylistControllerByName called on server.");
                return;
            }

            if (isServer)
            {
                CmdStartPlaylistInPlaylistControllerByName(playlistControllerName, playlistName);
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdStartPlaylistInPlaylistControllerByName);
            writer.Write(GetComponent<NetworkIdentity>().netId);
            // The controller name is written before the playlist name. Both are strings, so
            // swapping these two writes would still parse but would hand the server the values in
            // each other's places.
            writer.Write(playlistControllerName);
            writer.Write(playlistName);

            SendCommandInternal(writer, 0, "CmdStartPlaylistInPlaylistControllerByName");
        }

        /// <summary>
        /// Requests CmdStopLoopingAllCurrentSongs with no arguments.
        /// </summary>
        public void CallCmdStopLoopingAllCurrentSongs()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdStopLoopingAllCurrentSongs called on server.");
                return;
            }

            if (isServer)
            {
                CmdStopLoopingAllCurrentSongs();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdStopLoopingAllCurrentSongs);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdStopLoopingAllCurrentSongs");
        }

        /// <summary>
        /// Sender for CmdStopLoopingCurrentSong with no arguments. The remote message carries only
        /// the hash and the netId after the header.
        /// </summary>
        public void CallCmdStopLoopingCurrentSong()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdStopLoopingCurrentSong called on server.");
                return;
            }

            if (isServer)
            {
                CmdStopLoopingCurrentSong();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdStopLoopingCurrentSong);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdStopLoopingCurrentSong");
        }

        /// <summary>
        /// Stop-looping request for one controller by name, with the name written after the netId.
        /// </summary>
        public void CallCmdStopLoopingCurrentSongInPlaylistControllerByName(string playlistControllerName)
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdStopLoopingCurrentSongInPlaylistControllerByName called on server.");
                return;
            }

            if (isServer)
            {
                CmdStopLoopingCurrentSongInPlaylistControllerByName(playlistControllerName);
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdStopLoopingCurrentSongInPlaylistControllerByName);
            writer.Write(GetComponent<NetworkIdentity>().netId);
            writer.Write(playlistControllerName);

            SendCommandInternal(writer, 0, "CmdStopLoopingCurrentSongInPlaylistControllerByName");
        }

        /// <summary>
        /// Sends one clip name to CmdQueuePlaylistClip. On a host the clip name is passed directly;
        /// on a remote client it is written after the netId.
        /// </summary>
        public void CallCmdQueuePlaylistClip(string clipName)
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdQueuePlaylistClip called on server.");
                return;
            }

            if (isServer)
            {
                CmdQueuePlaylistClip(clipName);
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdQueuePlaylistClip);
            writer.Write(GetComponent<NetworkIdentity>().netId);
            writer.Write(clipName);

            SendCommandInternal(writer, 0, "CmdQueuePlaylistClip");
        }

        /// <summary>
        /// Sends two strings to CmdQueueClipInPlaylistControllerByName, with the controller name
        /// first and the clip name second, in both the host call and the serialized message.
        /// </summary>
        public void CallCmdQueueClipInPlaylistControllerByName(string playlistControllerName, string clipName)
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdQueueClipInPlaylistControllerByName called on server.");
                return;
            }

            if (isServer)
            {
                CmdQueueClipInPlaylistControllerByName(playlistControllerName, clipName);
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdQueueClipInPlaylistControllerByName);
            writer.Write(GetComponent<NetworkIdentity>().netId);
            // The write order must follow the parameter order, because the receiving side reads
            // the two strings back by position and has no field names to go by.
            writer.Write(playlistControllerName);
            writer.Write(clipName);

            SendCommandInternal(writer, 0, "CmdQueueClipInPlaylistControllerByName");
        }

        /// <summary>
        /// Requests CmdStopPlaylistAfterCurrentSong with no arguments.
        /// </summary>
        public void CallCmdStopPlaylistAfterCurrentSong()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdStopPlaylistAfterCurrentSong called on server.");
                return;
            }

            if (isServer)
            {
                CmdStopPlaylistAfterCurrentSong();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdStopPlaylistAfterCurrentSong);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdStopPlaylistAfterCurrentSong");
        }

        /// <summary>
        /// Stop-after-current-song request for one controller by name, with the name as the single
        /// argument.
        /// </summary>
        public void CallCmdStopPlaylistAfterCurrentSongInPlaylistControllerByName(string playlistControllerName)
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdStopPlaylistAfterCurrentSongInPlaylistControllerByName called on server.");
                return;
            }

            if (isServer)
            {
                CmdStopPlaylistAfterCurrentSongInPlaylistControllerByName(playlistControllerName);
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdStopPlaylistAfterCurrentSongInPlaylistControllerByName);
            writer.Write(GetComponent<NetworkIdentity>().netId);
            writer.Write(playlistControllerName);

            SendCommandInternal(writer, 0, "CmdStopPlaylistAfterCurrentSongInPlaylistControllerByName");
        }

        /// <summary>
        /// Sender for CmdStopAllPlaylistsAfterCurrentSongs with no arguments, using the same guard
        /// order and message layout as the rest.
        /// </summary>
        public void CallCmdStopAllPlaylistsAfterCurrentSongs()
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdStopAllPlaylistsAfterCurrentSongs called on server.");
                return;
            }

            if (isServer)
            {
                CmdStopAllPlaylistsAfterCurrentSongs();
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdStopAllPlaylistsAfterCurrentSongs);
            writer.Write(GetComponent<NetworkIdentity>().netId);

            SendCommandInternal(writer, 0, "CmdStopAllPlaylistsAfterCurrentSongs");
        }

        /// <summary>
        /// Sends one clip name to CmdTriggerPlaylistClip. Like CallCmdQueuePlaylistClip, it carries
        /// a clip name and not a controller name, and it names no controller.
        /// </summary>
        public void CallCmdTriggerPlaylistClip(string clipName)
        {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdTriggerPlaylistClip called on server.");
                return;
            }

            if (isServer)
            {
                CmdTriggerPlaylistClip(clipName);
                return;
            }

            NetworkWriter writer = new NetworkWriter();
            writer.Write((short)0);
            writer.Write(MsgType.Command);

            writer.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdTriggerPlaylistClip);
            writer.Write(GetComponent<NetworkIdentity>().netId);
            // The clip name follows the netId as the only argument.
            writer.Write(clipName);

            SendCommandInternal(writer, 0, "CmdTriggerPlaylistClip");
        }
    }
}
