// Stand-in for Master Audio's DarkTonic.MasterAudio.PlaylistController (middleware not available here): plays the songs of a MasterAudio playlist one after another in game time, with volume, mute, pause, queue and pitch.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class PlaylistController : MonoBehaviour
    {
        static readonly List<PlaylistController> _instances = new List<PlaylistController>();

        float _volume = 1f;
        VolumeFade _fade;
        Queue<string> _queue = new Queue<string>();
        AudioSource _audio;

        public static List<PlaylistController> Instances
        {
            get
            {
                _instances.RemoveAll(c => c == null);
                return _instances;
            }
        }

        public static PlaylistController Instance => Instances.Count > 0 ? Instances[0] : null;

        public static PlaylistController InstanceByName(string playlistControllerName) => Instances.Find(c => c.ControllerName == playlistControllerName);

        public string ControllerName => name;
        public MasterAudio.Playlist CurrentPlaylist { get; private set; }
        public string CurrentSongName { get; private set; }
        public int CurrentSongIndex { get; private set; }
        public float SongTime { get; private set; }
        public bool IsPlaying { get; private set; }
        public bool IsPaused { get; private set; }
        public bool IsMuted { get; private set; }
        public float Pitch { get; private set; } = 1f;
        public bool CurrentSongLoops { get; private set; }
        public bool StopsAfterCurrentSong { get; private set; }

        public float PlaylistVolume
        {
            get { return _volume; }
            set
            {
                _volume = value;
                _fade = null;
            }
        }

        void Awake()
        {
            _queue = new Queue<string>();
            _audio = GetComponent<AudioSource>();
            if (_audio == null)
            {
                _audio = gameObject.AddComponent<AudioSource>();
            }
            _instances.Add(this);
        }

        void OnDestroy()
        {
            _instances.Remove(this);
        }

        void Update()
        {
            if (_fade != null)
            {
                _fade = _fade.Step(ref _volume, Time.deltaTime);
            }
            if (!IsPlaying || IsPaused || !_audio.enabled)
            {
                return;
            }
            // Songs exist here only as a clock: _audio is never given a clip or played, and
            // volume, mute and pitch only change fields. Master Audio's controller plays its songs
            // through AudioSources. Every song of a playlist lasts the one songLength here, so
            // with songLength 60 and Pitch 2 a song ends after 30 seconds.
            SongTime += Time.deltaTime * Pitch;
            if (SongTime < CurrentPlaylist.songLength)
            {
                return;
            }
            if (StopsAfterCurrentSong)
            {
                StopPlaylist();
            }
            else if (CurrentSongLoops)
            {
                SongTime = 0f;
            }
            else
            {
                PlayNextSong();
            }
        }

        void PlaySong(int index)
        {
            CurrentSongIndex = index;
            CurrentSongName = CurrentPlaylist.songs[index];
            SongTime = 0f;
            IsPlaying = true;
            IsPaused = false;
            CurrentSongLoops = CurrentPlaylist.songsLoop;
            StopsAfterCurrentSong = false;
        }

        public void StartPlaylist(string playlistName) => ChangePlaylistByName(playlistName, true);

        public void ChangePlaylistByName(string playlistName, bool playFirstClip = true)
        {
            var playlist = MasterAudio.GrabPlaylist(playlistName);
            if (playlist == null)
            {
                return;
            }
            CurrentPlaylist = playlist;
            _queue.Clear();
            StopPlaylist();
            if (playFirstClip && playlist.songs.Count > 0)
            {
                PlaySong(0);
            }
        }

        // Stops at once (the callers never ask for onlyFadeOut).
        public void StopPlaylist(bool onlyFadeOut = false)
        {
            IsPlaying = false;
            IsPaused = false;
            CurrentSongName = null;
            SongTime = 0f;
        }

        public void PausePlaylist()
        {
            if (IsPlaying)
            {
                IsPaused = true;
            }
        }

        public void UnpausePlaylist() => IsPaused = false;

        // The next queued song, else the next in the playlist; at the end it loops or stops.
        public void PlayNextSong()
        {
            if (CurrentPlaylist == null)
            {
                return;
            }
            if (_queue.Count > 0)
            {
                PlaySong(CurrentPlaylist.songs.IndexOf(_queue.Dequeue()));
                return;
            }
            var next = IsPlaying ? CurrentSongIndex + 1 : 0;
            if (next < CurrentPlaylist.songs.Count)
            {
                PlaySong(next);
            }
            else if (CurrentPlaylist.loopPlaylist && CurrentPlaylist.songs.Count > 0)
            {
                PlaySong(0);
            }
            else
            {
                StopPlaylist();
            }
        }

        public void PlayRandomSong()
        {
            if (CurrentPlaylist != null && CurrentPlaylist.songs.Count > 0)
            {
                PlaySong(Random.Range(0, CurrentPlaylist.songs.Count));
            }
        }

        public void RestartPlaylist()
        {
            if (CurrentPlaylist != null && CurrentPlaylist.songs.Count > 0)
            {
                _queue.Clear();
                PlaySong(0);
            }
        }

        public bool TriggerPlaylistClip(string clipName)
        {
            var index = CurrentPlaylist == null ? -1 : CurrentPlaylist.songs.IndexOf(clipName);
            if (index < 0)
            {
                Debug.LogWarning("MasterAudio: playlist controller '" + name + "' has no song '" + clipName + "'.");
                return false;
            }
            PlaySong(index);
            return true;
        }

        // Plays at once when nothing is playing, else after the current song.
        public void QueuePlaylistClip(string clipName)
        {
            if (CurrentPlaylist == null || !CurrentPlaylist.songs.Contains(clipName))
            {
                Debug.LogWarning("MasterAudio: playlist controller '" + name + "' has no song '" + clipName + "'.");
                return;
            }
            if (!IsPlaying)
            {
                PlaySong(CurrentPlaylist.songs.IndexOf(clipName));
                return;
            }
            _queue.Enqueue(clipName);
        }

        public void FadeToVolume(float targetVolume, float fadeTime) => _fade = VolumeFade.Start(ref _volume, targetVolume, fadeTime, null);

        public void MutePlaylist() => IsMuted = true;

        public void UnmutePlaylist() => IsMuted = false;

        public void ToggleMutePlaylist() => IsMuted = !IsMuted;

        public void StopLoopingCurrentSong() => CurrentSongLoops = false;

        public void StopPlaylistAfterCurrentSong() => StopsAfterCurrentSong = true;

        // Only while songName (if given) is the current song.
        public void ChangePitch(float pitch, string songName = null)
        {
            if (string.IsNullOrEmpty(songName) || songName == CurrentSongName)
            {
                Pitch = pitch;
            }
        }
    }
}
