/*
 * Gives a UI element a squash-and-stretch bounce on each pointer down. The listener is registered
 * at runtime on the EventTrigger that the attribute requires.
 */
using System;
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(EventTrigger))]
public class UIClickHandle : MonoBehaviour
{
    private EventTrigger eventTrigger;

    private Tween tween;

    private void Start()
    {
        eventTrigger = GetComponent<EventTrigger>();
        AddEventTriggerListener(eventTrigger, EventTriggerType.PointerDown, OnPlayEffect);
    }

    /// <summary>
    /// Builds a trigger entry for the given event type and appends it, so each call adds another
    /// entry rather than replacing one.
    /// </summary>
    private static void AddEventTriggerListener(EventTrigger trigger, EventTriggerType eventType, Action<BaseEventData> callback)
    {
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = eventType;
        entry.callback = new EventTrigger.TriggerEvent();
        entry.callback.AddListener(callback.Invoke);
        trigger.triggers.Add(entry);
    }

    private void OnPlayEffect(BaseEventData eventData)
    {
        // Four steps of 0.1 seconds each, 0.4 seconds in all, on unscaled time. The field keeps
        // only the first step of the latest press.
        tween = transform.DOScale(new Vector3(1.08f, 0.94f, 1f), 0.1f).SetUpdate(true).OnComplete((TweenCallback)delegate
        {
            transform.DOScale(new Vector3(1f, 1.1f, 0f), 0.1f).SetUpdate(true).OnComplete((TweenCallback)delegate
            {
                transform.DOScale(new Vector3(1.08f, 0.94f, 1f), 0.1f).SetUpdate(true).OnComplete((TweenCallback)delegate
                {
                    transform.DOScale(new Vector3(1f, 1f, 1f), 0.1f).SetUpdate(true);
                });
            });
        });
    }

    private void OnDestroy()
    {
        tween.Kill(true);
    }
}
