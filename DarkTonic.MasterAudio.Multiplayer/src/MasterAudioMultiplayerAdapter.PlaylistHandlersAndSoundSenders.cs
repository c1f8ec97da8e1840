/*
 * Relays MasterAudio playlist, custom event and sound commands over Unity's networking layer, in
 * two directions. The static InvokeCmd handlers run where a server is active. Each casts the
 * target NetworkBehaviour to this adapter, reads its arguments from the NetworkReader in parameter
 * order and calls the matching Cmd method. The CallCmd senders run on a client: a host calls its
 * Cmd method directly, while a remote client writes a header, this object's netId and the
 * arguments into a NetworkWriter and passes it to SendCommandInternal. For every command, the
 * order in which the sender writes fields must match the order in which the handler reads them.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.Networking;

namespace DarkTonic.MasterAudio.Multiplayer {
    [RequireComponent(typeof(NetworkIdentity))]
    public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour {
        /// <summary>
        /// Handlers are static with a (NetworkBehaviour, NetworkReader) shape, so one method serves
        /// every adapter instance; obj is the instance the incoming command addresses. The cast
        /// throws InvalidCastException if obj is another NetworkBehaviour type. Commands without
        /// parameters, like this one, read nothing from the reader.
        /// </summary>
        protected static void InvokeCmdCmdUnpausePlaylist(NetworkBehaviour obj, NetworkReader reader) {
            // When no server is active in this process, the handler only logs an error and
            // returns, so the Cmd method never runs. Every handler in this file opens with the
            // same guard.
            if (!NetworkServer.active) { Debug.LogError("Command CmdUnpausePlaylist called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdUnpausePlaylist();
        }
        /// <summary>
        /// One string is read and passed as the controller name. The reader must hold exactly what
        /// the sender wrote, because an extra or missing read would shift every later field.
        /// </summary>
        protected static void InvokeCmdCmdUnpausePlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdUnpausePlaylistControllerByName called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdUnpausePlaylistControllerByName(reader.ReadString());
        }
        /// <summary>
        /// The "All" variants carry no payload after the header, so there is nothing to read and
        /// the call goes straight through.
        /// </summary>
        protected static void InvokeCmdCmdUnpauseAllPlaylists(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdUnpauseAllPlaylists called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdUnpauseAllPlaylists();
        }
        protected static void InvokeCmdCmdStopPlaylist(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdStopPlaylist called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdStopPlaylist();
        }
        /// <summary>
        /// Like the other ByName handlers, this reads a single string, which becomes the controller
        /// name.
        /// </summary>
        protected static void InvokeCmdCmdStopPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdStopPlaylistControllerByName called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdStopPlaylistControllerByName(reader.ReadString());
        }
        protected static void InvokeCmdCmdStopAllPlaylists(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdStopAllPlaylists called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdStopAllPlaylists();
        }
        /// <summary>
        /// Parameterless, like CmdTriggerNextPlaylistClip's sibling handlers that skip the
        /// controller name; nothing is consumed from the reader.
        /// </summary>
        protected static void InvokeCmdCmdTriggerNextPlaylistClip(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdTriggerNextPlaylistClip called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdTriggerNextPlaylistClip();
        }
        protected static void InvokeCmdCmdTriggerNextClipInPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdTriggerNextClipInPlaylistControllerByName called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdTriggerNextClipInPlaylistControllerByName(reader.ReadString());
        }
        protected static void InvokeCmdCmdTriggerNextClipAllPlaylists(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdTriggerNextClipAllPlaylists called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdTriggerNextClipAllPlaylists();
        }
        /// <summary>
        /// Any choice of a random clip happens inside the Cmd method on the server, not in this
        /// handler; the handler only dispatches.
        /// </summary>
        protected static void InvokeCmdCmdTriggerRandomPlaylistClip(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdTriggerRandomPlaylistClip called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdTriggerRandomPlaylistClip();
        }
        protected static void InvokeCmdCmdTriggerRandomClipInPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdTriggerRandomClipInPlaylistControllerByName called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdTriggerRandomClipInPlaylistControllerByName(reader.ReadString());
        }
        protected static void InvokeCmdCmdTriggerRandomClipAllPlaylists(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdTriggerRandomClipAllPlaylists called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdTriggerRandomClipAllPlaylists();
        }
        /// <summary>
        /// Restart follows the same three-way split as stop, unpause and trigger: default
        /// controller, named controller, or all controllers.
        /// </summary>
        protected static void InvokeCmdCmdRestartPlaylist(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdRestartPlaylist called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdRestartPlaylist();
        }
        protected static void InvokeCmdCmdRestartPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdRestartPlaylistControllerByName called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdRestartPlaylistControllerByName(reader.ReadString());
        }
        protected static void InvokeCmdCmdRestartAllPlaylists(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdRestartAllPlaylists called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdRestartAllPlaylists();
        }
        /// <summary>
        /// Unlike the parameterless default-controller handlers above, starting a playlist carries
        /// one string, read here and passed as the single argument.
        /// </summary>
        protected static void InvokeCmdCmdStartPlaylist(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdStartPlaylist called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdStartPlaylist(reader.ReadString());
        }
        /// <summary>
        /// C# evaluates arguments left to right, so the first ReadString fills the first parameter
        /// and the second fills the second. For a stream holding "A" then "B", the call receives
        /// ("A", "B"). Reordering these parameters without changing the sender would silently swap
        /// the two names.
        /// </summary>
        protected static void InvokeCmdCmdStartPlaylistInPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdStartPlaylistInPlaylistControllerByName called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdStartPlaylistInPlaylistControllerByName(reader.ReadString(), reader.ReadString());
        }
        protected static void InvokeCmdCmdStopLoopingAllCurrentSongs(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdStopLoopingAllCurrentSongs called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdStopLoopingAllCurrentSongs();
        }
        /// <summary>
        /// Parameterless: it affects only the default target, so nothing is read.
        /// </summary>
        protected static void InvokeCmdCmdStopLoopingCurrentSong(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdStopLoopingCurrentSong called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdStopLoopingCurrentSong();
        }
        protected static void InvokeCmdCmdStopLoopingCurrentSongInPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdStopLoopingCurrentSongInPlaylistControllerByName called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdStopLoopingCurrentSongInPlaylistControllerByName(reader.ReadString());
        }
        /// <summary>
        /// The single string read here is the only argument passed to CmdQueuePlaylistClip.
        /// </summary>
        protected static void InvokeCmdCmdQueuePlaylistClip(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdQueuePlaylistClip called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdQueuePlaylistClip(reader.ReadString());
        }
        /// <summary>
        /// Two strings are read in parameter order; the same left-to-right rule as the start
        /// handler decides which value lands in which parameter.
        /// </summary>
        protected static void InvokeCmdCmdQueueClipInPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdQueueClipInPlaylistControllerByName called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdQueueClipInPlaylistControllerByName(reader.ReadString(), reader.ReadString());
        }
        protected static void InvokeCmdCmdStopPlaylistAfterCurrentSong(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdStopPlaylistAfterCurrentSong called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdStopPlaylistAfterCurrentSong();
        }
        /// <summary>
        /// Reads one string as the controller name, unlike the parameterless variant just above it.
        /// </summary>
        protected static void InvokeCmdCmdStopPlaylistAfterCurrentSongInPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdStopPlaylistAfterCurrentSongInPlaylistControllerByName called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdStopPlaylistAfterCurrentSongInPlaylistControllerByName(reader.ReadString());
        }
        protected static void InvokeCmdCmdStopAllPlaylistsAfterCurrentSongs(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdStopAllPlaylistsAfterCurrentSongs called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdStopAllPlaylistsAfterCurrentSongs();
        }
        /// <summary>
        /// One string is read and handed to CmdTriggerPlaylistClip as its only argument.
        /// </summary>
        protected static void InvokeCmdCmdTriggerPlaylistClip(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdTriggerPlaylistClip called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdTriggerPlaylistClip(reader.ReadString());
        }
        protected static void InvokeCmdCmdTriggerClipInPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdTriggerClipInPlaylistControllerByName called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdTriggerClipInPlaylistControllerByName(reader.ReadString(), reader.ReadString());
        }
        /// <summary>
        /// A string followed by a boolean. The boolean comes after the variable-length string, so
        /// it can only be reached once the string has been read in full.
        /// </summary>
        protected static void InvokeCmdCmdChangePlaylistByName(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdChangePlaylistByName called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdChangePlaylistByName(reader.ReadString(), reader.ReadBoolean());
        }
        /// <summary>
        /// Three reads in parameter order: two strings, then a boolean. Reading the boolean earlier
        /// would misinterpret bytes of the strings.
        /// </summary>
        protected static void InvokeCmdCmdChangePlaylistInPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdChangePlaylistInPlaylistControllerByName called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdChangePlaylistInPlaylistControllerByName(reader.ReadString(), reader.ReadString(), reader.ReadBoolean());
        }
        /// <summary>
        /// Both values are Singles, so a sender that wrote them in the opposite order would still
        /// parse without error. The two numbers would just arrive in each other's parameters; for
        /// example, a sent (0.5, 2) read as (2, 0.5).
        /// </summary>
        protected static void InvokeCmdCmdFadePlaylistToVolume(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdFadePlaylistToVolume called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdFadePlaylistToVolume(reader.ReadSingle(), reader.ReadSingle());
        }
        /// <summary>
        /// The controller name is read first and the two floats after it, matching the Cmd method's
        /// parameter order.
        /// </summary>
        protected static void InvokeCmdCmdFadePlaylistToVolumeInPlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdFadePlaylistToVolumeInPlaylistControllerByName called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdFadePlaylistToVolumeInPlaylistControllerByName(reader.ReadString(), reader.ReadSingle(), reader.ReadSingle());
        }
        protected static void InvokeCmdCmdFadeAllPlaylistsToVolume(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdFadeAllPlaylistsToVolume called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdFadeAllPlaylistsToVolume(reader.ReadSingle(), reader.ReadSingle());
        }
        /// <summary>
        /// Reads one string and passes it to CmdDeletePlaylist.
        /// </summary>
        protected static void InvokeCmdCmdDeletePlaylist(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdDeletePlaylist called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdDeletePlaylist(reader.ReadString());
        }
        /// <summary>
        /// ReadPackedUInt32 decodes a variable-length unsigned integer, so the sender must write
        /// this field with WritePackedUInt32. A plain four-byte write would be misread and would
        /// throw off the trailing string.
        /// </summary>
        protected static void InvokeCmdCmdFireCustomEvent(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) { Debug.LogError("Command CmdFireCustomEvent called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdFireCustomEvent(reader.ReadString(), reader.ReadPackedUInt32(), reader.ReadString());
        }
        protected static void InvokeCmdCmdCreateCustomEvent(NetworkBehaviour obj, NetworkReader reader) {
            // The two enum fields arrive as 32-bit integers and are cast back. A C# enum cast
            // accepts any integer, so no range check happens here. The packed unsigned value is
            // cast to int in an unchecked context, so 4294967295 would become -1.
            if (!NetworkServer.active) { Debug.LogError("Command CmdCreateCustomEvent called on client."); return; }
            ((MasterAudioMultiplayerAdapter)obj).CmdCreateCustomEvent(reader.ReadString(), (MasterAudio.CustomEventReceiveMode)reader.ReadInt32(), reader.ReadSingle(), (MasterAudio.EventReceiveFilter)reader.ReadInt32(), (int)reader.ReadPackedUInt32(), reader.ReadString(), reader.ReadBoolean());
        }
        /// <summary>
        /// Senders are instance methods on the adapter. The six arguments go onto the wire in
        /// declaration order, after a fixed header, and the server side must read them back in that
        /// order.
        /// </summary>
        public void CallCmdPlaySound(string sType, float volPercentage, bool useSpecificPitch, float pitch, float delaySoundTime, string variationName) {
            // NetworkClient.active is false when no client runs in this process. The call then
            // logs and returns, so no sound is played or sent.
            if (!NetworkClient.active) { Debug.LogError("Command function CmdPlaySound called on server."); return; }

            // On a host the server is local, so the Cmd method runs directly and no message is
            // built. This also skips SendCommandInternal for the host's own calls.
            if (isServer) {
                CmdPlaySound(sType, volPercentage, useSpecificPitch, pitch, delaySoundTime, variationName);
                return;
            }

            // Each call uses a fresh writer that holds the whole message, header included.
            NetworkWriter networkWriter = new NetworkWriter();
            // The header order is fixed: a zero short, then the Command message type, then the
            // command's id constant, then this object's netId. The arguments follow only after
            // these four fields.
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            // The per-command constant is written packed. It is the field that tells the two
            // commands with identical payloads (play at transform and follow transform) apart.
            networkWriter.WritePackedUInt32((uint)kCmdCmdPlaySound);
            // netId names the networked object whose adapter should run the command.
            // NetworkIdentity is present because the class's RequireComponent attribute adds one
            // alongside it.
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(sType);
            networkWriter.Write(volPercentage);
            networkWriter.Write(useSpecificPitch);
            networkWriter.Write(pitch);
            networkWriter.Write(delaySoundTime);
            networkWriter.Write(variationName);
            // Every sender passes channel id 0 and the command name along with the filled writer.
            SendCommandInternal(networkWriter, 0, "CmdPlaySound");
        }

        /// <summary>
        /// This is the same pattern as CallCmdPlaySound, with a Vector3 position inserted right
        /// after the group name.
        /// </summary>
        public void CallCmdPlaySoundAtVector3(string sType, Vector3 sourcePosition, float volPercentage, bool useSpecificPitch, float pitch, float delaySoundTime, string variationName) {
            if (!NetworkClient.active) { Debug.LogError("Command function CmdPlaySoundAtVector3 called on server."); return; }

            if (isServer) {
                CmdPlaySoundAtVector3(sType, sourcePosition, volPercentage, useSpecificPitch, pitch, delaySoundTime, variationName);
                return;
            }

            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdPlaySoundAtVector3);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(sType);
            // NetworkWriter writes the Vector3 as its three float components, so the matching read
            // must take a Vector3 at this exact position.
            networkWriter.Write(sourcePosition);
            networkWriter.Write(volPercentage);
            networkWriter.Write(useSpecificPitch);
            networkWriter.Write(pitch);
            networkWriter.Write(delaySoundTime);
            networkWriter.Write(variationName);
            SendCommandInternal(networkWriter, 0, "CmdPlaySoundAtVector3");
        }

        /// <summary>
        /// The two extra arguments, sourceViewId and transformPath, are written between the group
        /// name and the volume. The id uses the packed encoding.
        /// </summary>
        public void CallCmdPlaySoundAtTransform(string sType, uint sourceViewId, string transformPath, float volPercentage, bool useSpecificPitch, float pitch, float delaySoundTime, string variationName) {
            if (!NetworkClient.active) { Debug.LogError("Command function CmdPlaySoundAtTransform called on server."); return; }

            if (isServer) {
                CmdPlaySoundAtTransform(sType, sourceViewId, transformPath, volPercentage, useSpecificPitch, pitch, delaySoundTime, variationName);
                return;
            }

            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdPlaySoundAtTransform);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(sType);
            // Packed writes must be matched by packed reads. Writing sourceViewId with the plain
            // uint overload would change its byte layout and shift every later field.
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            networkWriter.Write(volPercentage);
            networkWriter.Write(useSpecificPitch);
            networkWriter.Write(pitch);
            networkWriter.Write(delaySoundTime);
            networkWriter.Write(variationName);
            SendCommandInternal(networkWriter, 0, "CmdPlaySoundAtTransform");
        }

        /// <summary>
        /// The wire layout matches CallCmdPlaySoundAtTransform field for field. Only the command id
        /// at the head of the message and the Cmd method differ.
        /// </summary>
        public void CallCmdPlaySoundFollowTransform(string sType, uint sourceViewId, string transformPath, float volPercentage, bool useSpecificPitch, float pitch, float delaySoundTime, string variationName) {
            if (!NetworkClient.active) { Debug.LogError("Command function CmdPlaySoundFollowTransform called on server."); return; }

            if (isServer) {
                CmdPlaySoundFollowTransform(sType, sourceViewId, transformPath, volPercentage, useSpecificPitch, pitch, delaySoundTime, variationName);
                return;
            }

            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            // The command id written here is the one field that separates this message from the
            // play-at-transform message.
            networkWriter.WritePackedUInt32((uint)kCmdCmdPlaySoundFollowTransform);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(sType);
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            networkWriter.Write(volPercentage);
            networkWriter.Write(useSpecificPitch);
            networkWriter.Write(pitch);
            networkWriter.Write(delaySoundTime);
            networkWriter.Write(variationName);
            SendCommandInternal(networkWriter, 0, "CmdPlaySoundFollowTransform");
        }

        /// <summary>
        /// There is no group name here, so the payload is just the packed id and the path.
        /// </summary>
        public void CallCmdStopAllSoundsOfTransform(uint sourceViewId, string transformPath) {
            if (!NetworkClient.active) { Debug.LogError("Command function CmdStopAllSoundsOfTransform called on server."); return; }

            if (isServer) {
                CmdStopAllSoundsOfTransform(sourceViewId, transformPath);
                return;
            }

            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdStopAllSoundsOfTransform);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            // The id comes straight after netId because this command has no leading group string.
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            SendCommandInternal(networkWriter, 0, "CmdStopAllSoundsOfTransform");
        }

        /// <summary>
        /// Stop, pause and unpause for one group on a transform share this layout: group name,
        /// packed id, path. Only the command id differs between them.
        /// </summary>
        public void CallCmdStopSoundGroupOfTransform(string sType, uint sourceViewId, string transformPath) {
            if (!NetworkClient.active) { Debug.LogError("Command function CmdStopSoundGroupOfTransform called on server."); return; }

            if (isServer) {
                CmdStopSoundGroupOfTransform(sType, sourceViewId, transformPath);
                return;
            }

            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdStopSoundGroupOfTransform);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(sType);
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            SendCommandInternal(networkWriter, 0, "CmdStopSoundGroupOfTransform");
        }

        /// <summary>
        /// The layout matches CallCmdStopAllSoundsOfTransform: a packed id, then the path, with no
        /// group name.
        /// </summary>
        public void CallCmdPauseAllSoundsOfTransform(uint sourceViewId, string transformPath) {
            if (!NetworkClient.active) { Debug.LogError("Command function CmdPauseAllSoundsOfTransform called on server."); return; }

            if (isServer) {
                CmdPauseAllSoundsOfTransform(sourceViewId, transformPath);
                return;
            }

            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdPauseAllSoundsOfTransform);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            SendCommandInternal(networkWriter, 0, "CmdPauseAllSoundsOfTransform");
        }

        /// <summary>
        /// The layout matches the stop-group sender; on a host the call still short-circuits to the
        /// local Cmd method.
        /// </summary>
        public void CallCmdPauseSoundGroupOfTransform(string sType, uint sourceViewId, string transformPath) {
            if (!NetworkClient.active) { Debug.LogError("Command function CmdPauseSoundGroupOfTransform called on server."); return; }

            if (isServer) {
                CmdPauseSoundGroupOfTransform(sType, sourceViewId, transformPath);
                return;
            }

            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdPauseSoundGroupOfTransform);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(sType);
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            SendCommandInternal(networkWriter, 0, "CmdPauseSoundGroupOfTransform");
        }

        /// <summary>
        /// This mirrors the pause-all sender with a different command id, so both reach the server
        /// with the same two fields.
        /// </summary>
        public void CallCmdUnpauseAllSoundsOfTransform(uint sourceViewId, string transformPath) {
            if (!NetworkClient.active) { Debug.LogError("Command function CmdUnpauseAllSoundsOfTransform called on server."); return; }

            if (isServer) {
                CmdUnpauseAllSoundsOfTransform(sourceViewId, transformPath);
                return;
            }

            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdUnpauseAllSoundsOfTransform);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            SendCommandInternal(networkWriter, 0, "CmdUnpauseAllSoundsOfTransform");
        }

        /// <summary>
        /// Group name, packed id and path, written in the same order as the pause and stop group
        /// senders.
        /// </summary>
        public void CallCmdUnpauseSoundGroupOfTransform(string sType, uint sourceViewId, string transformPath) {
            if (!NetworkClient.active) { Debug.LogError("Command function CmdUnpauseSoundGroupOfTransform called on server."); return; }

            if (isServer) {
                CmdUnpauseSoundGroupOfTransform(sType, sourceViewId, transformPath);
                return;
            }

            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdUnpauseSoundGroupOfTransform);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(sType);
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            SendCommandInternal(networkWriter, 0, "CmdUnpauseSoundGroupOfTransform");
        }

        /// <summary>
        /// fadeTime is appended after the path, which makes this the only transform sender here
        /// whose payload ends with a float.
        /// </summary>
        public void CallCmdFadeOutSoundGroupOfTransform(string sType, uint sourceViewId, string transformPath, float fadeTime) {
            if (!NetworkClient.active) { Debug.LogError("Command function CmdFadeOutSoundGroupOfTransform called on server."); return; }

            if (isServer) {
                CmdFadeOutSoundGroupOfTransform(sType, sourceViewId, transformPath, fadeTime);
                return;
            }

            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdFadeOutSoundGroupOfTransform);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(sType);
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            // The float goes last, so the handler must read it only after the group name, the
            // packed id and the path.
            networkWriter.Write(fadeTime);
            SendCommandInternal(networkWriter, 0, "CmdFadeOutSoundGroupOfTransform");
        }

        /// <summary>
        /// This has the smallest payload of the senders: the group name alone follows the header.
        /// </summary>
        public void CallCmdStopAllOfSound(string sType) {
            if (!NetworkClient.active) { Debug.LogError("Command function CmdStopAllOfSound called on server."); return; }

            if (isServer) {
                CmdStopAllOfSound(sType);
                return;
            }

            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdStopAllOfSound);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(sType);
            SendCommandInternal(networkWriter, 0, "CmdStopAllOfSound");
        }

        /// <summary>
        /// The group name is followed by fadeTime, a four-byte float; the handler must read the
        /// string first and the Single second.
        /// </summary>
        public void CallCmdFadeOutAllOfSound(string sType, float fadeTime) {
            if (!NetworkClient.active) { Debug.LogError("Command function CmdFadeOutAllOfSound called on server."); return; }

            if (isServer) {
                CmdFadeOutAllOfSound(sType, fadeTime);
                return;
            }

            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdFadeOutAllOfSound);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(sType);
            networkWriter.Write(fadeTime);
            // As with every sender here, nothing is sent if no client is active or if this
            // instance is the server, because both cases return before this point.
            SendCommandInternal(networkWriter, 0, "CmdFadeOutAllOfSound");
        }
    }
}
