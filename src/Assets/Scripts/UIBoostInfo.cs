/*
 * A boost detail popup for gameplay. ShowInfoBoost fills in the sprite, name, price and
 * description for a boost ID and stores that ID. ShowUIBoostInfo then scales the panel in and
 * pauses the game by stopping audio and setting Time.timeScale to 0. The boost is granted through
 * BuyBoost (the displayed gem price, 3 units), BuyBoost1 (4 gems, 1 unit) or RewardAds (1 unit
 * after a short wait). Each grant raises the matching GameData counter, refreshes the
 * BoostGameplay label, calls its UsingBoost method, restores time scale and hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using GameSupport;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public class UIBoostInfo : MonoBehaviour
{

    [SerializeField]
    private Text txtBoostName;
    [SerializeField]
    private Text txtPrice;
    [SerializeField]
    private Text txtContent;
    [SerializeField]
    private Image imgBlack;
    [SerializeField]
    private Image ImgBoost;
    /// <summary>
    /// Set only by ShowInfoBoost and read by every grant path; values outside 1–3 fall to the
    /// default case and grant no boost.
    /// </summary>
    private int IDBoost;


    [SerializeField]
    private Button btnBuy3;
    [SerializeField]
    private Button btnWatchAds;
    public GameObject prefabNoInternetConnect;
    public GameObject canvas;

    /// <summary>
    /// Assigned in OnEnable, so it points at the most recently enabled panel.
    /// </summary>
    public static UIBoostInfo Instance { set; get; }


    void OnEnable()
    {
        Instance = this;

        // Exactly one of the two buttons is visible: the ad button when ADS_COUNTRY is 1, the buy
        // button otherwise.
        if (GameSetting.ADS_COUNTRY == 1)
        {
            btnBuy3.gameObject.SetActive(false);
            btnWatchAds.gameObject.SetActive(true);
        }
        else
        {
            btnWatchAds.gameObject.SetActive(false);
            btnBuy3.gameObject.SetActive(true);
        }
    }
    public void Close()
    {
        AudioManage.instance.PlayButtonClick();

        // ShowUIBoostInfo set the time scale to 0 and HideUIBoostInfo does not restore it, so each
        // closing path resets it itself.
        Time.timeScale = 1;
        HideUIBoostInfo();
    }

    public void WatchAds()
    {
        // Without a connection, the panel stays open and a no-connection popup is created under
        // the canvas.
        if (Connectivity.HasInternet())
        {
            AudioManage.instance.PlayButtonClick();

            if (gameObject)
            {
                GameSetting.IDWatchAds = 1;
                AdsController.instance.ShowAdMobRewarded();
            }
        }
        else
        {
            GameObject popup = Instantiate(prefabNoInternetConnect, canvas.transform);
            popup.SetActive(true);
        }
    }

    /// <summary>
    /// WaitForSecondsRealtime still advances while timeScale is 0. Example: IDBoost 2 with
    /// boostPatience 2 gives boostPatience 3, and label 2 shows "3".
    /// </summary>
    IEnumerator PlesswaitReward()
    {
        yield return new WaitForSecondsRealtime(.1f);

        switch (IDBoost)
        {

            case 1:
                GameSupport.GameData.boostShoeSpeed++;
                BoostGameplay.Instance.txtNumBoost1.text = "" + GameSupport.GameData.boostShoeSpeed;
                BoostGameplay.Instance.UsingBoost1();
                break;
            case 2:
                GameSupport.GameData.boostPatience++;
                BoostGameplay.Instance.txtNumBoost2.text = "" + GameSupport.GameData.boostPatience;
                BoostGameplay.Instance.UsingBoost2();
                break;
            case 3:
                GameSupport.GameData.boostFastCook++;
                BoostGameplay.Instance.txtNumBoost3.text = "" + GameSupport.GameData.boostFastCook;
                BoostGameplay.Instance.UsingBoost3();
                break;
            default:
                break;
        }
        Time.timeScale = 1;
        HideUIBoostInfo();
    }

    /// <summary>
    /// The marker is cleared first, as in a successful purchase. StartCoroutine needs this
    /// GameObject to be active, so the panel must still be shown when this runs.
    /// </summary>
    public void RewardAds()
    {
        GameSetting.isShowPopupBoost = 0;
        StartCoroutine(PlesswaitReward());
    }

    public void HideUIBoostInfo()
    {
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        // SetUpdate(true) lets the shrink run while the game is paused; the object is deactivated
        // only after it finishes.
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            HideComplete();
        });
    }

    void HideComplete()
    {
        gameObject.SetActive(false);
        // Audio resumes only when the shop is closed, so it stays stopped if BuyBoost opened the
        // shop.
        if (!UIGamePlayHandle.Instance.shopController.gameObject.activeSelf)
            GameSetting.PlayAllAudio();
    }

    public void ShowUIBoostInfo()
    {
        // Starting from zero scale makes every opening pop in the same way.
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        // Two stages: an OutBack overshoot to startScale, then a settle to realScale while the
        // backdrop fades to fadeAmount. The pause starts only after the first stage.
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale * 1f, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);

            GameSetting.StopAllAudio();
            Time.timeScale = 0;
        });

    }


    /// <summary>
    /// For an ID other than 1–3 the previous sprite stays, but the texts and IDBoost are still
    /// replaced.
    /// </summary>
    public void ShowInfoBoost(int ID, string name, string price, string content)
    {
        if (ID == 1)
        {
            ImgBoost.sprite = Resources.Load<Sprite>("BoostGameplay/shoe");
        }
        else if (ID == 2)
        {
            ImgBoost.sprite = Resources.Load<Sprite>("BoostGameplay/donghocat");
        }
        else if (ID == 3)
        {
            ImgBoost.sprite = Resources.Load<Sprite>("BoostGameplay/magic");
        }

        IDBoost = ID;
        txtBoostName.text = name;
        txtPrice.text = price;
        txtContent.text = content;
    }

    public void BuyBoost()
    {
        AudioManage.instance.PlayButtonClick();

        // The price is parsed from the label, so the price passed to ShowInfoBoost must be a plain
        // integer. Example: price "30" with 25 gems takes the shop branch.
        if (GameConstan.GetGem() < int.Parse(txtPrice.text))
        {
            // When gems are short, the boost ID is kept in isShowPopupBoost. The panel hides only
            // when the network check passes, and the gem shop opens either way.
            GameSetting.isShowPopupBoost = IDBoost;
            if (GameSupportUI.OnGetNetworkStatus())
            {
                HideUIBoostInfo();
            }
            UIGamePlayHandle.Instance.OnShowShop(TAB_IAP.GEM);

        }
        else
        {
            GameSetting.isShowPopupBoost = 0;
            switch (IDBoost)
            {

                case 1:
                    GameSupport.GameData.boostShoeSpeed += 3;
                    BoostGameplay.Instance.txtNumBoost1.text = "" + GameSupport.GameData.boostShoeSpeed;
                    BoostGameplay.Instance.UsingBoost1();
                    break;
                case 2:
                    GameSupport.GameData.boostPatience += 3;
                    BoostGameplay.Instance.txtNumBoost2.text = "" + GameSupport.GameData.boostPatience;
                    BoostGameplay.Instance.UsingBoost2();
                    break;
                case 3:
                    GameSupport.GameData.boostFastCook += 3;
                    BoostGameplay.Instance.txtNumBoost3.text = "" + GameSupport.GameData.boostFastCook;
                    BoostGameplay.Instance.UsingBoost3();
                    break;
                default:
                    break;
            }
            // The charge comes after the grant. Example: 50 gems and price "30" leave 20 gems and
            // add 3 to the counter.
            GameConstan.AddGem(-int.Parse(txtPrice.text), true);
            Time.timeScale = 1;
            HideUIBoostInfo();
        }
    }

    public void BuyBoost1()
    {
        AudioManage.instance.PlayButtonClick();

        // The cost is a fixed 4 gems for 1 unit and does not depend on txtPrice.
        if (GameConstan.GetGem() < 4)
        {
            GameSetting.isShowPopupBoost = IDBoost;
            if (GameSupportUI.OnGetNetworkStatus())
            {
                HideUIBoostInfo();
            }
            UIGamePlayHandle.Instance.OnShowShop(TAB_IAP.GEM);

        }
        else
        {
            GameSetting.isShowPopupBoost = 0;
            switch (IDBoost)
            {

                case 1:
                    GameSupport.GameData.boostShoeSpeed += 1;
                    BoostGameplay.Instance.txtNumBoost1.text = "" + GameSupport.GameData.boostShoeSpeed;
                    BoostGameplay.Instance.UsingBoost1();
                    break;
                case 2:
                    GameSupport.GameData.boostPatience += 1;
                    BoostGameplay.Instance.txtNumBoost2.text = "" + GameSupport.GameData.boostPatience;
                    BoostGameplay.Instance.UsingBoost2();
                    break;
                case 3:
                    GameSupport.GameData.boostFastCook += 1;
                    BoostGameplay.Instance.txtNumBoost3.text = "" + GameSupport.GameData.boostFastCook;
                    BoostGameplay.Instance.UsingBoost3();
                    break;
                default:
                    break;
            }
            GameConstan.AddGem(- 4, true);
            Time.timeScale = 1;
            HideUIBoostInfo();
        }
    }
}
