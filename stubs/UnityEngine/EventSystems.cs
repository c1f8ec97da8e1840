// Stand-in for Unity's UnityEngine.EventSystems (engine not available here): event data, EventTrigger, EventSystem.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public partial class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public partial class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public partial class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    public enum EventTriggerType
    {
        PointerDown = 2, PointerUp = 3, PointerClick = 4,
    }

    // Each handler invokes the callbacks of the entries with the matching event type.
    public partial class EventTrigger : MonoBehaviour
    {
        [Serializable] public partial class TriggerEvent : UnityEvent<BaseEventData> { }

        [Serializable]
        public partial class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        [SerializeField] List<Entry> m_Delegates;

        public List<Entry> triggers => m_Delegates ??= new List<Entry>();

        void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (var e in triggers.ToArray())
            {
                if (e.eventID == id && e.callback != null) e.callback.Invoke(eventData);
            }
        }

        public virtual void OnPointerDown(PointerEventData eventData) => Execute(EventTriggerType.PointerDown, eventData);
        /// <summary>
        /// Only pointer down and up are handled here, so PointerClick entries never run, while
        /// Unity's EventTrigger also dispatches clicks and many other events.
        /// </summary>
        public virtual void OnPointerUp(PointerEventData eventData) => Execute(EventTriggerType.PointerUp, eventData);
    }

    public partial class EventSystem : UIBehaviour
    {
        static readonly List<EventSystem> s_Systems = new List<EventSystem>();

        public static EventSystem current
        {
            get
            {
                s_Systems.RemoveAll(s => s == null);
                return s_Systems.Count > 0 ? s_Systems[s_Systems.Count - 1] : null;
            }
        }

        void OnEnable() { if (!s_Systems.Contains(this)) s_Systems.Add(this); }
        void OnDisable() => s_Systems.Remove(this);
    }
}
