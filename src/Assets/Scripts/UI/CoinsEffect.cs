/*
 * Handles a bonus coin that, when pressed, clicked from code or destroyed, spawns a StarEffect at
 * its own position aimed at the top bar, hides itself, cancels pending Invokes and credits its
 * bonus. AddCoinTopbar decides from GameSetting.Type_Level whether the top bar display is
 * refreshed as well.
 */
using BW.Common;
using UnityEngine;
using UnityEngine.EventSystems;
using GameSupport;

public class CoinsEffect : MonoBehaviour ,IPointerDownHandler
{
	public int id;
    public int bonus;
    public GameObject StarEffect;
    public GameObject Topbar;
    public GameObject spawnpoint;
    private Vector3 _newpos;

    void OnEnable()
    {
        _newpos = transform.localPosition;
    }
    /// <summary>
    /// The pointer's world position is used to instantiate the effect but is overwritten at once,
    /// so the star starts from the coin itself.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        Vector3 _targetPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        GameObject _tem1 = Instantiate(StarEffect, new Vector3(_targetPos.x, _targetPos.y, 0), Quaternion.identity);
        _tem1.transform.position = transform.position;
        _tem1.transform.localScale = Vector3.one;
        // The effect prefab's first child must carry a StarEffect component, which receives Topbar
        // as its target.
        _tem1.transform.GetChild(0).GetComponent<StarEffect>()._target = Topbar;
        gameObject.SetActive(false);
        CancelInvoke();
        AddCoinTopbar();
    }
    public void ClickCoin(Vector3 vec)
    {
        Vector3 _targetPos = vec;
        GameObject _tem1 = Instantiate(StarEffect, new Vector3(_targetPos.x, _targetPos.y, 0), Quaternion.identity);
        _tem1.transform.position = transform.position;
        _tem1.transform.localScale = Vector3.one;
        _tem1.transform.GetChild(0).GetComponent<StarEffect>()._target = Topbar;
        gameObject.SetActive(false);
        CancelInvoke();
        AddCoinTopbar();
    }
    /// <summary>
    /// Credits the bonus before hiding the object, unlike the two handlers; the final state is the
    /// same.
    /// </summary>
    public void DestroyCoins()
    {
        
        GameObject _tem1 = Instantiate(StarEffect);
        _tem1.transform.position = transform.position;
        _tem1.transform.localScale = Vector3.one;
        _tem1.transform.GetChild(0).GetComponent<StarEffect>()._target = Topbar;
        AddCoinTopbar();
        gameObject.SetActive(false);
        CancelInvoke();
    }

    /// <summary>
    /// Level types 1, 2, 5 to 9 and 11 add bonus and refresh the top bar; 3, 4, 10 and 12 to 15 add
    /// it without a refresh; any other type adds nothing.
    /// </summary>
    private void AddCoinTopbar()
    {
        switch (GameSetting.Type_Level)
        {
            case 1:
            case 2:
            case 5:
            case 6:
            case 7:
            case 8:
            case 9:
            case 11:
                GameSetting.Current_Coins += bonus;
                TopBar.instance.updateProgressCoin();
                break;
            case 3:
            case 4:
            case 10:
            case 12:
            case 13:
            case 14:
            case 15:
                GameSetting.Current_Coins += bonus;               
                break;

        }
    }
}
