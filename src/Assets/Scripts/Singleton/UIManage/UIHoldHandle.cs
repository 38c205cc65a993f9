/*
 * Tells a short tap from a press held at least half a second. A hold fires
 * UIInstructionHandle.OnSetData(1, 6) from Update while held, or on release. The release after a
 * fired hold moves the instruction panel in and, the first time, stores the tutorial key and turns
 * the tutorial off. A tap only marks the event complete.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(EventTrigger))]
public class UIHoldHandle : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    float timeDelta;
    float timeHold;
    bool isHold;
    bool isCompleteEvent;
    public void OnPointerDown(PointerEventData data)
    {
        timeHold = timeDelta;
        isHold = true;
        isCompleteEvent = false;
    }

    public void OnPointerUp(PointerEventData data)
    {
        if (isCompleteEvent)
        {
            UIInstructionHandle.Instance.OnMoveIn();
            if (!PlayerPrefs.HasKey("INSTRUCTION_DISH_TUTORIAL"))
            {
                PlayerPrefs.SetInt("INSTRUCTION_DISH_TUTORIAL", 1);
                Singleton<GamePlay>.Instance.Tutorial.SetActive(false);
                GameSetting.isTutorial = false;
            }
        }
        else
        {
            if (timeDelta - timeHold < 0.5f)
            {
                isCompleteEvent = true;
            }
            else
            {
                OnCheckEvent();
            }
        }
    }

    void OnCheckEvent()
    {
        UIInstructionHandle.Instance.OnSetData(1, 6);
        isCompleteEvent = true;
    }

    private void Update()
    {
        if (!isCompleteEvent)
            if (isHold)
                if (timeDelta - timeHold >= 0.5f)
                {
                    isHold = false;
                    OnCheckEvent();
                }
        // Updated after the check, so each comparison uses the previous frame's Time.time.
        timeDelta = Time.time;
    }

}
