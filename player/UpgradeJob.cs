// The kitchen upgrade popups (burger, seafood, steakhouse) that the map's and the levels' builders made, completed:
// their items (an id each, three step marks; the machines on the kitchen tab, the ingredients on the other) and their tab buttons' images.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace GamePlayer
{
    public static partial class Scenes
    {
        static partial void AddUpgrades(int scene)
        {
            // Each built popup of each kind is completed on its own.
            foreach (var ui in AllBuilt<UIUpgradeHandle>())
            {
                // The fill's item is the coffee machine, the first of the list (the tutorial upgrades it).
                ui.LstItemHandle = UpgradeItems(ui.gameObject, 13, ui.itemMachineCoffee, (item, id) => { item.id = id; item.imgProgress = Marks(item); });
                // This is the same object if it existed; otherwise it is the new Item1.
                ui.itemMachineCoffee = ui.LstItemHandle[0];
                Closed(ui.uiRewardHandle, ui);
            }
            foreach (var ui in AllBuilt<UIUpgradeSeafood>())
            {
                // Seafood has 11 items and steakhouse 13, all newly added.
                ui.LstItemHandle = UpgradeItems<ItemSeafoodHandle>(ui.gameObject, 11, null, (item, id) => { item.id = id; item.imgProgress = Marks(item); });
                Closed(ui.uiRewardHandle, ui);
            }
            foreach (var ui in AllBuilt<UIUpgradeSteakHouse>())
            {
                ui.LstItemHandle = UpgradeItems<ItemSteakHouse>(ui.gameObject, 13, null, (item, id) => { item.id = id; item.imgProgress = Marks(item); });
                Closed(ui.uiRewardHandle, ui);
            }
        }

        // The reward popup (the popups may share one) sits beside them and opens on a gift's tap; its box opens, then its coins and OK show.
        static void Closed(UIRewardHandle reward, Component ui)
        {
            // The popup is moved beside ui. A shared reward popup ends up beside the last ui
            // passed in.
            reward.transform.SetParent(ui.transform.parent, false);
            foreach (var part in new[] { "PopupRewardIAP", "groupCoin", "groupGem", "btnOK" }) reward.transform.Find(part).gameObject.SetActive(false);
            reward.gameObject.SetActive(false);
        }

        // The items with ids 1..count (first: one the popup already has), filled and put on their tab (ids 1-4, the machines, on the kitchen's).
        static T[] UpgradeItems<T>(GameObject ui, int count, T first, Action<T, int> set) where T : Component
        {
            // If first is null, item 1 is added like the rest, as Item1.
            var items = Wire.Many(count, i => i == 0 && first ? first : Wire.Add<T>(ui, "Item" + (i + 1)));
            // Ids count from 1, so index 0 gets id 1.
            for (int i = 0; i < count; i++) set(items[i], i + 1);
            Wire.Fill(ui);
            // This runs after Fill. Indices 0 to 3 (ids 1 to 4) go on scrollKitchen; the rest go
            // on scrollIngredient.
            for (int i = 0; i < count; i++) items[i].transform.SetParent(ui.transform.Find(i < 4 ? "scrollKitchen" : "scrollIngredient"), false);
            return items;
        }

        // The three step marks an item lights.
        static Image[] Marks(Component item) => Wire.Many(3, i => Wire.Add<Image>(item.gameObject, "Step" + (i + 1)));
    }
}
