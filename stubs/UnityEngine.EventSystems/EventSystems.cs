// Plain stand-in for Unity's EventSystems: not the library. The host hands in the player's
// touches through OnPointerDown, OnDrag and OnPointerUp, which run the matching entries.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType
    {
        PointerDown,
        PointerUp,
        Drag
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        /// <summary>
        /// A settable field here that the host leaves null. In Unity it is read-only and comes from
        /// the press raycast.
        /// </summary>
        public Camera pressEventCamera;
    }

    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        public class Entry
        {
            public EventTriggerType eventID;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> triggers = new List<Entry>();

        public void OnPointerDown(PointerEventData eventData) { Execute(EventTriggerType.PointerDown, eventData); }
        public void OnDrag(PointerEventData eventData) { Execute(EventTriggerType.Drag, eventData); }
        public void OnPointerUp(PointerEventData eventData) { Execute(EventTriggerType.PointerUp, eventData); }

        void Execute(EventTriggerType id, BaseEventData eventData)
        {
            foreach (var entry in triggers.ToArray())
                if (entry.eventID == id) entry.callback.Invoke(eventData);
        }
    }
}
