/*
 * Server-side dispatch for commands sent to the adapter. Each static handler gets the target
 * behaviour and a NetworkReader holding that command's arguments, checks that a server is running,
 * reads the arguments in sequence and passes them to the Cmd method of the same name on this
 * class. When NetworkServer.active is false, the handler logs an error naming the command and
 * returns without reading or calling anything. The handlers share no state; each one reads only
 * its own message. Because the reader is consumed front to back, the order of the reads in each
 * handler fixes the layout the sender must write.
 */
namespace DarkTonic.MasterAudio.Multiplayer {
    using UnityEngine;
    using UnityEngine.Networking;
    
    
    public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour {
        
        private void UNetVersion() {
        }
        
        /// <summary>
        /// Reads a play request as string, float, bool, float, float, string and passes the values
        /// by position to CmdPlaySound. C# evaluates arguments left to right, so the reads run in
        /// parameter order. Inserting or moving a read shifts every later value. For example, a
        /// float read where the bool was written would take that byte plus the following bytes, and
        /// everything after it would be misread.
        /// </summary>
        protected static void InvokeCmdCmdPlaySound(NetworkBehaviour obj, NetworkReader reader) {
            // The active-server check comes before the reader is touched. A call on a process that
            // isn't hosting a server therefore decodes nothing and never reaches the command body.
            if (!NetworkServer.active) {
                // The message names the command so a misrouted call can be traced in the console.
                // Logging is the only effect here; no exception is raised to the caller.
                UnityEngine.Debug.LogError("Command CmdPlaySound called on client.");
                // Returning here also skips the cast below. When the handler does run, obj is cast
                // directly to MasterAudioMultiplayerAdapter, so passing any other NetworkBehaviour
                // throws InvalidCastException instead of being ignored.
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdPlaySound(reader.ReadString(), reader.ReadSingle(), reader.ReadBoolean(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadString());
        }
        
        /// <summary>
        /// Uses the CmdPlaySound layout with a Vector3 inserted second: string, Vector3, float,
        /// bool, float, float, string. ReadVector3 consumes three floats, so the next float read
        /// begins after all three components.
        /// </summary>
        protected static void InvokeCmdCmdPlaySoundAtVector3(NetworkBehaviour obj, NetworkReader reader) {
            // The same server gate applies before any of the seven values are read.
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdPlaySoundAtVector3 called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdPlaySoundAtVector3(reader.ReadString(), reader.ReadVector3(), reader.ReadSingle(), reader.ReadBoolean(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadString());
        }
        
        /// <summary>
        /// Reads eight values: string, packed unsigned 32-bit integer, string, float, bool, float,
        /// float, string. The packed integer uses a variable-length encoding, so its width on the
        /// wire depends on its value. Its size can't be assumed when working out where later fields
        /// start.
        /// </summary>
        protected static void InvokeCmdCmdPlaySoundAtTransform(NetworkBehaviour obj, NetworkReader reader) {
            // On a client the reader is left untouched, so none of the eight values are decoded.
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdPlaySoundAtTransform called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdPlaySoundAtTransform(reader.ReadString(), reader.ReadPackedUInt32(), reader.ReadString(), reader.ReadSingle(), reader.ReadBoolean(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadString());
        }
        
        /// <summary>
        /// Uses the same read sequence as InvokeCmdCmdPlaySoundAtTransform; only the target Cmd
        /// differs. A change to either layout must be made on both handlers and on both senders to
        /// stay consistent.
        /// </summary>
        protected static void InvokeCmdCmdPlaySoundFollowTransform(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdPlaySoundFollowTransform called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdPlaySoundFollowTransform(reader.ReadString(), reader.ReadPackedUInt32(), reader.ReadString(), reader.ReadSingle(), reader.ReadBoolean(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadString());
        }
        
        /// <summary>
        /// Two values, a packed integer and then a string, feed CmdStopAllSoundsOfTransform. There
        /// is no leading string here, so the integer is the first thing read from the message.
        /// </summary>
        protected static void InvokeCmdCmdStopAllSoundsOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdStopAllSoundsOfTransform called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdStopAllSoundsOfTransform(reader.ReadPackedUInt32(), reader.ReadString());
        }
        
        /// <summary>
        /// Layout is string, packed integer, string. Compared with the all-sounds variant, the
        /// extra string comes before the integer, not after it.
        /// </summary>
        protected static void InvokeCmdCmdStopSoundGroupOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdStopSoundGroupOfTransform called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdStopSoundGroupOfTransform(reader.ReadString(), reader.ReadPackedUInt32(), reader.ReadString());
        }
        
        /// <summary>
        /// Uses the two-value layout of the stop-all handler: packed integer first, then string.
        /// </summary>
        protected static void InvokeCmdCmdPauseAllSoundsOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            // If the server isn't active, the pause is neither decoded nor applied.
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdPauseAllSoundsOfTransform called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdPauseAllSoundsOfTransform(reader.ReadPackedUInt32(), reader.ReadString());
        }
        
        /// <summary>
        /// Reads string, packed integer, string, the same order as the stop and unpause
        /// group-of-transform handlers.
        /// </summary>
        protected static void InvokeCmdCmdPauseSoundGroupOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdPauseSoundGroupOfTransform called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdPauseSoundGroupOfTransform(reader.ReadString(), reader.ReadPackedUInt32(), reader.ReadString());
        }
        
        /// <summary>
        /// Unpause counterpart of the all-sounds pause handler, with the identical packed integer
        /// then string layout.
        /// </summary>
        protected static void InvokeCmdCmdUnpauseAllSoundsOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdUnpauseAllSoundsOfTransform called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdUnpauseAllSoundsOfTransform(reader.ReadPackedUInt32(), reader.ReadString());
        }
        
        /// <summary>
        /// Reads three values in the string, integer, string order used by the other
        /// group-of-transform handlers.
        /// </summary>
        protected static void InvokeCmdCmdUnpauseSoundGroupOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdUnpauseSoundGroupOfTransform called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdUnpauseSoundGroupOfTransform(reader.ReadString(), reader.ReadPackedUInt32(), reader.ReadString());
        }
        
        /// <summary>
        /// Extends the group-of-transform layout with a trailing float read last: string, packed
        /// integer, string, float. Leaving the float unwritten on the sending side would make
        /// ReadSingle run past the data the three earlier reads consumed.
        /// </summary>
        protected static void InvokeCmdCmdFadeOutSoundGroupOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdFadeOutSoundGroupOfTransform called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdFadeOutSoundGroupOfTransform(reader.ReadString(), reader.ReadPackedUInt32(), reader.ReadString(), reader.ReadSingle());
        }
        
        /// <summary>
        /// Reads a single string and nothing else.
        /// </summary>
        protected static void InvokeCmdCmdStopAllOfSound(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdStopAllOfSound called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdStopAllOfSound(reader.ReadString());
        }
        
        /// <summary>
        /// Reads the same string as the stop handler, followed by one float passed as the second
        /// argument.
        /// </summary>
        protected static void InvokeCmdCmdFadeOutAllOfSound(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdFadeOutAllOfSound called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdFadeOutAllOfSound(reader.ReadString(), reader.ReadSingle());
        }
        
        /// <summary>
        /// Reads two strings in sequence. Both have the same type, so a sender that writes them in
        /// the opposite order still decodes without error but hands CmdRouteGroupToBus its
        /// arguments swapped.
        /// </summary>
        protected static void InvokeCmdCmdRouteGroupToBus(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdRouteGroupToBus called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdRouteGroupToBus(reader.ReadString(), reader.ReadString());
        }
        
        /// <summary>
        /// Reads one string; the remainder of the message, if any, is not read.
        /// </summary>
        protected static void InvokeCmdCmdRefillSoundGroupPool(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdRefillSoundGroupPool called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdRefillSoundGroupPool(reader.ReadString());
        }
        
        /// <summary>
        /// Reads one string, the same as the unpause handler that follows.
        /// </summary>
        protected static void InvokeCmdCmdPauseSoundGroup(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdPauseSoundGroup called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdPauseSoundGroup(reader.ReadString());
        }
        
        protected static void InvokeCmdCmdUnpauseSoundGroup(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdUnpauseSoundGroup called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdUnpauseSoundGroup(reader.ReadString());
        }
        
        /// <summary>
        /// Reads five values: string, float, float, bool, bool. Both the floats and the bools come
        /// in same-typed pairs, so reversing a pair decodes silently into the wrong parameters
        /// rather than failing.
        /// </summary>
        protected static void InvokeCmdCmdFadeSoundGroupToVolume(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdFadeSoundGroupToVolume called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdFadeSoundGroupToVolume(reader.ReadString(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadBoolean(), reader.ReadBoolean());
        }
        
        /// <summary>
        /// Reads a single string for the delete command.
        /// </summary>
        protected static void InvokeCmdCmdDeleteSoundGroup(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdDeleteSoundGroup called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdDeleteSoundGroup(reader.ReadString());
        }
        
        /// <summary>
        /// Reads a string then a float. The float is read only after the string, whose length on
        /// the wire varies with its content.
        /// </summary>
        protected static void InvokeCmdCmdSetGroupVolume(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdSetGroupVolume called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdSetGroupVolume(reader.ReadString(), reader.ReadSingle());
        }
        
        /// <summary>
        /// Reads one string. The mute, unmute, solo and unsolo group handlers all share this
        /// layout.
        /// </summary>
        protected static void InvokeCmdCmdMuteGroup(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdMuteGroup called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdMuteGroup(reader.ReadString());
        }
        
        protected static void InvokeCmdCmdUnmuteGroup(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdUnmuteGroup called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdUnmuteGroup(reader.ReadString());
        }
        
        /// <summary>
        /// Uses the same single-string layout as the mute handlers above it.
        /// </summary>
        protected static void InvokeCmdCmdSoloGroup(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdSoloGroup called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdSoloGroup(reader.ReadString());
        }
        
        protected static void InvokeCmdCmdUnsoloGroup(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdUnsoloGroup called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdUnsoloGroup(reader.ReadString());
        }
        
        /// <summary>
        /// Reads one float only, with no name string before it, unlike the group and bus volume
        /// handlers.
        /// </summary>
        protected static void InvokeCmdCmdSetMasterMixerVolume(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdSetMasterMixerVolume called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdSetMasterMixerVolume(reader.ReadSingle());
        }
        
        /// <summary>
        /// Uses the same one-float layout as the mixer volume handler.
        /// </summary>
        protected static void InvokeCmdCmdSetPlaylistMasterVolume(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdSetPlaylistMasterVolume called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdSetPlaylistMasterVolume(reader.ReadSingle());
        }
        
        /// <summary>
        /// Reads nothing from the reader; the handler still has the same two-parameter signature as
        /// every other Invoke method here.
        /// </summary>
        protected static void InvokeCmdCmdPauseMixer(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdPauseMixer called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdPauseMixer();
        }
        
        protected static void InvokeCmdCmdUnpauseMixer(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdUnpauseMixer called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdUnpauseMixer();
        }
        
        /// <summary>
        /// Has no arguments, like the pause and unpause mixer handlers; only the server check
        /// guards the call.
        /// </summary>
        protected static void InvokeCmdCmdStopMixer(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdStopMixer called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdStopMixer();
        }
        
        /// <summary>
        /// Reads no arguments; the handlers for stopping, pausing, unpausing, muting and unmuting
        /// everything all follow this shape.
        /// </summary>
        protected static void InvokeCmdCmdStopEverything(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdStopEverything called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdStopEverything();
        }
        
        protected static void InvokeCmdCmdPauseEverything(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdPauseEverything called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdPauseEverything();
        }
        
        protected static void InvokeCmdCmdUnpauseEverything(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdUnpauseEverything called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdUnpauseEverything();
        }
        
        /// <summary>
        /// Has the same argument-free shape as the other everything-level handlers.
        /// </summary>
        protected static void InvokeCmdCmdMuteEverything(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdMuteEverything called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdMuteEverything();
        }
        
        protected static void InvokeCmdCmdUnmuteEverything(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdUnmuteEverything called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdUnmuteEverything();
        }
        
        /// <summary>
        /// Reads a string then a float, the same shape as InvokeCmdCmdSetGroupVolume but sent to
        /// the bus pitch command.
        /// </summary>
        protected static void InvokeCmdCmdChangeBusPitch(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdChangeBusPitch called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdChangeBusPitch(reader.ReadString(), reader.ReadSingle());
        }
        
        /// <summary>
        /// Reads one string; the mute, unmute, toggle-mute and pause bus handlers share this
        /// layout.
        /// </summary>
        protected static void InvokeCmdCmdMuteBus(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdMuteBus called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdMuteBus(reader.ReadString());
        }
        
        protected static void InvokeCmdCmdUnmuteBus(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdUnmuteBus called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdUnmuteBus(reader.ReadString());
        }
        
        /// <summary>
        /// Reads a single string. The toggle carries no explicit on/off value, so the resulting
        /// state is decided inside CmdToggleMuteBus.
        /// </summary>
        protected static void InvokeCmdCmdToggleMuteBus(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdToggleMuteBus called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdToggleMuteBus(reader.ReadString());
        }
        
        protected static void InvokeCmdCmdPauseBus(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdPauseBus called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdPauseBus(reader.ReadString());
        }
        
        /// <summary>
        /// Reads string, packed integer, string, matching the group-of-transform handlers, so the
        /// same sender layout applies.
        /// </summary>
        protected static void InvokeCmdCmdPauseBusOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdPauseBusOfTransform called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdPauseBusOfTransform(reader.ReadString(), reader.ReadPackedUInt32(), reader.ReadString());
        }
        
        protected static void InvokeCmdCmdUnpauseBusOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdUnpauseBusOfTransform called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdUnpauseBusOfTransform(reader.ReadString(), reader.ReadPackedUInt32(), reader.ReadString());
        }
        
        /// <summary>
        /// Stop counterpart of the pause and unpause bus-of-transform handlers, with an identical
        /// three-value read order.
        /// </summary>
        protected static void InvokeCmdCmdStopBusOfTransform(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdStopBusOfTransform called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdStopBusOfTransform(reader.ReadString(), reader.ReadPackedUInt32(), reader.ReadString());
        }
        
        /// <summary>
        /// Reads one string, as do the unsolo, stop and unpause bus handlers below.
        /// </summary>
        protected static void InvokeCmdCmdSoloBus(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdSoloBus called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdSoloBus(reader.ReadString());
        }
        
        protected static void InvokeCmdCmdUnsoloBus(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdUnsoloBus called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdUnsoloBus(reader.ReadString());
        }
        
        protected static void InvokeCmdCmdStopBus(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdStopBus called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdStopBus(reader.ReadString());
        }
        
        protected static void InvokeCmdCmdUnpauseBus(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdUnpauseBus called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdUnpauseBus(reader.ReadString());
        }
        
        /// <summary>
        /// Reads a string followed by a bool. The bool is read last, so it is the second argument
        /// to CmdCreateBus.
        /// </summary>
        protected static void InvokeCmdCmdCreateBus(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdCreateBus called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdCreateBus(reader.ReadString(), reader.ReadBoolean());
        }
        
        /// <summary>
        /// Reads a single string for the delete-by-name command.
        /// </summary>
        protected static void InvokeCmdCmdDeleteBusByName(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdDeleteBusByName called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdDeleteBusByName(reader.ReadString());
        }
        
        /// <summary>
        /// Uses the same five-value layout as InvokeCmdCmdFadeSoundGroupToVolume: string, float,
        /// float, bool, bool.
        /// </summary>
        protected static void InvokeCmdCmdFadeBusToVolume(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdFadeBusToVolume called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdFadeBusToVolume(reader.ReadString(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadBoolean(), reader.ReadBoolean());
        }
        
        /// <summary>
        /// Reads a string and then three floats. The three floats share a type, so only their
        /// position tells them apart when passed to CmdAddSoundGroupToDuckList.
        /// </summary>
        protected static void InvokeCmdCmdAddSoundGroupToDuckList(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdAddSoundGroupToDuckList called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdAddSoundGroupToDuckList(reader.ReadString(), reader.ReadSingle(), reader.ReadSingle(), reader.ReadSingle());
        }
        
        /// <summary>
        /// Reads only the string, without the three floats the add handler reads.
        /// </summary>
        protected static void InvokeCmdCmdRemoveSoundGroupFromDuckList(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdRemoveSoundGroupFromDuckList called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdRemoveSoundGroupFromDuckList(reader.ReadString());
        }
        
        /// <summary>
        /// Reads string, float, string, with the float between the two strings. The strings are
        /// length-prefixed on the wire, so the float's offset depends on the first string's length.
        /// </summary>
        protected static void InvokeCmdCmdChangePlaylistPitch(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdChangePlaylistPitch called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdChangePlaylistPitch(reader.ReadString(), reader.ReadSingle(), reader.ReadString());
        }
        
        /// <summary>
        /// Reads no arguments; the mute, unmute and toggle handlers without a name all act without
        /// one.
        /// </summary>
        protected static void InvokeCmdCmdMutePlaylist(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdMutePlaylist called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdMutePlaylist();
        }
        
        /// <summary>
        /// Reads one string; each handler whose name ends in ControllerByName in this file reads
        /// exactly one string.
        /// </summary>
        protected static void InvokeCmdCmdMutePlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdMutePlaylistControllerByName called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdMutePlaylistControllerByName(reader.ReadString());
        }
        
        /// <summary>
        /// Reads no arguments, the same as the other all-playlists handlers.
        /// </summary>
        protected static void InvokeCmdCmdMuteAllPlaylists(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdMuteAllPlaylists called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdMuteAllPlaylists();
        }
        
        protected static void InvokeCmdCmdUnmutePlaylist(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdUnmutePlaylist called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdUnmutePlaylist();
        }
        
        /// <summary>
        /// Unmute counterpart of the by-name mute handler, with the same single-string read.
        /// </summary>
        protected static void InvokeCmdCmdUnmutePlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdUnmutePlaylistControllerByName called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdUnmutePlaylistControllerByName(reader.ReadString());
        }
        
        protected static void InvokeCmdCmdUnmuteAllPlaylists(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdUnmuteAllPlaylists called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdUnmuteAllPlaylists();
        }
        
        /// <summary>
        /// Reads no arguments, like the mute and unmute handlers without a name.
        /// </summary>
        protected static void InvokeCmdCmdToggleMutePlaylist(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdToggleMutePlaylist called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdToggleMutePlaylist();
        }
        
        /// <summary>
        /// Reads one string, as the other by-name playlist handlers do.
        /// </summary>
        protected static void InvokeCmdCmdToggleMutePlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdToggleMutePlaylistControllerByName called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdToggleMutePlaylistControllerByName(reader.ReadString());
        }
        
        protected static void InvokeCmdCmdToggleMuteAllPlaylists(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdToggleMuteAllPlaylists called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdToggleMuteAllPlaylists();
        }
        
        /// <summary>
        /// Reads no arguments; the pause is dispatched without any name.
        /// </summary>
        protected static void InvokeCmdCmdPausePlaylist(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdPausePlaylist called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdPausePlaylist();
        }
        
        /// <summary>
        /// Reads one string and passes it to the by-name pause command.
        /// </summary>
        protected static void InvokeCmdCmdPausePlaylistControllerByName(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdPausePlaylistControllerByName called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdPausePlaylistControllerByName(reader.ReadString());
        }
        
        /// <summary>
        /// Reads no arguments; the server check is the only thing that stops the pause from running
        /// on a client.
        /// </summary>
        protected static void InvokeCmdCmdPauseAllPlaylists(NetworkBehaviour obj, NetworkReader reader) {
            if (!NetworkServer.active) {
                UnityEngine.Debug.LogError("Command CmdPauseAllPlaylists called on client.");
                return;
            }
            ((MasterAudioMultiplayerAdapter)obj).CmdPauseAllPlaylists();
        }
    }
}
