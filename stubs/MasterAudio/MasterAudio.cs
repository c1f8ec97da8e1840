// Stand-in for Master Audio's DarkTonic.MasterAudio.MasterAudio (middleware not available here): the scene's audio object; sound groups, playing, per-transform control, group commands, ducking and mixer state.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public partial class MasterAudio : MonoBehaviour
    {
        public class DuckGroupInfo
        {
            public string soundType;
            public float riseVolStart;
            public float duckedVolCut;
            public float unduckTime;
        }

        public static readonly WaitForEndOfFrame EndOfFrameDelay = new WaitForEndOfFrame();
        public static readonly PlaySoundResult AndForgetSuccessResult = new PlaySoundResult { SoundPlayed = true };

        public float masterAudioVolume = 1f;
        public float playlistMasterVolume = 1f;
        public bool mixerMuted;

        static MasterAudio _instance;
        Dictionary<string, MasterAudioGroup> _groups;
        List<DuckGroupInfo> _duckGroups;
        float _duckFactor = 1f;

        void Awake()
        {
            _instance = this;
            _groups = new Dictionary<string, MasterAudioGroup>();
            _duckGroups = new List<DuckGroupInfo>();
            _buses = new List<GroupBus>();
            _customEvents = new List<CustomEvent>();
            musicPlaylists = new List<Playlist>(musicPlaylists ?? new List<Playlist>());
            for (var i = 0; i < transform.childCount; i++)
            {
                var group = transform.GetChild(i).GetComponent<MasterAudioGroup>();
                if (group != null)
                {
                    RegisterGroup(group);
                }
            }
        }

        void OnDestroy()
        {
            if (_instance == this)
            {
                _instance = null;
            }
        }

        void Update()
        {
            var deltaTime = Time.deltaTime;
            foreach (var group in new List<MasterAudioGroup>(_groups.Values))
            {
                if (group != null)
                {
                    var bus = GrabBusByName(group.busName);
                    group.Tick(deltaTime, bus == null ? 1f : bus.pitch);
                }
            }
            foreach (var bus in _buses.ToArray())
            {
                if (bus.Fade != null)
                {
                    bus.Fade = bus.Fade.Step(ref bus.volume, deltaTime);
                }
            }
            _duckFactor = 1f;
            foreach (var duck in _duckGroups)
            {
                var group = GrabGroup(duck.soundType, false);
                if (group != null)
                {
                    foreach (var v in group.groupVariations)
                    {
                        if (v.IsPlaying && !v.IsWaitingForDelay)
                        {
                            _duckFactor = Math.Min(_duckFactor, DuckLevel(duck, v));
                        }
                    }
                }
            }
        }

        // Full cut (duckedVolCut in dB) until riseVolStart of the clip has played, then back to 1 over unduckTime.
        static float DuckLevel(DuckGroupInfo duck, SoundGroupVariation v)
        {
            var cut = Math.Min(1f, (float)Math.Pow(10, duck.duckedVolCut / 20f));
            var riseAt = duck.riseVolStart * v.clipLength;
            if (v.Elapsed < riseAt)
            {
                return cut;
            }
            return duck.unduckTime <= 0f ? 1f : Math.Min(1f, cut + (1f - cut) * (v.Elapsed - riseAt) / duck.unduckTime);
        }

        static MasterAudio Live(string action)
        {
            if (_instance == null)
            {
                Debug.LogWarning("MasterAudio: there is no MasterAudio object in the scene; " + action + " ignored.");
                return null;
            }
            return _instance;
        }

        void RegisterGroup(MasterAudioGroup group)
        {
            group.CollectVariations();
            _groups[group.name] = group;
        }

        #region Set-up (stand-in only: what a scene's MasterAudio object holds)
        // Adds a child group with numbered variations (name1, name2, ...) under owner (default: the scene instance,
        // made if missing). Works on an asset under Resources.BuildingAssets too; its clones find the groups in Awake.
        public static MasterAudioGroup AddGroup(string name, int variations = 1, float clipLength = 1f, MasterAudio owner = null)
        {
            if (owner == null)
            {
                owner = _instance != null ? _instance : new GameObject("MasterAudio").AddComponent<MasterAudio>();
            }
            var groupObject = new GameObject(name);
            groupObject.transform.SetParent(owner.transform);
            var group = groupObject.AddComponent<MasterAudioGroup>();
            for (var i = 1; i <= variations; i++)
            {
                var variationObject = new GameObject(name + i);
                variationObject.transform.SetParent(groupObject.transform);
                variationObject.AddComponent<AudioSource>();
                variationObject.AddComponent<SoundGroupVariation>().clipLength = clipLength;
            }
            if (owner == _instance)
            {
                owner.RegisterGroup(group);
            }
            return group;
        }
        #endregion

        #region Lookups
        public static MasterAudioGroup GrabGroup(string sType, bool logIfMissing = true)
        {
            MasterAudioGroup group = null;
            if (_instance != null && sType != null && _instance._groups.TryGetValue(sType, out group) && group == null)
            {
                _instance._groups.Remove(sType);
            }
            if (group == null && logIfMissing)
            {
                Debug.LogWarning("MasterAudio: could not find Sound Group '" + sType + "'.");
            }
            return group;
        }

        public static List<string> RuntimeSoundGroupNames => _instance == null ? new List<string>() : new List<string>(_instance._groups.Keys);

        #endregion

        #region Play
        static PlaySoundResult Play(string sType, float volumePercentage, float? pitch, float delaySoundTime, string variationName, Transform triggerFrom, Transform follow, Vector3? position)
        {
            var group = GrabGroup(sType);
            if (group == null)
            {
                return null;
            }
            var variation = group.NextVariation(variationName);
            if (variation == null)
            {
                return new PlaySoundResult();
            }
            var at = position ?? (triggerFrom != null ? triggerFrom.position : _instance.transform.position);
            variation.Play(volumePercentage, pitch ?? 1f, delaySoundTime, triggerFrom, follow, at);
            return new PlaySoundResult { SoundPlayed = delaySoundTime <= 0f, SoundScheduled = delaySoundTime > 0f, ActingVariation = variation };
        }

        public static bool PSRAsSuccessBool(PlaySoundResult psr) => psr != null && (psr.SoundPlayed || psr.SoundScheduled);

        public static PlaySoundResult PlaySound(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) => Play(sType, volumePercentage, pitch, delaySoundTime, variationName, null, null, null);

        public static bool PlaySoundAndForget(string sType, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) => PSRAsSuccessBool(PlaySound(sType, volumePercentage, pitch, delaySoundTime, variationName));

        public static PlaySoundResult PlaySound3DAtVector3(string sType, Vector3 sourcePosition, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) => Play(sType, volumePercentage, pitch, delaySoundTime, variationName, null, null, sourcePosition);

        public static bool PlaySound3DAtVector3AndForget(string sType, Vector3 sourcePosition, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) => PSRAsSuccessBool(PlaySound3DAtVector3(sType, sourcePosition, volumePercentage, pitch, delaySoundTime, variationName));

        public static PlaySoundResult PlaySound3DAtTransform(string sType, Transform sourceTrans, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) => Play(sType, volumePercentage, pitch, delaySoundTime, variationName, sourceTrans, null, null);

        public static bool PlaySound3DAtTransformAndForget(string sType, Transform sourceTrans, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) => PSRAsSuccessBool(PlaySound3DAtTransform(sType, sourceTrans, volumePercentage, pitch, delaySoundTime, variationName));

        public static PlaySoundResult PlaySound3DFollowTransform(string sType, Transform sourceTrans, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) => Play(sType, volumePercentage, pitch, delaySoundTime, variationName, sourceTrans, sourceTrans, null);

        public static bool PlaySound3DFollowTransformAndForget(string sType, Transform sourceTrans, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null) => PSRAsSuccessBool(PlaySound3DFollowTransform(sType, sourceTrans, volumePercentage, pitch, delaySoundTime, variationName));
        #endregion

        #region Sounds of a transform
        // Playing variations (of one group, or of all when sType is null) that trans triggered.
        static List<SoundGroupVariation> PlayingOf(Transform trans, string sType)
        {
            var found = new List<SoundGroupVariation>();
            if (_instance == null)
            {
                return found;
            }
            foreach (var group in _instance._groups.Values)
            {
                if (group != null && (sType == null || group.name == sType))
                {
                    found.AddRange(group.groupVariations.FindAll(v => v.IsPlaying && v.ObjectToTriggerFrom == trans));
                }
            }
            return found;
        }

        public static void StopAllSoundsOfTransform(Transform sourceTrans) => PlayingOf(sourceTrans, null).ForEach(v => v.Stop());

        public static void PauseAllSoundsOfTransform(Transform sourceTrans) => PlayingOf(sourceTrans, null).ForEach(v => v.Pause());

        public static void UnpauseAllSoundsOfTransform(Transform sourceTrans) => PlayingOf(sourceTrans, null).ForEach(v => v.Unpause());

        public static void StopSoundGroupOfTransform(Transform sourceTrans, string sType) => PlayingOf(sourceTrans, sType).ForEach(v => v.Stop());

        public static void PauseSoundGroupOfTransform(Transform sourceTrans, string sType) => PlayingOf(sourceTrans, sType).ForEach(v => v.Pause());

        public static void UnpauseSoundGroupOfTransform(Transform sourceTrans, string sType) => PlayingOf(sourceTrans, sType).ForEach(v => v.Unpause());

        public static void FadeOutSoundGroupOfTransform(Transform sourceTrans, string sType, float fadeTime) => PlayingOf(sourceTrans, sType).ForEach(v => v.FadeOutNow(fadeTime));
        #endregion

        #region Sound group commands
        static void WithGroup(string sType, Action<MasterAudioGroup> action)
        {
            var group = GrabGroup(sType);
            if (group != null)
            {
                action(group);
            }
        }

        static void EachVariation(string sType, Action<SoundGroupVariation> action) => WithGroup(sType, g => Array.ForEach(g.groupVariations.ToArray(), action));

        public static void StopAllOfSound(string sType) => EachVariation(sType, v => v.Stop());

        public static void FadeOutAllOfSound(string sType, float fadeTime) => EachVariation(sType, v => v.FadeOutNow(fadeTime));

        public static void PauseSoundGroup(string sType) => EachVariation(sType, v => v.Pause());

        public static void UnpauseSoundGroup(string sType) => EachVariation(sType, v => v.Unpause());

        public static void RefillSoundGroupPool(string sType) => WithGroup(sType, g => g.RefillPool());

        public static void RouteGroupToBus(string sType, string busName)
        {
            if (!string.IsNullOrEmpty(busName) && GrabBusByName(busName) == null)
            {
                Debug.LogWarning("MasterAudio: could not find bus '" + busName + "'.");
                return;
            }
            WithGroup(sType, g => g.busName = busName);
        }

        public static void FadeSoundGroupToVolume(string sType, float newVolume, float fadeTime, Action completionCallback = null, bool willStopAfterFade = false, bool willResetVolumeAfterFade = false) => WithGroup(sType, g => g.FadeToVolume(newVolume, fadeTime, willStopAfterFade, willResetVolumeAfterFade, completionCallback));

        public static void DeleteSoundGroup(string sType)
        {
            WithGroup(sType, g =>
            {
                g.StopAll();
                _instance._groups.Remove(sType);
                _instance._duckGroups.RemoveAll(d => d.soundType == sType);
                Destroy(g.gameObject);
            });
        }

        public static void SetGroupVolume(string sType, float volumeLevel) => WithGroup(sType, g => g.groupMasterVolume = volumeLevel);

        /// <summary>
        /// Only the flag is set here, and shouldCheckMuteStatus is ignored, as in the three
        /// commands below; Master Audio also silences or restores the groups' audio when mute or
        /// solo changes, so that soloing a group mutes the groups that are not soloed.
        /// </summary>
        public static void MuteGroup(string sType, bool shouldCheckMuteStatus = true) => WithGroup(sType, g => g.isMuted = true);

        public static void UnmuteGroup(string sType, bool shouldCheckMuteStatus = true) => WithGroup(sType, g => g.isMuted = false);

        public static void SoloGroup(string sType, bool shouldCheckMuteStatus = true) => WithGroup(sType, g => g.isSoloed = true);

        public static void UnsoloGroup(string sType, bool shouldCheckMuteStatus = true) => WithGroup(sType, g => g.isSoloed = false);
        #endregion

        #region Ducking
        public static List<DuckGroupInfo> GroupsToDuck => _instance == null ? new List<DuckGroupInfo>() : _instance._duckGroups;

        // Music volume multiplier from the duck list (1 = not ducked).
        public static float DuckFactor => _instance == null ? 1f : _instance._duckFactor;

        public static void AddSoundGroupToDuckList(string sType, float riseVolumeStart, float duckedVolCut, float unduckTime, bool isTemporary = false)
        {
            if (Live("AddSoundGroupToDuckList") == null || GrabGroup(sType) == null)
            {
                return;
            }
            _instance._duckGroups.RemoveAll(d => d.soundType == sType);
            _instance._duckGroups.Add(new DuckGroupInfo { soundType = sType, riseVolStart = riseVolumeStart, duckedVolCut = duckedVolCut, unduckTime = unduckTime });
        }

        public static void RemoveSoundGroupFromDuckList(string sType)
        {
            if (Live("RemoveSoundGroupFromDuckList") != null)
            {
                _instance._duckGroups.RemoveAll(d => d.soundType == sType);
            }
        }
        #endregion

        #region Mixer and global
        public static float MasterVolumeLevel
        {
            get { return _instance == null ? 1f : _instance.masterAudioVolume; }
            set
            {
                if (Live("MasterVolumeLevel") != null)
                {
                    _instance.masterAudioVolume = value;
                }
            }
        }

        public static bool MixerMuted
        {
            get { return _instance != null && _instance.mixerMuted; }
            set
            {
                if (Live("MixerMuted") != null)
                {
                    _instance.mixerMuted = value;
                }
            }
        }

        static void EachVariation(Action<SoundGroupVariation> action)
        {
            foreach (var name in RuntimeSoundGroupNames)
            {
                EachVariation(name, action);
            }
        }

        public static void PauseMixer() => EachVariation(v => v.Pause());

        public static void UnpauseMixer() => EachVariation(v => v.Unpause());

        public static void StopMixer() => EachVariation(v => v.Stop());

        public static void StopEverything()
        {
            StopMixer();
            StopAllPlaylists();
        }

        public static void PauseEverything()
        {
            PauseMixer();
            PauseAllPlaylists();
        }

        public static void UnpauseEverything()
        {
            UnpauseMixer();
            UnpauseAllPlaylists();
        }

        public static void MuteEverything()
        {
            MixerMuted = true;
            MuteAllPlaylists();
        }

        public static void UnmuteEverything()
        {
            MixerMuted = false;
            UnmuteAllPlaylists();
        }
        #endregion
    }
}
