// Scene 5, the Steakhouse kitchen: the walk grid, the chef, GameManage's tap points (stations, pans, bars, chairs),
// the dishes' unlocks (ManageItem), the top bar and the end/pause popups; and the prefabs it loads.
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace GamePlayer
{
    public static partial class Scenes
    {
        // GameManage.LstItemClick by the index the chef's and customers' code reads it at: [1-4] steak and its sides,
        // [5-8] chicken and its sides, [9]/[10] bars, [11-14] ovens, [15-18] chairs, [19] bin, [20]/[21] wine machine
        // and tray, [22]/[23] soup pot and tray, [24] ice cream, [25] waiting bar; [0] and [26] the two tables.
        static readonly TypeMovePos[] SteakhousePoints =
        {
            TypeMovePos.TABLE1, TypeMovePos.POINT1, TypeMovePos.POINT2, TypeMovePos.POINT3, TypeMovePos.POINT4, TypeMovePos.POINT5,
            TypeMovePos.POINT6, TypeMovePos.POINT7, TypeMovePos.POINT8, TypeMovePos.BAR1, TypeMovePos.BAR2, TypeMovePos.PAN1,
            TypeMovePos.PAN2, TypeMovePos.PAN3, TypeMovePos.PAN4, TypeMovePos.CHAIR1, TypeMovePos.CHAIR2, TypeMovePos.CHAIR3,
            TypeMovePos.CHAIR4, TypeMovePos.RECYCLE, TypeMovePos.COFFEE, TypeMovePos.TRAYCOFFEE, TypeMovePos.SOUP, TypeMovePos.TRAYSOUP,
            TypeMovePos.BANHKEM1, TypeMovePos.BARWAIT1, TypeMovePos.TABLE2,
        };

        static void Steakhouse()
        {
            Wire.Add<Map>(null, "Map");
            var canvas = Wire.Child(null, "Canvas");
            var game = Wire.Add<GameManage>(canvas, "GameManage");
            game.ObjCustomerPrefab = Wire.Many(3, i => Resources.Load<GameObject>("Steakhouse/Customer" + i));
            game.LstCustomer = Wire.Child(game.gameObject, "Customers");
            game.LstItemClick = SteakhousePoints.Select(t => SteakhousePoint(game.gameObject, t)).ToList();
            game.LstItem = Wire.Many(10, i => Wire.Add<Image>(game.gameObject, "Item" + i));
            game.LstYummy = Wire.Many(6, i => Wire.Add<PlayYummy>(game.gameObject, "Yummy" + i)).ToList();
            var upgraded = Wire.Many(12, i => Wire.Add<SelfDestroy>(game.gameObject, "UpgradeEffect" + i));
            SteakhouseSet(game, "LstUpgradeEffect", upgraded);
            SteakhouseSet(game, "LstEffectItem", Wire.Many(10, i => Wire.Add<UIEffectItem>(game.gameObject, "EffectItem" + i)));

            var chef = game.ObjCharacter = Wire.Add<CharacterObject>(game.gameObject, "Chef");
            chef.RtfCharacter = (RectTransform)chef.transform;
            chef._handFood = Wire.Add<ControlHandFood>(chef.gameObject, "Hands");
            chef._handFood.HandLeft = Wire.Add<Canvas>(chef._handFood.gameObject, "HandLeft").gameObject;
            chef._handFood.HandRight = Wire.Add<Canvas>(chef._handFood.gameObject, "HandRight").gameObject;
            chef.SpeedEffect = Wire.Add<ParticleSystemRenderer>(chef.gameObject, "SpeedEffect").gameObject;

            // The dishes shown as the level unlocks them, their locks and the oven trays the no-fire boost brings.
            var items = Wire.Add<ManageItem>(canvas, "ManageItem");
            var shown = Wire.Many(11, i => Wire.Child(items.gameObject, "Item" + i));
            var icons = Wire.Many(11, i => Wire.Add<UIEffectItem>(items.gameObject, "Icon" + i).gameObject);
            var effects1 = Wire.Many(8, i => Wire.Child(items.gameObject, "Effect1_" + i));
            var effects2 = Wire.Many(8, i => Wire.Child(items.gameObject, "Effect2_" + i));
            SteakhouseSet(items, "LstItem", shown);
            SteakhouseSet(items, "LstIcon", icons);
            SteakhouseSet(items, "LstEffect1", effects1);
            SteakhouseSet(items, "LstEffect2", effects2);
            SteakhouseSet(items, "LstLock", Wire.Many(11, i => Wire.Child(items.gameObject, "Lock" + i)));
            items.prefabEffectUpgrade = Resources.Load<GameObject>("Steakhouse/EffectUpgrade");
            // The first levels' tutorial (started by ManageItem): one object a step, that the chef's and customers' moves advance.
            items.tutorial = Wire.Add<TutorialHC>(canvas, "Tutorial");
            items.tutorial.Tutorial = Wire.Many(17, i => Wire.Child(items.tutorial.gameObject, "Step" + i));
            // The wine machine's clock fills the tray's cups; the soup pot's, started by a tap, fills its tray's bowls.
            var wine = game.LstItemClick[20]._clock;
            wine.FriedFood = Wire.Many(3, i => Wire.Add<Image>(game.LstItemClick[21].gameObject, "Cup" + i).gameObject);
            var soup = game.LstItemClick[23]._clock = game.LstItemClick[22]._clock;
            soup.FriedFood = Wire.Many(3, i => Wire.Add<Image>(game.LstItemClick[23].gameObject, "Soup" + i).gameObject);

            var top = Wire.Add<TopBar>(canvas, "TopBar");
            SteakhouseSet(top, "LstItemCombo", Wire.Many(5, i => Wire.Child(top.gameObject, "Combo" + i)).ToList());
            var ui = Wire.Add<UIGamePlayHandle>(canvas, "UIGamePlay");
            ui.gameWin = game._GameWin = Wire.Add<GameWin>(canvas, "GameWin");
            var stars = ui.gameWin.starEffect = Wire.Add<ControlStar>(ui.gameWin.gameObject, "Stars");
            stars.starIcon = Wire.Many(3, i => Wire.Child(stars.gameObject, "Star" + i));
            ui.gameWin.btnWatch = Wire.Add<Image>(ui.gameWin.gameObject, "BtnWatch").gameObject;
            ui.gameLost = game._GameLose = Wire.Add<GameLost>(canvas, "GameLost");
            ui.gamePause = Wire.Add<PauseGameControll>(canvas, "PopupPause");
            ui.needBuyCus = game._needCus = Wire.Add<NeedBuyCus>(canvas, "NeedBuyCus");
            ui.needBuyTimes = game._needTimes = Wire.Add<NeedBuyTimes>(canvas, "NeedBuyTimes");
            ui.uiChanceHandle = Wire.Add<UIChanceHandle>(canvas, "UIChance");
            ui.gamePause._warning = ui.popupPause1 = Wire.Add<PopupPause>(canvas, "WarningBack");
            ui.gameLost._warning = ui.popupPause2 = Wire.Add<PopupPause>(canvas, "WarningHeart");
            var warning = Wire.Add<WarningManage>(canvas, "WarningManage");
            Wire.Add<UIGoalHandle>(canvas, "Goal");
            Wire.Add<EffectGameWin>(canvas, "EffectGameWin");

            var coins = Wire.Child(canvas, "CoinsEffects");
            var coin = Resources.Load<GameObject>("Prefab/Coin");
            foreach (var effect in new[] { typeof(CoinsEffect1), typeof(CoinsEffect2), typeof(CoinsEffect3), typeof(CoinsEffect4), typeof(CoinsEffect5), typeof(CoinsEffect6) })
                SteakhouseSet(Wire.Add(coins, effect.Name, effect), "_itemPrefab", coin);
            foreach (var name in new[] { "Line1", "Line2", "Line3", "Line4", "Line5", "Line6", "movecoins" })
            {
                var path = Wire.Add<iTweenPath>(coins, name);
                path.pathName = name;
                path.nodes.AddRange(new[] { Vector3.zero, new Vector3(-200, 300, 0), new Vector3(-400, 500, 0) });
            }

            Wire.Fill(canvas);
            // Customers are only spawned: the fields that point at the current one start empty.
            foreach (var phantom in canvas.GetComponentsInChildren<CustomerObject>(true)) Object.DestroyImmediate(phantom.gameObject);
            game.canvas = canvas.transform;
            var hidden = new Component[] { ui.gameWin, ui.gameLost, ui.gamePause, ui.needBuyCus, ui.needBuyTimes, ui.uiChanceHandle, ui.popupPause1, ui.popupPause2, warning,
                ui.uiUpgradeHandle, ui.uiUpgradeSeafood, ui.uiUpgradeSteakhouse, ui.iapStarterPack, ui.uiSpecialOffer, ui.rate, ui.shopController, ui.loading, ui.warningAds,
                items.tutorial, items.imgPan1, items.imgPan2, items.imgPan3, items.imgPan4 }
                .Concat(game.LstItemClick.Where(p => p._clock && p._clock != wine).Select(p => p._clock))
                .Concat(game.LstYummy).Concat(upgraded).Select(c => c.gameObject)
                .Concat(items.tutorial.Tutorial).Concat(shown).Concat(icons).Concat(effects1).Concat(effects2).Concat(stars.starIcon).Concat(wine.FriedFood).Concat(soup.FriedFood)
                .Concat(new[] { game.starWin, game.you, game.win, game.LockClick, chef.FullHand, chef.SpeedEffect });
            foreach (var popup in hidden) popup.SetActive(false);
        }

        // A tap point: its click marks; an oven, the wine machine and the soup pot their clock (with cups).
        static ItemClick SteakhousePoint(GameObject parent, TypeMovePos type)
        {
            var point = Wire.Add<ItemClick>(parent, type.ToString());
            point.TypePos = type;
            point.Img1 = Wire.Add<Image>(point.gameObject, "Img1");
            int idFood = type switch { TypeMovePos.PAN1 or TypeMovePos.PAN2 => 8, TypeMovePos.PAN3 or TypeMovePos.PAN4 => 9, TypeMovePos.COFFEE => 10, TypeMovePos.SOUP => 11, _ => -1 };
            if (idFood >= 0)
            {
                point._clock = Wire.Add<Image>(point.gameObject, "Clock").gameObject.AddComponent<ClockManage>();
                SteakhouseSet(point._clock, "idFood", idFood);
                if (idFood >= 10) point._clock.LstCoffee = new int[3];
            }
            if (type == TypeMovePos.RECYCLE) point.CoinsMinus = Resources.Load<GameObject>("Prefab/CoinsNum");
            return point;
        }

        // A private serialized field, as the scene file sets it.
        static void SteakhouseSet(object script, string field, object value) =>
            script.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(script, value);

        static GameObject SteakhousePrefab(string path)
        {
            if (path.StartsWith("SteakhouseFood/")) return Wire.Add<Image>(null, path.Substring(15)).gameObject;
            if (path.StartsWith("Steakhouse/Customer")) return SteakhouseCustomer(path.Substring(11));
            return path == "Steakhouse/EffectUpgrade" ? Wire.Child(null, "EffectUpgrade") : null;
        }

        // A customer: its spine body, order bubble (two dishes on plates, patience bar), tip coin and payment bubble.
        static GameObject SteakhouseCustomer(string name)
        {
            var cus = Wire.Add<CustomerObject>(null, name);
            cus.RtfCustomer = (RectTransform)cus.transform;
            cus.LstSkeletonAsset = new[] { "Front", "Back", "Side" }.Select(n => Resources.Load<SkeletonDataAsset>("blank/" + n)).ToArray();
            cus._audioClip = Wire.Assets<AudioClip>(7);
            var tip = Wire.Add<ClickCoin>(cus.gameObject, "CoinsTIP");
            tip._typeCoins = ClickCoin.TypeCoins.TIPS;
            var pay = Wire.Add<ClickCoin>(cus.gameObject, "BubblePayment");
            tip._ObjCus = pay._ObjCus = cus;
            tip.CoinsNum = pay.CoinsNum = Resources.Load<GameObject>("Prefab/CoinsNum");
            cus.ObjCoinsTIP = (RectTransform)tip.transform;
            cus.BubblePayment = pay.gameObject;
            var status = cus.StatusObj = Wire.Add<StatusObject>(cus.gameObject, "Status");
            cus.StatusPopup = status.gameObject;
            status.ObjCustomer = cus;
            var bubble = Wire.Child(status.gameObject, "Bubble");
            status.LstImgProduct2 = Wire.Many(2, i => Wire.Add<Image>(bubble, "Product" + i));
            status.anim = status.LstImgProduct2.Select(i => i.gameObject.AddComponent<Animator>()).ToArray();
            status._disk1 = Wire.Add<Image>(bubble, "Disk1").transform;
            status._disk2 = Wire.Add<Image>(bubble, "Disk2").transform;
            foreach (var disk in new[] { status._disk1, status._disk2 }) disk.gameObject.AddComponent<HandEffect>();
            status.LstFood1 = Wire.Child(status._disk1.gameObject, "Food").transform;
            status.LstFood2 = Wire.Child(status._disk2.gameObject, "Food").transform;
            status.TimeLest = Wire.Add<HeartTimeLest>(bubble, "TimeLest");
            Wire.Fill(cus.gameObject);
            foreach (var part in new[] { pay.gameObject, tip.gameObject, status.gameObject }) part.SetActive(false);
            return cus.gameObject;
        }
    }
}
