/*
 * Drives the three in-level boost buttons: speed, patience and fast cooking. Start shows each
 * owned count from GameSupport.GameData, or "+" when none is held. Each UsingBoost method spends
 * one boost and applies it through GameSetting or the waiting customers. It then logs a Facebook
 * app event tagged with the version and GameSetting.Num_Levels. When none is left, it opens
 * popupInfoBoost to offer the boost at its price. Speed and fast cooking stay on for the level
 * once used, marked by their LstCheck entry, while patience can be used again and again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

public class BoostGameplay : MonoBehaviour
{
    /// <summary>
    /// Set in Start to the latest instance and null until then.
    /// </summary>
    public static BoostGameplay Instance = null;
    [Header("Sprite Handle")]
    [SerializeField]private Sprite spriteCircleRed;
    [Header("Sprite Handle")]
    [SerializeField]private Sprite spriteCircleGreen;
    [Header("Sprite Handle")]
    [SerializeField]private Sprite spriteBGGreen;
    [Header("Sprite Handle")]
    [SerializeField]private Sprite spriteBGRed;
    [SerializeField]
    public Text txtNumBoost1;
    [SerializeField]
    public Text txtNumBoost2;
    [SerializeField]
    public Text txtNumBoost3;
    /// <summary>
    /// Entries 0 and 2 act as used-this-level flags for speed and fast cooking.
    /// </summary>
    [SerializeField]
    private Image[] LstCheck;
    [SerializeField]
    private Image[] LstPlus;
    [SerializeField]
    public GameObject popupInfoBoost;
    [SerializeField]
    private Image[] LstItemBoost;//shoe1coke1magic1

    // Use this for initialization
    void Start()
    {
        Instance = this;
        // A count of zero shows "+" to invite buying; otherwise the label shows the owned count.
        if (GameSupport.GameData.boostShoeSpeed == 0)
        {
            txtNumBoost1.text = "+";
        }
        else
        {
            txtNumBoost1.text = string.Empty + GameSupport.GameData.boostShoeSpeed;
        }
        if (GameSupport.GameData.boostPatience == 0)
        {
            txtNumBoost2.text = "+" ;
        }
        else
        {
            txtNumBoost2.text = string.Empty + GameSupport.GameData.boostPatience;
        }
        if (GameSupport.GameData.boostFastCook == 0)
        {
            txtNumBoost3.text = "+";
        }
        else
        {
            txtNumBoost3.text = string.Empty + GameSupport.GameData.boostFastCook;
        }
    }
    public void UsingBoost1()
    {
        // Speed can be switched on only once per level, and a visible check mark means it is
        // already active.
        if (LstCheck[0].gameObject.activeSelf)
            return;
        AudioManage.instance.PlayButtonClick();
        if (GameSupport.GameData.boostShoeSpeed > 0)
        {
            // The count is decremented in GameData, but the label is hidden below rather than
            // rewritten, since this boost cannot be used again.
            GameSupport.GameData.boostShoeSpeed--;
            LstCheck[0].gameObject.SetActive(true);
            GameSetting.UsingBoostSpeed();
            LstItemBoost[0].sprite = Resources.Load<Sprite>("BoostGameplay/shoe1");
            LstItemBoost[0].raycastTarget = false;
            txtNumBoost1.gameObject.SetActive(false);
            LstPlus[0].sprite = spriteCircleGreen;
            Dictionary<string, object> objUsingBoost = new Dictionary<string, object>();
            // Both the event name and the parameter key carry GameSetting.strVersion, and the
            // value records GameSetting.Num_Levels.
            objUsingBoost["Use_Boost_4_v" + GameSetting.strVersion] = GameSetting.Num_Levels;
            FB.LogAppEvent("Use_Boost_4_v" + GameSetting.strVersion, 1, objUsingBoost);

        }
        else
        {
            // With no boost owned, opens the info popup as boost 1 with its price from
            // GameSetting.
            popupInfoBoost.SetActive(true);
            popupInfoBoost.GetComponent<UIBoostInfo>().ShowUIBoostInfo();
            popupInfoBoost.GetComponent<UIBoostInfo>().ShowInfoBoost(1, "Speed", GameSetting.PriceSpeedCharacter.ToString(), "Speed up character to run faster.");
        }
    }
    /// <summary>
    /// There is no used check here, so patience can be spent repeatedly while stock lasts.
    /// </summary>
    public void UsingBoost2()
    {
        AudioManage.instance.PlayButtonClick();
        if (GameSupport.GameData.boostPatience > 0)
        {
            GameSupport.GameData.boostPatience--;
            if (GameSupport.GameData.boostPatience > 0)
            {
                txtNumBoost2.text = string.Empty + GameSupport.GameData.boostPatience;
            }
            else
            {
                txtNumBoost2.text = "+" ;
            }
            // Only customers moving to a chair or to the bar get time added, by
            // GameSetting.TIME_CUS plus GameData.OnGetDeltaSpeed().
            for (int i = 0; i < GameSetting.LstCustomerCreate.Count; i++)
            {
                CustomerObject customer = GameSetting.LstCustomerCreate[i].GetComponent<CustomerObject>();
                if (customer.MoveTarget == Target.TAKEACHAIR || customer.MoveTarget == Target.GOTOBAR)
                {
                    customer.StatusObj.TimeLest.AddTimesBoost(GameSetting.TIME_CUS + GameSupport.GameData.OnGetDeltaSpeed());
                }
            }
            Dictionary<string, object> objUsingBoost = new Dictionary<string, object>();
            objUsingBoost["Use_Boost_5_v" + GameSetting.strVersion] = GameSetting.Num_Levels;
            FB.LogAppEvent("Use_Boost_5_v" + GameSetting.strVersion, 1, objUsingBoost);
        }
        else
        {
            popupInfoBoost.SetActive(true);
            popupInfoBoost.GetComponent<UIBoostInfo>().ShowUIBoostInfo();
            popupInfoBoost.GetComponent<UIBoostInfo>().ShowInfoBoost(2, "Patience", GameSetting.PricePartience.ToString(), "Give back patience to All customers.");
        }
    }
    public void UsingBoost3()
    {
        if (LstCheck[2].gameObject.activeSelf)
            return;
        AudioManage.instance.PlayButtonClick();
        if (GameSupport.GameData.boostFastCook > 0)
        {
            GameSupport.GameData.boostFastCook--;
            LstCheck[2].gameObject.SetActive(true);
            GameSetting.UsingBoostCook();
            // Fast cooking swaps the sprite on the item's first child, while speed swaps the item
            // image itself.
            LstItemBoost[2].transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("BoostGameplay/magic1"); 
            LstItemBoost[2].raycastTarget = false;
            LstPlus[2].sprite = spriteCircleGreen;
            txtNumBoost3.gameObject.SetActive(false);
            Dictionary<string, object> objUsingBoost = new Dictionary<string, object>();
            objUsingBoost["Use_Boost_6_v" + GameSetting.strVersion] = GameSetting.Num_Levels;
            FB.LogAppEvent("Use_Boost_6_v" + GameSetting.strVersion, 1, objUsingBoost);

        }
        else
        {
            popupInfoBoost.SetActive(true);
            popupInfoBoost.GetComponent<UIBoostInfo>().ShowUIBoostInfo();
            popupInfoBoost.GetComponent<UIBoostInfo>().ShowInfoBoost(3, "Fast Cooking", GameSetting.PriceBoost3.ToString(), "Cook foods super fast.");
        }
    }
}
