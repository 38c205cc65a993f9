/*
 * Starts a store purchase when the item's button is clicked. The iapType set in the inspector
 * picks a fixed product ID, which is passed to IAPControler.instance.BuyProductID. Gem and coin
 * packs also report the click through AnalyticsController.ClickBuyItem. Each item overwrites the
 * static intance field when it is enabled, so that field refers to whichever item was enabled most
 * recently.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.Analytics;
using RyanNielson.NativeAlerts;

public class IAPItem : MonoBehaviour
{
    /// <summary>
    /// Set per button in the inspector. ButtonClick reads nothing else when choosing which product
    /// to buy.
    /// </summary>
    public IAPType iapType;

    public static IAPItem intance;
    // Use this for initialization
    #region OnEnable and Start

    private void OnEnable()
    {
        // With several items in a scene, each enable replaces the previous value, so only the most
        // recently enabled item is kept here.
        intance = this;
    }

    void Start()
    {

    }

    #endregion

    #region ButtonClick

    /// <summary>
    /// Takes no arguments, which fits a UI Button's OnClick list. IAPControler.instance must
    /// already be set when the click arrives.
    /// </summary>
    public void ButtonClick()
    {
        // Product ID strings must match the product IDs configured in the store for the purchase
        // to find a product. An iapType with no case here does nothing on click.
        switch (iapType)
        {
            case IAPType.IAP_10_GEMS:
                IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.gempack1");
                // The analytics call runs right after the purchase request is sent, not when the
                // purchase succeeds, so it records clicks rather than completed purchases.
                AnalyticsController.ClickBuyItem("gems_pack_0", "iap_10_gems", hasCurrency: true);
                break;
            case IAPType.IAP_35_GEMS:
                IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.gempack2");
                AnalyticsController.ClickBuyItem("gems_pack_1", "iap_35_gems", hasCurrency: true);
                break;
            case IAPType.IAP_125_GEMS:
                IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.gempack3");
                AnalyticsController.ClickBuyItem("gems_pack_2", "iap_125_gems", hasCurrency: true);
                break;
            case IAPType.IAP_300_GEMS:
                IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.gempack4");
                AnalyticsController.ClickBuyItem("gems_pack_2", "iap_300_gems", hasCurrency: true);
                break;
            case IAPType.IAP_1000_GEMS:
                IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.gempack5");
                AnalyticsController.ClickBuyItem("gems_pack_2", "iap_1000_gems", hasCurrency: true);
                break;
            case IAPType.IAP_2500_GEMS:
                IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.gempack6");
                AnalyticsController.ClickBuyItem("gems_pack_2", "iap_2500_gems", hasCurrency: true);
                break;
            case IAPType.IAP_2500_COINS:
                IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.coinpack1");
                AnalyticsController.ClickBuyItem("coins_pack_0", "iap_2500_coins", hasCurrency: true);
                break;
            case IAPType.IAP_5000_COINS:
                IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.coinpack2");
                AnalyticsController.ClickBuyItem("coins_pack_0", "iap_5000_coins", hasCurrency: true);
                break;
            case IAPType.IAP_15000_COINS:
                IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.coinpack3");
                AnalyticsController.ClickBuyItem("coins_pack_0", "iap_15000_coins", hasCurrency: true);
                break;
            case IAPType.IAP_30000_COINS:
                IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.coinpack4");
                AnalyticsController.ClickBuyItem("coins_pack_0", "iap_30000_coins", hasCurrency: true);
                break;
            case IAPType.IAP_50000_COINS:
                IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.coinpack5");
                AnalyticsController.ClickBuyItem("coins_pack_0", "iap_50000_coins", hasCurrency: true);
                break;
            case IAPType.IAP_100000_COINS:
                IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.coinpack6");
                AnalyticsController.ClickBuyItem("coins_pack_0", "iap_100000_coins", hasCurrency: true);
                break;
            // This case and the three after it start a purchase but log no analytics click.
            case IAPType.IAP_STARTERPARK:
                IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.starterpark");
                break;
            case IAPType.IAP_BONUS:
                IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.packx2");
                break;
            case IAPType.IAP_STARTERPARK_SALESOFF:
                IAPControler.instance.BuyProductID("com.belronex.cookingstarchef.starterparksaleoff");
                break;
			case IAPType.IAP_CHEF_COMBO_PACK:
	                IAPControler.instance.BuyProductID("com.belronex.cheffevercombopack");
	            break;
        }
    }


    #endregion
}
