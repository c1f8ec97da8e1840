using UnityEngine;

#if MULTIPLAYER_NORMAL
using UnityEngine.Networking;
#endif

namespace DarkTonic.MasterAudio.Multiplayer {
#if MULTIPLAYER_NORMAL
    [RequireComponent(typeof(NetworkIdentity))]
    public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour {
#else
    public partial class MasterAudioMultiplayerAdapter : MonoBehaviour {
#endif
        public static MasterAudioMultiplayerAdapter Instance { get; private set; }

        void Awake() {
            if (Instance != null) {
                DestroyImmediate(this);
                return;
            }

            Instance = this;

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
            MasterAudio.RouteGroupToBusOnClients(sType, busName);
        }

        [Command]
        public void CmdRouteGroupToBus(string sType, string busName) {
            this.RpcRouteGroupToBus(sType, busName);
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

        [Command]
        public void CmdRefillSoundGroupPool(string sType) {
            this.RpcRefillSoundGroupPool(sType);
        }

        [ClientRpc]
        public void RpcPauseSoundGroup(string sType) {
            MasterAudio.PauseSoundGroup(sType);
        }

        [Command]
        public void CmdPauseSoundGroup(string sType) {
            this.RpcPauseSoundGroup(sType);
        }

        [ClientRpc]
        public void RpcUnpauseSoundGroup(string sType) {
            MasterAudio.UnpauseSoundGroup(sType);
        }

        [Command]
        public void CmdUnpauseSoundGroup(string sType) {
            this.RpcUnpauseSoundGroup(sType);
        }

        [ClientRpc]
        public void RpcFadeSoundGroupToVolume(string sType, float newVolume, float fadeTime, bool willStopAfterFade, bool willResetVolumeAfterFade) {
            var grp = MasterAudio.GrabGroup(sType);
            if (grp == null) {
                return;
            }

            grp.FadeToVolume(newVolume, fadeTime, willStopAfterFade, willResetVolumeAfterFade);
        }

        [Command]
        public void CmdFadeSoundGroupToVolume(string sType, float newVolume, float fadeTime, bool willStopAfterFade, bool willResetVolumeAfterFade) {
            this.RpcFadeSoundGroupToVolume(sType, newVolume, fadeTime, willStopAfterFade, willResetVolumeAfterFade);
        }

        [ClientRpc]
        public void RpcDeleteSoundGroup(string sType) {
            MasterAudio.DeleteSoundGroupRuntimeOnClients(sType);
        }

        [Command]
        public void CmdDeleteSoundGroup(string sType) {
            this.RpcDeleteSoundGroup(sType);
        }
        #endregion

        #region Sound Group Volume Commands
        [ClientRpc]
        public void RpcSetGroupVolume(string sType, float volumeLevel) {
            MasterAudio.SetGroupVolume(sType, volumeLevel);
        }

        [Command]
        public void CmdSetGroupVolume(string sType, float volumeLevel) {
            this.RpcSetGroupVolume(sType, volumeLevel);
        }

        [ClientRpc]
        public void RpcMuteGroup(string sType) {
            MasterAudio.MuteGroup(sType);
        }

        [Command]
        public void CmdMuteGroup(string sType) {
            this.RpcMuteGroup(sType);
        }

        [ClientRpc]
        public void RpcUnmuteGroup(string sType) {
            MasterAudio.UnmuteGroup(sType);
        }

        [Command]
        public void CmdUnmuteGroup(string sType) {
            this.RpcUnmuteGroup(sType);
        }

        [ClientRpc]
        public void RpcSoloGroup(string sType) {
            MasterAudio.SoloGroup(sType);
        }

        [Command]
        public void CmdSoloGroup(string sType) {
            this.RpcSoloGroup(sType);
        }

        [ClientRpc]
        public void RpcUnsoloGroup(string sType) {
            MasterAudio.UnsoloGroup(sType);
        }

        [Command]
        public void CmdUnsoloGroup(string sType) {
            this.RpcUnsoloGroup(sType);
        }
        #endregion

        #region Sound Group Ducking Example with Parameters
        [ClientRpc]
        public void RpcAddSoundGroupToDuckList(string sType, float riseVolumeStart, float duckedVolCut, float unduckTime) {
            MasterAudio.AddSoundGroupToDuckList(sType, riseVolumeStart, duckedVolCut, unduckTime);
        }

        [Command]
        public void CmdAddSoundGroupToDuckList(string sType, float riseVolumeStart, float duckedVolCut, float unduckTime) {
            this.RpcAddSoundGroupToDuckList(sType, riseVolumeStart, duckedVolCut, unduckTime);
        }

        [ClientRpc]
        public void RpcRemoveSoundGroupFromDuckList(string sType) {
            MasterAudio.RemoveSoundGroupFromDuckList(sType);
        }

        [Command]
        public void CmdRemoveSoundGroupFromDuckList(string sType) {
            this.RpcRemoveSoundGroupFromDuckList(sType);
        }
        #endregion
        #endregion

        #region Mixer Methods

        #region Volume Methods

        [ClientRpc]
        public void RpcSetMasterMixerVolume(float volume) {
            MasterAudio.SetMasterMixerVolume(volume);
        }

        [Command]
        public void CmdSetMasterMixerVolume(float volume) {
            this.RpcSetMasterMixerVolume(volume);
        }

        [ClientRpc]
        public void RpcSetPlaylistMasterVolume(float volume) {
            MasterAudio.SetPlaylistMasterVolume(volume);
        }

        [Command]
        public void CmdSetPlaylistMasterVolume(float volume) {
            this.RpcSetPlaylistMasterVolume(volume);
        }

        #endregion

        #region Stopping, Pausing, Unpausing

        #region Pausing
        [ClientRpc]
        public void RpcPauseMixer() {
            MasterAudio.PauseMixer();
        }

        [Command]
        public void CmdPauseMixer() {
            this.RpcPauseMixer();
        }

        [ClientRpc]
        public void RpcUnpauseMixer() {
            MasterAudio.UnpauseMixer();
        }

        [Command]
        public void CmdUnpauseMixer() {
            this.RpcUnpauseMixer();
        }
        #endregion

        #region Stopping
        [ClientRpc]
        public void RpcStopMixer() {
            MasterAudio.StopMixer();
        }

        [Command]
        public void CmdStopMixer() {
            this.RpcStopMixer();
        }

        [ClientRpc]
        public void RpcStopEverything() {
            MasterAudio.StopEverything();
        }

        [Command]
        public void CmdStopEverything() {
            this.RpcStopEverything();
        }

        [ClientRpc]
        public void RpcPauseEverything() {
            MasterAudio.PauseEverything();
        }

        [Command]
        public void CmdPauseEverything() {
            this.RpcPauseEverything();
        }

        [ClientRpc]
        public void RpcUnpauseEverything() {
            MasterAudio.UnpauseEverything();
        }

        [Command]
        public void CmdUnpauseEverything() {
            this.RpcUnpauseEverything();
        }
        #endregion

        #region Muting/Unmuting
        [ClientRpc]
        public void RpcMuteEverything() {
            MasterAudio.MuteEverything();
        }

        [Command]
        public void CmdMuteEverything() {
            this.RpcMuteEverything();
        }

        [ClientRpc]
        public void RpcUnmuteEverything() {
            MasterAudio.UnmuteEverything();
        }

        [Command]
        public void CmdUnmuteEverything() {
            this.RpcUnmuteEverything();
        }
        #endregion

        #region Bus methods
        #region Pausing/Muting
        [ClientRpc]
        public void RpcChangeBusPitch(string busName, float pitch) {
            MasterAudio.ChangeBusPitch(busName, pitch);
        }

        [Command]
        public void CmdChangeBusPitch(string busName, float pitch) {
            this.RpcChangeBusPitch(busName, pitch);
        }

        [ClientRpc]
        public void RpcMuteBus(string busName) {
            MasterAudio.MuteBus(busName);
        }

        [Command]
        public void CmdMuteBus(string busName) {
            this.RpcMuteBus(busName);
        }

        [ClientRpc]
        public void RpcUnmuteBus(string busName) {
            MasterAudio.UnmuteBus(busName);
        }

        [Command]
        public void CmdUnmuteBus(string busName) {
            this.RpcUnmuteBus(busName);
        }

        [ClientRpc]
        public void RpcToggleMuteBus(string busName) {
            MasterAudio.ToggleMuteBus(busName);
        }

        [Command]
        public void CmdToggleMuteBus(string busName) {
            this.RpcToggleMuteBus(busName);
        }

        [ClientRpc]
        public void RpcPauseBus(string busName) {
            MasterAudio.PauseBus(busName);
        }

        [Command]
        public void CmdPauseBus(string busName) {
            this.RpcPauseBus(busName);
        }

        [ClientRpc]
        public void RpcPauseBusOfTransform(string busName, uint sourceViewId, string transformPath) {
            GameObject source;
            if (!this.TransformIdToPath(sourceViewId, transformPath, out source)) {
                return;
            }

            MasterAudio.PauseBusOfTransform(busName, source.transform);
        }

        [Command]
        public void CmdPauseBusOfTransform(string busName, uint sourceViewId, string transformPath) {
            this.RpcPauseBusOfTransform(busName, sourceViewId, transformPath);
        }

        [ClientRpc]
        public void RpcUnpauseBusOfTransform(string busName, uint sourceViewId, string transformPath) {
            GameObject source;
            if (!this.TransformIdToPath(sourceViewId, transformPath, out source)) {
                return;
            }

            MasterAudio.UnpauseBusOfTransform(busName, source.transform);
        }

        [Command]
        public void CmdUnpauseBusOfTransform(string busName, uint sourceViewId, string transformPath) {
            this.RpcUnpauseBusOfTransform(busName, sourceViewId, transformPath);
        }

        [ClientRpc]
        public void RpcStopBusOfTransform(string busName, uint sourceViewId, string transformPath) {
            GameObject source;
            if (!this.TransformIdToPath(sourceViewId, transformPath, out source)) {
                return;
            }

            MasterAudio.StopBusOfTransform(busName, source.transform);
        }

        [Command]
        public void CmdStopBusOfTransform(string busName, uint sourceViewId, string transformPath) {
            this.RpcStopBusOfTransform(busName, sourceViewId, transformPath);
        }

        #endregion

        #region Soloing
        [ClientRpc]
        public void RpcSoloBus(string busName) {
            MasterAudio.SoloBus(busName);
        }

        [Command]
        public void CmdSoloBus(string busName) {
            this.RpcSoloBus(busName);
        }

        [ClientRpc]
        public void RpcUnsoloBus(string busName) {
            MasterAudio.UnsoloBus(busName);
        }

        [Command]
        public void CmdUnsoloBus(string busName) {
            this.RpcUnsoloBus(busName);
        }
        #endregion

        #region Stopping/Unpausing
        [ClientRpc]
        public void RpcStopBus(string busName) {
            MasterAudio.StopBus(busName);
        }

        [Command]
        public void CmdStopBus(string busName) {
            this.RpcStopBus(busName);
        }

        [ClientRpc]
        public void RpcUnpauseBus(string busName) {
            MasterAudio.UnpauseBus(busName);
        }

        [Command]
        public void CmdUnpauseBus(string busName) {
            this.RpcUnpauseBus(busName);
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

        [Command]
        public void CmdCreateBus(string busName, bool errorOnExisting) {
            RpcCreateBus(busName, errorOnExisting);
        }

        [ClientRpc]
        public void RpcDeleteBusByName(string busName) {
            MasterAudio.DeleteBus(busName);
        }

        [Command]
        public void CmdDeleteBusByName(string busName) {
            this.RpcDeleteBusByName(busName);
        }

        [ClientRpc]
        public void RpcFadeBusToVolume(string busName, float newVolume, float fadeTime, bool willStopAfterFade, bool willResetVolumeAfterFade) {
            MasterAudio.FadeBusToVolume(busName, newVolume, fadeTime, willStopAfterFade, willResetVolumeAfterFade);
        }

        [Command]
        public void CmdFadeBusToVolume(string busName, float newVolume, float fadeTime, bool willStopAfterFade, bool willResetVolumeAfterFade) {
            this.RpcFadeBusToVolume(busName, newVolume, fadeTime, willStopAfterFade, willResetVolumeAfterFade);
        }
        #endregion

        #endregion

        #endregion

        #region Playlist Methods
        [ClientRpc]
        public void RpcChangePlaylistPitch(string playlistName, float pitch, string songName) {
            MasterAudio.ChangePlaylistPitch(playlistName, pitch, songName);
        }

        [Command]
        public void CmdChangePlaylistPitch(string playlistName, float pitch, string songName) {
            this.RpcChangePlaylistPitch(playlistName, pitch, songName);
        }
        #endregion
        #endregion
#endif
    }
}
