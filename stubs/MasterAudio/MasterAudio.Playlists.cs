// Stand-in for Master Audio's DarkTonic.MasterAudio.MasterAudio playlist commands (middleware not available here): the playlists the MasterAudio object holds and the static commands that drive PlaylistControllers.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public partial class MasterAudio
    {
        [Serializable]
        public class Playlist
        {
            public string playlistName;
            /// <summary>
            /// Songs are held here only as names, unlike Master Audio, whose playlists keep
            /// per-song settings that carry the clips.
            /// </summary>
            public List<string> songs = new List<string>();
            // Length of every song in seconds (the stand-in has no audio data).
            public float songLength = 30f;
            public bool loopPlaylist = true;
            public bool songsLoop;
        }

        public List<Playlist> musicPlaylists = new List<Playlist>();

        // Stand-in only: adds a playlist to owner (default: the scene instance, made if missing); works on an asset too.
        public static Playlist AddPlaylist(string playlistName, string[] songs, float songLength = 30f, MasterAudio owner = null)
        {
            if (owner == null)
            {
                owner = _instance != null ? _instance : new GameObject("MasterAudio").AddComponent<MasterAudio>();
            }
            var playlist = new Playlist { playlistName = playlistName, songs = new List<string>(songs), songLength = songLength };
            owner.musicPlaylists.Add(playlist);
            return playlist;
        }

        public static Playlist GrabPlaylist(string playlistName)
        {
            var playlist = _instance == null ? null : _instance.musicPlaylists.Find(p => p.playlistName == playlistName);
            if (playlist == null)
            {
                Debug.LogError("MasterAudio: could not find playlist '" + playlistName + "'.");
            }
            return playlist;
        }

        public static float PlaylistMasterVolume
        {
            get { return _instance == null ? 1f : _instance.playlistMasterVolume; }
            set
            {
                if (Live("PlaylistMasterVolume") != null)
                {
                    _instance.playlistMasterVolume = value;
                }
            }
        }

        // A null name means the default (first) controller.
        static void OnController(string playlistControllerName, Action<PlaylistController> action)
        {
            var controller = playlistControllerName == null ? PlaylistController.Instance : PlaylistController.InstanceByName(playlistControllerName);
            if (controller == null)
            {
                Debug.LogWarning("MasterAudio: could not find playlist controller '" + playlistControllerName + "'.");
                return;
            }
            action(controller);
        }

        static void OnAllControllers(Action<PlaylistController> action) => new List<PlaylistController>(PlaylistController.Instances).ForEach(action);

        public static void MutePlaylist() => MutePlaylist(null);
        public static void MutePlaylist(string playlistControllerName) => OnController(playlistControllerName, c => c.MutePlaylist());
        public static void MuteAllPlaylists() => OnAllControllers(c => c.MutePlaylist());

        public static void UnmutePlaylist() => UnmutePlaylist(null);
        public static void UnmutePlaylist(string playlistControllerName) => OnController(playlistControllerName, c => c.UnmutePlaylist());
        public static void UnmuteAllPlaylists() => OnAllControllers(c => c.UnmutePlaylist());

        public static void ToggleMutePlaylist() => ToggleMutePlaylist(null);
        public static void ToggleMutePlaylist(string playlistControllerName) => OnController(playlistControllerName, c => c.ToggleMutePlaylist());
        public static void ToggleMuteAllPlaylists() => OnAllControllers(c => c.ToggleMutePlaylist());

        public static void PausePlaylist() => PausePlaylist(null);
        public static void PausePlaylist(string playlistControllerName) => OnController(playlistControllerName, c => c.PausePlaylist());
        public static void PauseAllPlaylists() => OnAllControllers(c => c.PausePlaylist());

        public static void UnpausePlaylist() => UnpausePlaylist(null);
        public static void UnpausePlaylist(string playlistControllerName) => OnController(playlistControllerName, c => c.UnpausePlaylist());
        public static void UnpauseAllPlaylists() => OnAllControllers(c => c.UnpausePlaylist());

        public static void StopPlaylist() => StopPlaylist(null);
        public static void StopPlaylist(string playlistControllerName) => OnController(playlistControllerName, c => c.StopPlaylist());
        public static void StopAllPlaylists() => OnAllControllers(c => c.StopPlaylist());

        public static void TriggerNextPlaylistClip() => TriggerNextPlaylistClip(null);
        public static void TriggerNextPlaylistClip(string playlistControllerName) => OnController(playlistControllerName, c => c.PlayNextSong());
        public static void TriggerNextClipAllPlaylists() => OnAllControllers(c => c.PlayNextSong());

        public static void TriggerRandomPlaylistClip() => TriggerRandomPlaylistClip(null);
        public static void TriggerRandomPlaylistClip(string playlistControllerName) => OnController(playlistControllerName, c => c.PlayRandomSong());
        public static void TriggerRandomClipAllPlaylists() => OnAllControllers(c => c.PlayRandomSong());

        public static void RestartPlaylist() => RestartPlaylist(null);
        public static void RestartPlaylist(string playlistControllerName) => OnController(playlistControllerName, c => c.RestartPlaylist());
        public static void RestartAllPlaylists() => OnAllControllers(c => c.RestartPlaylist());

        public static void StopLoopingCurrentSong() => StopLoopingCurrentSong(null);
        public static void StopLoopingCurrentSong(string playlistControllerName) => OnController(playlistControllerName, c => c.StopLoopingCurrentSong());
        public static void StopLoopingAllCurrentSongs() => OnAllControllers(c => c.StopLoopingCurrentSong());

        public static void StopPlaylistAfterCurrentSong() => StopPlaylistAfterCurrentSong(null);
        public static void StopPlaylistAfterCurrentSong(string playlistControllerName) => OnController(playlistControllerName, c => c.StopPlaylistAfterCurrentSong());
        public static void StopAllPlaylistsAfterCurrentSongs() => OnAllControllers(c => c.StopPlaylistAfterCurrentSong());

        public static void StartPlaylist(string playlistName) => StartPlaylist(null, playlistName);
        public static void StartPlaylist(string playlistControllerName, string playlistName) => OnController(playlistControllerName, c => c.StartPlaylist(playlistName));

        public static void QueuePlaylistClip(string clipName) => QueuePlaylistClip(null, clipName);
        public static void QueuePlaylistClip(string playlistControllerName, string clipName) => OnController(playlistControllerName, c => c.QueuePlaylistClip(clipName));

        public static bool TriggerPlaylistClip(string clipName) => TriggerPlaylistClip(null, clipName);

        public static bool TriggerPlaylistClip(string playlistControllerName, string clipName)
        {
            var played = false;
            OnController(playlistControllerName, c => played = c.TriggerPlaylistClip(clipName));
            return played;
        }

        public static void ChangePlaylistByName(string playlistName, bool playFirstClip = true) => ChangePlaylistByName(null, playlistName, playFirstClip);
        public static void ChangePlaylistByName(string playlistControllerName, string playlistName, bool playFirstClip = true) => OnController(playlistControllerName, c => c.ChangePlaylistByName(playlistName, playFirstClip));

        public static void FadePlaylistToVolume(float targetVolume, float fadeTime) => FadePlaylistToVolume(null, targetVolume, fadeTime);
        public static void FadePlaylistToVolume(string playlistControllerName, float targetVolume, float fadeTime) => OnController(playlistControllerName, c => c.FadeToVolume(targetVolume, fadeTime));
        public static void FadeAllPlaylistsToVolume(float targetVolume, float fadeTime) => OnAllControllers(c => c.FadeToVolume(targetVolume, fadeTime));

        public static void ChangePlaylistPitch(string playlistControllerName, float pitch, string songName = null) => OnController(playlistControllerName, c => c.ChangePitch(pitch, songName));

        public static void DeletePlaylist(string playlistName)
        {
            if (Live("DeletePlaylist") == null || _instance.musicPlaylists.RemoveAll(p => p.playlistName == playlistName) == 0)
            {
                Debug.LogWarning("MasterAudio: could not find playlist '" + playlistName + "' to delete.");
                return;
            }
            OnAllControllers(c =>
            {
                if (c.CurrentPlaylist != null && c.CurrentPlaylist.playlistName == playlistName)
                {
                    c.StopPlaylist();
                }
            });
        }
    }
}
