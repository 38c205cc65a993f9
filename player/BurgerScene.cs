// Scene 3, the Burger kitchen: the walk grid, the chef, the stations with their clocks, the bars and chairs,
// the top bar and the end/pause popups; and the prefabs it spawns (customers, effects).
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace GamePlayer
{
    public static partial class Scenes
    {
        // The stations in GamePlay.ListProductObj, by the index the game's code reads them at (2 bin, 7/8 bars, 10/15 pans, 18 soda).
        static readonly TypePosChar[] BurgerStations =
        {
            TypePosChar.PAYMENT, TypePosChar.DISKMEAT, TypePosChar.RECYCLEBIN, TypePosChar.BUNBURGER, TypePosChar.LECTUCE,
            TypePosChar.TOMATO, TypePosChar.DISKHOTDOG, TypePosChar.BAR1, TypePosChar.BAR2, TypePosChar.FRIESMACHINE,
            TypePosChar.PANBURGER, TypePosChar.CUPCAKE, TypePosChar.SNACK, TypePosChar.BARWAIT1, TypePosChar.TABLE1,
            TypePosChar.PANHOTDOG, TypePosChar.BUNHOTDOG, TypePosChar.TUONG, TypePosChar.SODA,
        };

        static void Burger()
        {
            Wire.Add<Map>(null, "Map");
            var canvas = Wire.Child(null, "Canvas");
            var play = Wire.Add<GamePlay>(canvas, "GamePlay");
            play.ObjCustomerPrefab = Wire.Many(3, i => Resources.Load<GameObject>("Prefab/Customer" + i));
            play.LstYummy = Wire.Many(6, i => Wire.Add<PlayYummy>(play.gameObject, "Yummy" + i)).ToList();
            play.ListChairObj = Wire.Many(4, i => Wire.Add<ChairObject>(play.gameObject, "Chair" + i)).ToList();
            for (int i = 0; i < 4; i++) play.ListChairObj[i].TypePos = TypePosChar.CHAIR1 + i;
            play.ListProductObj = BurgerStations.Select(t => Station(play.gameObject, t)).ToList();
            for (int i = 0; i < 2; i++)
            {
                var table = Wire.Add<TableClick>(play.gameObject, "Table" + i);
                table.TypePos = TypePosChar.TABLE1;
                BurgerSet(table, "ChairLeft", play.ListChairObj[2 * i]);
                BurgerSet(table, "ChairRight", play.ListChairObj[2 * i + 1]);
            }
            play.ListMenuBar = Wire.Many(1, i => Wire.Add<MenuBarAdd>(play.gameObject, "MenuBar" + i)).ToList();
            play.ListMenuBar[0].TypePos = TypePosChar.BARWAIT1;
            BurgerSet(play, "LstUpgradeEffect", Wire.Many(11, i => Wire.Add<SelfDestroy>(play.gameObject, "UpgradeEffect" + i)));
            BurgerSet(play, "LstEffectItem", Wire.Many(11, i => Wire.Add<UIEffectItem>(play.gameObject, "EffectItem" + i)));

            var chef = Wire.Add<CharacterObject>(play.gameObject, "Chef");
            chef.RtfCharacter = (RectTransform)chef.transform;
            chef._handFood = Wire.Add<ControlHandFood>(chef.gameObject, "Hands");
            chef._handFood.HandLeft = Wire.Add<Canvas>(chef._handFood.gameObject, "HandLeft").gameObject;
            chef._handFood.HandRight = Wire.Add<Canvas>(chef._handFood.gameObject, "HandRight").gameObject;
            chef.SpeedEffect = Wire.Add<ParticleSystemRenderer>(chef.gameObject, "SpeedEffect").gameObject;
            play.ObjCharacter = chef;

            var food = Wire.Add<ManageFood>(canvas, "ManageFood");
            food.LstFood = Wire.Many(10, i => Wire.Child(food.gameObject, "Food" + i));
            BurgerSet(food, "LstObjHotdog1", Wire.Many(27, i => Wire.Add<UIEffectItem>(food.gameObject, "Item" + i).gameObject).ToList());
            BurgerSet(food, "LockArray", Wire.Many(9, i => Wire.Child(food.gameObject, "Lock" + i)));
            BurgerSet(food, "LstSprline", Wire.Assets<Sprite>(2));
            BurgerSet(food, "LstSprBG", Wire.Assets<Sprite>(2));

            var top = Wire.Add<TopBar>(canvas, "TopBar");
            BurgerSet(top, "LstItemCombo", Wire.Many(5, i => Wire.Child(top.gameObject, "Combo" + i)).ToList());
            var ui = Wire.Add<UIGamePlayHandle>(canvas, "UIGamePlay");
            ui.gameWin = play._GameWin = Wire.Add<GameWin>(canvas, "GameWin");
            ui.gameWin.starEffect = Wire.Add<ControlStar>(ui.gameWin.gameObject, "Stars");
            ui.gameWin.starEffect.starIcon = Wire.Many(3, i => Wire.Child(ui.gameWin.starEffect.gameObject, "Star" + i));
            ui.gameWin.btnWatch = Wire.Add<Image>(ui.gameWin.gameObject, "btnWatch").gameObject;
            ui.gameLost = play._GameLose = Wire.Add<GameLost>(canvas, "GameLost");
            ui.gamePause = Wire.Add<PauseGameControll>(canvas, "PopupPause");
            ui.needBuyCus = play._needCus = Wire.Add<NeedBuyCus>(canvas, "NeedBuyCus");
            ui.needBuyTimes = play._needTimes = Wire.Add<NeedBuyTimes>(canvas, "NeedBuyTimes");
            ui.uiChanceHandle = Wire.Add<UIChanceHandle>(canvas, "UIChance");
            ui.gamePause._warning = ui.popupPause1 = Wire.Add<PopupPause>(canvas, "WarningBack");
            ui.gameLost._warning = ui.popupPause2 = Wire.Add<PopupPause>(canvas, "WarningHeart");
            var warning = Wire.Add<WarningManage>(canvas, "WarningManage");
            Wire.Add<UIGoalHandle>(canvas, "Goal");
            Wire.Add<EffectGameWin>(canvas, "EffectGameWin");
            Wire.Add<CusAI>(canvas, "Passerby");

            var coins = Wire.Child(canvas, "CoinsEffects");
            var coin = Resources.Load<GameObject>("Prefab/Coin");
            Wire.Add<CoinsEffect1>(coins, "Coins1")._itemPrefab = coin;
            Wire.Add<CoinsEffect2>(coins, "Coins2")._itemPrefab = coin;
            Wire.Add<CoinsEffect3>(coins, "Coins3")._itemPrefab = coin;
            Wire.Add<CoinsEffect4>(coins, "Coins4")._itemPrefab = coin;
            Wire.Add<CoinsEffect5>(coins, "Coins5")._itemPrefab = coin;
            Wire.Add<CoinsEffect6>(coins, "Coins6")._itemPrefab = coin;
            foreach (var name in new[] { "Line1", "Line2", "Line3", "Line4", "Line5", "Line6", "movecoins" })
            {
                var path = Wire.Add<iTweenPath>(coins, name);
                path.pathName = name;
                path.nodes.AddRange(new[] { Vector3.zero, new Vector3(-200, 300, 0), new Vector3(-400, 500, 0) });
            }

            Wire.Fill(canvas);
            // Customers are only spawned: the fields that point at the current one start empty.
            foreach (var phantom in canvas.GetComponentsInChildren<CustomerObject>(true)) Object.DestroyImmediate(phantom.gameObject);
            play.canvas = canvas.transform;
            foreach (var popup in new Component[] { ui.gameWin, ui.gameLost, ui.gamePause, ui.needBuyCus, ui.needBuyTimes, ui.uiChanceHandle, ui.popupPause1, ui.popupPause2, warning,
                ui.uiUpgradeHandle, ui.uiUpgradeSeafood, ui.uiUpgradeSteakhouse, ui.iapStarterPack, ui.uiSpecialOffer, ui.rate, ui.shopController, ui.loading, ui.warningAds })
                popup.gameObject.SetActive(false);
            // Pan clocks start when food is put on; the cup machines' clocks run from the start, filling their cups.
            foreach (var clock in play.ListProductObj.Where(p => p._controPan).SelectMany(p => p._controPan.LstClock).Where(c => c.LstCoffee.Length == 0))
                clock.gameObject.SetActive(false);
            play.starWin.SetActive(false);
            foreach (var star in ui.gameWin.starEffect.starIcon) star.SetActive(false);
        }

        // A station: its clock (pans: two clocks on a ControlPan; idFood picks the cook and burn times) and its click marks.
        static ProductObject Station(GameObject parent, TypePosChar type)
        {
            var station = Wire.Add<ProductObject>(parent, type.ToString());
            station.TypePos = type;
            int idFood = type switch { TypePosChar.PANBURGER => 0, TypePosChar.PANHOTDOG => 1, TypePosChar.SODA => 2, TypePosChar.FRIESMACHINE => 3, _ => -1 };
            if (idFood >= 0)
            {
                station._controPan = Wire.Add<ControlPan>(station.gameObject, "Pan");
                station._controPan.LstClock = Wire.Many(2, i => Clock(station._controPan.gameObject, "Clock" + i, idFood));
                station._controPan.LstProduct = Wire.Many(1, i => (RectTransform)Wire.Child(station._controPan.gameObject, "Product").transform);
                station._clock = station._controPan.LstClock[0];
                if (idFood >= 2)
                {
                    station._clock.LstCoffee = new int[3];
                    station._clock.FriedFood = Wire.Many(3, i => Wire.Add<Image>(station.gameObject, "Cup" + i).gameObject);
                    foreach (var cup in station._clock.FriedFood) cup.SetActive(false);
                }
            }
            return station;
        }

        static ClockManage Clock(GameObject parent, string name, int idFood)
        {
            var clock = Wire.Add<Image>(parent, name).gameObject.AddComponent<ClockManage>();
            BurgerSet(clock, "idFood", idFood);
            return clock;
        }

        // A private serialized field, as the scene file sets it.
        static void BurgerSet(object script, string field, object value) =>
            script.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(script, value);

        static GameObject BurgerPrefab(string path)
        {
            if (path.StartsWith("Prefab/Customer")) return Customer(path.Substring(7));
            if (path == "FairyDust") return Wire.Add<ParticleSystem>(null, path).gameObject;
            if (path == "Prefab/Dishes") return Wire.Add<DishesEffect>(null, "Dishes").gameObject;
            if (path == "Prefab/Like") return Wire.Add<LikeEffect>(null, "Like").gameObject;
            if (path == "Prefab/CoinsNum")
            {
                var bonus = Wire.Add<BonusController>(null, "CoinsNum");
                bonus.textCoin = Wire.Add<Text>(bonus.gameObject, "Text");
                return bonus.gameObject;
            }
            if (path != "Prefab/Coin") return null;
            var coin = Wire.Add<CollectingAnimation>(null, "Coin");
            coin.img = coin.gameObject.AddComponent<Image>();
            return coin.gameObject;
        }

        // A customer: its spine body, order bubble with patience bar, tip coin and payment bubble.
        static GameObject Customer(string name)
        {
            var cus = Wire.Add<CustomerObject>(null, name);
            cus.RtfCustomer = (RectTransform)cus.transform;
            cus.LstSkeletonAsset = new[] { "Front", "Back", "Side" }.Select(n => Resources.Load<SkeletonDataAsset>("blank/" + n)).ToArray();
            var tip = Wire.Add<ClickCoin>(cus.gameObject, "CoinsTIP");
            tip._typeCoins = ClickCoin.TypeCoins.TIPS;
            tip.gameObject.AddComponent<Image>();
            var pay = Wire.Add<ClickCoin>(cus.gameObject, "BubblePayment");
            tip._ObjCus = pay._ObjCus = cus;
            tip.CoinsNum = pay.CoinsNum = Resources.Load<GameObject>("Prefab/CoinsNum");
            cus.ObjCoinsTIP = (RectTransform)tip.transform;
            cus.BubblePayment = pay.gameObject;
            var status = Wire.Add<StatusObject>(cus.gameObject, "Status");
            cus.StatusPopup = status.gameObject;
            cus.StatusObj = status;
            status.ObjCustomer = cus;
            var bubble = Wire.Child(status.gameObject, "Bubble");
            status.LstImgProduct2 = Wire.Many(2, i => Wire.Add<Image>(bubble, "Product" + i));
            foreach (var img in status.LstImgProduct2) img.gameObject.AddComponent<Animator>();
            foreach (var img in status.LstImgProduct2) img.gameObject.AddComponent<UIItemClick>().statusObject = status;
            status.anim = status.LstImgProduct2.Select(i => i.GetComponent<Animator>()).ToArray();
            status._disk1 = Wire.Add<HandEffect>(bubble, "Disk1").transform;
            status._disk2 = Wire.Add<HandEffect>(bubble, "Disk2").transform;
            status.TimeLest = Wire.Add<HeartTimeLest>(bubble, "TimeLest");
            cus._audioClip = Wire.Assets<AudioClip>(7);
            Wire.Fill(cus.gameObject);
            cus.BubblePayment.SetActive(false);
            tip.gameObject.SetActive(false);
            status.gameObject.SetActive(false);
            return cus.gameObject;
        }
    }
}
