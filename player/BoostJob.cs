// The boosts. On the map, the shop's boost tab holds the seven boost packs (BuyBosster: a price, count, unlock text,
// icon with its lock mark, and buy button each). In a level, the boost bar
// (BoostGameplay: speed, patience, fast cook, each with its count, check mark and plus circle), its info popup (inactive)
// and the burger pans' no-fire marks (hidden until the boost is used).
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GamePlayer
{
    public static partial class Scenes
    {
        /// <summary>
        /// The shop part and the bar part are independent. The boost tab needs both the shop and
        /// BuyBosster. The bar and the pans' marks need UIGamePlayHandle.
        /// </summary>
        static partial void AddBoosts(int scene)
        {
            var shop = Built<ShopController>();
            var buy = Built<BuyBosster>();
            if (shop && buy)
            {
                var tab = buy.gameObject;
                // Passing false keeps the tab's local position and scale under its new parent.
                tab.transform.SetParent(shop.tabBoost.transform, false);
                // Each list has seven entries, Price0 to Price6 and so on, one for each boost
                // pack.
                Wire.Set(buy, "txtPrice", BoostItems(tab, "Price", 7, go => go.AddComponent<Text>()));
                buy.txtNumBosst = BoostItems(tab, "Count", 7, go => go.AddComponent<Text>());
                buy.txtLvUnlock = BoostItems(tab, "Unlock", 7, go => go.AddComponent<Text>());
                // Each buy object carries both the Button and the Image; the list holds the Image.
                Wire.Set(buy, "LstBtnPrice", BoostItems(tab, "BtnBuy", 7, go => { go.AddComponent<Button>(); return go.AddComponent<Image>(); }));
                // Each icon gets a child Lock image. The icon's own Image goes into the list.
                Wire.Set(buy, "LstIconBoost", BoostItems(tab, "Icon", 7, go => { Wire.Add<Image>(go, "Lock"); return go.AddComponent<Image>(); }));
                Wire.Set(buy, "listIcon", Wire.Assets<Sprite>(7));
                buy.PopupInfor.SetActive(false);
                buy.PopupMoney.SetActive(false);
            }

            var ui = Built<UIGamePlayHandle>();
            if (!ui) return;
            var bar = Wire.Add<BoostGameplay>(ui.gameObject, "BoostGameplay");
            // Boost0 to Boost2 are speed, patience and fast cook. Only the third (index 2) gets a
            // Magic child.
            var items = BoostItems(bar.gameObject, "Boost", 3, go => go.AddComponent<Image>());
            Wire.Add<Image>(items[2].gameObject, "Magic");
            Wire.Set(bar, "LstItemBoost", items);
            // The checks are kept so they can be hidden after Fill.
            var checks = items.Select(item => Wire.Add<Image>(item.gameObject, "Check")).ToArray();
            Wire.Set(bar, "LstCheck", checks);
            Wire.Set(bar, "LstPlus", items.Select(item => Wire.Add<Image>(item.gameObject, "Plus")).ToArray());
            bar.popupInfoBoost = Wire.Add<UIBoostInfo>(ui.gameObject, "UIBoostInfo").gameObject;
            // The info popup uses the gameplay UI's no-internet prefab.
            bar.popupInfoBoost.GetComponent<UIBoostInfo>().prefabNoInternetConnect = ui.prefabNoInternet;
            Wire.Fill(bar.gameObject, bar.popupInfoBoost);
            // The checks and the popup are hidden only after Fill.
            foreach (var check in checks) check.gameObject.SetActive(false);
            bar.popupInfoBoost.SetActive(false);

            // The pans' no-fire marks show once the boost chosen before the level is used.
            var food = Built<ManageFood>();
            // This is reached only when the gameplay UI exists; without a ManageFood, the marks
            // are left as they are.
            if (food) foreach (var mark in new[] { food.imgNofireBurger, food.imgNofireHotdog }) mark.gameObject.SetActive(false);
        }

        /// <summary>
        /// Names count from 0, so name "Price" with count 7 gives Price0 to Price6.
        /// </summary>
        static T[] BoostItems<T>(GameObject parent, string name, int count, System.Func<GameObject, T> make) =>
            Wire.Many(count, i => make(Wire.Child(parent, name + i)));
    }
}
