using System;
using UnityEngine;
using UnityEngine.Networking;

namespace DarkTonic.MasterAudio.Multiplayer
{
    public partial class MasterAudioMultiplayerAdapter : NetworkBehaviour
    {
        /// <summary>
        /// Finds the adapter in the scene on first use and caches it. FindObjectOfType only sees
        /// active objects. When none is found, null is returned and nothing is cached, so every
        /// later access repeats the scene scan until an adapter exists. Unity's overloaded == also
        /// treats a destroyed adapter as null, which triggers a fresh search.
        /// </summary>
        public static MasterAudioMultiplayerAdapter Instance
        {
            get
            {
                if (_instance != null)
                {
                    return _instance;
                }

                _instance = (MasterAudioMultiplayerAdapter)FindObjectOfType(typeof(MasterAudioMultiplayerAdapter));

                return _instance;
            }
        }

        /// <summary>
        /// All three conditions must hold for this to return true. That means only a host, which is
        /// a server with an active local client, with at least two entries in
        /// NetworkServer.connections can send. A dedicated server with no local client always gets
        /// false, and so does a host with nobody else connected. The connection count is checked
        /// first, so the active checks are skipped when it fails.
        /// </summary>
        public static bool CanSendRPCs
        {
            get
            {
                // must have at least 2 players (server is 1 player)
                if (NetworkServer.connections.Count <= 1)
                {
                    return false;
                }

                if (!NetworkServer.active)
                {
                    return false;
                }

                if (!NetworkServer.localClientActive)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Cached the same way as Instance. If no adapter exists, null is returned and nothing is
        /// cached. If the adapter has no NetworkIdentity, GetComponent gives null and the lookup
        /// repeats on the next access. Once cached, the identity is returned without checking
        /// whether Instance has since changed.
        /// </summary>
        public static NetworkIdentity MultiView
        {
            get
            {
                if (_multiView != null)
                {
                    return _multiView;
                }

                if (Instance == null)
                {
                    return null;
                }

                _multiView = Instance.GetComponent<NetworkIdentity>();

                return _multiView;
            }
        }

        #region Command Handlers

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdPauseMixer()
        {
            // Every handler in this region has the same shape. Under UNet's [Command], a client
            // call runs this body on the server. The AudioRPC member name is logged first, then
            // the request is forwarded to MasterAudio on the server. Arguments reach MasterAudio
            // exactly as received; these handlers do no range, existence or duplicate checks.
            var rpcName = AudioRPC.CmdPauseMixer.ToString();

            LogClientFunction(rpcName);

            MasterAudio.PauseMixer();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdUnpauseMixer()
        {
            var rpcName = AudioRPC.CmdUnpauseMixer.ToString();

            LogClientFunction(rpcName);

            MasterAudio.UnpauseMixer();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdStopMixer()
        {
            var rpcName = AudioRPC.CmdStopMixer.ToString();

            LogClientFunction(rpcName);

            MasterAudio.StopMixer();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdStopEverything()
        {
            var rpcName = AudioRPC.CmdStopEverything.ToString();

            LogClientFunction(rpcName);

            MasterAudio.StopEverything();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdPauseEverything()
        {
            var rpcName = AudioRPC.CmdPauseEverything.ToString();

            LogClientFunction(rpcName);

            MasterAudio.PauseEverything();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdUnpauseEverything()
        {
            var rpcName = AudioRPC.CmdUnpauseEverything.ToString();

            LogClientFunction(rpcName);

            MasterAudio.UnpauseEverything();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdMuteEverything()
        {
            var rpcName = AudioRPC.CmdMuteEverything.ToString();

            LogClientFunction(rpcName);

            MasterAudio.MuteEverything();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdUnmuteEverything()
        {
            var rpcName = AudioRPC.CmdUnmuteEverything.ToString();

            LogClientFunction(rpcName);

            MasterAudio.UnmuteEverything();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdChangeBusPitch(string busName, float pitch)
        {
            var rpcName = AudioRPC.CmdChangeBusPitch.ToString();

            LogClientFunction(rpcName);

            // "[All]" is a reserved name matched exactly and case-sensitively. It expands to every
            // name AllBuses() yields and then returns early, so the literal string never reaches
            // MasterAudio as a bus name. If AllBuses() yields nothing, the command has no effect.
            // Any other value, including null or an empty string, is passed straight through.
            if (busName == "[All]")
            {
                // One MasterAudio call is made per bus in the order AllBuses() yields them. If a
                // call fails partway through, the buses already handled stay changed.
                foreach (var aName in AllBuses())
                {
                    MasterAudio.ChangeBusPitch(aName, pitch);
                }

                return;
            }

            MasterAudio.ChangeBusPitch(busName, pitch);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdMuteBus(string busName)
        {
            var rpcName = AudioRPC.CmdMuteBus.ToString();

            LogClientFunction(rpcName);

            if (busName == "[All]")
            {
                // Each bus is muted independently, so buses that were already muted are simply
                // muted again.
                foreach (var aName in AllBuses())
                {
                    MasterAudio.MuteBus(aName);
                }

                return;
            }

            MasterAudio.MuteBus(busName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdUnmuteBus(string busName)
        {
            var rpcName = AudioRPC.CmdUnmuteBus.ToString();

            LogClientFunction(rpcName);

            if (busName == "[All]")
            {
                foreach (var aName in AllBuses())
                {
                    MasterAudio.UnmuteBus(aName, true);
                }

                return;
            }

            // The trailing true is fixed by the server and is not a value the client can send.
            MasterAudio.UnmuteBus(busName, true);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdToggleMuteBus(string busName)
        {
            var rpcName = AudioRPC.CmdToggleMuteBus.ToString();

            LogClientFunction(rpcName);

            if (busName == "[All]")
            {
                // Each bus is toggled from its own current state. With "[All]", buses that started
                // in different states stay out of step after the toggle.
                foreach (var aName in AllBuses())
                {
                    MasterAudio.ToggleMuteBus(aName);
                }

                return;
            }

            MasterAudio.ToggleMuteBus(busName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdPauseBus(string busName)
        {
            var rpcName = AudioRPC.CmdPauseBus.ToString();

            LogClientFunction(rpcName);

            if (busName == "[All]")
            {
                foreach (var aName in AllBuses())
                {
                    MasterAudio.PauseBus(aName);
                }

                return;
            }

            MasterAudio.PauseBus(busName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdPauseBusOfTransform(string busName, uint sourceViewId, string transformPath)
        {
            var rpcName = AudioRPC.CmdPauseBusOfTransform.ToString();
            // The transform is found from the sender's network id plus a path under it. If the
            // lookup returns null, the command is dropped with no audio change. This handler does
            // not call LogClientFunction; rpcName is handed to the lookup instead.
            var aTransform = FindTransformForReplicatedAudio(sourceViewId, transformPath, rpcName);

            if (aTransform == null)
            {
                return;
            }

            // With "[All]", every bus is handled, but always together with the same aTransform
            // found above.
            if (busName == "[All]")
            {
                foreach (var aName in AllBuses())
                {
                    MasterAudio.PauseBusOfTransform(aTransform, aName);
                }

                return;
            }

            MasterAudio.PauseBusOfTransform(aTransform, busName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdUnpauseBusOfTransform(string busName, uint sourceViewId, string transformPath)
        {
            var rpcName = AudioRPC.CmdUnpauseBusOfTransform.ToString();
            var aTransform = FindTransformForReplicatedAudio(sourceViewId, transformPath, rpcName);

            // A null transform drops the command here exactly as in the pause handler.
            if (aTransform == null)
            {
                return;
            }

            // Same rule as the pause handler: "[All]" is applied bus by bus, always with the one
            // transform found above.
            if (busName == "[All]")
            {
                foreach (var aName in AllBuses())
                {
                    MasterAudio.UnpauseBusOfTransform(aTransform, aName);
                }

                return;
            }

            MasterAudio.UnpauseBusOfTransform(aTransform, busName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdStopBusOfTransform(string busName, uint sourceViewId, string transformPath)
        {
            var rpcName = AudioRPC.CmdStopBusOfTransform.ToString();
            var aTransform = FindTransformForReplicatedAudio(sourceViewId, transformPath, rpcName);

            // A null transform drops the command here exactly as in the pause handler.
            if (aTransform == null)
            {
                return;
            }

            // Same rule as the pause handler: "[All]" is applied bus by bus, always with the one
            // transform found above.
            if (busName == "[All]")
            {
                foreach (var aName in AllBuses())
                {
                    MasterAudio.StopBusOfTransform(aTransform, aName);
                }

                return;
            }

            MasterAudio.StopBusOfTransform(aTransform, busName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdSoloBus(string busName)
        {
            var rpcName = AudioRPC.CmdSoloBus.ToString();

            LogClientFunction(rpcName);

            if (busName == "[All]")
            {
                // SoloBus runs once per bus in AllBuses() order. How the combined result looks
                // depends on how MasterAudio handles several soloed buses.
                foreach (var aName in AllBuses())
                {
                    MasterAudio.SoloBus(aName);
                }
                return;
            }

            MasterAudio.SoloBus(busName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdUnsoloBus(string busName)
        {
            var rpcName = AudioRPC.CmdUnsoloBus.ToString();

            LogClientFunction(rpcName);

            if (busName == "[All]")
            {
                foreach (var aName in AllBuses())
                {
                    MasterAudio.UnsoloBus(aName, true);
                }
                return;
            }

            // The trailing true is fixed by the server and is not a value the client can send.
            MasterAudio.UnsoloBus(busName, true);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdStopBus(string busName)
        {
            var rpcName = AudioRPC.CmdStopBus.ToString();

            LogClientFunction(rpcName);

            if (busName == "[All]")
            {
                // Every bus is stopped in turn. An error on one call leaves the buses already
                // stopped as they are.
                foreach (var aName in AllBuses())
                {
                    MasterAudio.StopBus(aName);
                }

                return;
            }

            MasterAudio.StopBus(busName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdUnpauseBus(string busName)
        {
            var rpcName = AudioRPC.CmdUnpauseBus.ToString();

            LogClientFunction(rpcName);

            if (busName == "[All]")
            {
                foreach (var aName in AllBuses())
                {
                    MasterAudio.UnpauseBus(aName);
                }

                return;
            }

            MasterAudio.UnpauseBus(busName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdCreateBus(string busName, bool errorOnExisting)
        {
            var rpcName = AudioRPC.CmdCreateBus.ToString();

            LogClientFunction(rpcName);

            // errorOnExisting comes from the client, while the third argument is always false
            // here.
            MasterAudio.CreateBus(busName, errorOnExisting, false);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdDeleteBusByName(string busName)
        {
            var rpcName = AudioRPC.CmdDeleteBusByName.ToString();

            LogClientFunction(rpcName);

            MasterAudio.DeleteBusByName(busName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdFadeBusToVolume(string busName, float newVolume, float fadeTime, bool willStopAfterFade, bool willResetVolumeAfterFade)
        {
            var rpcName = AudioRPC.CmdFadeBusToVolume.ToString();

            LogClientFunction(rpcName);

            if (busName == "[All]")
            {
                foreach (var aName in AllBuses())
                {
                    // Each bus receives the same target volume, fade time and both flags. The null
                    // fourth argument is supplied here, not by the client.
                    MasterAudio.FadeBusToVolume(aName, newVolume, fadeTime, null, willStopAfterFade, willResetVolumeAfterFade);
                }

                return;
            }

            // The null fourth argument is fixed here. The client controls only the values in this
            // method's signature.
            MasterAudio.FadeBusToVolume(busName, newVolume, fadeTime, null, willStopAfterFade, willResetVolumeAfterFade);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdAddSoundGroupToDuckList(string sType, float riseVolumeStart, float duckedVolCut, float unduckTime)
        {
            var rpcName = AudioRPC.CmdAddSoundGroupToDuckList.ToString();

            LogClientFunction(rpcName);

            // The final false is fixed by the server. The group name and the three timing or
            // volume values come from the client unchanged.
            MasterAudio.AddSoundGroupToDuckList(sType, riseVolumeStart, duckedVolCut, unduckTime, false);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdRemoveSoundGroupFromDuckList(string sType)
        {
            var rpcName = AudioRPC.CmdRemoveSoundGroupFromDuckList.ToString();

            LogClientFunction(rpcName);

            MasterAudio.RemoveSoundGroupFromDuckList(sType);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdChangePlaylistPitch(string playlistName, float pitch, string songName)
        {
            var rpcName = AudioRPC.CmdChangePlaylistPitch.ToString();

            LogClientFunction(rpcName);

            // songName is forwarded as received, together with the playlist name and pitch.
            MasterAudio.ChangePlaylistPitch(playlistName, pitch, songName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdMutePlaylist()
        {
            var rpcName = AudioRPC.CmdMutePlaylist.ToString();

            LogClientFunction(rpcName);

            MasterAudio.MutePlaylist();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdMutePlaylistControllerByName(string playlistControllerName)
        {
            var rpcName = AudioRPC.CmdMutePlaylistControllerByName.ToString();

            LogClientFunction(rpcName);

            // The by-name handlers pass the controller name to the one-argument overload. The
            // parameterless handlers call the overload with no name, so MasterAudio decides which
            // controller they affect.
            MasterAudio.MutePlaylist(playlistControllerName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdMuteAllPlaylists()
        {
            var rpcName = AudioRPC.CmdMuteAllPlaylists.ToString();

            LogClientFunction(rpcName);

            MasterAudio.MuteAllPlaylists();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdUnmutePlaylist()
        {
            var rpcName = AudioRPC.CmdUnmutePlaylist.ToString();

            LogClientFunction(rpcName);

            MasterAudio.UnmutePlaylist();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdUnmutePlaylistControllerByName(string playlistControllerName)
        {
            var rpcName = AudioRPC.CmdUnmutePlaylistControllerByName.ToString();

            LogClientFunction(rpcName);

            MasterAudio.UnmutePlaylist(playlistControllerName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdUnmuteAllPlaylists()
        {
            var rpcName = AudioRPC.CmdUnmuteAllPlaylists.ToString();

            LogClientFunction(rpcName);

            MasterAudio.UnmuteAllPlaylists();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdToggleMutePlaylist()
        {
            var rpcName = AudioRPC.CmdToggleMutePlaylist.ToString();

            LogClientFunction(rpcName);

            MasterAudio.ToggleMutePlaylist();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdToggleMutePlaylistControllerByName(string playlistControllerName)
        {
            var rpcName = AudioRPC.CmdToggleMutePlaylistControllerByName.ToString();

            LogClientFunction(rpcName);

            MasterAudio.ToggleMutePlaylist(playlistControllerName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdToggleMuteAllPlaylists()
        {
            var rpcName = AudioRPC.CmdToggleMuteAllPlaylists.ToString();

            LogClientFunction(rpcName);

            MasterAudio.ToggleMuteAllPlaylists();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdPausePlaylist()
        {
            var rpcName = AudioRPC.CmdPausePlaylist.ToString();

            LogClientFunction(rpcName);

            MasterAudio.PausePlaylist();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdPausePlaylistControllerByName(string playlistControllerName)
        {
            var rpcName = AudioRPC.CmdPausePlaylistControllerByName.ToString();

            LogClientFunction(rpcName);

            MasterAudio.PausePlaylist(playlistControllerName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdPauseAllPlaylists()
        {
            var rpcName = AudioRPC.CmdPauseAllPlaylists.ToString();

            LogClientFunction(rpcName);

            MasterAudio.PauseAllPlaylists();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdUnpausePlaylist()
        {
            var rpcName = AudioRPC.CmdUnpausePlaylist.ToString();

            LogClientFunction(rpcName);

            MasterAudio.UnpausePlaylist();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdUnpausePlaylistControllerByName(string playlistControllerName)
        {
            var rpcName = AudioRPC.CmdUnpausePlaylistControllerByName.ToString();

            LogClientFunction(rpcName);

            MasterAudio.UnpausePlaylist(playlistControllerName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdUnpauseAllPlaylists()
        {
            var rpcName = AudioRPC.CmdUnpauseAllPlaylists.ToString();

            LogClientFunction(rpcName);

            MasterAudio.UnpauseAllPlaylists();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdStopPlaylist()
        {
            var rpcName = AudioRPC.CmdStopPlaylist.ToString();

            LogClientFunction(rpcName);

            MasterAudio.StopPlaylist();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdStopPlaylistControllerByName(string playlistControllerName)
        {
            var rpcName = AudioRPC.CmdStopPlaylistControllerByName.ToString();

            LogClientFunction(rpcName);

            MasterAudio.StopPlaylist(playlistControllerName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdStopAllPlaylists()
        {
            var rpcName = AudioRPC.CmdStopAllPlaylists.ToString();

            LogClientFunction(rpcName);

            MasterAudio.StopAllPlaylists();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdTriggerNextPlaylistClip()
        {
            var rpcName = AudioRPC.CmdTriggerNextPlaylistClip.ToString();

            LogClientFunction(rpcName);

            MasterAudio.TriggerNextPlaylistClip();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdTriggerNextClipInPlaylistControllerByName(string playlistControllerName)
        {
            var rpcName = AudioRPC.CmdTriggerNextClipInPlaylistControllerByName.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.TriggerNextPlaylistClip(playlistControllerName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdTriggerNextClipAllPlaylists()
        {
            var rpcName = AudioRPC.CmdTriggerNextClipAllPlaylists.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.TriggerNextClipAllPlaylists();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdTriggerRandomPlaylistClip()
        {
            var rpcName = AudioRPC.CmdTriggerRandomPlaylistClip.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.TriggerRandomPlaylistClip();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdTriggerRandomClipInPlaylistControllerByName(string playlistControllerName)
        {
            var rpcName = AudioRPC.CmdTriggerRandomClipInPlaylistControllerByName.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.TriggerRandomPlaylistClip(playlistControllerName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdTriggerRandomClipAllPlaylists()
        {
            var rpcName = AudioRPC.CmdTriggerRandomClipAllPlaylists.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.TriggerRandomClipAllPlaylists();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdRestartPlaylist()
        {
            var rpcName = AudioRPC.CmdRestartPlaylist.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.RestartPlaylist();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdRestartPlaylistControllerByName(string playlistControllerName)
        {
            var rpcName = AudioRPC.CmdRestartPlaylistControllerByName.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.RestartPlaylist(playlistControllerName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdRestartAllPlaylists()
        {
            var rpcName = AudioRPC.CmdRestartAllPlaylists.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.RestartAllPlaylists();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdStartPlaylist(string playlistName)
        {
            var rpcName = AudioRPC.CmdStartPlaylist.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.StartPlaylist(playlistName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdStartPlaylistInPlaylistControllerByName(string playlistControllerName, string playlistName)
        {
            var rpcName = AudioRPC.CmdStartPlaylistInPlaylistControllerByName.ToString();
            
            LogClientFunction(rpcName);

            // The controller name comes first and the playlist name second, matching the
            // overload's order; swapping them would target the wrong object.
            MasterAudio.StartPlaylist(playlistControllerName, playlistName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdStopLoopingAllCurrentSongs()
        {
            var rpcName = AudioRPC.CmdStopLoopingAllCurrentSongs.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.StopLoopingAllCurrentSongs();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdStopLoopingCurrentSong()
        {
            var rpcName = AudioRPC.CmdStopLoopingCurrentSong.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.StopLoopingCurrentSong();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdStopLoopingCurrentSongInPlaylistControllerByName(string playlistControllerName)
        {
            var rpcName = AudioRPC.CmdStopLoopingCurrentSongInPlaylistControllerByName.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.StopLoopingCurrentSong(playlistControllerName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdQueuePlaylistClip(string clipName)
        {
            var rpcName = AudioRPC.CmdQueuePlaylistClip.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.QueuePlaylistClip(clipName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdQueueClipInPlaylistControllerByName(string playlistControllerName, string clipName)
        {
            var rpcName = AudioRPC.CmdQueueClipInPlaylistControllerByName.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.QueuePlaylistClip(playlistControllerName, clipName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdStopPlaylistAfterCurrentSong()
        {
            var rpcName = AudioRPC.CmdStopPlaylistAfterCurrentSong.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.StopPlaylistAfterCurrentSong();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdStopPlaylistAfterCurrentSongInPlaylistControllerByName(string playlistControllerName)
        {
            var rpcName = AudioRPC.CmdStopPlaylistAfterCurrentSongInPlaylistControllerByName.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.StopPlaylistAfterCurrentSong(playlistControllerName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdStopAllPlaylistsAfterCurrentSongs()
        {
            var rpcName = AudioRPC.CmdStopAllPlaylistsAfterCurrentSongs.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.StopAllPlaylistsAfterCurrentSongs();
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdTriggerPlaylistClip(string clipName)
        {
            var rpcName = AudioRPC.CmdTriggerPlaylistClip.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.TriggerPlaylistClip(clipName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdTriggerClipInPlaylistControllerByName(string playlistControllerName, string clipName)
        {
            var rpcName = AudioRPC.CmdTriggerClipInPlaylistControllerByName.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.TriggerPlaylistClip(playlistControllerName, clipName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdChangePlaylistByName(string playlistName, bool playFirstClip)
        {
            var rpcName = AudioRPC.CmdChangePlaylistByName.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.ChangePlaylistByName(playlistName, playFirstClip);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdChangePlaylistInPlaylistControllerByName(string playlistControllerName, string playlistName, bool playFirstClip)
        {
            var rpcName = AudioRPC.CmdChangePlaylistInPlaylistControllerByName.ToString();
            
            LogClientFunction(rpcName);

            // The argument order is controller name, playlist name, then playFirstClip, the same
            // as the overload expects.
            MasterAudio.ChangePlaylistByName(playlistControllerName, playlistName, playFirstClip);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdFadePlaylistToVolume(float targetVolume, float fadeTime)
        {
            var rpcName = AudioRPC.CmdFadePlaylistToVolume.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.FadePlaylistToVolume(targetVolume, fadeTime);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdFadePlaylistToVolumeInPlaylistControllerByName(string playlistControllerName, float targetVolume, float fadeTime)
        {
            var rpcName = AudioRPC.CmdFadePlaylistToVolumeInPlaylistControllerByName.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.FadePlaylistToVolume(playlistControllerName, targetVolume, fadeTime);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdFadeAllPlaylistsToVolume(float targetVolume, float fadeTime)
        {
            var rpcName = AudioRPC.CmdFadeAllPlaylistsToVolume.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.FadeAllPlaylistsToVolume(targetVolume, fadeTime);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdDeletePlaylist(string playlistName)
        {
            var rpcName = AudioRPC.CmdDeletePlaylist.ToString();
            
            LogClientFunction(rpcName);

            MasterAudio.DeletePlaylist(playlistName);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdFireCustomEvent(string customEventName, uint sourceViewId, string transformPath)
        {
            var rpcName = AudioRPC.CmdFireCustomEvent.ToString();

            LogClientFunction(rpcName);

            // Here logging happens before the transform lookup, so the request is logged even when
            // the lookup fails and the event is never fired.
            var aTransform = FindTransformForReplicatedAudio(sourceViewId, transformPath, rpcName);

            // A failed lookup ends the command here. Nothing is fired and nothing is sent back to
            // the client.
            if (aTransform == null)
            {
                return;
            }

            // The trailing true is fixed here rather than sent by the client.
            MasterAudio.FireCustomEvent(customEventName, aTransform, true);
        }

        /// <summary>
        /// Do not call this from your scripts.
        /// </summary>
        [Command]
        public void CmdCreateCustomEvent(string customEventName, MasterAudio.CustomEventReceiveMode eventReceiveMode, float distanceThreshold, MasterAudio.EventReceiveFilter receiveFilter, int filterModeQty, string categoryName, bool errorOnDuplicate)
        {
            var rpcName = AudioRPC.CmdCreateCustomEvent.ToString();
            
            LogClientFunction(rpcName);

            // errorOnDuplicate from the client decides how an existing event name is handled. The
            // final true is always supplied by the server. Every other value is forwarded
            // unchanged.
            MasterAudio.CreateCustomEvent(customEventName, eventReceiveMode, distanceThreshold, receiveFilter, filterModeQty, categoryName, errorOnDuplicate, true);
        }

        #endregion
    }
}
