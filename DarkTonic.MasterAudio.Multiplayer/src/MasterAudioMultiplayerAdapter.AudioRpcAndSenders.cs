using UnityEngine;

#if !NO_UNET
using UnityEngine.Networking;

namespace DarkTonic.MasterAudio.Multiplayer {
    public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour {
        #region AudioRPC enum
        public enum AudioRPC {
            CmdAddSoundGroupToDuckList,
            CmdChangeBusPitch,
            CmdChangePlaylistByName,
            CmdChangePlaylistInPlaylistControllerByName,
            CmdChangePlaylistPitch,
            CmdCreateBus,
            CmdCreateCustomEvent,
            CmdDeleteBusByName,
            CmdDeletePlaylist,
            CmdDeleteSoundGroup,
            CmdFadeAllPlaylistsToVolume,
            CmdFadeBusToVolume,
            CmdFadeOutAllOfSound,
            CmdFadeOutSoundGroupOfTransform,
            CmdFadePlaylistToVolume,
            CmdFadePlaylistToVolumeInPlaylistControllerByName,
            CmdFadeSoundGroupToVolume,
            CmdFireCustomEvent,
            CmdMuteAllPlaylists,
            CmdMuteBus,
            CmdMuteEverything,
            CmdMuteGroup,
            CmdMutePlaylist,
            CmdMutePlaylistControllerByName,
            CmdPauseAllSoundsOfTransform,
            CmdPauseBus,
            CmdPauseBusOfTransform,
            CmdPauseEverything,
            CmdPauseMixer,
            CmdPauseAllPlaylists,
            CmdPausePlaylist,
            CmdPausePlaylistControllerByName,
            CmdPauseSoundGroup,
            CmdPauseSoundGroupOfTransform,
            CmdPlaySound,
            CmdPlaySoundAtTransform,
            CmdPlaySoundAtVector3,
            CmdPlaySoundFollowTransform,
            CmdQueueClipInPlaylistControllerByName,
            CmdQueuePlaylistClip,
            CmdRefillSoundGroupPool,
            CmdRemoveSoundGroupFromDuckList,
            CmdRestartAllPlaylists,
            CmdRestartPlaylist,
            CmdRestartPlaylistControllerByName,
            CmdRouteGroupToBus,
            CmdSetGroupVolume,
            CmdSetMasterMixerVolume,
            CmdSetPlaylistMasterVolume,
            CmdSoloBus,
            CmdSoloGroup,
            CmdStartPlaylist,
            CmdStartPlaylistInPlaylistControllerByName,
            CmdStopAllOfSound,
            CmdStopAllPlaylists,
            CmdStopAllPlaylistsAfterCurrentSongs,
            CmdStopAllSoundsOfTransform,
            CmdStopBus,
            CmdStopBusOfTransform,
            CmdStopEverything,
            CmdStopMixer,
            CmdStopLoopingAllCurrentSongs,
            CmdStopLoopingCurrentSong,
            CmdStopLoopingCurrentSongInPlaylistControllerByName,
            CmdStopPlaylist,
            CmdStopPlaylistAfterCurrentSong,
            CmdStopPlaylistAfterCurrentSongInPlaylistControllerByName,
            CmdStopPlaylistControllerByName,
            CmdStopSoundGroupOfTransform,
            CmdToggleMuteBus,
            CmdToggleMuteAllPlaylists,
            CmdToggleMutePlaylist,
            CmdToggleMutePlaylistControllerByName,
            CmdTriggerNextClipInPlaylistControllerByName,
            CmdTriggerNextClipAllPlaylists,
            CmdTriggerNextPlaylistClip,
            CmdTriggerClipInPlaylistControllerByName,
            CmdTriggerPlaylistClip,
            CmdTriggerRandomClipAllPlaylists,
            CmdTriggerRandomClipInPlaylistControllerByName,
            CmdTriggerRandomPlaylistClip,
            CmdUnmuteAllPlaylists,
            CmdUnmuteBus,
            CmdUnmuteEverything,
            CmdUnmuteGroup,
            CmdUnmutePlaylist,
            CmdUnmutePlaylistControllerByName,
            CmdUnpauseAllSoundsOfTransform,
            CmdUnpauseAllPlaylists,
            CmdUnpausePlaylist,
            CmdUnpausePlaylistControllerByName,
            CmdUnpauseBus,
            CmdUnpauseBusOfTransform,
            CmdUnpauseEverything,
            CmdUnpauseMixer,
            CmdUnpauseSoundGroup,
            CmdUnpauseSoundGroupOfTransform,
            CmdUnsoloBus,
            CmdUnsoloGroup
        }
        #endregion

        #region UNET-generated code (not visible in Inspector)
        public void CallCmdTriggerClipInPlaylistControllerByName(string playlistControllerName, string clipName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdTriggerClipInPlaylistControllerByName called on server.");
                return;
            }

            if (isServer) {
                this.CmdTriggerClipInPlaylistControllerByName(playlistControllerName, clipName);
                return;
            }
            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdTriggerClipInPlaylistControllerByName);
            networkWriter.Write(this.GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(playlistControllerName);
            networkWriter.Write(clipName);
            this.SendCommandInternal(networkWriter, 0, "CmdTriggerClipInPlaylistControllerByName");
        }

        public void CallCmdChangePlaylistByName(string playlistName, bool playFirstClip) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdChangePlaylistByName called on server.");
                return;
            }

            if (isServer) {
                this.CmdChangePlaylistByName(playlistName, playFirstClip);
                return;
            }
            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdChangePlaylistByName);
            networkWriter.Write(this.GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(playlistName);
            networkWriter.Write(playFirstClip);
            this.SendCommandInternal(networkWriter, 0, "CmdChangePlaylistByName");
        }

        public void CallCmdChangePlaylistInPlaylistControllerByName(string playlistControllerName, string playlistName, bool playFirstClip) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdChangePlaylistInPlaylistControllerByName called on server.");
                return;
            }

            if (isServer) {
                this.CmdChangePlaylistInPlaylistControllerByName(playlistControllerName, playlistName, playFirstClip);
                return;
            }
            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdChangePlaylistInPlaylistControllerByName);
            networkWriter.Write(this.GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(playlistControllerName);
            networkWriter.Write(playlistName);
            networkWriter.Write(playFirstClip);
            this.SendCommandInternal(networkWriter, 0, "CmdChangePlaylistInPlaylistControllerByName");
        }

        public void CallCmdFadePlaylistToVolume(float targetVolume, float fadeTime) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdFadePlaylistToVolume called on server.");
                return;
            }

            if (isServer) {
                this.CmdFadePlaylistToVolume(targetVolume, fadeTime);
                return;
            }
            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdFadePlaylistToVolume);
            networkWriter.Write(this.GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(targetVolume);
            networkWriter.Write(fadeTime);
            this.SendCommandInternal(networkWriter, 0, "CmdFadePlaylistToVolume");
        }

        public void CallCmdFadePlaylistToVolumeInPlaylistControllerByName(string playlistControllerName, float targetVolume, float fadeTime) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdFadePlaylistToVolumeInPlaylistControllerByName called on server.");
                return;
            }

            if (isServer) {
                this.CmdFadePlaylistToVolumeInPlaylistControllerByName(playlistControllerName, targetVolume, fadeTime);
                return;
            }
            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdFadePlaylistToVolumeInPlaylistControllerByName);
            networkWriter.Write(this.GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(playlistControllerName);
            networkWriter.Write(targetVolume);
            networkWriter.Write(fadeTime);
            this.SendCommandInternal(networkWriter, 0, "CmdFadePlaylistToVolumeInPlaylistControllerByName");
        }

        public void CallCmdFadeAllPlaylistsToVolume(float targetVolume, float fadeTime) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdFadeAllPlaylistsToVolume called on server.");
                return;
            }

            if (isServer) {
                this.CmdFadeAllPlaylistsToVolume(targetVolume, fadeTime);
                return;
            }
            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdFadeAllPlaylistsToVolume);
            networkWriter.Write(this.GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(targetVolume);
            networkWriter.Write(fadeTime);
            this.SendCommandInternal(networkWriter, 0, "CmdFadeAllPlaylistsToVolume");
        }

        public void CallCmdDeletePlaylist(string playlistName) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdDeletePlaylist called on server.");
                return;
            }

            if (isServer) {
                this.CmdDeletePlaylist(playlistName);
                return;
            }
            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdDeletePlaylist);
            networkWriter.Write(this.GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(playlistName);
            this.SendCommandInternal(networkWriter, 0, "CmdDeletePlaylist");
        }

        public void CallCmdFireCustomEvent(string customEventName, uint sourceViewId, string transformPath) {
            if (!NetworkClient.active) {
                Debug.LogError("Command function CmdFireCustomEvent called on server.");
                return;
            }

            if (isServer) {
                this.CmdFireCustomEvent(customEventName, sourceViewId, transformPath);
                return;
            }
            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)MasterAudioMultiplayerAdapter.kCmdCmdFireCustomEvent);
            networkWriter.Write(this.GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(customEventName);
            networkWriter.WritePackedUInt32(sourceViewId);
            networkWriter.Write(transformPath);
            this.SendCommandInternal(networkWriter, 0, "CmdFireCustomEvent");
        }
        
        public void CallCmdCreateCustomEvent(
            string customEventName,
            MasterAudio.CustomEventReceiveMode eventReceiveMode,
            float distanceThreshold,
            MasterAudio.EventReceiveFilter receiveFilter,
            int filterModeQty, 
            string categoryName,
            bool errorOnDuplicate
            ) {
            if (!NetworkClient.active)
            {
                Debug.LogError("Command function CmdCreateCustomEvent called on server.");
                return;
            }

            if (isServer) {
                CmdCreateCustomEvent(customEventName, eventReceiveMode, distanceThreshold, receiveFilter, filterModeQty, categoryName, errorOnDuplicate);
                return;
            }
            NetworkWriter networkWriter = new NetworkWriter();
            networkWriter.Write((short)0);
            networkWriter.Write(MsgType.Command);
            networkWriter.WritePackedUInt32((uint)kCmdCmdCreateCustomEvent);
            networkWriter.Write(GetComponent<NetworkIdentity>().netId);
            networkWriter.Write(customEventName);
            networkWriter.Write((int)eventReceiveMode);
            networkWriter.Write(distanceThreshold);
            networkWriter.Write((int)receiveFilter);
            networkWriter.WritePackedUInt32((uint)filterModeQty);
            networkWriter.Write(categoryName);
            networkWriter.Write(errorOnDuplicate);
            SendCommandInternal(networkWriter, 0, "CmdCreateCustomEvent");
        }
        #endregion

        #region Virtual Functions (do nothing, must be here for weirdo UNET to compile)
        public override bool OnSerialize(NetworkWriter writer, bool forceAll) {
            return false;
        }

        public override void OnDeserialize(NetworkReader reader, bool initialState) {
        }
        #endregion

    }
}
#endif
