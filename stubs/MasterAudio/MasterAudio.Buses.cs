// Stand-in for Master Audio's DarkTonic.MasterAudio.MasterAudio bus commands (middleware not available here): buses by name with volume, pitch, mute, solo and the groups routed to them.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public partial class MasterAudio
    {
        List<GroupBus> _buses;

        public static List<string> RuntimeBusNames => _instance == null ? new List<string>() : _instance._buses.ConvertAll(b => b.busName);

        public static GroupBus GrabBusByName(string busName) => _instance == null || string.IsNullOrEmpty(busName) ? null : _instance._buses.Find(b => b.busName == busName);

        static void WithBus(string busName, Action<GroupBus> action)
        {
            var bus = GrabBusByName(busName);
            if (bus == null)
            {
                Debug.LogWarning("MasterAudio: could not find bus '" + busName + "'.");
                return;
            }
            action(bus);
        }

        // Playing variations of the groups routed to busName, optionally only those trans triggered.
        static void EachBusVariation(string busName, Transform trans, Action<SoundGroupVariation> action)
        {
            WithBus(busName, bus =>
            {
                foreach (var sType in RuntimeSoundGroupNames)
                {
                    var group = GrabGroup(sType, false);
                    if (group != null && group.busName == busName)
                    {
                        group.groupVariations.FindAll(v => v.IsPlaying && (trans == null || v.ObjectToTriggerFrom == trans)).ForEach(action);
                    }
                }
            });
        }

        public static bool CreateBus(string busName, bool errorOnExisting = true, bool isTemporary = false)
        {
            return CreateBus(new GroupBus { busName = busName, isExisting = !errorOnExisting });
        }

        // A bus that already exists is an error unless the new one says isExisting.
        public static bool CreateBus(GroupBus bus)
        {
            if (Live("CreateBus") == null)
            {
                return false;
            }
            if (GrabBusByName(bus.busName) != null)
            {
                if (!bus.isExisting)
                {
                    Debug.LogError("MasterAudio: bus '" + bus.busName + "' already exists.");
                }
                return false;
            }
            _instance._buses.Add(bus);
            return true;
        }

        public static void DeleteBusByName(string busName)
        {
            WithBus(busName, bus =>
            {
                _instance._buses.Remove(bus);
                foreach (var sType in RuntimeSoundGroupNames)
                {
                    var group = GrabGroup(sType, false);
                    if (group != null && group.busName == busName)
                    {
                        group.busName = null;
                    }
                }
            });
        }

        /// <summary>
        /// Master Audio also applies the new pitch to the bus's playing variations. This stub only
        /// stores the value on the bus.
        /// </summary>
        public static void ChangeBusPitch(string busName, float pitch) => WithBus(busName, b => b.pitch = pitch);

        /// <summary>
        /// Only the bus's own flag changes in this stub, whereas Master Audio also mutes the sound
        /// groups routed to the bus.
        /// </summary>
        public static void MuteBus(string busName) => WithBus(busName, b => b.isMuted = true);

        public static void UnmuteBus(string busName, bool shouldCheckMuteStatus = true) => WithBus(busName, b => b.isMuted = false);

        public static void ToggleMuteBus(string busName) => WithBus(busName, b => b.isMuted = !b.isMuted);

        public static void SoloBus(string busName) => WithBus(busName, b => b.isSoloed = true);

        public static void UnsoloBus(string busName, bool shouldCheckMuteStatus = true) => WithBus(busName, b => b.isSoloed = false);

        public static void PauseBus(string busName) => EachBusVariation(busName, null, v => v.Pause());

        public static void UnpauseBus(string busName) => EachBusVariation(busName, null, v => v.Unpause());

        public static void StopBus(string busName) => EachBusVariation(busName, null, v => v.Stop());

        public static void PauseBusOfTransform(Transform sourceTrans, string busName) => EachBusVariation(busName, sourceTrans, v => v.Pause());

        public static void UnpauseBusOfTransform(Transform sourceTrans, string busName) => EachBusVariation(busName, sourceTrans, v => v.Unpause());

        public static void StopBusOfTransform(Transform sourceTrans, string busName) => EachBusVariation(busName, sourceTrans, v => v.Stop());

        public static void FadeBusToVolume(string busName, float newVolume, float fadeTime, Action completionCallback = null, bool willStopAfterFade = false, bool willResetVolumeAfterFade = false)
        {
            WithBus(busName, bus =>
            {
                var startVolume = bus.volume;
                bus.Fade = VolumeFade.Start(ref bus.volume, newVolume, fadeTime, () =>
                {
                    if (willStopAfterFade)
                    {
                        StopBus(busName);
                    }
                    if (willResetVolumeAfterFade)
                    {
                        bus.volume = startVolume;
                    }
                    completionCallback?.Invoke();
                });
            });
        }
    }
}
