// The scenes' contents, as the game's scene files hold them: one builder a scene index (GameConstan ids).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace GamePlayer
{
    public static partial class Scenes
    {
        public static void Build(int index)
        {
            switch (index)
            {
                case 0: Start(); break;
                case 2: Map(); break;
                case 3: Burger(); break;
                case 4: Seafood(); break;
                case 5: Steakhouse(); break;
                default: EngineHost.Log("error: no builder for scene " + index); return;
            }
            AddUpgrades(index);
            AddShop(index);
            AddBoosts(index);
            AddBonus(index);
            AddSettings(index);
            AddFacebook(index);
            AddTutorial(index);
            AddPopups(index);
        }

        // What a scene just built holds (its objects may still be inactive): every component of a type, or the first.
        static T[] AllBuilt<T>() where T : Component => GameHost.Roots().SelectMany(r => r.GetComponentsInChildren<T>(true)).ToArray();

        static T Built<T>() where T : Component => AllBuilt<T>().FirstOrDefault();

        // What each job adds to the scenes it runs in (one file a job).
        static partial void AddUpgrades(int scene);
        static partial void AddShop(int scene);
        static partial void AddBoosts(int scene);
        static partial void AddBonus(int scene);
        static partial void AddSettings(int scene);
        static partial void AddFacebook(int scene);
        static partial void AddTutorial(int scene);
        static partial void AddPopups(int scene);

        // Scene 0: the loading screen, the terms popup, the database readers and the managers kept across scenes.
        static void Start()
        {
            var audio = Wire.Add<AudioManage>(null, "AudioManage");
            audio.LstSounds = Wire.Assets<AudioClip>(20);
            audio.SoundGamePlay1 = Wire.Assets<AudioClip>(14);
            Wire.Add<AdsController>(null, "AdsController");
            Wire.Add<IAPControler>(null, "IAPControler");

            var data = Wire.Child(null, "Data");
            data.AddComponent<LoadData>();
            data.AddComponent<LoadDataPlayer>();
            data.AddComponent<FbInit>();
            data.AddComponent<OneSignalOnLoadScene>();

            var canvas = Wire.Child(null, "Canvas");
            var loading = Wire.Add<ProcessLoading>(canvas, "Loading");
            var menu = Wire.Add<MenuController>(canvas, "MenuController");
            menu.ObjUpdateVersion = Wire.Add<CheckNewVersion>(canvas, "UpdateVersion").gameObject;
            menu.popupThanks = Wire.Add<ThanksUpdate>(canvas, "PopupThanks").gameObject;
            menu.btnUnlockAll = Wire.Child(canvas, "BtnUnlockAll");
            Wire.Add<UILoadingHandle>(canvas, "UILoading");
            Wire.Add<SetData>(canvas, "SetData");
            Wire.Add<ControlLoading>(loading.gameObject, "Tips");
            var random = Wire.Add<RandomFoodLoading>(loading.gameObject, "RandomFood");
            random.ListFoodRandom = Wire.Many(5, i => Wire.Child(random.gameObject, "Food" + i));
            random.ListIconFood = Wire.Assets<Sprite>(5);
            var poins = Wire.Add<PlayPoin2>(loading.gameObject, "Poins");
            Wire.Add<PlayPoin>(poins.gameObject, "Poin");
            Wire.Fill(audio.gameObject, data, canvas);
            foreach (var popup in new[] { menu.ObjUpdateVersion, menu.popupThanks, menu.btnUnlockAll, loading.barLoading }) popup.SetActive(false);
        }
    }
}
