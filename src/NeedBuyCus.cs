/*
 * Drives a popup that gives the player three more customers during a level, either by paying gems,
 * watching a rewarded ad or spending a stored boost. ShowNeedCus scales the panel in over a dimmed
 * backdrop and calls OnSetData, which picks the message, layout and buttons from the stored boost
 * count and the popup type. When the player can pay, the buy buttons, the OK button and RewardAds
 * all lead to OnUseBoost. OnUseBoost resets the customer count and restarts customer spawning in
 * the GamePlay or GameManage singleton chosen by GameSetting.IDRestaurant. Closing instead ends
 * the level as a loss or a win, depending on the stored type. GameSetting.isNeedCus is raised on
 * enable and cleared once the popup is resolved.
 */
using DG.Tweening;
using Facebook.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The need buy cus.
/// </summary>
public class NeedBuyCus : MonoBehaviour
{
    /// <summary>
    /// The intance.
    /// </summary>
    public static NeedBuyCus intance;
    /// <summary>
    /// The image black.
    /// </summary>
    public Image imgBlack;
    /// <summary>
    /// The slide bar.
    /// </summary>
    public Image slideBar;
    /// <summary>
    /// The option1.
    /// </summary>
    public GameObject Option1;
    /// <summary>
    /// The option2.
    /// </summary>
    public GameObject Option2;
    /// <summary>
    /// The txt quanity.
    /// </summary>
    public Text txtQuanity;
    /// <summary>
    /// The txt content.
    /// </summary>
    public Text txtContent;
    /// <summary>
    /// The txt so close.
    /// </summary>
    public Text txtSoClose;
    /// <summary>
    /// The txt price1.
    /// </summary>
    public Text txtPrice1;
    /// <summary>
    /// The txt price3.
    /// </summary>
    public Text txtPrice3;
    /// <summary>
    /// The btn ok.
    /// </summary>
    public Button btnOK;
    /// <summary>
    /// The btn close.
    /// </summary>
    public Button btnClose;
    /// <summary>
    /// The btn buy1.
    /// </summary>
    public Button btnBuy1;
    /// <summary>
    /// The btn buy3.
    /// </summary>
    public Button btnBuy3;
    /// <summary>
    /// The btn watch.
    /// </summary>
    public Button btnWatch;
    /// <summary>
    /// The price boost.
    /// </summary>
    private int priceBoost;
    /// <summary>
    /// The type.
    /// </summary>
    public GameSupport.NEED_BOOST_TYPE type;
    /// <summary>
    /// The prefab no internet connect.
    /// </summary>
    public GameObject prefabNoInternetConnect;
    /// <summary>
    /// The canvas.
    /// </summary>
    public GameObject canvas;
    /// <summary>
    /// The start text pos.
    /// </summary>
    private Vector2 startTextPos = new Vector2(70f, 50f / 8.333333f);
    /// <summary>
    /// The center text pos.
    /// </summary>
    private Vector2 centerTextPos = new Vector2(25f, 50f / 8.333333f);
    /// <summary>
    /// Raises the enable event.
    /// </summary>
    private void OnEnable()
    {
        // OnUseBoost, Quit and NeedCusbuy clear this flag, while BuyGem raises it again after
        // hiding the popup.
        GameSetting.isNeedCus = true;
        intance = this;
        // The single-customer price is a third of the three-pack price plus one, using integer
        // division: a pack price of 10 gives 10 / 3 + 1 = 4. It is recomputed on every enable, so
        // it follows any change to Price3Customer.
        priceBoost = GameSetting.Price3Customer / 3 + 1;
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    void Start()
    {
        // Listeners are added once per component lifetime, because AddListener stacks handlers and
        // adding them on each enable would fire them repeatedly.
        OnSettingButtons();
    }

    /// <summary>
    /// Raises the click close event.
    /// </summary>
    void HideComplete()
    {
        // Runs from the close tween's completion, so the panel is deactivated only after it has
        // shrunk.
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Raises the set data event.
    /// </summary>
    /// <param name="type">Type.</param>
    public void OnSetData(GameSupport.NEED_BOOST_TYPE type)
    {
        // Kept for Quit, which picks the loss or win path from it.
        this.type = type;
        txtPrice1.text = priceBoost.ToString();
        txtPrice3.text = GameSetting.Price3Customer.ToString();
        int i = GameSupport.GameData.boostNeedMoreCus;
        // With no stored boosts the popup sells them. With one or more, only the OK button is
        // offered, and it spends one.
        if (i <= 0)
        {
            txtQuanity.text = "+";
            txtQuanity.fontSize = 30;
            btnOK.gameObject.SetActive(false);
            btnBuy1.gameObject.SetActive(true);
            // GameSetting.ADS_COUNTRY decides whether the second slot shows the three-pack
            // purchase or the rewarded-ad button. Exactly one of the two is visible.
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

            // NORMAL shows both options, with Option1 shrunk to 0.7 and raised to y = 100, and
            // copies the top bar's coin fill into the slider. Any other type shows Option1 alone
            // at full scale, lower at y = 38.
            if (type == GameSupport.NEED_BOOST_TYPE.NORMAL)
            {
                Option1.SetActive(true);
                Option2.SetActive(true);
                Option1.transform.localPosition = new Vector3(0f, 100f, 0f);
                Option1.transform.localScale = Vector3.one * 0.7f;
                slideBar.fillAmount = TopBar.instance.imgCoin.fillAmount;
                txtContent.text = "Would you like to play more to reach 3 stars and receive a gift box ?";
                txtSoClose.gameObject.SetActive(true);
            }
            else
            {
                Option1.SetActive(true);
                Option2.SetActive(false);
                Option1.transform.localPosition = new Vector3(0f, 38f, 0f);
                Option1.transform.localScale = Vector3.one;
                txtContent.text = "Want 3 more customers?";
                txtSoClose.gameObject.SetActive(false);
            }
        }
        else
        {
            // Three stored boosts, for example, display as "x3" in the smaller font.
            txtQuanity.text = "x" + i;
            txtQuanity.fontSize = 20;
            btnOK.gameObject.SetActive(true);
            btnBuy1.gameObject.SetActive(false);
            btnBuy3.gameObject.SetActive(false);
            btnWatch.gameObject.SetActive(false);
            if (type == GameSupport.NEED_BOOST_TYPE.NORMAL)
            {
                Option1.SetActive(true);
                Option2.SetActive(true);
                Option1.transform.localPosition = new Vector3(0f, 100f, 0f);
                Option1.transform.localScale = Vector3.one * 0.7f;
                slideBar.fillAmount = TopBar.instance.imgCoin.fillAmount;
                txtContent.text = "Would you like to play more to reach 3 stars and receive a gift box ?";
                txtSoClose.gameObject.SetActive(true);
            }
            else
            {
                Option1.SetActive(true);
                Option2.SetActive(false);
                Option1.transform.localPosition = new Vector3(0f, 38f, 0f);
                Option1.transform.localScale = Vector3.one;
                txtContent.text = "Use +3 customers.";
                txtSoClose.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Raises the setting buttons event.
    /// </summary>
    void OnSettingButtons()
    {
        // Close is wired to Quit, so dismissing the popup ends the level rather than only hiding
        // it.
        btnClose.onClick.AddListener(Quit);
        btnBuy1.onClick.AddListener(onClickBuy1Button);
        btnBuy3.onClick.AddListener(onClickBuy3Button);
        btnOK.onClick.AddListener(OnClickUseBoostItem);
        btnWatch.onClick.AddListener(WatchAds);
    }

    /// <summary>
    /// Pleses the wait reward.
    /// </summary>
    /// <returns>The wait reward.</returns>
    IEnumerator PlesswaitReward()
    {
        // The delay runs in unscaled time, so it completes even when Time.timeScale is 0, matching
        // the popup's tweens that use SetUpdate(true).
        yield return new WaitForSecondsRealtime(0.1f);
        OnUseBoost();
    }

    /// <summary>
    /// Rewards the ads.
    /// </summary>
    public void RewardAds()
    {
        // Public entry for granting the boost after a rewarded ad. It defers OnUseBoost by 0.1 s
        // of real time.
        StartCoroutine(PlesswaitReward());
    }

    /// <summary>
    /// Watchs the ads.
    /// </summary>
    public void WatchAds()
    {
        // Without a connection no ad is requested; a no-internet prefab is spawned under canvas
        // instead.
        if (Connectivity.HasInternet())
        {
            // Show Ads
            AudioManage.instance.PlayButtonClick();
            if (this.gameObject != null)
            {
                GameSetting.IDWatchAds = 2;
                // No reward is granted here; the boost is applied only when RewardAds is later
                // called.
                AdsController.instance.ShowAdMobRewarded();
            }
        }
        else
        {
            GameObject obj = Instantiate(prefabNoInternetConnect, canvas.transform);
            obj.SetActive(true);
        }
    }

    /// <summary>
    /// Raises the use boost event.
    /// </summary>
    void OnUseBoost()
    {
        // Every path lands here with three customers. The three-pack caller has already set
        // boostNeedMoreCus to 2, so it keeps two boosts in stock.
        GameSetting.CUS_NUM = 3;
        TopBar.instance.txtCUS_NUM.text = GameSetting.CUS_NUM.ToString();
        HideNeedCus();

        // Restaurant 1 runs on GamePlay, and restaurants 2 and 3 run on GameManage. Both counters
        // are reset and _endGame is cleared before CreateCustomer spawns the next customer. Any
        // other IDRestaurant skips the respawn but still hides the popup and logs.
        if (GameSetting.IDRestaurant == 1)
        {
            Singleton<GamePlay>.Instance.CountCusTus = 0;
            Singleton<GamePlay>.Instance._endGame = false;
            Singleton<GamePlay>.Instance.CreateCustomer();
        }
        else if (GameSetting.IDRestaurant == 2 || GameSetting.IDRestaurant == 3)
        {
            Singleton<GameManage>.Instance.CountCusTus = 0;
            Singleton<GameManage>.Instance._endGame = false;
            Singleton<GameManage>.Instance.CreateCustomer();
        }

        GameSetting.isNeedCus = false;
        AchievementControl.AddScoreAchiment(AchievementType.Type1, 1);
        Dictionary<string, object> dicLogByLevel = new Dictionary<string, object>();
        // The event name and the parameter key both carry the version string, and the value is the
        // current level number.
        dicLogByLevel["Use_Boost_7_v" + GameSetting.strVersion] = GameSetting.Num_Levels;
        FB.LogAppEvent("Use_Boost_7_v" + GameSetting.strVersion, 1, dicLogByLevel);
    }

    /// <summary>
    /// Ons the click buy1 button.
    /// </summary>
    void onClickBuy1Button()
    {
        AudioManage.instance.PlayButtonClick();
        // With enough gems, priceBoost is deducted before the boost is applied. Otherwise the gem
        // shop opens, and the popup hides only when OnGetNetworkStatus reports true, so it stays
        // on screen in the other case.
        if (GameConstan.GetGem() >= priceBoost)
        {
            GameConstan.AddGem(-priceBoost, true);
            OnUseBoost();
        }
        else
        {
            if (GameSupport.GameSupportUI.OnGetNetworkStatus())
                HideNeedCus();
            TopBar.instance.BuyGems();
        }
    }
    /// <summary>
    /// Ons the click buy3 button.
    /// </summary>
    void onClickBuy3Button()
    {
        AudioManage.instance.PlayButtonClick();
        if (GameConstan.GetGem() >= GameSetting.Price3Customer)
        {
            GameConstan.AddGem(-GameSetting.Price3Customer, true);
            // Three customers are bought: OnUseBoost uses one at once and two are stored. Next
            // time OnSetData sees a count above zero and shows OK. This assignment overwrites the
            // count rather than adding to it.
            GameSupport.GameData.boostNeedMoreCus = 2;
            OnUseBoost();
        }
        else
        {
            if (GameSupport.GameSupportUI.OnGetNetworkStatus())
                HideNeedCus();
            TopBar.instance.BuyGems();
        }
    }

    /// <summary>
    /// Hides the need cus.
    /// </summary>
    public void HideNeedCus()
    {
        // Restores audio stopped by ShowObject and hides the backdrop at once. The panel then
        // scales to endScale in unscaled time and deactivates on completion.
        GameSetting.PlayAllAudio();
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            HideComplete();
        });
    }

    /// <summary>
    /// Shows the need cus.
    /// </summary>
    /// <param name="type">Type.</param>
    public void ShowNeedCus(GameSupport.NEED_BOOST_TYPE type = GameSupport.NEED_BOOST_TYPE.NORMAL)
    {
        AudioManage.instance.PlaySoundSlide();
        // Starting at zero scale lets the bounce grow the panel from nothing. The backdrop is made
        // transparent here and fades in only after the first tween ends.
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack,0);
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBounce).SetUpdate(true).OnComplete(() =>
        {
            // The second step settles the panel from the bounce's startScale to realScale while
            // the backdrop fades to fadeAmount.
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
            ShowObject();
        });
        // OnSetData runs immediately rather than in the completion callback, so the contents are
        // already laid out while the panel grows.
        OnSetData(type);

    }

    /// <summary>
    /// Shows the object.
    /// </summary>
    void ShowObject()
    {
        GameSetting.StopAllAudio();
    }

    /// <summary>
    /// Quit this instance.
    /// </summary>
    public void Quit()
    {
        AudioManage.instance.PlayButtonClick();
        HideNeedCus();
        // NORMAL closes into a loss for the active restaurant; any other type closes into the win
        // screen through onShowWin.
        if (type == GameSupport.NEED_BOOST_TYPE.NORMAL)
        {
            if (GameSetting.IDRestaurant == 1)
                Singleton<GamePlay>.Instance.InitGameLose();
            else if (GameSetting.IDRestaurant == 2 || GameSetting.IDRestaurant == 3)
                Singleton<GameManage>.Instance.InitGameLose();
        }
        else
        {
            onShowWin();
        }
        GameSetting.isNeedCus = false;
    }

    /// <summary>
    /// Buys the gem.
    /// </summary>
    public void BuyGem()
    {
        AudioManage.instance.PlayButtonClick();
        if (Connectivity.HasInternet())
        {
            HideNeedCus();
            TopBar.instance.BuyGems();
            // The flag is raised again after hiding, so the need for customers stays marked while
            // the gem shop is open.
            GameSetting.isNeedCus = true;
        }
        else
        {
            // Offline, the popup stays open and only the no-internet popup is shown.
            GameSetting.showNoInternetPopup();
        }
    }

    /// <summary>
    /// Raises the click use boost item event.
    /// </summary>
    void OnClickUseBoostItem()
    {
        AudioManage.instance.PlayButtonClick();
        // Reached only through the OK button, which OnSetData shows when the count is above zero.
        // A count of 2 becomes 1, then OnUseBoost grants three customers.
        int i = GameSupport.GameData.boostNeedMoreCus;
        i--;
        GameSupport.GameData.boostNeedMoreCus = i;
        OnUseBoost();
    }
    /// <summary>
    /// Ons the show win.
    /// </summary>
    void onShowWin()
    {
        // IDRestaurant values other than 1, 2 and 3 show no win screen.
        if (GameSetting.IDRestaurant == 1)
            Singleton<GamePlay>.Instance.OnShowGameWin();
        else if (GameSetting.IDRestaurant == 2 || GameSetting.IDRestaurant == 3)
            Singleton<GameManage>.Instance.OnShowGameWin();
    }
    /// <summary>
    /// Needs the cusbuy.
    /// </summary>
    public void NeedCusbuy()
    {
        // Gem purchase that resets the active restaurant's counters and the customer count as
        // OnUseBoost does, but without CreateCustomer, the achievement point, the analytics event
        // or boostNeedMoreCus. Gems are deducted before the popup hides.
        AudioManage.instance.PlayButtonClick();
        if (GameConstan.GetGem() >= priceBoost)
        {
            if (GameSetting.IDRestaurant == 1)
            {
                Singleton<GamePlay>.Instance.CountCusTus = 0;
                Singleton<GamePlay>.Instance._endGame = false;
            }
            else if (GameSetting.IDRestaurant == 2 || GameSetting.IDRestaurant == 3)
            {
                Singleton<GameManage>.Instance.CountCusTus = 0;
                Singleton<GameManage>.Instance._endGame = false;
            }
            GameSetting.CUS_NUM = 3;
            TopBar.instance.txtCUS_NUM.text = GameSetting.CUS_NUM.ToString();
            GameConstan.AddGem(-priceBoost, true);
            HideNeedCus();
            GameSetting.isNeedCus = false;

        }
        else
        {
            // Short of gems, the popup hides whatever the connection state and the gem shop opens.
            HideNeedCus();
            TopBar.instance.BuyGems();
        }
    }
}
