// Scene of the Map (scene 2): the three restaurants' level buttons, the level screen, the top bar, the navigation,
// the loading screen, and the other jobs' popups (inactive) that the map's scripts point at.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GamePlayer
{
    public static partial class Scenes
    {
        /// <summary>
        /// Builds the map scene's Canvas: UIMapHandle and its popups' prefabs, the scrolled levels,
        /// navigation, top bar, level screen and the other jobs' popups, then hides what starts
        /// closed.
        /// </summary>
        static void Map()
        {
            var canvas = Wire.Child(null, "Canvas");
            var map = Wire.Add<UIMapHandle>(canvas, "UIMapHandle");
            // ResoureMapHandle is added beside UIMapHandle on the same object.
            map.gameObject.AddComponent<ResoureMapHandle>();
            map.canvas = canvas;
            map.btnStarterPack = Wire.Add<Button>(canvas, "BtnStarterPack");
            // These three paths are ones MapPrefab builds.
            map.prefabUIRestaurantInfo = (GameObject)Resources.Load("Map/UIRestaurantInfo");
            map.prefabUIComingSoon = (GameObject)Resources.Load("Map/UIComingSoon");
            map.prefabNoInternetConnect = (GameObject)Resources.Load("Map/UINoInternet");
            map.loading = Wire.Add<ProcessLoading>(canvas, "Loading");

            // The scrolled map: 40 level buttons a restaurant, the level 15..120 gem marks.
            var scroll = Wire.Add<ScrollRect>(canvas, "ScrollMap");
            var levels = Wire.Add<ManageLevel>(scroll.gameObject, "ManageLevel");
            levels.scrollMap = scroll;
            levels.grid = Wire.Child(scroll.gameObject, "Grid");
            var restaurants = Wire.Many(3, r => Wire.Child(levels.grid, "Restaurant" + (r + 1)));
            // Level i + 1 goes to restaurant i / 40: index 39 (level 40) is in Restaurant1, index
            // 40 (level 41) in Restaurant2.
            levels.Drag_Level = Wire.Many(120, i => LevelButton(restaurants[i / 40], i + 1));
            Wire.Set(levels, "LstPlusGems", Wire.Many(20, i => Wire.Child(levels.grid, "PlusGems" + i)));

            var nav = Wire.Add<UINaviagteButtonHandle>(canvas, "Navigate");
            nav.scrollMap = scroll;
            // The same button is handed to both the navigation and the map handle.
            nav.btnComingSoon = map.btnComingSoon = Wire.Add<Button>(canvas, "BtnComingSoon");

            var top = Wire.Add<TopBarMap>(canvas, "TopBarMap");
            top.PopupHeart = Wire.Add<PopupHeart>(canvas, "PopupHeart").gameObject;
            Wire.Child(top.PopupHeart, "Panel");

            var screen = Wire.Add<LevelScreen>(canvas, "LevelScreen");
            var control = Wire.Add<MapController>(canvas, "MapController");
            control.levelScreen = screen.gameObject;
            // The play Button sits on the ZoomBtn's own object.
            screen.btnPlay = Wire.Add<ZoomBtn>(screen.gameObject, "BtnPlay").gameObject.AddComponent<Button>();
            Wire.Set(screen, "txtNumBosster", Wire.Many(3, i => Wire.Add<Text>(screen.gameObject, "NumBooster" + i)));
            Wire.Set(screen, "LstCheck", Wire.Many(3, i => Wire.Add<Image>(screen.gameObject, "Check" + i)));
            var stars = screen._starEffect = Wire.Add<starFxController>(screen.gameObject, "StarFx");
            // Three star objects, hidden at the end with the popups.
            stars.starFX = Wire.Many(3, i => Wire.Add<ZoomStar>(stars.gameObject, "Star" + i).gameObject);

            // Other jobs' popups, as the scene holds them: present and inactive.
            var popups = new[] { typeof(UIUpgradeHandle), typeof(UIUpgradeSeafood), typeof(UIUpgradeSteakHouse), typeof(UIWarningHandle),
                typeof(UIDecorateHandle), typeof(WarningAds), typeof(IAPManagerStarterPack), typeof(UISpecialOfferHandle), typeof(ShopController),
                typeof(TutorialMap), typeof(DailyBonus), typeof(UIGiftCodeHandle), typeof(SettingControler), typeof(WarningManage), typeof(WatchAd) }
                .Select(t => Wire.Add(canvas, t.Name, t).gameObject).ToList();
            // Fields read below, such as map.iapStarterPack, map.shopController and
            // map.tutorialMap, are taken only after this fill of the whole canvas.
            Wire.Fill(canvas);
            control.starterpark = map.iapStarterPack.gameObject;
            // One no-internet prefab, the map handle's, serves the heart popup, the shop and its
            // coin purchases.
            top.PopupHeart.GetComponent<PopupHeart>().prefabNoInternetConnect = map.shopController.prefabNoInternetConnect =
                map.shopController.iapCoins.prefabNoInternetConnect = map.prefabNoInternetConnect;
            // 23 tutorial steps, as RectTransforms under the tutorial object.
            map.tutorialMap.ObjTutorial = Wire.Many(23, i => Wire.Add<RectTransform>(map.tutorialMap.gameObject, "Step" + i));
            popups.AddRange(new[] { map.loading.gameObject, screen.gameObject, top.PopupHeart, control.popupWatchAds, top.ObjMoregame,
                top.popupVideo, top.popupVideoFree, top.DelayTimePopup, map.loading.barLoading });
            popups.AddRange(stars.starFX);
            // Every collected object starts inactive: the fifteen other jobs' popups and those
            // added after the fill.
            foreach (var popup in popups) popup.SetActive(false);
        }

        // A level button: its Button, its image with the number's text as first child, its star.
        static DragSelectLevel LevelButton(GameObject restaurant, int id)
        {
            var level = Wire.Add<DragSelectLevel>(restaurant, "Level" + id);
            // The Button sits on the level's own object, and the number's Text is the image's
            // child: level 41 shows "41".
            level.gameObject.AddComponent<Button>();
            level.idLevel = id;
            level.imageButton = Wire.Add<Image>(level.gameObject, "ImageButton");
            Wire.Add<Text>(level.imageButton.gameObject, "Text").text = id.ToString();
            return level;
        }

        /// <summary>
        /// Map prefabs by resource path; prefabLevel is a bare object, and an unknown path gives
        /// null.
        /// </summary>
        static GameObject MapPrefab(string path) => path switch
        {
            "prefabLevel" => Wire.Child(null, "prefabLevel"),
            "Map/UIRestaurantInfo" => MapPopup<UIRestaurantInfo>(path),
            "Map/UIComingSoon" => ComingSoon(MapPopup<UIComingSoonHandle>(path).GetComponent<UIComingSoonHandle>()),
            "Map/UINoInternet" => MapPopup<UINoInternetHandle>(path),
            "Prefab/Congratulation" => MapPopup<UICongratulationHandle>(path),
            _ => null
        };

        // The coming-soon popup: its email field shows what is typed in txtEmail; the reward parts wait for a subscription.
        static GameObject ComingSoon(UIComingSoonHandle popup)
        {
            // The input field draws through txtEmail, which is moved under it keeping its local
            // position and scale, since worldPositionStays is false.
            popup.inputField.textComponent = popup.txtEmail;
            popup.txtEmail.transform.SetParent(popup.inputField.transform, false);
            // The four parts are read through Wire.Get by name and hidden.
            foreach (var part in new[] { "boxGroup", "groupCoin", "groupGem", "btnOK" }) Wire.Get<GameObject>(popup, part).SetActive(false);
            return popup.gameObject;
        }

        static GameObject MapPopup<T>(string path) where T : Component
        {
            // The object is named after the first "/": Map/UINoInternet becomes UINoInternet,
            // Prefab/Congratulation becomes Congratulation; then Wire.Fill runs on it.
            var popup = Wire.Add<T>(null, path.Substring(path.IndexOf('/') + 1)).gameObject;
            Wire.Fill(popup);
            return popup;
        }
    }
}
