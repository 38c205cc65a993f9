// The kitchen's tutorial (its steps, each with the hand and the button on the step's target), the chefs
// of the Decorate popup, the cupcake house on the map and the cupcake button in the kitchen, where the builders made them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace GamePlayer
{
    public static partial class Scenes
    {
        /// <summary>
        /// Scene 2 (the map) gets the chefs and the cupcake house. Scene 3 (the kitchen) gets the
        /// tutorial and the cupcake button.
        /// </summary>
        static partial void AddTutorial(int scene)
        {
            if (scene == 2)
            {
                Chefs(Built<UIDecorateHandle>());
                CupcakeHouse(Built<UIMapHandle>().canvas);
            }
            if (scene == 3)
            {
                var play = Built<GamePlay>();
                KitchenTutorial(play);
                KitchenCupcake(play);
            }
        }

        // The tutorial (inactive until a level starts it): one object a step, SetStep shows one, with the hand and what
        // ends the step. Mostly the button over the TutorialClick of its number (3 the meat, 4 the pan, 5 the bun, 6 the bar);
        // the first level's seated customer: 56 the coffee machine, 23 the payment; 22 the welcome. A new item's step
        // (35 fries, 36 cupcake, 37 snack) holds the TutorialClick that sends the chef for it; the recipe steps (24, 25) a
        // hold; the others a button of the tutorial's own: the timer's (11), the cupcake button's (26), the boost bar's (38),
        // the first win's reward (44, 46), the level goals' (47-49) and the first level's end (60).
        static void KitchenTutorial(GamePlay play)
        {
            // DestroyImmediate removes the old tutorial now rather than at the end of the frame,
            // before its replacement is built.
            Object.DestroyImmediate(play.Tutorial);
            var tutorial = Wire.Add<TutorialHC>(play.canvas.gameObject, "Tutorial");
            // There are 61 steps, Step0 to Step60, so a step's index is its number.
            tutorial.Tutorial = Wire.Many(61, i => Wire.Child(tutorial.gameObject, "Step" + i));
            var ends = new Dictionary<int, UnityAction>
            {
                [11] = tutorial.DestroyTutorial3, [26] = tutorial.onCompleteTutorialCupcake, [38] = tutorial.CloseTutBoost, [44] = tutorial.ClickReward,
                [46] = tutorial.CloseTutReward, [47] = tutorial.CloseIsFinish1, [48] = tutorial.CloseIsFinish2, [49] = tutorial.CloseIsFinish3, [60] = tutorial.CloseTusLevel1,
            };
            var unlocks = new Dictionary<int, System.Func<TutorialClick, UnityAction>>
            {
                [35] = click => click.UnlockKhoaitay, [36] = click => click.UnlockBanhkem, [37] = click => click.UnlockSnack,
            };
            for (int i = 0; i < 61; i++)
            {
                Wire.Add<HandEffect>(tutorial.Tutorial[i], "Hand");
                // This is the TypeClick a step waits on: step 56 takes 9, step 23 takes 22, step
                // 22 takes 0, and any other step takes its own number (step 3 takes 3).
                int type = i == 56 ? 9 : i == 23 ? 22 : i == 22 ? 0 : i;
                // The first match wins: an end button, then an unlock, then a hold, then a
                // TypeClick. A step with none of these gets only the hand.
                if (ends.TryGetValue(i, out var end)) Wire.Add<Button>(tutorial.Tutorial[i], "BtnOK").onClick.AddListener(end);
                else if (unlocks.TryGetValue(i, out var unlock)) TutorialButton(tutorial.Tutorial[i], default, unlock);
                else if (i is 24 or 25) Wire.Add<UIHoldHandle>(tutorial.Tutorial[i], "Hold");
                else if (System.Enum.IsDefined(typeof(TypeClick), type)) TutorialButton(tutorial.Tutorial[i], (TypeClick)type, click => click.OnClick);
            }
            Wire.Fill(tutorial.gameObject);
            // Every step starts hidden; SetStep shows one at a time.
            foreach (var step in tutorial.Tutorial) step.SetActive(false);
            // GamePlay now points at the new tutorial object.
            play.Tutorial = tutorial.gameObject;
            play.Tutorial.SetActive(false);
        }

        // The kitchen's cupcake button (shown once the cupcakes are open) and the customers' patience bars it finds by tag.
        static void KitchenCupcake(GamePlay play)
        {
            var button = play.cupcake.AddComponent<UIGameplayCupcakeBtnHandle>();
            button.useCupcakeBtn = play.cupcake.AddComponent<Button>();
            button.canvas = play.canvas.gameObject;
            button.cupcakeImgPrefab = Wire.Add<Image>(play.cupcake, "CupcakeImg").gameObject;
            Wire.Fill(play.cupcake);
            button.cupcakeImgPrefab.SetActive(false);
            // Setting a tag throws unless "Timebar" is a defined tag. The cupcake button finds the
            // bars by this tag.
            foreach (var customer in play.ObjCustomerPrefab)
            {
                var bar = customer.GetComponentInChildren<HeartTimeLest>(true);
                bar.gameObject.tag = "Timebar";
                bar.TimeBar.name = "TimeFull";
            }
        }

        // The Decorate popup's chefs: ids 13-16 (13 the first chef), bought with gems from their level; data is what
        // each brings (percent faster walk, percent more patience, 100: double tips).
        static void Chefs(UIDecorateHandle decorate)
        {
            (int id, int gems, int level, int data)[] chefs = { (13, 0, 1, 0), (14, 50, 3, 20), (15, 100, 6, 20), (16, 150, 9, 100) };
            // Chef13 to Chef16 are made in the order of the table.
            decorate.listCharacterBurger = chefs.Select(c => Wire.Add<CharacterBurger>(decorate.scrollDecorate.gameObject, "Chef" + c.id)).ToList();
            Wire.Fill(decorate.gameObject);
            // Zip pairs each chef with its table row in order.
            foreach (var (chef, (id, gems, level, data)) in decorate.listCharacterBurger.Zip(chefs))
            {
                (chef.modelCharacter.id, chef.modelCharacter.gemPrice, chef.modelCharacter.unlockAt, chef.modelCharacter.data) = (id, gems, level, data);
                chef.modelCharacter.animationCharacter.gameObject.AddComponent<UICharacterHandle>();
            }
        }

        // The cupcake house on the map: its button, the upgrade and delivery popups and the full warnings (inactive).
        static void CupcakeHouse(GameObject canvas)
        {
            var house = Wire.Add<UICupcakeBtnHandle>(canvas, "CupcakeHouse");
            house.canvas = canvas;
            // The array order must match the four fields assigned on the next line.
            var popups = new[] { "cupcakeUpgradePanel", "cupcakeDeliveryPanel", "fullCupcakeWarningPanel", "nearFullWarningPanel" }
                .Select(name => Wire.Add<UICupcakePopupEffectHandle>(house.gameObject, name).gameObject).ToArray();
            (house.cupcakeUpgradePanel, house.cupcakeDeliveryPanel, house.fullCupcakeWarningPanel, house.nearFullWarningPanel) = (popups[0], popups[1], popups[2], popups[3]);
            house.cupcakeImgPrefab = Wire.Add<Image>(house.gameObject, "CupcakeImg").gameObject;
            Wire.Fill(house.gameObject);
            // The four popups and the cupcake image start hidden.
            foreach (var popup in popups.Append(house.cupcakeImgPrefab)) popup.SetActive(false);
        }
    }
}
