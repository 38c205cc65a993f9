// The shop (coin, gem and boost tabs), its packs, the special offer and the starter pack, completed
// where the map's and the levels' builders made them: the pack lists the scripts index, buy buttons, tab images.
using UnityEngine;
using UnityEngine.UI;

namespace GamePlayer
{
    public static partial class Scenes
    {
        static partial void AddShop(int scene)
        {
            var shop = Built<ShopController>();
            // There is nothing to do in a scene without a shop.
            if (!shop) return;

            // Each tab holds its pack list; the tab buttons show their (de)selected sprite.
            shop.iapCoins.transform.SetParent(shop.tabCoin.transform, false);
            shop.iapGems.transform.SetParent(shop.tabGem.transform, false);
            var coins = shop.iapCoins;
            // The coin tab has 10 amounts, 8 prices and 5 extra texts. The gem tab has 6 of each.
            coins.arrayCoinsText = Texts(coins.gameObject, "Coins", 10);
            coins.arrayPriceText = Texts(coins.gameObject, "Price", 8);
            coins.txtMore = Texts(coins.gameObject, "More", 5);
            var gems = shop.iapGems;
            gems.arrayGemsText = Texts(gems.gameObject, "Gems", 6);
            gems.arrayPriceText = Texts(gems.gameObject, "Price", 6);
            gems.txtMore = Texts(gems.gameObject, "More", 6);
            // This relies on the six gem types following IAP_10_GEMS in enum order: i = 0 gives
            // IAP_10_GEMS, and i = 5 the fifth after it.
            for (int i = 0; i < 6; i++) Wire.Add<IAPItem>(gems.gameObject, "BuyGems" + i).iapType = IAPType.IAP_10_GEMS + i;

            // The starter pack: its buy button and its price panel with the store's loading bar.
            var pack = Built<IAPManagerStarterPack>();
            Wire.Add<IAPItem>(pack.gameObject, "BtnBuy").iapType = IAPType.IAP_STARTERPARK;
            var info = Wire.Add<IAPInfo>(pack.gameObject, "Info");
            info.loadingObject = Wire.Add<LoadingIAP>(info.gameObject, "LoadingIAP").gameObject;
            Wire.Fill(info.gameObject);
            // The store's loading bar starts hidden, after Fill.
            info.loadingObject.SetActive(false);

            // The reward popups show only after a paid purchase.
            var offer = Built<UISpecialOfferHandle>();
            // These names match the private serialized fields of ShopController and of the offer.
            foreach (var script in new MonoBehaviour[] { shop, offer })
                foreach (var name in new[] { "PopupRewardIAP", "groupCoin", "groupGem", "btnOK" })
                    Wire.Get<GameObject>(script, name).SetActive(false);
        }

        /// <summary>
        /// Names count from 0: Coins0, Coins1 and so on.
        /// </summary>
        static Text[] Texts(GameObject parent, string name, int count) => Wire.Many(count, i => Wire.Add<Text>(parent, name + i));
    }
}
