// What the three kitchens share: the chef with his hands, the top bar with the end and pause popups, the coins' flights,
// the recipe bar, the popups to hide, the stations' clocks, the seafood and steakhouse kitchens' GameManage and tutorial;
// and the prefabs they all spawn (customers, coins).
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace GamePlayer
{
    public static partial class Scenes
    {
        // The chef: his hands (the food he carries) and his speed effect.
        static CharacterObject Chef(GameObject parent)
        {
            var chef = Wire.Add<CharacterObject>(parent, "Chef");
            chef.RtfCharacter = (RectTransform)chef.transform;
            chef._handFood = Wire.Add<ControlHandFood>(chef.gameObject, "Hands");
            chef._handFood.HandLeft = Wire.Add<Canvas>(chef._handFood.gameObject, "HandLeft").gameObject;
            chef._handFood.HandRight = Wire.Add<Canvas>(chef._handFood.gameObject, "HandRight").gameObject;
            chef.SpeedEffect = Wire.Add<ParticleSystemRenderer>(chef.gameObject, "SpeedEffect").gameObject;
            return chef;
        }

        // The top bar, the end and pause popups (the won level's stars and video button) and the coins' flights with their paths.
        static UIGamePlayHandle KitchenUI(GameObject canvas)
        {
            var top = Wire.Add<TopBar>(canvas, "TopBar");
            Wire.Set(top, "LstItemCombo", Wire.Many(5, i => Wire.Child(top.gameObject, "Combo" + i)).ToList());
            var ui = Wire.Add<UIGamePlayHandle>(canvas, "UIGamePlay");
            ui.gameWin = Wire.Add<GameWin>(canvas, "GameWin");
            var stars = ui.gameWin.starEffect = Wire.Add<ControlStar>(ui.gameWin.gameObject, "Stars");
            stars.starIcon = Wire.Many(3, i => Wire.Child(stars.gameObject, "Star" + i));
            ui.gameWin.btnWatch = Wire.Add<Image>(ui.gameWin.gameObject, "BtnWatch").gameObject;
            ui.gameLost = Wire.Add<GameLost>(canvas, "GameLost");
            ui.gamePause = Wire.Add<PauseGameControll>(canvas, "PopupPause");
            ui.needBuyCus = Wire.Add<NeedBuyCus>(canvas, "NeedBuyCus");
            ui.needBuyTimes = Wire.Add<NeedBuyTimes>(canvas, "NeedBuyTimes");
            ui.uiChanceHandle = Wire.Add<UIChanceHandle>(canvas, "UIChance");
            ui.gamePause._warning = ui.popupPause1 = Wire.Add<PopupPause>(canvas, "WarningBack");
            ui.gameLost._warning = ui.popupPause2 = Wire.Add<PopupPause>(canvas, "WarningHeart");
            Wire.Add<WarningManage>(canvas, "WarningManage");
            Wire.Add<UIGoalHandle>(canvas, "Goal");
            // The recipe bar that a held order (or the dish tutorial's hold) slides out: the dish and its ingredients.
            var recipe = Wire.Add<UIInstructionHandle>(canvas, "Instruction");
            Wire.Set(recipe, "imgIngredient", Wire.Many(4, i => Wire.Add<Image>(recipe.gameObject, "Ingredient" + i)));
            Wire.Set(recipe, "imgPlus", Wire.Many(3, i => Wire.Add<Image>(recipe.gameObject, "Plus" + i)));
            Wire.Add<EffectGameWin>(canvas, "EffectGameWin");

            var coins = Wire.Child(canvas, "CoinsEffects");
            var coin = Resources.Load<GameObject>("Prefab/Coin");
            foreach (var effect in new[] { typeof(CoinsEffect1), typeof(CoinsEffect2), typeof(CoinsEffect3), typeof(CoinsEffect4), typeof(CoinsEffect5), typeof(CoinsEffect6) })
                Wire.Set(Wire.Add(coins, effect.Name, effect), "_itemPrefab", coin);
            foreach (var name in new[] { "Line1", "Line2", "Line3", "Line4", "Line5", "Line6", "movecoins" })
            {
                var path = Wire.Add<iTweenPath>(coins, name);
                path.pathName = name;
                path.nodes.AddRange(new[] { Vector3.zero, new Vector3(-200, 300, 0), new Vector3(-400, 500, 0) });
            }
            return ui;
        }

        // Fills the kitchen's scripts and returns its popups, to hide (the other jobs' too, and the won level's stars).
        static IEnumerable<GameObject> KitchenFill(GameObject canvas, UIGamePlayHandle ui)
        {
            Wire.Fill(canvas);
            // Offline, each popup's warning is the no-internet popup that the map's own field gets.
            ui.prefabNoInternet = ui.gameWin.prefabNoInternetConnect = ui.gameLost.prefabNoInternetConnect = ui.needBuyCus.prefabNoInternetConnect =
                ui.needBuyTimes.prefabNoInternetConnect = ui.uiChanceHandle.prefabNoInternetConnect = ui.shopController.prefabNoInternetConnect =
                ui.shopController.iapCoins.prefabNoInternetConnect = (GameObject)Resources.Load("Map/UINoInternet");
            // Customers are only spawned: the fields that point at the current one start empty.
            foreach (var phantom in canvas.GetComponentsInChildren<CustomerObject>(true)) Object.DestroyImmediate(phantom.gameObject);
            return new Component[] { ui.gameWin, ui.gameLost, ui.gamePause, ui.needBuyCus, ui.needBuyTimes, ui.uiChanceHandle, ui.popupPause1, ui.popupPause2,
                canvas.GetComponentInChildren<WarningManage>(true), ui.uiUpgradeHandle, ui.uiUpgradeSeafood, ui.uiUpgradeSteakhouse, ui.iapStarterPack,
                ui.uiSpecialOffer, ui.rate, ui.shopController, ui.loading, ui.warningAds }
                .Select(c => c.gameObject).Concat(ui.gameWin.starEffect.starIcon);
        }

        // The seafood and steakhouse kitchens' manager: its customers (from folder), tap points, dishes, effects and chef.
        static GameManage KitchenManage(GameObject canvas, string folder, TypeMovePos[] points, System.Func<GameObject, TypeMovePos, ItemClick> point, int upgrades)
        {
            var game = Wire.Add<GameManage>(canvas, "GameManage");
            game.ObjCustomerPrefab = Wire.Many(3, i => Resources.Load<GameObject>(folder + "/Customer" + i));
            game.LstCustomer = Wire.Child(game.gameObject, "Customers");
            game.LstItemClick = points.Select(t => point(game.gameObject, t)).ToList();
            game.LstItem = Wire.Many(10, i => Wire.Add<Image>(game.gameObject, "Item" + i));
            game.LstYummy = Wire.Many(6, i => Wire.Add<PlayYummy>(game.gameObject, "Yummy" + i)).ToList();
            Wire.Set(game, "LstUpgradeEffect", Wire.Many(upgrades, i => Wire.Add<SelfDestroy>(game.gameObject, "UpgradeEffect" + i)));
            Wire.Set(game, "LstEffectItem", Wire.Many(10, i => Wire.Add<UIEffectItem>(game.gameObject, "EffectItem" + i)));
            game.ObjCharacter = Chef(game.gameObject);
            return game;
        }

        // The top bar and popups of a GameManage kitchen, filled; returns what starts hidden (popups, effects, marks).
        static IEnumerable<GameObject> ManageFill(GameObject canvas, GameManage game)
        {
            var ui = KitchenUI(canvas);
            game._GameWin = ui.gameWin; game._GameLose = ui.gameLost;
            game._needCus = ui.needBuyCus; game._needTimes = ui.needBuyTimes;
            var popups = KitchenFill(canvas, ui);
            game.canvas = canvas.transform;
            return popups.Concat(game.LstYummy.Select(y => y.gameObject)).Concat(Wire.Get<SelfDestroy[]>(game, "LstUpgradeEffect").Select(e => e.gameObject))
                .Concat(new[] { game.starWin, game.you, game.win, game.LockClick, game.ObjCharacter.FullHand, game.ObjCharacter.SpeedEffect });
        }

        // A GameManage kitchen's tutorial (its item script starts it on a tutorial level): one object a step (hidden until
        // shown), that the chef's and customers' moves advance; a new item's step (ends) holds the TutorialClick of that type,
        // whose button (press) sends the chef for the item and ends the tutorial.
        static TutorialHC ManageTutorial(GameObject canvas, int steps, System.Func<TutorialClick, UnityAction> press, params (int step, TypeClick type)[] ends)
        {
            var tutorial = Wire.Add<TutorialHC>(canvas, "Tutorial");
            tutorial.Tutorial = Wire.Many(steps, i => Wire.Child(tutorial.gameObject, "Step" + i));
            foreach (var (step, type) in ends) TutorialButton(tutorial.Tutorial[step], type, press);
            foreach (var step in tutorial.Tutorial) step.SetActive(false);
            return tutorial;
        }

        // A tutorial step's TutorialClick of that type, with the step's button calling press on it.
        static TutorialClick TutorialButton(GameObject step, TypeClick type, System.Func<TutorialClick, UnityAction> press)
        {
            var click = Wire.Add<TutorialClick>(step, "Click");
            click._typeClick = type;
            click.gameObject.AddComponent<Image>();
            click.gameObject.AddComponent<Button>().onClick.AddListener(press(click));
            return click;
        }

        // A station's clock; idFood picks its cook and burn times.
        static ClockManage Clock(GameObject parent, string name, int idFood)
        {
            var clock = Wire.Add<Image>(parent, name).gameObject.AddComponent<ClockManage>();
            Wire.Set(clock, "idFood", idFood);
            return clock;
        }

        // The prefabs all kitchens spawn: customers (from their kitchen's folder), the coin and its number.
        static GameObject KitchenPrefab(string path)
        {
            if (new[] { "Prefab/", "Seafood/", "Steakhouse/" }.Any(folder => path.StartsWith(folder + "Customer")))
                return Customer(path.Substring(path.IndexOf('/') + 1));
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

        // A customer: its spine body, order bubble (two dishes on plates, patience bar), tip coin and payment bubble.
        static GameObject Customer(string name)
        {
            var cus = Wire.Add<CustomerObject>(null, name);
            cus.RtfCustomer = (RectTransform)cus.transform;
            cus.LstSkeletonAsset = new[] { "Front", "Back", "Side" }.Select(n => Resources.Load<SkeletonDataAsset>("blank/" + n)).ToArray();
            cus._audioClip = Wire.Assets<AudioClip>(7);
            var tip = Wire.Add<ClickCoin>(cus.gameObject, "CoinsTIP");
            tip._typeCoins = ClickCoin.TypeCoins.TIPS;
            tip.gameObject.AddComponent<Image>();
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
            foreach (var img in status.LstImgProduct2) img.gameObject.AddComponent<UIItemClick>().statusObject = status;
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
