/*
 * Tells a tap on an order item apart from a press-and-hold. Holding for 0.5 seconds shows the
 * instruction bar for the matching food through UIInstructionHandle.OnSetData, and releasing
 * afterwards sends the bar back with OnMoveIn. A shorter tap calls statusObject.SelectStatus
 * instead. Update measures the press with Time.time and fires the hold action while the pointer is
 * still down; OnPointerUp covers the release cases.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(EventTrigger))]
public class UIItemClick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public StatusObject statusObject;


    [SerializeField] private bool isLeft = false;

    /// <summary>
    /// timeDelta is Time.time from the last Update and timeHold copies it at press, so elapsed time
    /// is timeDelta - timeHold. For example, a press at 3.0 with an Update at 3.6 gives 0.6, which
    /// is a hold.
    /// </summary>
    private float timeDelta = 0;
    private float timeHold = 0;
    private bool isHold = false;
    private bool isCompleteEventHold = false;
    /// <summary>
    /// True only when the hold fired in Update and the pointer has not been released yet.
    /// </summary>
    private bool isCompleteEventRelease = false;

    /// <summary>
    /// On pointer down
    /// </summary>
    public void OnPointerDown(PointerEventData data)
    {
        timeHold = timeDelta;
        isHold = true;
        isCompleteEventHold = false;
    }

    /// <summary>
    /// On pointer up
    /// </summary>
    public void OnPointerUp(PointerEventData data)
    {
        isCompleteEventRelease = false;
        // The hold action already ran, so releasing hides the bar again.
        if (isCompleteEventHold)
        {
            UIInstructionHandle.Instance.OnMoveIn();
            isHold = false;
            return;
        }
        // Handles a release where the 0.5-second threshold was reached but Update did not fire the
        // hold first.
        if(timeDelta - timeHold >= 0.5f)
        {
            OnCheckEvent();
            isHold = false;
        }
        else
        {
            // A tap sets isCompleteEventHold, so Update does nothing until the next press resets
            // it.
            statusObject.SelectStatus();
            isCompleteEventHold = true;
            isHold = false;
        }
    }

    private void OnDisable()
    {
        // Brings the bar back if the object is disabled while a hold is still pressed.
        if (isCompleteEventHold && isCompleteEventRelease)
        {
            UIInstructionHandle.Instance.OnMoveIn();
        }
    }

    private void OnCheckEvent()
    {
        // The food id depends on the order type and on which side this item is: isExtraOrder picks
        // ID_Food3 or ID_FastFood, otherwise ID_Food1 or ID_Food2.
        if (statusObject.isExtraOrder)
        {
            if (isLeft)
            {
                UIInstructionHandle.Instance.OnSetData(GameSetting.IDRestaurant, statusObject.ObjCustomer.ID_Food3);
                isCompleteEventHold = true;
            }
            else
            {
                UIInstructionHandle.Instance.OnSetData(GameSetting.IDRestaurant, statusObject.ObjCustomer.ID_FastFood);
                isCompleteEventHold = true;
            }
        }
        else
        {
            if (isLeft)
            {
                UIInstructionHandle.Instance.OnSetData(GameSetting.IDRestaurant, statusObject.ObjCustomer.ID_Food1);
                isCompleteEventHold = true;
            }
            else
            {
                UIInstructionHandle.Instance.OnSetData(GameSetting.IDRestaurant, statusObject.ObjCustomer.ID_Food2);
                isCompleteEventHold = true;
            }
        }
    }

    private void Update()
    {
        if (!isCompleteEventHold)
        {
            if (isHold && timeDelta - timeHold >= 0.5f)
            {
                isHold = false;
                isCompleteEventRelease = true;
                OnCheckEvent();
            }
        }
        // Stored after the check, so each frame measures elapsed time against the previous frame's
        // time.
        timeDelta = Time.time;
    }
}
