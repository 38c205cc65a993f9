// Scene 3, the Burger kitchen: the walk grid, the stations with their clocks, the bars and chairs, the dishes' unlocks
// (ManageFood), the passer-by, and the parts all kitchens share (KitchenScene.cs); and the effects it spawns.
using System.Linq;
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

        /// <summary>
        /// Builds the Burger kitchen under a root Map object and a Canvas: GamePlay with its
        /// customer prefabs, yummy marks, chairs, stations, tables, waiting bar, effects and chef,
        /// then ManageFood, the shared kitchen UI and the passer-by, and finally hides the popups
        /// and the clocks that wait for food.
        /// </summary>
        static void Burger()
        {
            Wire.Add<Map>(null, "Map");
            var canvas = Wire.Child(null, "Canvas");
            var play = Wire.Add<GamePlay>(canvas, "GamePlay");
            play.ObjCustomerPrefab = Wire.Many(3, i => Resources.Load<GameObject>("Prefab/Customer" + i));
            play.LstYummy = Wire.Many(6, i => Wire.Add<PlayYummy>(play.gameObject, "Yummy" + i)).ToList();
            play.ListChairObj = Wire.Many(4, i => Wire.Add<ChairObject>(play.gameObject, "Chair" + i)).ToList();
            // Enum addition gives chair i the value CHAIR1 + i, so Chair2 gets the value two past
            // CHAIR1; the tables below pair chairs by this list's order.
            for (int i = 0; i < 4; i++) play.ListChairObj[i].TypePos = TypePosChar.CHAIR1 + i;
            // Select keeps BurgerStations' order, so a station's index here is its index in that
            // array, and moving an entry moves what the game reads at 2, 7, 10 or 18.
            play.ListProductObj = BurgerStations.Select(t => Station(play.gameObject, t)).ToList();
            for (int i = 0; i < 2; i++)
            {
                // Both tables share TABLE1; table i takes chairs 2i and 2i+1, so table 0 holds
                // chairs 0 and 1 and table 1 holds chairs 2 and 3.
                var table = Wire.Add<TableClick>(play.gameObject, "Table" + i);
                table.TypePos = TypePosChar.TABLE1;
                Wire.Set(table, "ChairLeft", play.ListChairObj[2 * i]);
                Wire.Set(table, "ChairRight", play.ListChairObj[2 * i + 1]);
            }
            play.ListMenuBar = Wire.Many(1, i => Wire.Add<MenuBarAdd>(play.gameObject, "MenuBar" + i)).ToList();
            play.ListMenuBar[0].TypePos = TypePosChar.BARWAIT1;
            // Eleven upgrade effects and eleven effect items, handed over by field name as arrays.
            Wire.Set(play, "LstUpgradeEffect", Wire.Many(11, i => Wire.Add<SelfDestroy>(play.gameObject, "UpgradeEffect" + i)));
            Wire.Set(play, "LstEffectItem", Wire.Many(11, i => Wire.Add<UIEffectItem>(play.gameObject, "EffectItem" + i)));
            play.ObjCharacter = Chef(play.gameObject);

            var food = Wire.Add<ManageFood>(canvas, "ManageFood");
            food.LstFood = Wire.Many(10, i => Wire.Child(food.gameObject, "Food" + i));
            // Only the 27 items' GameObjects are kept, as a list.
            Wire.Set(food, "LstObjHotdog1", Wire.Many(27, i => Wire.Add<UIEffectItem>(food.gameObject, "Item" + i).gameObject).ToList());
            Wire.Set(food, "LockArray", Wire.Many(9, i => Wire.Child(food.gameObject, "Lock" + i)));
            Wire.Set(food, "LstSprline", Wire.Assets<Sprite>(2));
            Wire.Set(food, "LstSprBG", Wire.Assets<Sprite>(2));

            var ui = KitchenUI(canvas);
            play._GameWin = ui.gameWin; play._GameLose = ui.gameLost;
            play._needCus = ui.needBuyCus; play._needTimes = ui.needBuyTimes;
            Wire.Add<CusAI>(canvas, "Passerby");
            // play.starWin is read as Append's argument, after KitchenFill has run its
            // Wire.Fill(canvas); every returned popup, and that star, starts inactive.
            foreach (var popup in KitchenFill(canvas, ui).Append(play.starWin)) popup.SetActive(false);
            play.canvas = canvas.transform;
            // Pan clocks start when food is put on; the cup machines' clocks run from the start, filling their cups.
            foreach (var clock in play.ListProductObj.Where(p => p._controPan).SelectMany(p => p._controPan.LstClock).Where(c => c.LstCoffee.Length == 0))
                clock.gameObject.SetActive(false);
        }

        // A station: its clock (pans: two clocks on a ControlPan; idFood picks the cook and burn times), its click marks, and
        // the bin its coins-off number.
        static ProductObject Station(GameObject parent, TypePosChar type)
        {
            var station = Wire.Add<ProductObject>(parent, type.ToString());
            station.TypePos = type;
            // Picks the clock times per station: burger pan 0, hotdog pan 1, soda 2, fries machine
            // 3; -1 marks a station with no clock at all.
            int idFood = type switch { TypePosChar.PANBURGER => 0, TypePosChar.PANHOTDOG => 1, TypePosChar.SODA => 2, TypePosChar.FRIESMACHINE => 3, _ => -1 };
            if (idFood >= 0)
            {
                station._controPan = Wire.Add<ControlPan>(station.gameObject, "Pan");
                // Both clocks of a station get the same idFood, and _clock below is the first of
                // them.
                station._controPan.LstClock = Wire.Many(2, i => Clock(station._controPan.gameObject, "Clock" + i, idFood));
                station._controPan.LstProduct = Wire.Many(1, i => (RectTransform)Wire.Child(station._controPan.gameObject, "Product").transform);
                station._clock = station._controPan.LstClock[0];
                // Only soda (2) and fries (3) reach here: their first clock gets three cup
                // counters and three hidden cups, and that non-empty LstCoffee keeps it out of the
                // filter that hides clocks at the end of Burger.
                if (idFood >= 2)
                {
                    station._clock.LstCoffee = new int[3];
                    station._clock.FriedFood = Wire.Many(3, i => Wire.Add<Image>(station.gameObject, "Cup" + i).gameObject);
                    foreach (var cup in station._clock.FriedFood) cup.SetActive(false);
                }
            }
            // Only the recycle bin gets the coins-off number; Prefab/CoinsNum is a path
            // KitchenPrefab answers with a BonusController and its Text.
            if (type == TypePosChar.RECYCLEBIN) station.CoinsMinus = Resources.Load<GameObject>("Prefab/CoinsNum");
            return station;
        }

        /// <summary>
        /// Burger's own spawned effects by resource path; any other path gives null.
        /// </summary>
        static GameObject BurgerPrefab(string path)
        {
            if (path == "FairyDust") return Wire.Add<ParticleSystem>(null, path).gameObject;
            if (path == "Prefab/Dishes") return Wire.Add<DishesEffect>(null, "Dishes").gameObject;
            return path == "Prefab/Like" ? Wire.Add<LikeEffect>(null, "Like").gameObject : null;
        }
    }
}
