/*
 * Runs a special-offer popup with a deadline saved in PlayerPrefs. Each frame it checks that
 * deadline and points the buy button at either the sale product or the regular one. Opening and
 * closing are DOTween scale animations over a black overlay. Closing restores the top bar, then
 * either opens the upgrade view or starts loading the map. The public purchase-completion methods
 * show a tweened reward popup, and its OK handler refreshes coin and gem displays, clears the
 * purchase flags and destroys the object.
 */
using DG.Tweening;
using GameSupport;
using System;
using UnityEngine;
using UnityEngine.UI;

public class UISpecialOfferHandle : MonoBehaviour
{
    /// <summary>
    /// Single-instance access point. Awake keeps the first instance and destroys any later
    /// duplicate object.
    /// </summary>
    public static UISpecialOfferHandle instance { get; set; }
    string _Currency;
    public Text startPackPrice;
    public Text coinReward;
    public Text gemReward;

    public Image imgBlack;

    // show Iap reward
    [SerializeField]
    Text txtNumCoinIAP;

    [SerializeField]
    Text txtNumGemIAP;

    [SerializeField]
    GameObject PopupRewardIAP;

    [SerializeField]
    GameObject groupCoin;

    [SerializeField]
    GameObject groupGem;
    [SerializeField]
    GameObject groupReward;
    [SerializeField]
    GameObject btnOK;

    [SerializeField]
    Spine.Unity.SkeletonGraphic box;


    public Button btnBuy;
    public GameObject countDown;
    public Text txtTimer;
    private DateTime timeCount;
    private TimeSpan timeSpan;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }

    }
    /// <summary>
    /// Runs every time the object is enabled, so the open animation replays on each show. The store
    /// call is made only once a store controller exists.
    /// </summary>
    void OnEnable()
    {
        ShowStarterPack();
        if (TopBarMap.instance)
        {
            TopBarMap.instance.HideTopBar();
        }
        if (IAPControler.m_StoreController != null)
        {
            IAPControler.instance.OnInitializedAgain();
        }
    }

    void Start()
    {
        // The deadline is stored as a string so it survives restarts. Only the very first Start
        // sets it, 75 hours from then, and later runs reuse the saved value.
        if (PlayerPrefs.HasKey("COUNT_DOWN_TIMER_SPECIAL_OFFER"))
        {
            timeCount = DateTime.Parse(PlayerPrefs.GetString("COUNT_DOWN_TIMER_SPECIAL_OFFER"));
        }
        else
        {
            timeCount = DateTime.Now.AddHours(75);
            PlayerPrefs.SetString("COUNT_DOWN_TIMER_SPECIAL_OFFER", timeCount.ToString());
        }
        coinReward.text = GameSetting.CoinSpecialOffer.ToString();
        gemReward.text = GameSetting.GemSpecialOffer.ToString();


    }

    // Update is called once per frame
    void Update()
    {
        OnCountDownOffer();
    }

    void OnCountDownOffer()
    {
        // TimeSpan.Hours never goes above 23, so whole days are folded into the hour count. For
        // example, 75 hours left gives Days 3 and Hours 3, so 72 + 3 shows as "75:00:00".
        timeSpan = timeCount - System.DateTime.Now;
        // This runs every frame. Once the deadline passes, the button stays bound to the regular
        // product from then on.
        if (timeSpan.TotalSeconds > 0)
        {
            OnShowSales();
            int temp = timeSpan.Days * 24;
            txtTimer.text = (timeSpan.Hours + temp).ToString().PadLeft(2, '0') + ":" + timeSpan.Minutes.ToString().PadLeft(2, '0') + ":" + timeSpan.Seconds.ToString().PadLeft(2, '0');
        }
        else
        {
            OnHideSales();
        }
    }

    void OnShowSales()
    {
        if (IAPControler.m_StoreController!=null)
        {
            // Index 17 is the sale price and index 16, used in OnHideSales, is the regular price.
            // If no store controller exists, the label keeps whatever text it had.
            startPackPrice.text = " " + GameSetting.localPriceArray[17];
        }
      
        countDown.SetActive(true);
        // The listeners are cleared before adding because this runs every frame. Without that,
        // listeners would pile up and one click would start many purchase requests.
        btnBuy.onClick.RemoveAllListeners();
        btnBuy.onClick.AddListener(buyIAPSales);
    }

    void OnHideSales()
    {
        if (IAPControler.m_StoreController != null)
        {
            startPackPrice.text = " " + GameSetting.localPriceArray[16];
        }
        countDown.SetActive(false);
        btnBuy.onClick.RemoveAllListeners();
        btnBuy.onClick.AddListener(buyIAPs);
       
    }
    public void buyIAPs()
    {
        AudioManage.instance.PlayButtonClick();
        IAPControler.instance.BuyProductID("com.belronex.specialoffer");
        // The analytics event is sent right after the purchase request, with a fixed price: 4.99
        // here and 2.99 for the sale product.
        AnalyticsController.BuyItemSucessfully("iap_special_offer", "special_offer", "iap_special_offer", true, 4.99f);
    }

    public void buyIAPSales()
    {
        AudioManage.instance.PlayButtonClick();
        IAPControler.instance.BuyProductID("com.belronex.specialoffersaleoff");
        AnalyticsController.BuyItemSucessfully("iap_special_offer", "special_offer", "iap_special_offer", true, 2.99f);
    }


    /// <summary>
    /// Adds the offer's coin and gem amounts to the saved totals, then shows the reward popup.
    /// </summary>
    public void addCoinGem()
    {
        //addCoin ByIap
        PlayerPrefs.SetInt("PlayerCoins", PlayerPrefs.GetInt("PlayerCoins") + GameSetting.CoinSpecialOffer);
        PlayerPrefs.SetInt("PlayerGems1", PlayerPrefs.GetInt("PlayerGems1") + GameSetting.GemSpecialOffer);
        ShowRewardBuyIAP();
    }
    public void HideStarterPack()
    {
        AudioManage.instance.PlayButtonClick();
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        // SetUpdate(true) runs the tween on unscaled time, so it still animates while
        // Time.timeScale is 0.
        transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            HideComplete();
            imgBlack.gameObject.SetActive(false);
            if (TopBarMap.instance)
            {
                TopBarMap.instance.ShowTopBar();
            }
            if (UIGamePlayHandle.Instance)
            {
               // If the TutorialUpgrade key exists, the upgrade view opens; otherwise the loading
               // screen starts into the map scene.
               if(PlayerPrefs.HasKey("TutorialUpgrade"))
                {
                    UIGamePlayHandle.Instance.OnShowUpgrade();
                }
               else
                {
                    Loading(0, GameConstan.id_map);
                }
            }

            // show iap ads
            if (ShopController.showAdsStarterPack)
            {
                if (UIMapHandle.Instance)
                {
                    UIMapHandle.Instance.OnShowAdsCountry();
                }
                ShopController.showAdsStarterPack = false;
            }

        });
    }

    private void HideComplete()
    {
        gameObject.SetActive(false);
        gameObject.transform.localScale = Vector3.zero;
    }

    /// <summary>
    /// The popup scales up in two stages. It first grows from zero to startScale with an OutBack
    /// ease, then settles to realScale while the overlay fades to fadeAmount.
    /// </summary>
    public void ShowStarterPack()
    {
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
    }
    public void Close()
    {
        HideStarterPack();
    }

   // Complete Buy Starter Pack
    public void CompleteBuyStarterPack()
    {

        ShowRewardBuyIAP();
        // Records the purchase under BUY_SPECIAL_OFFER and saves character 16 as bought, then
        // refreshes the decorate view if a map UI exists.
        PlayerPrefs.SetString("BUY_SPECIAL_OFFER", "OK");
        GameSupport.GameData.OnSaveBoughtCharacter(16);
        if (UIMapHandle.Instance)
        {
            UIMapHandle.Instance.uiDecorateHandle.OnRefreshData();
        }
       
    }

    public void SetMoney(float money)
    {
        PlayerPrefs.SetFloat("Money", PlayerPrefsX.GetFloat("Money", 0) + money);
        GetTypeCustomer();
    }

    /// <summary>
    /// Sorts players by total money spent into a label. For example, 0 gives "KM", 4.99 gives
    /// "PUR_4.99" and 12 gives "VIPC12"; the amount is added using float-to-string formatting.
    /// </summary>
    public void GetTypeCustomer()
    {
        float money = PlayerPrefsX.GetFloat("Money", 0);
        if (money == 0)
        {
            PlayerPrefs.SetString("VipUser", "KM");
            GameSetting.VipUser = "KM";
        }
        else if (money < 10)
        {
            PlayerPrefs.SetString("VipUser", "PUR_" + money);
            GameSetting.VipUser = "PUR_" + money;
        }
        else
        {
            PlayerPrefs.SetString("VipUser", "VIPC" + money);
            GameSetting.VipUser = "VIPC" + money;
        }
    }

    public void ShowRewardBuyIAP()
    {
        PopupRewardIAP.SetActive(true);
        // Scaling to 1 over 2.5 seconds also works as a delay. ShowStep2 runs only after the full
        // duration, even if the popup is already at scale 1.
        PopupRewardIAP.transform.DOScale(new Vector3(1, 1, 1), 2.5f).SetUpdate(true).OnComplete(() =>
        {
            ShowStep2();

        });
    }

    /// <summary>
    /// The coin and gem groups appear only when their purchase flags are set. The reward group then
    /// moves to local y 69, grows to 1.3 and shrinks back to 1, each step taking 0.2 seconds. Only
    /// after that does the OK button appear and the coin and gem displays refresh.
    /// </summary>
    private void ShowStep2()
    {
        AudioManage.instance.PlayCongrat();
        if (GameSetting.isBuyCoin)
        {
            groupCoin.SetActive(true);
            txtNumCoinIAP.text = "+" + GameSetting.CoinSpecialOffer;
        }
        if (GameSetting.isBuyGem)
        {
            groupGem.SetActive(true);
            txtNumGemIAP.text = "+" + GameSetting.GemSpecialOffer;
        }


        
        groupReward.transform.DOLocalMoveY(69, 0.2f).SetUpdate(true).OnComplete(() =>
            groupReward.transform.DOScale(new Vector3(1.3f, 1.3f, 1), 0.2f).SetUpdate(true).OnComplete(() =>
                groupReward.transform.DOScale(new Vector3(1, 1, 1), 0.2f).SetUpdate(true).OnComplete(()=>
                {
                    btnOK.SetActive(true);
                    if (ShopController.Instance)
                    {
                        ShopController.Instance.UpdateCoinGemShop(true);
                    }
                    if (TopBarMap.instance)
                    {
                        TopBarMap.instance.updateCoinGem();
                    }
                })
            ));
    }

    /// <summary>
    /// Clearing both flags stops the next reward popup from showing groups left over from this
    /// purchase. Routing matches HideStarterPack, and the object is destroyed afterwards. Because
    /// Unity treats destroyed objects as null, a new popup can then claim the instance slot.
    /// </summary>
    public void CloseRewardIAP()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[(int)StateSoundList.buttonClickSound]);
       
        if (TopBarMap.instance)
        {
            TopBarMap.instance.updateCoinGem();
        }

        if (ShopController.Instance)
        {
            ShopController.Instance.UpdateCoinGemShop(true);
        }
        GameSetting.isBuyCoin = false;
        GameSetting.isBuyGem = false;
        PopupRewardIAP.SetActive(false);
        if (TopBarMap.instance)
        {
            TopBarMap.instance.ShowTopBar();
        }
        if (UIGamePlayHandle.Instance)
        {
            if (PlayerPrefs.HasKey("TutorialUpgrade"))
            {
                UIGamePlayHandle.Instance.OnShowUpgrade();
            }
            else
            {
                Loading(0, GameConstan.id_map);
            }
            gameObject.SetActive(false);
        }
        Destroy(gameObject);
        
    }

    #region loading
    /// <summary>
    /// This needs UIGamePlayHandle.Instance to be non-null; both callers check for that before
    /// calling it.
    /// </summary>
    private void Loading(int timeAnimation, int nextScene)
    {
        Debug.Log("UISpecicalOffer Loading");
        // show door and go map
        UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.loading.StartLoading(timeAnimation, nextScene);
    }


    #endregion
}
