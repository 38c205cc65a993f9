/*
 * Fills a store screen's currency and price labels from GameSetting whenever the screen is
 * enabled, and publishes the screen through the static intance field. On enable it first calls
 * IAPControler.instance.OnInitializedAgain and then fills the labels. If IAPControler.instance is
 * missing, no label is touched.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UnityEngine.Analytics;
using RyanNielson.NativeAlerts;

public class IAPInfo : MonoBehaviour {

    public Text[] arrayCurrencyText;
    public Text[] arrayPriceText;

    [SerializeField]
    private Text[] numReward;
    [SerializeField]
    public Text priceStarterPack;

    public GameObject buttonBuyLife;
    public GameObject loadingObject;
    public GameObject popupErorrIAP;
    public GameObject loadingWaitIapInit;

    public static bool isBuyIAP = false;

    public static IAPInfo intance;
    // Use this for initialization

    void Start () {
        intance = this;
        Input.multiTouchEnabled = false;
    }


    public void OnEnable()
    {
        intance = this;
        if (IAPControler.instance) {
            IAPControler.instance.OnInitializedAgain();
            for (int i = 0; i < arrayCurrencyText.Length; i++)
            {
                if (arrayCurrencyText[i])
                {
                    arrayCurrencyText[i].text = GameSetting.IAP_Currency;
                }
            }
            for (int i = 0; i < arrayPriceText.Length; i++)
            {
                if (arrayPriceText[i])
                {
                    // Price labels are matched to localPriceArray by index, so arrayPriceText must
                    // not hold more entries than that array.
                    arrayPriceText[i].text = GameSetting.localPriceArray[i];
                    OnSetBestFit(arrayPriceText[i]);
                }
            }
        }
    }

    void OnSetBestFit(Text txtToSet)
    {
        // Best fit is turned off only when the currency is exactly $ or €. Any other currency
        // string turns it on.
        if (GameSetting.IAP_Currency.Equals("$") || GameSetting.IAP_Currency.Equals("€"))
        {
            txtToSet.resizeTextForBestFit = false;
        }
        else
        {
            txtToSet.resizeTextForBestFit = true;
        }
    }
}
