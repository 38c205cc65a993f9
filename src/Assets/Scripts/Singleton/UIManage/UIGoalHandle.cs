/*
 * Toggles the current goal info panel on each press, always hiding the other info panel first;
 * enabling the object starts with the current panel hidden.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class UIGoalHandle : MonoBehaviour, IPointerDownHandler
{
    [SerializeField] GameObject InfoCurrent;
    [SerializeField] GameObject InfoOther;

    private void OnEnable()
    {
        InfoCurrent.SetActive(false);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        OnShowGoal();
    }

    #region setting button
    public void OnShowGoal()
    {
        InfoOther.SetActive(false);
        if (InfoCurrent.activeInHierarchy == true)
        {
            InfoCurrent.SetActive(false);
        }
        else
        {
            InfoCurrent.SetActive(true);
        }
    }
    #endregion

    public void HideShowGoal()
    {
        InfoCurrent.SetActive(false);
    }
}
