// A new player is led through the first burger level and the first upgrade; a chef is bought with gems and
// used in the next level; the cupcake machine is upgraded, a delivery hurried and received, and a cupcake served.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : GameTest
{
    // The one button a tutorial step leaves to tap, and the step it belongs to.
    string Target() => Object.FindObjectsOfType<TutorialClick>().Single().transform.parent.name;

    // The map, past its own tutorials, with the last level unlocked.
    void StartOnTheMap(int level)
    {
        // Set before the start so the map opens without its own tutorials.
        PlayerPrefs.SetString("TutorialMap", "Ok");
        PlayerPrefs.SetString("TutorialUpgrade", "OK");
        StartAtMap(level);
    }

    [Fact]
    public void ANewPlayerIsLedStepByStepThroughTheFirstLevel()
    {
        Host.Start();
        Host.Wait(15);
        Assert.Equal(3, Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("tutorial_hc_22"));
        Assert.Equal(2, TutorialHC.CurrentStep);
        // A press anywhere moves the tutorial from step 2 to its first button.
        Run("tap Input.Press");
        Host.Wait(1);
        Assert.Equal("Step3", Target());
        Run("tap TutorialClick.OnClick");
        Host.Wait(10);
        Assert.Equal("Step4", Target());
        Run("tap TutorialClick.OnClick");
        Host.Wait(2);
        Assert.Equal("Step5", Target());
        Run("tap TutorialClick.OnClick");
        Host.Wait(2);
        Assert.Equal("Step6", Target());
        Run("tap TutorialClick.OnClick");
        Host.Wait(3);
        Assert.Equal(8, TutorialHC.CurrentStep);
        Assert.True(GameSetting.Current_Coins > 0);
        Host.Wait(10);
        Assert.Equal("Step56", Target());
        // The second customer's coffee, the machine's cup, the payment, then the end: the tutorial is saved as done.
        foreach (var step in new[] { "Step56", "Step33", "Step23" })
        {
            Assert.Equal(step, Target());
            Run("tap TutorialClick.OnClick");
            Host.Wait(12);
        }
        // Step 60 is the tutorial's last; closing it saves TutorialHC as "OK".
        Assert.Equal(60, TutorialHC.CurrentStep);
        Run("tap TutorialHC.CloseTusLevel1");
        Assert.Equal("OK", PlayerPrefs.GetString("TutorialHC"));
        Assert.Empty(Errors);
    }

    [Fact]
    public void TheRecipeStepEndsWhenAnOrderIsHeldAndANewItemsStepByFetchingIt()
    {
        StartAtMap(9);
        PlayLevel(5);
        Host.Wait(12);
        Assert.Equal(24, TutorialHC.CurrentStep);   // hold the first customer's order to see its recipe
        // Holding the order ends the tutorial at once: its instance is gone and the flag is saved.
        Run("hold UIHoldHandle.gameObject");
        Assert.Null(TutorialHC.Instance);
        Assert.Equal(1, PlayerPrefs.GetInt("INSTRUCTION_DISH_TUTORIAL"));
        Host.Wait(8);
        Assert.True(GameSetting.LstCustomerCreate.Count > 1);   // the others come

        // Back to the map through the pause menu, confirming the warning.
        foreach (var back in new[] { "TopBar.PauseGame", "PauseGameControll.ClickBackMap", "PopupPause@WarningBack.btnYes" })
        {
            Run("tap " + back);
            Host.Wait(1);
        }
        Host.Wait(5);
        PlayLevel(9);
        Host.Wait(6);
        Assert.Equal(37, TutorialHC.CurrentStep);   // the snack, new: the chef fetches one
        Run("tap TutorialClick.UnlockSnack");
        Assert.Null(TutorialHC.Instance);
        Assert.Equal("Ok", PlayerPrefs.GetString("Tutorial9"));
        Host.Wait(3);
        Assert.Equal(10, Show<int>("CharacterObject.idfoodL"));
        Assert.Empty(Errors);
    }

    [Fact]
    public void TheFirstUpgradeIsFreeAndTheTutorialIsNotShownAgain()
    {
        StartAtMap(5);
        var tutorial = Show<TutorialMap>("UIMapHandle.tutorialMap");
        // ObjTutorial 6 points at the upgrade button, 7 at the free upgrade inside.
        Assert.True(tutorial.ObjTutorial[6].gameObject.activeInHierarchy);
        Run("tap TutorialMap.UpgradeClick");
        Host.Wait(2);
        Assert.True(tutorial.ObjTutorial[7].gameObject.activeInHierarchy);
        Assert.Equal("Free", Show<ItemHandle>("UIUpgradeHandle.itemMachineCoffee").txtCoin.text);
        Run("tap TutorialMap.btnUpgrade");
        Host.Wait(3);
        Assert.Equal(2, PlayerPrefs.GetInt("Machine_Coffee_Up"));
        // The free upgrade leaves the starting 50 coins untouched.
        Assert.Equal(50, GameConstan.GetCoin());
        Assert.True(PlayerPrefs.HasKey("TutorialUpgrade"));

        Run("tap UIUpgradeHandle.OnClickCloseButton");
        Host.Wait(1);
        Run("tap DragSelectLevel@Level5.ClickButton");
        Host.Wait(2);
        Assert.True(Show<bool>("LevelScreen.isActiveAndEnabled"));
        // Once TutorialUpgrade is saved, the map tutorial stays hidden when a level is picked.
        Assert.False(tutorial.gameObject.activeSelf);
        Assert.Empty(Errors);
    }

    [Fact]
    public void AChefIsBoughtWithGemsUsedAndSpeedsTheChefInTheNextLevel()
    {
        PlayerPrefs.SetInt("PlayerGems1", 60);
        StartOnTheMap(5);
        Run("tap UIMapHandle.OnShowDecorate");
        Host.Wait(1);
        Assert.Equal("", Run("tap CharacterBurger@Chef15.modelCharacter.btnBuy"));   // short of gems
        Assert.False(PlayerPrefs.HasKey("IS_BOUGHT_CHARACTER_BURGER15"));
        Run("tap CharacterBurger@Chef14.modelCharacter.btnBuy");
        // Chef14 costs 50 of the 60 gems: 60 - 50 = 10.
        Assert.Equal(10, GameConstan.GetGem());
        Assert.Equal("Use", Show<Text>("CharacterBurger@Chef14.modelCharacter.txtBuy").text);
        // The same button, now reading "Use", selects the bought chef.
        Run("tap CharacterBurger@Chef14.modelCharacter.btnBuy");
        Assert.Equal(14, PlayerPrefs.GetInt("USE_CHARACTER_BURGER"));
        Assert.True(Show<bool>("CharacterBurger@Chef14.modelCharacter.imgUse.gameObject.activeSelf"));

        Run("tap DragSelectLevel@Level5.ClickButton");
        Run("tap LevelScreen.ClickButton");
        Host.Wait(5);
        Assert.Equal(3, Scene);
        // A zero walk time would make the next check pass as 0 = 0.
        Assert.NotEqual(0f, Common.TimeWalkChar);
        // The chef's deltaSpeed is 20% of the walk time, to three decimals.
        Assert.Equal(Common.TimeWalkChar * 0.2f, Show<float>("CharacterObject.deltaSpeed"), 3);
        Assert.Empty(Errors);
    }

    [Fact]
    public void TheCupcakeMachineIsUpgradedADeliveryHurriedAndACupcakeServed()
    {
        PlayerPrefs.SetInt("PlayerGems1", 30);
        for (int i = 1; i <= 7; i++) PlayerPrefs.SetString("NewItem" + i, "OK");
        StartOnTheMap(11);
        Run("tap UICupcakeBtnHandle.OnUpgradeBtnClick");
        Run("tap UICupcakeBtnHandle.OnUpgradeAcceptBtnClick");
        // The upgrade costs 20 gems: 30 - 20 = 10.
        Assert.Equal(10, GameConstan.GetGem());
        Assert.Equal(2, PlayerPrefs.GetInt("cupcake_level"));
        Run("tap UICupcakeBtnHandle.onReceiveCupcakeBtnClick");
        Host.Wait(3);
        // Level 2 of the cupcake machine delivers 4 cupcakes.
        Assert.Equal(4, PlayerPrefs.GetInt("cupcake_number"));
        Assert.Equal("4", Show<Text>("UICupcakeBtnHandle.cupcakeDisplayTxt").text);

        Run("tap UICupcakeBtnHandle.onReceiveCupcakeBtnClick");
        // A second receive straight after gives nothing and starts a two-hour delivery countdown.
        Assert.Equal(4, PlayerPrefs.GetInt("cupcake_number"));
        Host.Wait(1);
        Assert.StartsWith("01:59:", Show<Text>("UICupcakeBtnHandle.deliveryCountdownTxt").text);
        Assert.Equal("Delivery now for \n8 gems", Show<Text>("UICupcakeBtnHandle.buyDeliveryTxt").text);
        Run("tap UICupcakeBtnHandle.OnDeliveryNowBtnClick");
        Run("tap UICupcakeBtnHandle.OnBuyDeliveryBtnClick");
        Host.Wait(1);
        // Hurrying the delivery costs 8 gems: 10 - 8 = 2.
        Assert.Equal(2, GameConstan.GetGem());
        Run("tap UICupcakeBtnHandle.onReceiveCupcakeBtnClick");
        Host.Wait(3);
        // The hurried delivery brings four more: 4 + 4 = 8.
        Assert.Equal(8, PlayerPrefs.GetInt("cupcake_number"));

        Run("tap DragSelectLevel@Level11.ClickButton");
        Run("tap LevelScreen.ClickButton");
        Host.Wait(15);
        Assert.Equal(3, Scene);
        Assert.Equal("8", Show<Text>("UIGameplayCupcakeBtnHandle.cupcakeNumberTxt").text);
        var patience = Object.FindObjectOfType<HeartTimeLest>();
        float before = patience.timeTemp;
        Run("tap UIGameplayCupcakeBtnHandle.OnUseCupcakeBtnClick");
        Run("tap UIGameplayCupcakeBtnHandle.OnUseCupcakeBtnClick");   // a quick second tap, while the first cupcake flies, spends none
        Host.Wait(2);
        // Only one cupcake is spent (8 to 7), and it raises the customer's patience.
        Assert.Equal(7, PlayerPrefs.GetInt("cupcake_number"));
        Assert.True(patience.timeTemp > before, patience.timeTemp + " after " + before + " of " + patience.times);
        Assert.Empty(Errors);
    }
}
