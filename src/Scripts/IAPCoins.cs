/*
 * Drives the coin shop panel: it writes pack amounts and localized store prices into UI texts,
 * switches between normal and sale amounts, and sends purchase requests to IAPControler. Prices
 * are copied from GameSetting.localPriceArray only when IAPControler has a store controller, after
 * OnInitializedAgain asks it to refresh. SetMoney adds each amount to a running total kept in
 * PlayerPrefs, and GetTypeCustomer turns that total into a customer tier string stored in both
 * PlayerPrefs and GameSetting.VipUser.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class IAPCoins : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake to the latest instance.
    /// </summary>
    public static IAPCoins instance { get; set; }
    string[] arrayCurrency;
    string _Currency;
    public Text[] arrayCurrencyText;
    public Text[] arrayPriceText;
    public Text[] arrayCoinsText;
    public Text[] txtMore;
    public Text coinSmall;
    public Text gemSmall;
    public Text txtCoinSmall2;
    public Text txtGemSmall2;
    public GameObject prefabNoInternetConnect, canvas;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Refreshes prices each time the panel opens; nothing is written if the store controller is
    /// not set yet.
    /// </summary>
    void OnEnable()
    {
        if (IAPControler.m_StoreController != null)
        {
            IAPControler.instance.OnInitializedAgain();
            // Price slots 0-5 take localPriceArray entries 6-11, and slots 6 and 7 take entries 13
            // and 15. The array therefore needs at least 16 entries here.
            for (int i = 0; i < 6; i++)
            {
                arrayPriceText[i].text = GameSetting.localPriceArray[i + 6] + "";
            }
            arrayPriceText[6].text = GameSetting.localPriceArray[13] + "";
            arrayPriceText[7].text = GameSetting.localPriceArray[15] + "";
        }
    }

    /// <summary>
    /// Same refresh as OnEnable, callable from other scripts.
    /// </summary>
    public void RefeshData()
    {
        if (IAPControler.m_StoreController != null)
        {
            IAPControler.instance.OnInitializedAgain();
            for (int i = 0; i < 6; i++)
            {
                arrayPriceText[i].text = GameSetting.localPriceArray[i + 6] + "";
            }
            arrayPriceText[6].text = GameSetting.localPriceArray[13] + "";
            arrayPriceText[7].text = GameSetting.localPriceArray[15] + "";
        }

    }
    // Use this for initialization
    void Start()
    {
        // Slots 0-5 hold coin packs 1-6; slots 6-9 hold the gem and coin amounts of packs 7 and 8,
        // in pairs.
        arrayCoinsText[0].text = GameSetting.CoinsPack1.ToString();
        arrayCoinsText[1].text = GameSetting.CoinsPack2.ToString();
        arrayCoinsText[2].text = GameSetting.CoinsPack3.ToString();
        arrayCoinsText[3].text = GameSetting.CoinsPack4.ToString();
        arrayCoinsText[4].text = GameSetting.CoinsPack5.ToString();
        arrayCoinsText[5].text = GameSetting.CoinsPack6.ToString();
        arrayCoinsText[6].text = GameSetting.GemsPack7.ToString();
        arrayCoinsText[7].text = GameSetting.CoinsPack7.ToString();
        arrayCoinsText[8].text = GameSetting.GemsPack8.ToString();
        arrayCoinsText[9].text = GameSetting.CoinsPack8.ToString();
        // The small labels show fractions of packs 7 and 8: a fifth for pack 7 and a half for pack
        // 8. For example, a pack-7 amount of 500 coins shows 100.
        coinSmall.text = (GameSetting.CoinsPack7 / 5) + "";
        gemSmall.text = (GameSetting.GemsPack7 / 5) + "";
        txtCoinSmall2.text = (GameSetting.CoinsPack8 / 2) + "";
        txtGemSmall2.text = (GameSetting.GemsPack8 / 2) + "";
        // Index 15 exists only when Count is above 15, so slot 7 is filled only once enough prices
        // are loaded.
        if (GameSetting.localPriceArray.Count > 15)
        {
            arrayPriceText[7].text = GameSetting.localPriceArray[15] + "";
        }
    }

    /// <summary>
    /// Switches packs 2-6 to sale amounts and writes their bonus percentages; for example, 20
    /// becomes "20% More". Pack 1 and packs 7 and 8 keep their texts.
    /// </summary>
    public void OnSetDataSales()
    {
        arrayCoinsText[1].text = GameSetting.CoinsPack2Sales.ToString();
        arrayCoinsText[2].text = GameSetting.CoinsPack3Sales.ToString();
        arrayCoinsText[3].text = GameSetting.CoinsPack4Sales.ToString();
        arrayCoinsText[4].text = GameSetting.CoinsPack5Sales.ToString();
        arrayCoinsText[5].text = GameSetting.CoinsPack6Sales.ToString();
        txtMore[0].text = GameSetting.CoinsPack2SalesOff.ToString() + "% More";
        txtMore[1].text = GameSetting.CoinsPack3SalesOff.ToString() + "% More";
        txtMore[2].text = GameSetting.CoinsPack4SalesOff.ToString() + "% More";
        txtMore[3].text = GameSetting.CoinsPack5SalesOff.ToString() + "% More";
        txtMore[4].text = GameSetting.CoinsPack6SalesOff.ToString() + "% More";
    }

    /// <summary>
    /// Restores normal amounts for slots 0-7. The pack-8 texts in slots 8 and 9 and the txtMore
    /// labels are left unchanged, so the percentages stay visible until OnDisableTextMore hides
    /// them.
    /// </summary>
    public void OnSetData()
    {
        arrayCoinsText[0].text = GameSetting.CoinsPack1.ToString();
        arrayCoinsText[1].text = GameSetting.CoinsPack2.ToString();
        arrayCoinsText[2].text = GameSetting.CoinsPack3.ToString();
        arrayCoinsText[3].text = GameSetting.CoinsPack4.ToString();
        arrayCoinsText[4].text = GameSetting.CoinsPack5.ToString();
        arrayCoinsText[5].text = GameSetting.CoinsPack6.ToString();
        arrayCoinsText[6].text = GameSetting.GemsPack7.ToString();
        arrayCoinsText[7].text = GameSetting.CoinsPack7.ToString();

    }

    public void OnSetActiveTextMore()
    {
        for (int i = 0; i < txtMore.Length; i++)
        {
            txtMore[i].gameObject.SetActive(true);
        }
    }
    public void OnDisableTextMore()
    {
        for (int i = 0; i < txtMore.Length; i++)
        {
            txtMore[i].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Maps a button index 0-6 to a store product and logs the click to analytics; any other index
    /// does nothing beyond the click sound. Offline, only the no-internet popup appears.
    /// </summary>
    public void BuyCoins(int id)
    {
        if (Connectivity.HasInternet())
        {
            AudioManage.instance.PlayButtonClick();
            switch (id)
            {
                case 0:
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.coinpack1");
                    AnalyticsController.ClickBuyItem("coins_pack_0", "iap_2500_coins", true);
                    break;
                case 1:
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.coinpack2");
                    AnalyticsController.ClickBuyItem("coins_pack_1", "iap_5000_coins", true);
                    break;
                case 2:
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.coinpack3");
                    AnalyticsController.ClickBuyItem("coins_pack_2", "iap_15000_coins", true);
                    break;
                case 3:
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.coinpack4");
                    AnalyticsController.ClickBuyItem("coins_pack_3", "iap_30000_coins", true);
                    break;
                case 4:
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.coinpack5");
                    AnalyticsController.ClickBuyItem("coins_pack_4", "iap_50000_coins", true);
                    break;
                case 5:
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.coinpack6");
                    AnalyticsController.ClickBuyItem("coins_pack_5", "iap_100000_coins", true);
                    break;
                case 6:
                    IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.packx2");
                    AnalyticsController.ClickBuyItem("coins_pack_6", "iap_bonus_coins", true);
                    break;
            }
        }
        else
        {
            GameObject popup = Instantiate(prefabNoInternetConnect, canvas.transform);
            popup.SetActive(true);
        }

    }

    /// <summary>
    /// Adds the coins and records the amount in GameSetting.numberBuyCoin.
    /// </summary>
    void OnAddCoin(int quantity)
    {
        GameConstan.AddCoin(quantity);
        GameSetting.numberBuyCoin = quantity;
    }

    /// <summary>
    /// Adds money to the running total under the Money key and recomputes the customer tier.
    /// </summary>
    public void SetMoney(float money)
    {
        PlayerPrefs.SetFloat("Money", PlayerPrefsX.GetFloat("Money", 0) + money);
        GetTypeCustomer();
    }

    /// <summary>
    /// Tier from the total spend: 0 gives KM; below 10 gives PUR_ plus the total (4.99 gives
    /// PUR_4.99, and negative totals also land here); 10 or more gives VIPC plus the total (12.5
    /// gives VIPC12.5). The result is written to the VipUser key in PlayerPrefs and to
    /// GameSetting.VipUser.
    /// </summary>
    public void GetTypeCustomer()
    {
        float iMoney = PlayerPrefsX.GetFloat("Money", 0);
        if (iMoney == 0)
        {
            PlayerPrefs.SetString("VipUser", "KM");
            GameSetting.VipUser = "KM";
        }
        else
        {
            if (iMoney < 10)
            {
                PlayerPrefs.SetString("VipUser", "PUR_" + iMoney);
                GameSetting.VipUser = "PUR_" + iMoney;
            }
            else
            {
                PlayerPrefs.SetString("VipUser", "VIPC" + iMoney);
                GameSetting.VipUser = "VIPC" + iMoney;
            }
        }
    }
}
