// Scene 4, the Seafood kitchen: the walk grid, the chef, GameManage's tap points (stations, bars, chairs), the dishes'
// unlocks (LoadItemSeafood), the passers-by (ManageAI), the top bar and the end/pause popups; and the prefabs it loads.
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace GamePlayer
{
    public static partial class Scenes
    {
        // GameManage.LstItemClick by the index the game's code reads it at ([2] fish pan, [6] lobster pan, [15] bin,
        // [16]/[17] bars, [20-23] chairs; no code reads the others by index); [0] and [14] are the two spots of the waiting bar.
        static readonly TypeMovePos[] SeafoodPoints =
        {
            TypeMovePos.BARWAIT1, TypeMovePos.POINT1, TypeMovePos.POINT2, TypeMovePos.POINT3, TypeMovePos.POINT4, TypeMovePos.POINT5,
            TypeMovePos.POINT6, TypeMovePos.POINT7, TypeMovePos.POINT8, TypeMovePos.COFFEE, TypeMovePos.TRAYCOFFEE, TypeMovePos.SOUP,
            TypeMovePos.TRAYSOUP, TypeMovePos.BANHKEM1, TypeMovePos.BARWAIT1, TypeMovePos.RECYCLE, TypeMovePos.BAR1, TypeMovePos.BAR2,
            TypeMovePos.TABLE1, TypeMovePos.TABLE2, TypeMovePos.CHAIR1, TypeMovePos.CHAIR2, TypeMovePos.CHAIR3, TypeMovePos.CHAIR4,
        };

        static void Seafood()
        {
            Wire.Add<Map>(null, "Map");
            var canvas = Wire.Child(null, "Canvas");
            var game = Wire.Add<GameManage>(canvas, "GameManage");
            game.ObjCustomerPrefab = Wire.Many(3, i => Resources.Load<GameObject>("Seafood/Customer" + i));
            game.LstCustomer = Wire.Child(game.gameObject, "Customers");
            game.LstItemClick = SeafoodPoints.Select(t => SeafoodPoint(game.gameObject, t)).ToList();
            game.LstItem = Wire.Many(10, i => Wire.Add<Image>(game.gameObject, "Item" + i));
            game.LstYummy = Wire.Many(6, i => Wire.Add<PlayYummy>(game.gameObject, "Yummy" + i)).ToList();
            var upgraded = Wire.Many(10, i => Wire.Add<SelfDestroy>(game.gameObject, "UpgradeEffect" + i));
            SeafoodSet(game, "LstUpgradeEffect", upgraded);
            SeafoodSet(game, "LstEffectItem", Wire.Many(10, i => Wire.Add<UIEffectItem>(game.gameObject, "EffectItem" + i)));

            var chef = game.ObjCharacter = Wire.Add<CharacterObject>(game.gameObject, "Chef");
            chef.RtfCharacter = (RectTransform)chef.transform;
            chef._handFood = Wire.Add<ControlHandFood>(chef.gameObject, "Hands");
            chef._handFood.HandLeft = Wire.Add<Canvas>(chef._handFood.gameObject, "HandLeft").gameObject;
            chef._handFood.HandRight = Wire.Add<Canvas>(chef._handFood.gameObject, "HandRight").gameObject;
            chef.SpeedEffect = Wire.Add<ParticleSystemRenderer>(chef.gameObject, "SpeedEffect").gameObject;

            // The dishes shown as the level unlocks them: fish, fish pan, vegie, sauce, lobster, lobster pan, lemon, salad, cheese, -, soup pot, soup tray.
            var items = Wire.Add<LoadItemSeafood>(canvas, "LoadItemSeafood");
            var shown = Wire.Many(12, i => Wire.Add<UIEffectItem>(items.gameObject, "Item" + i).gameObject).ToList();
            SeafoodSet(items, "LstObjItem", shown);
            items.LstFood = Wire.Many(12, i => Wire.Child(items.gameObject, "Food" + i));
            items.LstEffect1 = Wire.Many(12, i => Wire.Child(items.gameObject, "Effect1_" + i));
            items.LstEffect2 = Wire.Many(12, i => Wire.Child(items.gameObject, "Effect2_" + i));
            items.LstLock = Wire.Many(8, i => Wire.Child(items.gameObject, "Lock" + i));
            items.LstCoke = Wire.Many(3, i => Wire.Add<RectTransform>(items.gameObject, "Soup" + i));
            items.LstCoca = Wire.Many(3, i => Wire.Add<RectTransform>(items.gameObject, "Cup" + i));
            items.prefabEffectUpgrade = Resources.Load<GameObject>("Seafood/EffectUpgrade");
            game.LstItemClick.Find(p => p.TypePos == TypeMovePos.COFFEE)._clock.FriedFood = items.LstCoca.Select(c => c.gameObject).ToArray();
            game.LstItemClick.Find(p => p.TypePos == TypeMovePos.TRAYSOUP)._clock.FriedFood = items.LstCoke.Select(c => c.gameObject).ToArray();

            var walkers = Wire.Add<ManageAI>(canvas, "ManageAI");
            walkers.LstCus = Wire.Many(2, i => Wire.Add<CusAI>(walkers.gameObject, "Walker" + i).transform);

            var top = Wire.Add<TopBar>(canvas, "TopBar");
            SeafoodSet(top, "LstItemCombo", Wire.Many(5, i => Wire.Child(top.gameObject, "Combo" + i)).ToList());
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
            var coin = Resources.Load<GameObject>("Seafood/Coin");
            foreach (var effect in new[] { typeof(CoinsEffect1), typeof(CoinsEffect2), typeof(CoinsEffect3), typeof(CoinsEffect4), typeof(CoinsEffect5), typeof(CoinsEffect6) })
                SeafoodSet(Wire.Add(coins, effect.Name, effect), "_itemPrefab", coin);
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
                items.tutorial, items.imgNofireFish, items.imgNofireLobster }
                .Concat(game.LstItemClick.Where(p => p._clock).Select(p => p._clock)).Concat(walkers.LstCus).Concat(items.LstCoca).Concat(items.LstCoke)
                .Concat(game.LstYummy).Concat(upgraded).Select(c => c.gameObject)
                .Concat(items.LstFood).Concat(stars.starIcon).Concat(items.LstEffect1).Concat(items.LstEffect2).Concat(shown)
                .Concat(new[] { game.starWin, game.you, game.win, game.LockClick, chef.FullHand, chef.SpeedEffect });
            foreach (var popup in hidden) popup.SetActive(false);
        }

        // A tap point: its click marks; a pan gets two clocks on a ControlPan, a drink or soup machine its clock (with cups).
        static ItemClick SeafoodPoint(GameObject parent, TypeMovePos type)
        {
            var point = Wire.Add<ItemClick>(parent, type.ToString());
            point.TypePos = type;
            point.Img1 = Wire.Add<Image>(point.gameObject, "Img1");
            int idFood = type switch { TypeMovePos.POINT2 => 4, TypeMovePos.POINT6 => 5, TypeMovePos.COFFEE => 6, TypeMovePos.SOUP or TypeMovePos.TRAYSOUP => 7, _ => -1 };
            if (type is TypeMovePos.POINT2 or TypeMovePos.POINT6)
            {
                point._controPan = Wire.Add<ControlPan>(point.gameObject, "Pan");
                point._controPan.LstClock = Wire.Many(2, i => SeafoodClock(point._controPan.gameObject, "Clock" + i, idFood));
                point._controPan.LstProduct = Wire.Many(1, i => Wire.Add<RectTransform>(point._controPan.gameObject, "Product"));
                point._clock = point._controPan.LstClock[0];
            }
            else if (idFood >= 0)
            {
                point._clock = SeafoodClock(point.gameObject, "Clock", idFood);
                if (type != TypeMovePos.SOUP) point._clock.LstCoffee = new int[3];
            }
            if (type == TypeMovePos.RECYCLE) point.CoinsMinus = Resources.Load<GameObject>("Seafood/CoinsNum");
            return point;
        }

        static ClockManage SeafoodClock(GameObject parent, string name, int idFood)
        {
            var clock = Wire.Add<Image>(parent, name).gameObject.AddComponent<ClockManage>();
            SeafoodSet(clock, "idFood", idFood);
            return clock;
        }

        // A private serialized field, as the scene file sets it.
        static void SeafoodSet(object script, string field, object value) =>
            script.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).SetValue(script, value);

        static GameObject SeafoodPrefab(string path)
        {
            if (path.StartsWith("SeafoodFood/")) return Wire.Add<Image>(null, path.Substring(12)).gameObject;
            if (path.StartsWith("Seafood/Customer")) return SeafoodCustomer(path.Substring(8));
            if (path == "Seafood/EffectUpgrade") return Wire.Child(null, "EffectUpgrade");
            if (path == "Seafood/Coin")
            {
                var coin = Wire.Add<CollectingAnimation>(null, "Coin");
                coin.img = coin.gameObject.AddComponent<Image>();
                return coin.gameObject;
            }
            if (path != "Seafood/CoinsNum") return null;
            var bonus = Wire.Add<BonusController>(null, "CoinsNum");
            bonus.textCoin = Wire.Add<Text>(bonus.gameObject, "Text");
            return bonus.gameObject;
        }

        // A customer: its spine body, order bubble (two dishes on plates, patience bar), tip coin and payment bubble.
        static GameObject SeafoodCustomer(string name)
        {
            var cus = Wire.Add<CustomerObject>(null, name);
            cus.RtfCustomer = (RectTransform)cus.transform;
            cus.LstSkeletonAsset = new[] { "Front", "Back", "Side" }.Select(n => Resources.Load<SkeletonDataAsset>("blank/" + n)).ToArray();
            cus._audioClip = Wire.Assets<AudioClip>(7);
            var tip = Wire.Add<ClickCoin>(cus.gameObject, "CoinsTIP");
            tip._typeCoins = ClickCoin.TypeCoins.TIPS;
            var pay = Wire.Add<ClickCoin>(cus.gameObject, "BubblePayment");
            tip._ObjCus = pay._ObjCus = cus;
            tip.CoinsNum = pay.CoinsNum = Resources.Load<GameObject>("Seafood/CoinsNum");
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
            status._disk1.gameObject.AddComponent<HandEffect>();
            status._disk2.gameObject.AddComponent<HandEffect>();
            status.LstFood1 = Wire.Child(status._disk1.gameObject, "Food").transform;
            status.LstFood2 = Wire.Child(status._disk2.gameObject, "Food").transform;
            status.TimeLest = Wire.Add<HeartTimeLest>(bubble, "TimeLest");
            Wire.Fill(cus.gameObject);
            foreach (var part in new[] { pay.gameObject, tip.gameObject, status.gameObject }) part.SetActive(false);
            return cus.gameObject;
        }
    }
}
