using UnityEngine;

#if MULTIPLAYER_NORMAL
using UnityEngine.Networking;
#endif

namespace DarkTonic.MasterAudio.Multiplayer {
#if MULTIPLAYER_NORMAL
    [RequireComponent(typeof(NetworkIdentity))]
    public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour {
#else
    public partial class MasterAudioMultiplayerAdapter {
#endif

        void Awake() {
            if (_instance != null && _instance != this) {
                DestroyImmediate(this);
                return;
            }

            _instance = this;

#if !MULTIPLAYER_NORMAL
            Debug.LogError("To run in Multiplayer Mode, you must download the Playmaker Award-winning Unity Multiplayer Networking Kit from the Asset Store for a reasonable fee. You can get it here:\n\n" + AudioUtil.UnetMultiPackageUrl);
            DestroyImmediate(gameObject);
#endif
        }

#if MULTIPLAYER_NORMAL
        #region Sound Group Methods
        #region Routing

        [ClientRpc]
        public void RpcRouteGroupToBus(string sType, string busName) {
            MasterAudio.RouteGroupToBus(sType, busName);
        }

        #endregion

        #region Sound Group Commands
        [ClientRpc]
        public void RpcRefillSoundGroupPool(string sType) {
            var grp = MasterAudio.GrabGroup(sType, false);
            if (grp == null) {
                return;
            }

            grp.RefillPool();
        }

        [ClientRpc]
        public void RpcPauseSoundGroup(string sType) {
            MasterAudio.PauseSoundGroup(sType);
        }

        [ClientRpc]
        public void RpcUnpauseSoundGroup(string sType) {
            MasterAudio.UnpauseSoundGroup(sType);
        }

        [ClientRpc]
        public void RpcFadeSoundGroupToVolume(string sType, float newVolume, float fadeTime, bool willStopAfterFade, bool willResetVolumeAfterFade) {
            var grp = MasterAudio.GrabGroup(sType);
            if (grp == null) {
                return;
            }

            grp.FadeToVolume(newVolume, fadeTime, willStopAfterFade, willResetVolumeAfterFade);
        }

        [ClientRpc]
        public void RpcDeleteSoundGroup(string sType) {
            MasterAudio.DeleteSoundGroup(sType);
        }
        #endregion

        #region Sound Group Volume Commands
        [ClientRpc]
        public void RpcSetGroupVolume(string sType, float volumeLevel) {
            MasterAudio.SetGroupVolume(sType, volumeLevel);
        }

        [ClientRpc]
        public void RpcMuteGroup(string sType) {
            MasterAudio.MuteGroup(sType);
        }

        [ClientRpc]
        public void RpcUnmuteGroup(string sType) {
            MasterAudio.UnmuteGroup(sType);
        }

        [ClientRpc]
        public void RpcSoloGroup(string sType) {
            MasterAudio.SoloGroup(sType);
        }

        [ClientRpc]
        public void RpcUnsoloGroup(string sType) {
            MasterAudio.UnsoloGroup(sType);
        }
        #endregion

        #region Sound Group Ducking Example with Parameters
        [ClientRpc]
        public void RpcAddSoundGroupToDuckList(string sType, float riseVolumeStart, float duckedVolCut, float unduckTime) {
            MasterAudio.AddSoundGroupToDuckList(sType, riseVolumeStart, duckedVolCut, unduckTime);
        }

        [ClientRpc]
        public void RpcRemoveSoundGroupFromDuckList(string sType) {
            MasterAudio.RemoveSoundGroupFromDuckList(sType);
        }
        #endregion
        #endregion

        #region Mixer Methods

        #region Volume Methods

        [ClientRpc]
        public void RpcSetMasterMixerVolume(float volume) {
            MasterAudio.MasterVolumeLevel = volume;
        }

        [ClientRpc]
        public void RpcSetPlaylistMasterVolume(float volume) {
            MasterAudio.PlaylistMasterVolume = volume;
        }

        #endregion

        #region Stopping, Pausing, Unpausing

        #region Pausing
        [ClientRpc]
        public void RpcPauseMixer() {
            MasterAudio.PauseMixer();
        }

        [ClientRpc]
        public void RpcUnpauseMixer() {
            MasterAudio.UnpauseMixer();
        }
        #endregion

        #region Stopping
        [ClientRpc]
        public void RpcStopMixer() {
            MasterAudio.StopMixer();
        }

        [ClientRpc]
        public void RpcStopEverything() {
            MasterAudio.StopEverything();
        }

        [ClientRpc]
        public void RpcPauseEverything() {
            MasterAudio.PauseEverything();
        }

        [ClientRpc]
        public void RpcUnpauseEverything() {
            MasterAudio.UnpauseEverything();
        }
        #endregion

        #region Muting/Unmuting
        [ClientRpc]
        public void RpcMuteEverything() {
            MasterAudio.MuteEverything();
        }

        [ClientRpc]
        public void RpcUnmuteEverything() {
            MasterAudio.UnmuteEverything();
        }
        #endregion

        #region Bus methods
        #region Pausing/Muting
        [ClientRpc]
        public void RpcChangeBusPitch(string busName, float pitch) {
            MasterAudio.ChangeBusPitch(busName, pitch);
        }

        [ClientRpc]
        public void RpcMuteBus(string busName) {
            MasterAudio.MuteBus(busName);
        }

        [ClientRpc]
        public void RpcUnmuteBus(string busName) {
            MasterAudio.UnmuteBus(busName);
        }

        [ClientRpc]
        public void RpcToggleMuteBus(string busName) {
            MasterAudio.ToggleMuteBus(busName);
        }

        [ClientRpc]
        public void RpcPauseBus(string busName) {
            MasterAudio.PauseBus(busName);
        }

        [ClientRpc]
        public void RpcPauseBusOfTransform(string busName, uint sourceViewId, string transformPath) {
            GameObject source;
            if (!this.TransformIdToPath(sourceViewId, transformPath, out source)) {
                return;
            }

            MasterAudio.PauseBusOfTransform(source.transform, busName);
        }

        [ClientRpc]
        public void RpcUnpauseBusOfTransform(string busName, uint sourceViewId, string transformPath) {
            GameObject source;
            if (!this.TransformIdToPath(sourceViewId, transformPath, out source)) {
                return;
            }

            MasterAudio.UnpauseBusOfTransform(source.transform, busName);
        }

        [ClientRpc]
        public void RpcStopBusOfTransform(string busName, uint sourceViewId, string transformPath) {
            GameObject source;
            if (!this.TransformIdToPath(sourceViewId, transformPath, out source)) {
                return;
            }

            MasterAudio.StopBusOfTransform(source.transform, busName);
        }

        #endregion

        #region Soloing
        [ClientRpc]
        public void RpcSoloBus(string busName) {
            MasterAudio.SoloBus(busName);
        }

        [ClientRpc]
        public void RpcUnsoloBus(string busName) {
            MasterAudio.UnsoloBus(busName);
        }
        #endregion

        #region Stopping/Unpausing
        [ClientRpc]
        public void RpcStopBus(string busName) {
            MasterAudio.StopBus(busName);
        }

        [ClientRpc]
        public void RpcUnpauseBus(string busName) {
            MasterAudio.UnpauseBus(busName);
        }
        #endregion

        #region Bus creating, deleting, volume
        [ClientRpc]
        public void RpcCreateBus(string busName, bool errorOnExisting) {
            var bus = new GroupBus() {
                busName = busName,
                isExisting = !errorOnExisting
            };

            MasterAudio.CreateBus(bus);
        }

        [ClientRpc]
        public void RpcDeleteBusByName(string busName) {
            MasterAudio.DeleteBusByName(busName);
        }

        [ClientRpc]
        public void RpcFadeBusToVolume(string busName, float newVolume, float fadeTime, bool willStopAfterFade, bool willResetVolumeAfterFade) {
            MasterAudio.FadeBusToVolume(busName, newVolume, fadeTime, null, willStopAfterFade, willResetVolumeAfterFade);
        }
        #endregion

        #endregion

        #endregion

        #region Playlist Methods
        [ClientRpc]
        public void RpcChangePlaylistPitch(string playlistName, float pitch, string songName) {
            MasterAudio.ChangePlaylistPitch(playlistName, pitch, songName);
        }
        #endregion
        #endregion
#endif
    }
}
