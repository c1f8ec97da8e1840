// Stand-in for Master Audio's DarkTonic.MasterAudio.MasterAudioGroup (middleware not available here): a named sound group; its child SoundGroupVariations are its voices.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class MasterAudioGroup : MonoBehaviour
    {
        public float groupMasterVolume = 1f;
        public string busName;
        public bool isMuted;
        public bool isSoloed;

        List<SoundGroupVariation> _variations = new List<SoundGroupVariation>();
        List<SoundGroupVariation> _pool = new List<SoundGroupVariation>();
        VolumeFade _fade;

        public List<SoundGroupVariation> groupVariations => _variations;

        public int ActiveVoices => _variations.FindAll(v => v.IsPlaying).Count;

        internal void CollectVariations()
        {
            _variations = new List<SoundGroupVariation>();
            for (var i = 0; i < transform.childCount; i++)
            {
                var variation = transform.GetChild(i).GetComponent<SoundGroupVariation>();
                if (variation != null)
                {
                    _variations.Add(variation);
                }
            }
            RefillPool();
        }

        public void RefillPool() => _pool = new List<SoundGroupVariation>(_variations);

        // The named variation, or the next free one from the pool (refilled when used up); null if every voice is busy.
        internal SoundGroupVariation NextVariation(string variationName)
        {
            if (!string.IsNullOrEmpty(variationName))
            {
                var named = _variations.Find(v => v.name == variationName);
                if (named == null)
                {
                    Debug.LogWarning("MasterAudio: Sound Group '" + name + "' has no variation '" + variationName + "'.");
                }
                return named;
            }
            if (_pool.Count == 0)
            {
                RefillPool();
            }
            // This takes the first free voice in child order, unlike Master Audio, which by
            // default picks a group's variations at random.
            var free = _pool.Find(v => !v.IsPlaying) ?? _variations.Find(v => !v.IsPlaying);
            _pool.Remove(free);
            return free;
        }

        public void FadeToVolume(float newVolume, float fadeTime, bool willStopAfterFade = false, bool willResetVolumeAfterFade = false, Action completionCallback = null)
        {
            var startVolume = groupMasterVolume;
            _fade = VolumeFade.Start(ref groupMasterVolume, newVolume, fadeTime, () =>
            {
                if (willStopAfterFade)
                {
                    StopAll();
                }
                if (willResetVolumeAfterFade)
                {
                    groupMasterVolume = startVolume;
                }
                completionCallback?.Invoke();
            });
        }

        public void StopAll()
        {
            foreach (var variation in _variations.ToArray())
            {
                variation.Stop();
            }
        }

        internal void Tick(float deltaTime, float busPitch)
        {
            if (_fade != null)
            {
                _fade = _fade.Step(ref groupMasterVolume, deltaTime);
            }
            foreach (var variation in _variations.ToArray())
            {
                variation.Tick(deltaTime, busPitch);
            }
        }
    }
}
