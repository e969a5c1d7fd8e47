using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// On-screen steering wheel turned by dragging around its centre. Clockwise is positive, up to
/// maximumSteeringAngle either way; once let go it turns back to the centre.
/// </summary>
public class SteeringWheel : MonoBehaviour
{
    [SerializeField]
    public UnityEngine.UI.Graphic steeringWheelUI;
    [SerializeField]
    private float wheelReleasedSpeed = 350.0f;

    /// <summary>
    /// Static so Movement and PlayerLogic read it without a reference. Statics outlive scene
    /// reloads, hence the reset in Start.
    /// </summary>
    private static float maximumSteeringAngle = 200.0f;
    private static float wheelAngle;

    private RectTransform rectT;
    private Vector2 centerPoint;
    float wheelPrevAngle;
    bool wheelBeingHeld;

    public static float GetNormalizedValue()
    {
        return wheelAngle / maximumSteeringAngle;
    }

    void Start()
    {
        wheelAngle = 0.0f;
        rectT = steeringWheelUI.rectTransform;
        InitEventsSystem();
    }

    private void Update()
    {
        // Once let go, the wheel turns back by wheelReleasedSpeed degrees per second and stops at
        // the centre.
        if (!wheelBeingHeld && wheelAngle != 0.0f)
        {
            float deltaAngle = wheelReleasedSpeed * Time.deltaTime;
            if (deltaAngle > Mathf.Abs(wheelAngle))
                wheelAngle = 0.0f;
            else
                wheelAngle -= Mathf.Sign(wheelAngle) * deltaAngle;
        }
        // A clockwise turn on screen is a negative angle around z.
        rectT.localRotation = Quaternion.Euler(0, 0, -wheelAngle);
    }

    private void InitEventsSystem()
    {
        var eventTrigger = steeringWheelUI.gameObject.GetComponent<EventTrigger>();
        if (eventTrigger == null) { eventTrigger = steeringWheelUI.gameObject.AddComponent<EventTrigger>(); }
        if (eventTrigger.triggers == null) { eventTrigger.triggers = new List<EventTrigger.Entry>(); }

        AddEntry(eventTrigger, EventTriggerType.PointerDown, PressEvent);
        AddEntry(eventTrigger, EventTriggerType.Drag, DragEvent);
        AddEntry(eventTrigger, EventTriggerType.PointerUp, ReleaseEvent);
    }

    private void AddEntry(EventTrigger eventTrigger, EventTriggerType eventID, UnityEngine.Events.UnityAction<BaseEventData> action)
    {
        var entry = new EventTrigger.Entry();
        entry.eventID = eventID;
        entry.callback = new EventTrigger.TriggerEvent();
        entry.callback.AddListener(action);
        eventTrigger.triggers.Add(entry);
    }

    public void PressEvent(BaseEventData eventData)
    {
        var pointerData = (PointerEventData)eventData;
        wheelBeingHeld = true;
        // The wheel's screen position at press time; drags are measured as angles around it.
        centerPoint = RectTransformUtility.WorldToScreenPoint(pointerData.pressEventCamera, rectT.position);
        wheelPrevAngle = PointerAngle(pointerData.position);
    }

    public void DragEvent(BaseEventData eventData)
    {
        var pointerData = (PointerEventData)eventData;
        float pointerAngle = PointerAngle(pointerData.position);
        // Screen angles grow anticlockwise, so the wheel turns by the negated change, taken the
        // short way round.
        float deltaAngle = pointerAngle - wheelPrevAngle;
        if (deltaAngle > 180.0f) deltaAngle -= 360.0f;
        else if (deltaAngle < -180.0f) deltaAngle += 360.0f;
        wheelAngle = Mathf.Clamp(wheelAngle - deltaAngle, -maximumSteeringAngle, maximumSteeringAngle);
        wheelPrevAngle = pointerAngle;
    }

    public void ReleaseEvent(BaseEventData eventData)
    {
        // Applies one final drag step at the release position before letting go.
        DragEvent(eventData);
        wheelBeingHeld = false;
    }

    private float PointerAngle(Vector2 position)
    {
        return Mathf.Atan2(position.y - centerPoint.y, position.x - centerPoint.x) * Mathf.Rad2Deg;
    }
}
