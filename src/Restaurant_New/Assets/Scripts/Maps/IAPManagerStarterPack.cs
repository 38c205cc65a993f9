/*
 * Records a starter-pack purchase in PlayerPrefs under BuyStaterPack, refreshes coin and gem
 * displays on the map top bar and the shop when they exist, then hides this object.
 */
using UnityEngine;

public class IAPManagerStarterPack : MonoBehaviour
{
    public static IAPManagerStarterPack instance { get; set; }

    void Awake()
    {
        instance = this;
    }

    public void CompleteBuyStarterPack()
    {
        PlayerPrefs.SetString("BuyStaterPack", "OK");
        if (TopBarMap.instance)
        {
            TopBarMap.instance.updateCoinGem();
        }
        if (ShopController.Instance)
        {
            ShopController.Instance.UpdateCoinGemShop(true);
        }
        gameObject.SetActive(false);
    }
}
