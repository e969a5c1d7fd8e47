/*
 * Builds a vertical throttle lever from pointer events. InitEventsSystem hooks press, drag and
 * release callbacks onto an EventTrigger on the knob graphic. The drag handler accumulates
 * vertical pointer movement into leverPosition, clamped to ±100, and Update moves the graphic to
 * match. Other code reads the setting through GetEngineOrder or the scaled GetNormalizedValue.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class EngineKnob : MonoBehaviour
{
    [SerializeField]
    public UnityEngine.UI.Graphic engineKnobUI;
    [SerializeField]
    private float handleMaximumValueForvard = 100.0f;
    private float handleMaximumValueBackward = -100.0f;

    private RectTransform rectT;
    private Vector2 centerPoint;
    float leverPosition;
    float prevLeverPosition;
    bool engineKnobBeingHeld;

    public float GetNormalizedValue()
    {
        // Divides by the forward limit, so 100 gives 1 and 50 gives 0.5; the backward limit has
        // the same magnitude, so results stay within −1 to 1.
        return leverPosition / handleMaximumValueForvard;
    }
    public float GetEngineOrder()
    {
        return leverPosition;
    }

    void Start()
    {
        rectT = engineKnobUI.rectTransform;
        InitEventsSystem();        
    }

    private void Update()
    {
        // x is fixed at −60 and y is leverPosition itself, so lever units and the knob's vertical
        // position share one scale.
        rectT.position = new Vector3(-60, leverPosition, 0);
    }

    private void InitEventsSystem()
    {
        var eventTrigger = engineKnobUI.gameObject.GetComponent<EventTrigger>();
        // Reuses an existing EventTrigger or adds one, then appends entries, so triggers already
        // on the object are kept.
        if (eventTrigger == null) { eventTrigger = engineKnobUI.gameObject.AddComponent<EventTrigger>(); }
        if (eventTrigger.triggers == null) { eventTrigger.triggers = new List<EventTrigger.Entry>(); }

        var enterEntry = new EventTrigger.Entry();
        var enterEvent = new EventTrigger.TriggerEvent();
        UnityEngine.Events.UnityAction<BaseEventData> pressLambda = (eventdata) => { PressEvent(eventdata); };
        enterEvent.AddListener(pressLambda);
        enterEntry.eventID = EventTriggerType.PointerDown;
        enterEntry.callback = enterEvent;
        eventTrigger.triggers.Add(enterEntry);

        enterEntry = new EventTrigger.Entry();
        enterEvent = new EventTrigger.TriggerEvent();
        pressLambda = (eventdata) => { DragEvent(eventdata); };
        enterEvent.AddListener(pressLambda);
        enterEntry.eventID = EventTriggerType.Drag;
        enterEntry.callback = enterEvent;
        eventTrigger.triggers.Add(enterEntry);

        enterEntry = new EventTrigger.Entry();
        enterEvent = new EventTrigger.TriggerEvent();
        pressLambda = (eventdata) => { ReleaseEvent(eventdata); };
        enterEvent.AddListener(pressLambda);
        enterEntry.eventID = EventTriggerType.PointerUp;
        enterEntry.callback = enterEvent;
        eventTrigger.triggers.Add(enterEntry);
    }    

    public void PressEvent(BaseEventData eventData)
    {
        var pointerData = (PointerEventData)eventData;
        Vector2 position = pointerData.position;
        engineKnobBeingHeld = true;
        // The knob's screen position at press time; it stays fixed for the whole drag even as the
        // knob moves.
        centerPoint = RectTransformUtility.WorldToScreenPoint(pointerData.pressEventCamera, rectT.position);
        // The first drag measures its delta from the press point.
        prevLeverPosition = position.y;
    }

    public void DragEvent(BaseEventData eventData)
    {
        var pointerData = (PointerEventData)eventData;
        Vector2 position = pointerData.position;
        float currentPos = position.y;
        // Above the press-time center the vertical pointer delta is added, and below it the delta
        // is subtracted. Moving up 10 px above center adds 10, and moving down 10 px below center
        // also adds 10.
        if (position.y > centerPoint.y)
        {
            leverPosition += (currentPos - prevLeverPosition);
        }
        else
        {
            leverPosition -= (currentPos - prevLeverPosition);
        }
        // The clamp keeps leverPosition within −100 to 100.
        leverPosition = Mathf.Clamp(leverPosition, handleMaximumValueBackward, handleMaximumValueForvard);
        prevLeverPosition = currentPos;
    }

    public void ReleaseEvent(BaseEventData eventData)
    {
        // Applies the final pointer movement before the hold ends.
        DragEvent(eventData);
        engineKnobBeingHeld = false;
    }
}
