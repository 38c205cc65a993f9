// Scene 4, the Seafood kitchen: the walk grid, GameManage's tap points (stations, bars, chairs), the dishes' unlocks
// (LoadItemSeafood), the passers-by (ManageAI), and the parts all kitchens share (KitchenScene.cs); and the prefabs it loads.
using System.Linq;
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
            var game = KitchenManage(canvas, "Seafood", SeafoodPoints, SeafoodPoint, 10);

            // The dishes shown as the level unlocks them: fish, fish pan, vegie, sauce, lobster, lobster pan, lemon, salad, cheese, -, soup pot, soup tray.
            var items = Wire.Add<LoadItemSeafood>(canvas, "LoadItemSeafood");
            var shown = Wire.Many(12, i => Wire.Add<UIEffectItem>(items.gameObject, "Item" + i).gameObject).ToList();
            Wire.Set(items, "LstObjItem", shown);
            items.LstFood = Wire.Many(12, i => Wire.Child(items.gameObject, "Food" + i));
            items.LstEffect1 = Wire.Many(12, i => Wire.Child(items.gameObject, "Effect1_" + i));
            items.LstEffect2 = Wire.Many(12, i => Wire.Child(items.gameObject, "Effect2_" + i));
            items.LstLock = Wire.Many(8, i => Wire.Child(items.gameObject, "Lock" + i));
            items.LstCoke = Wire.Many(3, i => Wire.Add<RectTransform>(items.gameObject, "Soup" + i));
            items.LstCoca = Wire.Many(3, i => Wire.Add<RectTransform>(items.gameObject, "Cup" + i));
            items.prefabEffectUpgrade = Resources.Load<GameObject>("Seafood/EffectUpgrade");
            // The first levels' tutorial (started by LoadItemSeafood); the cheese cake's (45) and the soup's (46) end by their step's click.
            items.tutorial = ManageTutorial(canvas, 15, click => click.OnClickSeafood, (13, TypeClick.Step12), (14, TypeClick.Step13));
            // The juice machine's clock runs from the start, filling its cups; the soup pot's, started by a tap, fills its tray's bowls.
            var juice = game.LstItemClick.Find(p => p.TypePos == TypeMovePos.COFFEE)._clock;
            juice.FriedFood = items.LstCoca.Select(c => c.gameObject).ToArray();
            var soup = game.LstItemClick.Find(p => p.TypePos == TypeMovePos.TRAYSOUP)._clock = game.LstItemClick.Find(p => p.TypePos == TypeMovePos.SOUP)._clock;
            soup.FriedFood = items.LstCoke.Select(c => c.gameObject).ToArray();

            var walkers = Wire.Add<ManageAI>(canvas, "ManageAI");
            walkers.LstCus = Wire.Many(2, i => Wire.Add<CusAI>(walkers.gameObject, "Walker" + i).transform);

            var popups = ManageFill(canvas, game);
            var hidden = new Component[] { items.tutorial, items.imgNofireFish, items.imgNofireLobster }
                .Concat(game.LstItemClick.Where(p => p._clock && p._clock != juice).Select(p => p._clock)).Concat(walkers.LstCus).Concat(items.LstCoca).Concat(items.LstCoke)
                .Select(c => c.gameObject).Concat(items.LstFood).Concat(items.LstEffect1).Concat(items.LstEffect2).Concat(shown);
            foreach (var popup in popups.Concat(hidden)) popup.SetActive(false);
        }

        // A tap point: its click marks; a pan gets two clocks on a ControlPan, the drink machine and the soup pot their clock (with cups).
        static ItemClick SeafoodPoint(GameObject parent, TypeMovePos type)
        {
            var point = Wire.Add<ItemClick>(parent, type.ToString());
            point.TypePos = type;
            point.Img1 = Wire.Add<Image>(point.gameObject, "Img1");
            int idFood = type switch { TypeMovePos.POINT2 => 4, TypeMovePos.POINT6 => 5, TypeMovePos.COFFEE => 6, TypeMovePos.SOUP => 7, _ => -1 };
            if (type is TypeMovePos.POINT2 or TypeMovePos.POINT6)
            {
                point._controPan = Wire.Add<ControlPan>(point.gameObject, "Pan");
                point._controPan.LstClock = Wire.Many(2, i => Clock(point._controPan.gameObject, "Clock" + i, idFood));
                point._controPan.LstProduct = Wire.Many(1, i => Wire.Add<RectTransform>(point._controPan.gameObject, "Product"));
                point._clock = point._controPan.LstClock[0];
            }
            else if (idFood >= 0)
            {
                point._clock = Clock(point.gameObject, "Clock", idFood);
                point._clock.LstCoffee = new int[3];
            }
            if (type == TypeMovePos.RECYCLE) point.CoinsMinus = Resources.Load<GameObject>("Prefab/CoinsNum");
            return point;
        }

        static GameObject SeafoodPrefab(string path)
        {
            if (path.StartsWith("SeafoodFood/")) return Wire.Add<Image>(null, path.Substring(12)).gameObject;
            return path == "Seafood/EffectUpgrade" ? Wire.Child(null, "EffectUpgrade") : null;
        }
    }
}
