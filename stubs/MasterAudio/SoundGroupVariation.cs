// Stand-in for Master Audio's DarkTonic.MasterAudio.SoundGroupVariation (middleware not available here): one voice of a sound group; it plays for clipLength seconds of game time, then raises SoundFinished.
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class SoundGroupVariation : MonoBehaviour
    {
        public delegate void SoundFinishedEventHandler();

        // Length of this variation's clip in seconds (the stand-in has no audio data).
        public float clipLength = 1f;

        public event SoundFinishedEventHandler SoundFinished;

        AudioSource _varAudio;
        float _delayLeft;
        float _volume;
        VolumeFade _fade;

        public bool IsPlaying { get; private set; }
        public bool IsPaused { get; private set; }
        public bool IsWaitingForDelay => IsPlaying && _delayLeft > 0f;
        public float Elapsed { get; private set; }
        public float VolumePercentage => _volume;
        public float Pitch { get; private set; } = 1f;
        public Transform ObjectToFollow { get; private set; }
        public Transform ObjectToTriggerFrom { get; private set; }
        public Vector3 Position { get; private set; }

        public AudioSource VarAudio
        {
            get
            {
                if (_varAudio == null)
                {
                    _varAudio = GetComponent<AudioSource>();
                    if (_varAudio == null)
                    {
                        _varAudio = gameObject.AddComponent<AudioSource>();
                    }
                }
                return _varAudio;
            }
        }

        internal void Play(float volumePercentage, float pitch, float delay, Transform triggerFrom, Transform follow, Vector3 position)
        {
            Stop();
            IsPlaying = true;
            IsPaused = false;
            Elapsed = 0f;
            _delayLeft = delay;
            _volume = volumePercentage;
            _fade = null;
            Pitch = pitch;
            ObjectToTriggerFrom = triggerFrom;
            ObjectToFollow = follow;
            Position = position;
        }

        internal void Tick(float deltaTime, float busPitch)
        {
            if (!IsPlaying || IsPaused || !VarAudio.enabled)
            {
                return;
            }
            if (ObjectToFollow != null)
            {
                Position = ObjectToFollow.position;
            }
            if (_fade != null)
            {
                _fade = _fade.Step(ref _volume, deltaTime);
                if (!IsPlaying)
                {
                    return;
                }
            }
            if (_delayLeft > 0f)
            {
                _delayLeft -= deltaTime;
                return;
            }
            // Playback is only a timer here: VarAudio is never given a clip or played, whereas
            // Master Audio plays the variation through that AudioSource. With Pitch 2 and busPitch
            // 1, a clipLength of 1 ends after 0.5 seconds.
            Elapsed += deltaTime * Pitch * busPitch;
            if (Elapsed >= clipLength)
            {
                Stop();
            }
        }

        public void Stop()
        {
            if (!IsPlaying)
            {
                return;
            }
            IsPlaying = false;
            IsPaused = false;
            ObjectToFollow = null;
            _fade = null;
            var finished = SoundFinished;
            SoundFinished = null;
            finished?.Invoke();
        }

        public void Pause()
        {
            if (IsPlaying)
            {
                IsPaused = true;
            }
        }

        public void Unpause() => IsPaused = false;

        public void FadeOutNow(float fadeTime)
        {
            if (IsPlaying)
            {
                _fade = VolumeFade.Start(ref _volume, 0f, fadeTime, Stop);
            }
        }
    }
}
