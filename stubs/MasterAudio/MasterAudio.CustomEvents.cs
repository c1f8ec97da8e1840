// Stand-in for Master Audio's DarkTonic.MasterAudio.MasterAudio custom events (middleware not available here): named events with receive mode and filter; a fire is counted and delivered to the registered receivers it reaches.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public interface ICustomEventReceiver
    {
        void ReceiveEvent(string customEventName, Vector3 originPoint);
    }

    public partial class MasterAudio
    {
        public enum CustomEventReceiveMode
        {
            Always,
            WhenDistanceLessThan,
            WhenDistanceMoreThan,
            Never,
            OnSameGameObject
        }

        public enum EventReceiveFilter
        {
            All,
            Closest,
            Random
        }

        public class CustomEvent
        {
            public string EventName;
            public CustomEventReceiveMode eventReceiveMode;
            public float distanceThreshold;
            public EventReceiveFilter eventRcvFilterMode;
            public int filterModeQty = 1;
            public string categoryName;
            public bool isTemporary;
            public int FireCount;
            public Transform LastOrigin;
            internal readonly List<KeyValuePair<ICustomEventReceiver, Transform>> Receivers = new List<KeyValuePair<ICustomEventReceiver, Transform>>();
        }

        List<CustomEvent> _customEvents;

        public static CustomEvent GetCustomEventByName(string customEventName) => _instance == null ? null : _instance._customEvents.Find(e => e.EventName == customEventName);

        public static bool CustomEventExists(string customEventName) => GetCustomEventByName(customEventName) != null;

        public static void CreateCustomEvent(string customEventName, CustomEventReceiveMode eventReceiveMode, float distanceThreshold, EventReceiveFilter receiveFilter, int filterModeQty, string categoryName = "", bool errorOnDuplicate = true, bool isTemporary = false)
        {
            if (Live("CreateCustomEvent") == null)
            {
                return;
            }
            if (CustomEventExists(customEventName))
            {
                if (errorOnDuplicate)
                {
                    Debug.LogError("MasterAudio: custom event '" + customEventName + "' already exists.");
                }
                return;
            }
            _instance._customEvents.Add(new CustomEvent
            {
                EventName = customEventName,
                eventReceiveMode = eventReceiveMode,
                distanceThreshold = distanceThreshold,
                eventRcvFilterMode = receiveFilter,
                filterModeQty = filterModeQty,
                categoryName = categoryName,
                isTemporary = isTemporary
            });
        }

        public static void AddCustomEventReceiver(string customEventName, ICustomEventReceiver receiver, Transform receiverTrans)
        {
            var customEvent = GetCustomEventByName(customEventName);
            if (customEvent == null)
            {
                Debug.LogWarning("MasterAudio: could not find custom event '" + customEventName + "'.");
                return;
            }
            customEvent.Receivers.Add(new KeyValuePair<ICustomEventReceiver, Transform>(receiver, receiverTrans));
        }

        public static void RemoveCustomEventReceiver(string customEventName, ICustomEventReceiver receiver)
        {
            var customEvent = GetCustomEventByName(customEventName);
            if (customEvent != null)
            {
                customEvent.Receivers.RemoveAll(r => r.Key == receiver);
            }
        }

        public static void FireCustomEvent(string customEventName, Transform originObject, bool logDupe = true)
        {
            var customEvent = GetCustomEventByName(customEventName);
            if (customEvent == null)
            {
                Debug.LogWarning("MasterAudio: could not find custom event '" + customEventName + "'.");
                return;
            }
            customEvent.FireCount++;
            customEvent.LastOrigin = originObject;
            var origin = originObject != null ? originObject.position : Vector3.zero;
            var reached = customEvent.Receivers.FindAll(r => r.Value != null && Reaches(customEvent, originObject, origin, r.Value));
            if (customEvent.eventRcvFilterMode == EventReceiveFilter.Closest)
            {
                reached.Sort((a, b) => Vector3.Distance(a.Value.position, origin).CompareTo(Vector3.Distance(b.Value.position, origin)));
            }
            else if (customEvent.eventRcvFilterMode == EventReceiveFilter.Random)
            {
                for (var i = reached.Count - 1; i > 0; i--)
                {
                    var j = UnityEngine.Random.Range(0, i + 1);
                    var swap = reached[i];
                    reached[i] = reached[j];
                    reached[j] = swap;
                }
            }
            if (customEvent.eventRcvFilterMode != EventReceiveFilter.All && reached.Count > customEvent.filterModeQty)
            {
                reached.RemoveRange(customEvent.filterModeQty, reached.Count - customEvent.filterModeQty);
            }
            reached.ForEach(r => r.Key.ReceiveEvent(customEventName, origin));
        }

        static bool Reaches(CustomEvent customEvent, Transform originObject, Vector3 origin, Transform receiverTrans)
        {
            switch (customEvent.eventReceiveMode)
            {
                case CustomEventReceiveMode.Never:
                    return false;
                case CustomEventReceiveMode.WhenDistanceLessThan:
                    return Vector3.Distance(receiverTrans.position, origin) <= customEvent.distanceThreshold;
                case CustomEventReceiveMode.WhenDistanceMoreThan:
                    return Vector3.Distance(receiverTrans.position, origin) >= customEvent.distanceThreshold;
                case CustomEventReceiveMode.OnSameGameObject:
                    return receiverTrans == originObject;
                default:
                    return true;
            }
        }
    }
}
