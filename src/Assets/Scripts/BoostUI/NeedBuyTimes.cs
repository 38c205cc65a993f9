/*
 * Runs a pop-up that offers 30 more seconds of play: the player can spend a stored boost, buy one
 * or three with gems, or watch a rewarded ad. ShowNeedTime scales the panel in with tweens on
 * unscaled time and calls OnSetData, which picks the buttons and layout from the stored boost
 * count, the ad-country flag and whether the call is a WIN or NORMAL case. The wired buttons that
 * grant time, and RewardAds, all end in OnUseBoost, which hides the panel and restarts customer
 * flow on GamePlay for restaurant 1 or GameManage for restaurants 2 and 3. Quit instead ends the
 * level as a loss or shows the win screen. GameSetting.isNeedTimer is raised on enable and cleared
 * when time is granted through OnUseBoost or the panel is quit.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Facebook.Unity;
using GameSupport;

public class NeedBuyTimes : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the instance that awoke last, so other scripts can reach the panel without a
    /// reference.
    /// </summary>
    public static NeedBuyTimes intance;
    public Image imgBlack;
    public Image slideBar;
    public GameObject Option1;
    public GameObject Option2;
    public Text txtQuanity;
    public Text txtContent;
    public Text txtSoClose;
    public Text txtPrice1;
    public Text txtPrice3;

    public Button btnOK;
    public Button btnClose;
    public Button btnBuy1;
    public Button btnBuy3;
    public Button btnWatch;
    /// <summary>
    /// Chosen by OnSetData; Quit reads it to decide between a loss and the win screen.
    /// </summary>
    public NEED_BOOST_TYPE type { get; private set; }
    /// <summary>
    /// Gem cost of one boost, derived from GameSetting.Price30s, the three-boost price, by integer
    /// division plus one. Price30s 30 gives 11 and 10 gives 4, so three singles always cost more
    /// than the bundle.
    /// </summary>
    int priceBoost;
    public GameObject prefabNoInternetConnect, canvas;
    Vector2 startTextPos = new Vector2(70, 6), centerTextPos = new Vector2(25, 6);
    void Awake()
    {
        intance = this;
    }

    /// <summary>
    /// Runs on every activation, so the single price follows the current Price30s each time the
    /// panel opens.
    /// </summary>
    void OnEnable()
    {
        GameSetting.isNeedTimer = true;
        priceBoost = GameSetting.Price30s / 3 + 1;
    }

    void Start()
    {
        Input.multiTouchEnabled = false;
        // Start runs once per component lifetime, so these listeners are not added again when the
        // panel is re-enabled.
        OnSettingButtons();
    }

    /// <summary>
    /// Lays out the panel for the current boost stock. With none left, the label shows "+" and the
    /// buy buttons appear; with some, it shows "x" plus the count (e.g. "x2") and only btnOK
    /// appears. WIN shows Option2, moves Option1 up to y 100 at 0.7 scale and copies the fill of
    /// the TopBar coin bar. NORMAL hides Option2 and puts Option1 back at y 38 at full scale.
    /// </summary>
    public void OnSetData(NEED_BOOST_TYPE type)
    {
        this.type = type;
        txtPrice1.text = priceBoost.ToString();
        txtPrice3.text = GameSetting.Price30s.ToString();
        int countBoost = GameData.boostNeedMoreTime;
        if (countBoost <= 0)
        {
            txtQuanity.text = "+";
            txtQuanity.fontSize = 30;
            btnOK.gameObject.SetActive(false);
            btnBuy1.gameObject.SetActive(true);
            // When ADS_COUNTRY is 1, the rewarded-ad button replaces the three-boost purchase;
            // otherwise the purchase shows and the ad button is hidden.
            if (GameSetting.ADS_COUNTRY == 1)
            {
                btnBuy3.gameObject.SetActive(false);
                btnWatch.gameObject.SetActive(true);
            }
            else
            {
                btnBuy3.gameObject.SetActive(true);
                btnWatch.gameObject.SetActive(false);
            }
            if (type == GameSupport.NEED_BOOST_TYPE.WIN)
            {
                Option1.SetActive(true);
                Option2.SetActive(true);
                Option1.transform.localPosition = new Vector3(0, 100, 0);
                Option1.transform.localScale = Vector3.one * 0.7f;
                slideBar.fillAmount = TopBar.instance.imgCoin.fillAmount;
                txtContent.text = "Would you like to play more to reach 3 stars and receive a gift box ?";
                txtSoClose.gameObject.SetActive(true);
            }
            else
            {
                Option1.SetActive(true);
                Option2.SetActive(false);
                Option1.transform.localPosition = new Vector3(0, 38, 0);
                Option1.transform.localScale = Vector3.one;
                txtContent.text = "Want 30 more seconds?";
                txtSoClose.gameObject.SetActive(false);
            }
        }
        else
        {
            txtQuanity.text = "x" + countBoost;
            txtQuanity.fontSize = 20;
            // The type branch below overwrites this text in both cases.
            txtContent.text = "Use +30 seconds.";
            btnOK.gameObject.SetActive(true);
            btnBuy1.gameObject.SetActive(false);
            btnBuy3.gameObject.SetActive(false);
            btnWatch.gameObject.SetActive(false);
            if (type == GameSupport.NEED_BOOST_TYPE.WIN)
            {
                Option1.SetActive(true);
                Option2.SetActive(true);
                Option1.transform.localPosition = new Vector3(0, 100, 0);
                Option1.transform.localScale = Vector3.one * 0.7f;
                slideBar.fillAmount = TopBar.instance.imgCoin.fillAmount;
                txtContent.text = "Would you like to play more to reach 3 stars and receive a gift box ?";
                txtSoClose.gameObject.SetActive(true);
            }
            else
            {
                Option1.SetActive(true);
                Option2.SetActive(false);
                Option1.transform.localPosition = new Vector3(0, 38, 0);
                Option1.transform.localScale = Vector3.one;
                txtContent.text = "Use +30 seconds.";
                txtSoClose.gameObject.SetActive(false);
            }
        }

    }
    #region Button Event
    /// <summary>
    /// The buy and OK handlers all reach OnUseBoost; btnClose leads to Quit.
    /// </summary>
    void OnSettingButtons()
    {
        btnClose.onClick.AddListener(Quit);
        btnBuy1.onClick.AddListener(onClickBuy1Button);
        btnBuy3.onClick.AddListener(onClickBuy3Button);
        btnOK.onClick.AddListener(OnClickUseBoostItem);
        btnWatch.onClick.AddListener(WatchAds);
    }

    void OnShowShop()
    {
        UIGamePlayHandle.Instance.OnShowShop();
    }
    #endregion

    #region Show_Hide
    void HideComplete()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Restores game audio, hides the dim backdrop at once and shrinks the panel over
    /// GameSupportUI.timeClose, deactivating it when the tween completes. SetUpdate(true) runs the
    /// tween on unscaled time, so it still plays while Time.timeScale is 0.
    /// </summary>
    public void HideNeedTime()
    {
        GameSetting.PlayAllAudio();
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            HideComplete();
        });
    }

    /// <summary>
    /// Uses a real-time wait so the delay passes even with timeScale at 0, then applies the boost.
    /// </summary>
    IEnumerator PlesswaitReward()
    {
        yield return new WaitForSecondsRealtime(0.1f);
        OnUseBoost();
    }

    /// <summary>
    /// Public entry that applies a boost after the 0.1 second real-time delay, without charging
    /// gems or changing the stored count.
    /// </summary>
    public void RewardAds()
    {
        StartCoroutine(PlesswaitReward());
    }

    public void WatchAds()
    {
        if (Connectivity.HasInternet())
        {
            AudioManage.instance.PlayButtonClick();
            if (gameObject)
            {
                GameSetting.IDWatchAds = 3;
                AdsController.instance.ShowAdMobRewarded();
            }
        }
        else
        {
            // Without internet, a copy of the no-connection prefab is created under canvas and
            // shown; each such tap adds another copy.
            GameObject noIn = Instantiate(prefabNoInternetConnect, canvas.transform);
            noIn.SetActive(true);
        }
    }

    /// <summary>
    /// Starts from zero scale with a transparent backdrop and pops to startScale with an OutBack
    /// ease. It then settles to realScale while the backdrop fades to fadeAmount and game audio
    /// stops. OnSetData runs at once, so the content is set before the animation ends.
    /// </summary>
    public void ShowNeedTime(NEED_BOOST_TYPE type = NEED_BOOST_TYPE.NORMAL)
    {
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
            ShowObject();
        });
        OnSetData(type);
    }

    void ShowObject()
    {
        GameSetting.StopAllAudio();
    }

    #endregion

    #region Event Button
    /// <summary>
    /// Closes without a boost and sets time scale back to 1. NORMAL then ends the level as a loss
    /// and WIN shows the win screen, through GamePlay for restaurant 1 or GameManage for 2 and 3;
    /// any other restaurant ID only closes the panel.
    /// </summary>
    public void Quit()
    {
        Time.timeScale = 1;
        AudioManage.instance.PlayButtonClick();
        HideNeedTime();
        if (type == GameSupport.NEED_BOOST_TYPE.NORMAL)
        {
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    Singleton<GamePlay>.Instance.InitGameLose();
                    break;
                case 2:
                case 3:
                    Singleton<GameManage>.Instance.InitGameLose();
                    break;
            }
        }
        else
        {
            onShowWin();
        }
        GameSetting.isNeedTimer = false;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// With internet, hides the panel, keeps isNeedTimer set and opens the gem shop through TopBar;
    /// otherwise shows the no-internet popup from GameSetting.
    /// </summary>
    public void BuyGem()
    {
        AudioManage.instance.PlayButtonClick();
        if (Connectivity.HasInternet())
        {
            HideNeedTime();
            GameSetting.isNeedTimer = true;
            TopBar.instance.BuyGems();
        }
        else
        {
            GameSetting.showNoInternetPopup();
        }
    }

    /// <summary>
    /// Spends one stored boost before applying it; OnSetData shows btnOK only when the count is
    /// above zero.
    /// </summary>
    void OnClickUseBoostItem()
    {
        AudioManage.instance.PlayButtonClick();
        int countBoost = GameData.boostNeedMoreTime;
        countBoost--;
        GameData.boostNeedMoreTime = countBoost;
        OnUseBoost();
    }

    /// <summary>
    /// Shared path for granting time. It resumes time scale, sets CUS_NUM to 30, hides the panel
    /// and restarts play on the controller for the restaurant. A customer count at or past Max_Cus
    /// is reset to 0 before OpenGame and CreateCustomer. The use is recorded as an achievement step
    /// and as a Facebook app event whose name and key carry strVersion, with Num_Levels as the
    /// value.
    /// </summary>
    void OnUseBoost()
    {
        Time.timeScale = 1;
        GameSetting.CUS_NUM = 30;
        TopBar.instance.isTypeLevelTimes = true;
        HideNeedTime();
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                if (Singleton<GamePlay>.Instance.CountCusTus >= GameSetting.Max_Cus)
                {
                    Singleton<GamePlay>.Instance.CountCusTus = 0;
                }
                Singleton<GamePlay>.Instance._endGame = false;
                Singleton<GamePlay>.Instance._LockClick.SetActive(false);
                Singleton<GamePlay>.Instance.OpenGame();
                Singleton<GamePlay>.Instance.CreateCustomer();
                break;
            case 2:
            case 3:
                if (Singleton<GameManage>.Instance.CountCusTus >= GameSetting.Max_Cus)
                {
                    Singleton<GameManage>.Instance.CountCusTus = 0;
                }
                Singleton<GameManage>.Instance._endGame = false;
                Singleton<GameManage>.Instance.LockClick.SetActive(false);
                Singleton<GameManage>.Instance.OpenGame();
                Singleton<GameManage>.Instance.CreateCustomer();
                break;
        }
        GameSetting.isNeedTimer = false;
        AchievementControl.AddScoreAchiment(AchievementType.Type2, 1);
        Dictionary<string, object> data = new Dictionary<string, object>();
        data["Use_Boost_8_v" + GameSetting.strVersion] = GameSetting.Num_Levels;
        FB.LogAppEvent("Use_Boost_8_v" + GameSetting.strVersion, 1, data);
    }

    /// <summary>
    /// With enough gems, spends priceBoost and applies one boost without touching the stored count.
    /// Otherwise it opens the gem shop through TopBar and keeps isNeedTimer set, hiding the panel
    /// first only when GameSupportUI reports a network connection.
    /// </summary>
    void onClickBuy1Button()
    {
        AudioManage.instance.PlayButtonClick();
        if (GameConstan.GetGem() >= priceBoost)
        {
            GameConstan.AddGem(-priceBoost, true);
            OnUseBoost();
        }
        else
        {
            if (GameSupportUI.OnGetNetworkStatus())
            {
                HideNeedTime();
            }
            GameSetting.isNeedTimer = true;
            TopBar.instance.BuyGems();
        }
    }

    /// <summary>
    /// Same flow as onClickBuy1Button at the bundle price Price30s. On purchase the stored count is
    /// overwritten with 2 and one boost is applied at once.
    /// </summary>
    void onClickBuy3Button()
    {
        AudioManage.instance.PlayButtonClick();
        if (GameConstan.GetGem() >= GameSetting.Price30s)
        {
            GameConstan.AddGem(-GameSetting.Price30s, true);
            GameData.boostNeedMoreTime = 2;
            OnUseBoost();
        }
        else
        {
            if (GameSupportUI.OnGetNetworkStatus())
            {
                HideNeedTime();
            }

            GameSetting.isNeedTimer = true;
            TopBar.instance.BuyGems();
        }
    }



    /// <summary>
    /// Charges priceBoost, hides the panel and clears the end-game flag on the controller for the
    /// restaurant, first resetting a customer count at or past Max_Cus. With too few gems it hides
    /// the panel and opens the gem shop.
    /// </summary>
    public void NeedTimeBuy()
    {
        AudioManage.instance.PlayButtonClick();
        int countBoost = GameData.boostNeedMoreTime;
        if (GameConstan.GetGem() >= priceBoost)
        {
            GameSetting.CUS_NUM = 30;
            GameConstan.AddGem(-priceBoost, true);
            GameSetting.isNeedTimer = false;
            HideNeedTime();
            switch (GameSetting.IDRestaurant)
            {
                case 1:
                    if (Singleton<GamePlay>.Instance.CountCusTus >= GameSetting.Max_Cus)
                    {
                        Singleton<GamePlay>.Instance.CountCusTus = 0;
                    }
                    Singleton<GamePlay>.Instance._endGame = false;
                    break;
                case 2:
                case 3:
                    if (Singleton<GameManage>.Instance.CountCusTus >= GameSetting.Max_Cus)
                    {
                        Singleton<GameManage>.Instance.CountCusTus = 0;
                    }
                    Singleton<GameManage>.Instance._endGame = false;
                    break;
            }

        }
        else
        {
            HideNeedTime();
            GameSetting.isNeedTimer = true;
            TopBar.instance.BuyGems();
        }
    }

    /// <summary>
    /// Restaurant 1 uses GamePlay and restaurants 2 and 3 use GameManage; any other ID does
    /// nothing.
    /// </summary>
    void onShowWin()
    {
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                Singleton<GamePlay>.Instance.OnShowGameWin();
                break;
            case 2:
            case 3:
                Singleton<GameManage>.Instance.OnShowGameWin();
                break;
        }
    }

    /// <summary>
    /// Only when the character is moving, sets its skeleton animation back to normal speed and
    /// restarts its movement. Restaurant 1 reads GamePlay and every other ID reads GameManage.
    /// </summary>
    void PlayAllCharacter()
    {
        if (GameSetting.IDRestaurant == 1)
        {
            if (Singleton<GamePlay>.Instance.ObjCharacter.IsMoving)
            {
                Singleton<GamePlay>.Instance.ObjCharacter.ObjSkeleton.state.TimeScale = 1;
                Singleton<GamePlay>.Instance.ObjCharacter.StartActionMoveCharacter();
            }
        }
        else
        {
            if (Singleton<GameManage>.Instance.ObjCharacter.IsMoving)
            {
                Singleton<GameManage>.Instance.ObjCharacter.ObjSkeleton.state.TimeScale = 1;
                Singleton<GameManage>.Instance.ObjCharacter.StartActionMoveCharacter();
            }
        }
    }
    #endregion
}
