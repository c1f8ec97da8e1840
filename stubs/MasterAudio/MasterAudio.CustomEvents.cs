// Stand-in for Master Audio's DarkTonic.MasterAudio.MasterAudio custom events (middleware not available here): named events with receive mode and filter; a fire is counted and its origin kept.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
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
            public int FireCount;
            public Transform LastOrigin;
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
                categoryName = categoryName
            });
        }

        public static void FireCustomEvent(string customEventName, Transform originObject, bool logDupe = true)
        {
            var customEvent = GetCustomEventByName(customEventName);
            if (customEvent == null)
            {
                Debug.LogWarning("MasterAudio: could not find custom event '" + customEventName + "'.");
                return;
            }
            // Firing here only counts the event and keeps its origin, and logDupe is ignored; no
            // receiver hears it, unlike Master Audio, which passes the event to its registered
            // receivers according to each one's receive mode and filter.
            customEvent.FireCount++;
            customEvent.LastOrigin = originObject;
        }
    }
}
