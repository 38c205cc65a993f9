// The small popups, completed where the map's builder made them: the more-games popup (one AppItem a game)
// and the random food of a level on the level screen; and the no-internet warning that the update popup loads.
using UnityEngine;
using UnityEngine.UI;

namespace GamePlayer
{
    public static partial class Scenes
    {
        static partial void AddPopups(int scene)
        {
            // Only the map (scene 2) has these popups.
            if (scene != 2) return;
            var top = Built<TopBarMap>();
            var more = top.ObjMoregame.AddComponent<MorgameManage>();
            top.ObjMoregame.AddComponent<UIMoreGameHandle>();
            // The non-generic Load returns Object. The cast throws if the asset is something other
            // than a GameObject.
            more.MorgameItem = (GameObject)Resources.Load("Popups/AppItem");
            Wire.Fill(top.ObjMoregame);

            var screen = Built<LevelScreen>().gameObject;
            var food = Wire.Add<UIRandomFoodHandle>(screen, "RandomFood");
            // The sprite counts differ per kitchen: burger 9 food and 6 complete, seafood 9 and 7,
            // steakhouse 10 and 11.
            food.spriteFoodBurger = Wire.Assets<Sprite>(9);
            food.spriteFoodCompleteBurger = Wire.Assets<Sprite>(6);
            food.spriteFoodSeafood = Wire.Assets<Sprite>(9);
            food.spriteFoodCompleteSeafood = Wire.Assets<Sprite>(7);
            food.spriteFoodSteakHouse = Wire.Assets<Sprite>(10);
            food.spriteFoodCompleteSteakHouse = Wire.Assets<Sprite>(11);
            Wire.Fill(food.gameObject);
            // This runs after Fill, which leaves panel0 to panel2 for it to read. They get 4, 5
            // and 6 boxes, named from Box0.
            food.imgBox0 = Wire.Many(4, i => Wire.Add<Image>(food.panel0, "Box" + i));
            food.imgBox1 = Wire.Many(5, i => Wire.Add<Image>(food.panel1, "Box" + i));
            food.imgBox2 = Wire.Many(6, i => Wire.Add<Image>(food.panel2, "Box" + i));
        }

        /// <summary>
        /// Any other path gives null.
        /// </summary>
        static GameObject PopupsPrefab(string path) => path switch
        {
            "Popups/AppItem" => MapPopup<AppItem>(path),
            "Prefabs/UI/UINoInternetWarning" => MapPopup<UINoInternetHandle>(path),
            _ => null
        };
    }
}
