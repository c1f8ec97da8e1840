using UnityEngine;
using UnityEngine.Networking;

namespace DarkTonic.MasterAudio.Multiplayer
{
    public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour
    {
        #region UNET-generated code: command hashes and handler registration
        /// <summary>
        /// Each command travels as the hash of its name. A hash is the same on every peer of the same
        /// build, and the static constructor maps each one to its InvokeCmd handler on the server.
        /// </summary>
        private static int kCmdCmdAddSoundGroupToDuckList = StableHash("CmdAddSoundGroupToDuckList");
        private static int kCmdCmdChangeBusPitch = StableHash("CmdChangeBusPitch");
        private static int kCmdCmdChangePlaylistByName = StableHash("CmdChangePlaylistByName");
        private static int kCmdCmdChangePlaylistInPlaylistControllerByName = StableHash("CmdChangePlaylistInPlaylistControllerByName");
        private static int kCmdCmdChangePlaylistPitch = StableHash("CmdChangePlaylistPitch");
        private static int kCmdCmdCreateBus = StableHash("CmdCreateBus");
        private static int kCmdCmdCreateCustomEvent = StableHash("CmdCreateCustomEvent");
        private static int kCmdCmdDeleteBusByName = StableHash("CmdDeleteBusByName");
        private static int kCmdCmdDeletePlaylist = StableHash("CmdDeletePlaylist");
        private static int kCmdCmdDeleteSoundGroup = StableHash("CmdDeleteSoundGroup");
        private static int kCmdCmdFadeAllPlaylistsToVolume = StableHash("CmdFadeAllPlaylistsToVolume");
        private static int kCmdCmdFadeBusToVolume = StableHash("CmdFadeBusToVolume");
        private static int kCmdCmdFadeOutAllOfSound = StableHash("CmdFadeOutAllOfSound");
        private static int kCmdCmdFadeOutSoundGroupOfTransform = StableHash("CmdFadeOutSoundGroupOfTransform");
        private static int kCmdCmdFadePlaylistToVolume = StableHash("CmdFadePlaylistToVolume");
        private static int kCmdCmdFadePlaylistToVolumeInPlaylistControllerByName = StableHash("CmdFadePlaylistToVolumeInPlaylistControllerByName");
        private static int kCmdCmdFadeSoundGroupToVolume = StableHash("CmdFadeSoundGroupToVolume");
        private static int kCmdCmdFireCustomEvent = StableHash("CmdFireCustomEvent");
        private static int kCmdCmdMuteAllPlaylists = StableHash("CmdMuteAllPlaylists");
        private static int kCmdCmdMuteBus = StableHash("CmdMuteBus");
        private static int kCmdCmdMuteEverything = StableHash("CmdMuteEverything");
        private static int kCmdCmdMuteGroup = StableHash("CmdMuteGroup");
        private static int kCmdCmdMutePlaylist = StableHash("CmdMutePlaylist");
        private static int kCmdCmdMutePlaylistControllerByName = StableHash("CmdMutePlaylistControllerByName");
        private static int kCmdCmdPauseAllSoundsOfTransform = StableHash("CmdPauseAllSoundsOfTransform");
        private static int kCmdCmdPauseBus = StableHash("CmdPauseBus");
        private static int kCmdCmdPauseBusOfTransform = StableHash("CmdPauseBusOfTransform");
        private static int kCmdCmdPauseEverything = StableHash("CmdPauseEverything");
        private static int kCmdCmdPauseMixer = StableHash("CmdPauseMixer");
        private static int kCmdCmdPauseAllPlaylists = StableHash("CmdPauseAllPlaylists");
        private static int kCmdCmdPausePlaylist = StableHash("CmdPausePlaylist");
        private static int kCmdCmdPausePlaylistControllerByName = StableHash("CmdPausePlaylistControllerByName");
        private static int kCmdCmdPauseSoundGroup = StableHash("CmdPauseSoundGroup");
        private static int kCmdCmdPauseSoundGroupOfTransform = StableHash("CmdPauseSoundGroupOfTransform");
        private static int kCmdCmdPlaySound = StableHash("CmdPlaySound");
        private static int kCmdCmdPlaySoundAtTransform = StableHash("CmdPlaySoundAtTransform");
        private static int kCmdCmdPlaySoundAtVector3 = StableHash("CmdPlaySoundAtVector3");
        private static int kCmdCmdPlaySoundFollowTransform = StableHash("CmdPlaySoundFollowTransform");
        private static int kCmdCmdQueueClipInPlaylistControllerByName = StableHash("CmdQueueClipInPlaylistControllerByName");
        private static int kCmdCmdQueuePlaylistClip = StableHash("CmdQueuePlaylistClip");
        private static int kCmdCmdRefillSoundGroupPool = StableHash("CmdRefillSoundGroupPool");
        private static int kCmdCmdRemoveSoundGroupFromDuckList = StableHash("CmdRemoveSoundGroupFromDuckList");
        private static int kCmdCmdRestartAllPlaylists = StableHash("CmdRestartAllPlaylists");
        private static int kCmdCmdRestartPlaylist = StableHash("CmdRestartPlaylist");
        private static int kCmdCmdRestartPlaylistControllerByName = StableHash("CmdRestartPlaylistControllerByName");
        private static int kCmdCmdRouteGroupToBus = StableHash("CmdRouteGroupToBus");
        private static int kCmdCmdSetGroupVolume = StableHash("CmdSetGroupVolume");
        private static int kCmdCmdSetMasterMixerVolume = StableHash("CmdSetMasterMixerVolume");
        private static int kCmdCmdSetPlaylistMasterVolume = StableHash("CmdSetPlaylistMasterVolume");
        private static int kCmdCmdSoloBus = StableHash("CmdSoloBus");
        private static int kCmdCmdSoloGroup = StableHash("CmdSoloGroup");
        private static int kCmdCmdStartPlaylist = StableHash("CmdStartPlaylist");
        private static int kCmdCmdStartPlaylistInPlaylistControllerByName = StableHash("CmdStartPlaylistInPlaylistControllerByName");
        private static int kCmdCmdStopAllOfSound = StableHash("CmdStopAllOfSound");
        private static int kCmdCmdStopAllPlaylists = StableHash("CmdStopAllPlaylists");
        private static int kCmdCmdStopAllPlaylistsAfterCurrentSongs = StableHash("CmdStopAllPlaylistsAfterCurrentSongs");
        private static int kCmdCmdStopAllSoundsOfTransform = StableHash("CmdStopAllSoundsOfTransform");
        private static int kCmdCmdStopBus = StableHash("CmdStopBus");
        private static int kCmdCmdStopBusOfTransform = StableHash("CmdStopBusOfTransform");
        private static int kCmdCmdStopEverything = StableHash("CmdStopEverything");
        private static int kCmdCmdStopMixer = StableHash("CmdStopMixer");
        private static int kCmdCmdStopLoopingAllCurrentSongs = StableHash("CmdStopLoopingAllCurrentSongs");
        private static int kCmdCmdStopLoopingCurrentSong = StableHash("CmdStopLoopingCurrentSong");
        private static int kCmdCmdStopLoopingCurrentSongInPlaylistControllerByName = StableHash("CmdStopLoopingCurrentSongInPlaylistControllerByName");
        private static int kCmdCmdStopPlaylist = StableHash("CmdStopPlaylist");
        private static int kCmdCmdStopPlaylistAfterCurrentSong = StableHash("CmdStopPlaylistAfterCurrentSong");
        private static int kCmdCmdStopPlaylistAfterCurrentSongInPlaylistControllerByName = StableHash("CmdStopPlaylistAfterCurrentSongInPlaylistControllerByName");
        private static int kCmdCmdStopPlaylistControllerByName = StableHash("CmdStopPlaylistControllerByName");
        private static int kCmdCmdStopSoundGroupOfTransform = StableHash("CmdStopSoundGroupOfTransform");
        private static int kCmdCmdToggleMuteBus = StableHash("CmdToggleMuteBus");
        private static int kCmdCmdToggleMuteAllPlaylists = StableHash("CmdToggleMuteAllPlaylists");
        private static int kCmdCmdToggleMutePlaylist = StableHash("CmdToggleMutePlaylist");
        private static int kCmdCmdToggleMutePlaylistControllerByName = StableHash("CmdToggleMutePlaylistControllerByName");
        private static int kCmdCmdTriggerNextClipInPlaylistControllerByName = StableHash("CmdTriggerNextClipInPlaylistControllerByName");
        private static int kCmdCmdTriggerNextClipAllPlaylists = StableHash("CmdTriggerNextClipAllPlaylists");
        private static int kCmdCmdTriggerNextPlaylistClip = StableHash("CmdTriggerNextPlaylistClip");
        private static int kCmdCmdTriggerClipInPlaylistControllerByName = StableHash("CmdTriggerClipInPlaylistControllerByName");
        private static int kCmdCmdTriggerPlaylistClip = StableHash("CmdTriggerPlaylistClip");
        private static int kCmdCmdTriggerRandomClipAllPlaylists = StableHash("CmdTriggerRandomClipAllPlaylists");
        private static int kCmdCmdTriggerRandomClipInPlaylistControllerByName = StableHash("CmdTriggerRandomClipInPlaylistControllerByName");
        private static int kCmdCmdTriggerRandomPlaylistClip = StableHash("CmdTriggerRandomPlaylistClip");
        private static int kCmdCmdUnmuteAllPlaylists = StableHash("CmdUnmuteAllPlaylists");
        private static int kCmdCmdUnmuteBus = StableHash("CmdUnmuteBus");
        private static int kCmdCmdUnmuteEverything = StableHash("CmdUnmuteEverything");
        private static int kCmdCmdUnmuteGroup = StableHash("CmdUnmuteGroup");
        private static int kCmdCmdUnmutePlaylist = StableHash("CmdUnmutePlaylist");
        private static int kCmdCmdUnmutePlaylistControllerByName = StableHash("CmdUnmutePlaylistControllerByName");
        private static int kCmdCmdUnpauseAllSoundsOfTransform = StableHash("CmdUnpauseAllSoundsOfTransform");
        private static int kCmdCmdUnpauseAllPlaylists = StableHash("CmdUnpauseAllPlaylists");
        private static int kCmdCmdUnpausePlaylist = StableHash("CmdUnpausePlaylist");
        private static int kCmdCmdUnpausePlaylistControllerByName = StableHash("CmdUnpausePlaylistControllerByName");
        private static int kCmdCmdUnpauseBus = StableHash("CmdUnpauseBus");
        private static int kCmdCmdUnpauseBusOfTransform = StableHash("CmdUnpauseBusOfTransform");
        private static int kCmdCmdUnpauseEverything = StableHash("CmdUnpauseEverything");
        private static int kCmdCmdUnpauseMixer = StableHash("CmdUnpauseMixer");
        private static int kCmdCmdUnpauseSoundGroup = StableHash("CmdUnpauseSoundGroup");
        private static int kCmdCmdUnpauseSoundGroupOfTransform = StableHash("CmdUnpauseSoundGroupOfTransform");
        private static int kCmdCmdUnsoloBus = StableHash("CmdUnsoloBus");
        private static int kCmdCmdUnsoloGroup = StableHash("CmdUnsoloGroup");

        static MasterAudioMultiplayerAdapter()
        {
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdAddSoundGroupToDuckList, InvokeCmdCmdAddSoundGroupToDuckList);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdChangeBusPitch, InvokeCmdCmdChangeBusPitch);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdChangePlaylistByName, InvokeCmdCmdChangePlaylistByName);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdChangePlaylistInPlaylistControllerByName, InvokeCmdCmdChangePlaylistInPlaylistControllerByName);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdChangePlaylistPitch, InvokeCmdCmdChangePlaylistPitch);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdCreateBus, InvokeCmdCmdCreateBus);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdCreateCustomEvent, InvokeCmdCmdCreateCustomEvent);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdDeleteBusByName, InvokeCmdCmdDeleteBusByName);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdDeletePlaylist, InvokeCmdCmdDeletePlaylist);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdDeleteSoundGroup, InvokeCmdCmdDeleteSoundGroup);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdFadeAllPlaylistsToVolume, InvokeCmdCmdFadeAllPlaylistsToVolume);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdFadeBusToVolume, InvokeCmdCmdFadeBusToVolume);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdFadeOutAllOfSound, InvokeCmdCmdFadeOutAllOfSound);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdFadeOutSoundGroupOfTransform, InvokeCmdCmdFadeOutSoundGroupOfTransform);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdFadePlaylistToVolume, InvokeCmdCmdFadePlaylistToVolume);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdFadePlaylistToVolumeInPlaylistControllerByName, InvokeCmdCmdFadePlaylistToVolumeInPlaylistControllerByName);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdFadeSoundGroupToVolume, InvokeCmdCmdFadeSoundGroupToVolume);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdFireCustomEvent, InvokeCmdCmdFireCustomEvent);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdMuteAllPlaylists, InvokeCmdCmdMuteAllPlaylists);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdMuteBus, InvokeCmdCmdMuteBus);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdMuteEverything, InvokeCmdCmdMuteEverything);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdMuteGroup, InvokeCmdCmdMuteGroup);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdMutePlaylist, InvokeCmdCmdMutePlaylist);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdMutePlaylistControllerByName, InvokeCmdCmdMutePlaylistControllerByName);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPauseAllSoundsOfTransform, InvokeCmdCmdPauseAllSoundsOfTransform);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPauseBus, InvokeCmdCmdPauseBus);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPauseBusOfTransform, InvokeCmdCmdPauseBusOfTransform);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPauseEverything, InvokeCmdCmdPauseEverything);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPauseMixer, InvokeCmdCmdPauseMixer);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPauseAllPlaylists, InvokeCmdCmdPauseAllPlaylists);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPausePlaylist, InvokeCmdCmdPausePlaylist);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPausePlaylistControllerByName, InvokeCmdCmdPausePlaylistControllerByName);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPauseSoundGroup, InvokeCmdCmdPauseSoundGroup);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPauseSoundGroupOfTransform, InvokeCmdCmdPauseSoundGroupOfTransform);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPlaySound, InvokeCmdCmdPlaySound);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPlaySoundAtTransform, InvokeCmdCmdPlaySoundAtTransform);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPlaySoundAtVector3, InvokeCmdCmdPlaySoundAtVector3);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdPlaySoundFollowTransform, InvokeCmdCmdPlaySoundFollowTransform);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdQueueClipInPlaylistControllerByName, InvokeCmdCmdQueueClipInPlaylistControllerByName);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdQueuePlaylistClip, InvokeCmdCmdQueuePlaylistClip);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdRefillSoundGroupPool, InvokeCmdCmdRefillSoundGroupPool);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdRemoveSoundGroupFromDuckList, InvokeCmdCmdRemoveSoundGroupFromDuckList);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdRestartAllPlaylists, InvokeCmdCmdRestartAllPlaylists);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdRestartPlaylist, InvokeCmdCmdRestartPlaylist);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdRestartPlaylistControllerByName, InvokeCmdCmdRestartPlaylistControllerByName);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdRouteGroupToBus, InvokeCmdCmdRouteGroupToBus);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdSetGroupVolume, InvokeCmdCmdSetGroupVolume);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdSetMasterMixerVolume, InvokeCmdCmdSetMasterMixerVolume);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdSetPlaylistMasterVolume, InvokeCmdCmdSetPlaylistMasterVolume);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdSoloBus, InvokeCmdCmdSoloBus);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdSoloGroup, InvokeCmdCmdSoloGroup);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStartPlaylist, InvokeCmdCmdStartPlaylist);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStartPlaylistInPlaylistControllerByName, InvokeCmdCmdStartPlaylistInPlaylistControllerByName);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopAllOfSound, InvokeCmdCmdStopAllOfSound);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopAllPlaylists, InvokeCmdCmdStopAllPlaylists);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopAllPlaylistsAfterCurrentSongs, InvokeCmdCmdStopAllPlaylistsAfterCurrentSongs);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopAllSoundsOfTransform, InvokeCmdCmdStopAllSoundsOfTransform);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopBus, InvokeCmdCmdStopBus);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopBusOfTransform, InvokeCmdCmdStopBusOfTransform);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopEverything, InvokeCmdCmdStopEverything);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopMixer, InvokeCmdCmdStopMixer);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopLoopingAllCurrentSongs, InvokeCmdCmdStopLoopingAllCurrentSongs);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopLoopingCurrentSong, InvokeCmdCmdStopLoopingCurrentSong);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopLoopingCurrentSongInPlaylistControllerByName, InvokeCmdCmdStopLoopingCurrentSongInPlaylistControllerByName);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopPlaylist, InvokeCmdCmdStopPlaylist);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopPlaylistAfterCurrentSong, InvokeCmdCmdStopPlaylistAfterCurrentSong);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopPlaylistAfterCurrentSongInPlaylistControllerByName, InvokeCmdCmdStopPlaylistAfterCurrentSongInPlaylistControllerByName);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopPlaylistControllerByName, InvokeCmdCmdStopPlaylistControllerByName);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdStopSoundGroupOfTransform, InvokeCmdCmdStopSoundGroupOfTransform);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdToggleMuteBus, InvokeCmdCmdToggleMuteBus);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdToggleMuteAllPlaylists, InvokeCmdCmdToggleMuteAllPlaylists);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdToggleMutePlaylist, InvokeCmdCmdToggleMutePlaylist);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdToggleMutePlaylistControllerByName, InvokeCmdCmdToggleMutePlaylistControllerByName);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdTriggerNextClipInPlaylistControllerByName, InvokeCmdCmdTriggerNextClipInPlaylistControllerByName);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdTriggerNextClipAllPlaylists, InvokeCmdCmdTriggerNextClipAllPlaylists);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdTriggerNextPlaylistClip, InvokeCmdCmdTriggerNextPlaylistClip);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdTriggerClipInPlaylistControllerByName, InvokeCmdCmdTriggerClipInPlaylistControllerByName);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdTriggerPlaylistClip, InvokeCmdCmdTriggerPlaylistClip);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdTriggerRandomClipAllPlaylists, InvokeCmdCmdTriggerRandomClipAllPlaylists);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdTriggerRandomClipInPlaylistControllerByName, InvokeCmdCmdTriggerRandomClipInPlaylistControllerByName);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdTriggerRandomPlaylistClip, InvokeCmdCmdTriggerRandomPlaylistClip);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnmuteAllPlaylists, InvokeCmdCmdUnmuteAllPlaylists);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnmuteBus, InvokeCmdCmdUnmuteBus);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnmuteEverything, InvokeCmdCmdUnmuteEverything);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnmuteGroup, InvokeCmdCmdUnmuteGroup);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnmutePlaylist, InvokeCmdCmdUnmutePlaylist);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnmutePlaylistControllerByName, InvokeCmdCmdUnmutePlaylistControllerByName);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpauseAllSoundsOfTransform, InvokeCmdCmdUnpauseAllSoundsOfTransform);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpauseAllPlaylists, InvokeCmdCmdUnpauseAllPlaylists);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpausePlaylist, InvokeCmdCmdUnpausePlaylist);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpausePlaylistControllerByName, InvokeCmdCmdUnpausePlaylistControllerByName);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpauseBus, InvokeCmdCmdUnpauseBus);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpauseBusOfTransform, InvokeCmdCmdUnpauseBusOfTransform);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpauseEverything, InvokeCmdCmdUnpauseEverything);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpauseMixer, InvokeCmdCmdUnpauseMixer);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpauseSoundGroup, InvokeCmdCmdUnpauseSoundGroup);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnpauseSoundGroupOfTransform, InvokeCmdCmdUnpauseSoundGroupOfTransform);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnsoloBus, InvokeCmdCmdUnsoloBus);
            RegisterCommandDelegate(typeof(MasterAudioMultiplayerAdapter), kCmdCmdUnsoloGroup, InvokeCmdCmdUnsoloGroup);
        }

        private static int StableHash(string name)
        {
            // string.GetHashCode differs between processes, so the hash is computed here.
            var hash = 23;
            foreach (var c in name)
            {
                hash = hash * 31 + c;
            }

            return hash;
        }
        #endregion

#if MULTIPLAYER_NORMAL
        /// <summary>
        /// Resolves the Rpc target the same way the Cmd handlers do: the object with the sender's
        /// network id, then the child path under it.
        /// </summary>
        private bool TransformIdToPath(uint sourceViewId, string transformPath, out GameObject source)
        {
            var actorTransform = FindTransformForReplicatedAudio(sourceViewId, transformPath, "Rpc");
            source = actorTransform == null ? null : actorTransform.gameObject;

            return source != null;
        }
#endif
    }
}
