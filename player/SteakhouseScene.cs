// Scene 5, the Steakhouse kitchen: the walk grid, GameManage's tap points (stations, pans, bars, chairs), the dishes'
// unlocks (ManageItem), and the parts all kitchens share (KitchenScene.cs); and the prefabs it loads.
using System.Linq;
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
            var game = KitchenManage(canvas, "Steakhouse", SteakhousePoints, SteakhousePoint, 12);

            // The dishes shown as the level unlocks them, their locks and the oven trays the no-fire boost brings.
            var items = Wire.Add<ManageItem>(canvas, "ManageItem");
            var shown = Wire.Many(11, i => Wire.Child(items.gameObject, "Item" + i));
            var icons = Wire.Many(11, i => Wire.Add<UIEffectItem>(items.gameObject, "Icon" + i).gameObject);
            var effects1 = Wire.Many(8, i => Wire.Child(items.gameObject, "Effect1_" + i));
            var effects2 = Wire.Many(8, i => Wire.Child(items.gameObject, "Effect2_" + i));
            Wire.Set(items, "LstItem", shown);
            Wire.Set(items, "LstIcon", icons);
            Wire.Set(items, "LstEffect1", effects1);
            Wire.Set(items, "LstEffect2", effects2);
            Wire.Set(items, "LstLock", Wire.Many(11, i => Wire.Child(items.gameObject, "Lock" + i)));
            items.prefabEffectUpgrade = Resources.Load<GameObject>("Steakhouse/EffectUpgrade");
            // The first levels' tutorial (started by ManageItem); the soup's (85) and the ice cream's (86) end by their step's click.
            items.tutorial = ManageTutorial(canvas, 17, click => click.OnClickSteakhouse, (15, TypeClick.Step14), (16, TypeClick.Step15));
            // The wine machine's clock fills the tray's cups; the soup pot's, started by a tap, fills its tray's bowls.
            var wine = game.LstItemClick[20]._clock;
            wine.FriedFood = Wire.Many(3, i => Wire.Add<Image>(game.LstItemClick[21].gameObject, "Cup" + i).gameObject);
            var soup = game.LstItemClick[23]._clock = game.LstItemClick[22]._clock;
            soup.FriedFood = Wire.Many(3, i => Wire.Add<Image>(game.LstItemClick[23].gameObject, "Soup" + i).gameObject);

            var popups = ManageFill(canvas, game);
            var hidden = new Component[] { items.tutorial, items.imgPan1, items.imgPan2, items.imgPan3, items.imgPan4 }
                .Concat(game.LstItemClick.Where(p => p._clock && p._clock != wine).Select(p => p._clock)).Select(c => c.gameObject)
                .Concat(shown).Concat(icons).Concat(effects1).Concat(effects2).Concat(wine.FriedFood).Concat(soup.FriedFood);
            foreach (var popup in popups.Concat(hidden)) popup.SetActive(false);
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
                point._clock = Clock(point.gameObject, "Clock", idFood);
                if (idFood >= 10) point._clock.LstCoffee = new int[3];
            }
            if (type == TypeMovePos.RECYCLE) point.CoinsMinus = Resources.Load<GameObject>("Prefab/CoinsNum");
            return point;
        }

        static GameObject SteakhousePrefab(string path)
        {
            if (path.StartsWith("SteakhouseFood/")) return Wire.Add<Image>(null, path.Substring(15)).gameObject;
            return path == "Steakhouse/EffectUpgrade" ? Wire.Child(null, "EffectUpgrade") : null;
        }
    }
}
