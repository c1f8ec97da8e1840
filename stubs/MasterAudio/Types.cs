// Stand-in for Master Audio's small types (middleware not available here): PlaySoundResult, GroupBus, AudioUtil and a volume fade helper.
using System;

namespace DarkTonic.MasterAudio
{
    public class PlaySoundResult
    {
        public bool SoundPlayed { get; internal set; }
        public bool SoundScheduled { get; internal set; }
        public SoundGroupVariation ActingVariation { get; internal set; }
    }

    public class GroupBus
    {
        public string busName;
        public bool isExisting;
        public float volume = 1f;
        public float pitch = 1f;
        public bool isMuted;
        public bool isSoloed;

        internal VolumeFade Fade;
    }

    public static class AudioUtil
    {
        public const string UnetMultiPackageUrl = "the Master Audio UNET multiplayer package (not part of this build)";
    }

    // Moves a volume toward a target by a fixed amount per frame; calls done once it gets there.
    internal sealed class VolumeFade
    {
        readonly float _target;
        readonly float _perSecond;
        readonly Action _done;

        VolumeFade(float target, float perSecond, Action done)
        {
            _target = target;
            _perSecond = perSecond;
            _done = done;
        }

        // A fade time of 0 or less applies the target at once and returns null.
        public static VolumeFade Start(ref float value, float target, float fadeTime, Action done)
        {
            if (fadeTime <= 0f)
            {
                value = target;
                done?.Invoke();
                return null;
            }
            return new VolumeFade(target, Math.Abs(target - value) / fadeTime, done);
        }

        // Returns null once the target is reached.
        public VolumeFade Step(ref float value, float deltaTime)
        {
            var step = _perSecond * deltaTime;
            value = Math.Abs(_target - value) <= step ? _target : value + Math.Sign(_target - value) * step;
            if (value != _target)
            {
                return this;
            }
            _done?.Invoke();
            return null;
        }
    }
}
