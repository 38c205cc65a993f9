// The burger kitchen is played, won or lost, and paused.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BurgerTests : GameTest
{
    [Fact]
    public void ServedCustomersPayAndTheGoalWinsTheLevel()
    {
        PlayerPrefs.SetInt("TusReward", 1);
        StartAtLevel1();
        // 12 seconds for both customers to reach the bars.
        Host.Wait(12);
        // Two customers wait at the bars, for a burger and a soda: each is served by picking it, the second first.
        Assert.Equal(new[] { 0 }, Show<List<int>>("GameSetting.LstCustomerCreate.0.ProductID"));
        Assert.Equal(new[] { 1 }, Show<List<int>>("GameSetting.LstCustomerCreate.1.ProductID"));
        Run("tap ProductObject@SODA.StartMoveCharacter 0");
        Host.Wait(3);
        Run("tap GameSetting.LstCustomerCreate.1.StatusObj.SelectStatus");
        Host.Wait(5);
        // 9 holds only with GameTest's fixed seed, as the coins vary with Random draws.
        Assert.Equal(9, GameSetting.Current_Coins);
        Assert.Equal(new[] { 0 }, Show<List<int>>("GameSetting.LstCustomerCreate.0.ProductID"));
        // The chef grills a patty, takes a bun and the cooked patty, and brings the burger to the first customer.
        Run("tap ProductObject@DISKMEAT.StartMoveCharacter 3");
        Host.Wait(8);
        Run("tap ProductObject@BUNBURGER.StartMoveCharacter 3");
        Host.Wait(2);
        Run("tap ProductObject@PANBURGER.StartMoveCharacter 3");
        Host.Wait(2);
        Run("tap GameSetting.LstCustomerCreate.0.StatusObj.SelectStatus");
        Host.Wait(5);
        // 9 + 12 for the burger = 21.
        Assert.Equal(21, GameSetting.Current_Coins);
        // A bun taken and thrown in the bin: 3 coins off.
        Run("tap ProductObject@BUNBURGER.StartMoveCharacter 3");
        Run("tap ProductObject@RECYCLEBIN.StartMoveCharacter 1");
        Host.Wait(4);
        // 21 - 3 = 18, shown against the goal of 15.
        Assert.Equal("18/15", Show<UnityEngine.UI.Text>("TopBar.txtCoins").text);

        // The goal is met but short of three stars: the game offers more customers, declined.
        Host.Wait(30);
        Assert.True(Show<bool>("NeedBuyCus.isActiveAndEnabled"));
        Run("tap NeedBuyCus.Quit");
        Host.Wait(6);
        Assert.True(Show<bool>("GameWin.isActiveAndEnabled"));
        Assert.Equal(2, PlayerPrefs.GetInt("Levels"));
        // One star: the goal of 15 is met, short of the three-star total.
        Assert.Equal(1, PlayerPrefs.GetInt("numberStar1"));
        Assert.Equal(GameSetting.Current_Coins, PlayerPrefs.GetInt("HightScore_Level1"));
        RunOffline("tap GameWin.WatchVideo");   // the won level's video: offline, the no-internet popup
        Assert.NotNull(Object.FindObjectOfType<UINoInternetHandle>());
        Assert.Empty(Errors);
    }

    [Fact]
    public void CustomersLeftUnservedLoseTheLevel()
    {
        StartAtLevel1();
        // 70 seconds with no one served: every customer has left.
        Host.Wait(70);
        Assert.Empty(GameSetting.LstCustomerCreate);
        Run("tap NeedBuyCus.Quit");
        Host.Wait(2);
        Assert.True(Show<bool>("GameLost.isActiveAndEnabled"));
        Assert.Equal(0, GameSetting.Current_Coins);
        // A loss saves no progress: the Levels key is never written.
        Assert.False(PlayerPrefs.HasKey("Levels"));
        Assert.Empty(Errors);
    }

    [Fact]
    public void PauseStopsTimeResumeGoesOnRestartReloadsAndBackOpensTheMap()
    {
        StartAtLevel1();
        Run("tap TopBar.PauseGame");
        Host.Wait(1);
        Assert.True(Show<bool>("PauseGameControll.isActiveAndEnabled"));
        // Pause sets timeScale to 0, so GamePlay.time must not move over the next 2 seconds.
        Assert.Equal(0f, Time.timeScale);
        float time = Show<float>("GamePlay.time");
        Host.Wait(2);
        Assert.Equal(time, Show<float>("GamePlay.time"));

        Run("tap PauseGameControll.ContinusGame");
        Host.Wait(1);
        Assert.Equal(1f, Time.timeScale);
        Assert.NotEqual(time, Show<float>("GamePlay.time"));

        var kitchen = Object.FindObjectOfType<GamePlay>();
        Run("tap TopBar.PauseGame");
        Host.Wait(1);
        Run("tap PauseGameControll.ResetGame");
        Host.Wait(3);
        Assert.Equal(3, Scene);
        // Restart reloads the scene: a new GamePlay replaces the old one.
        Assert.NotSame(kitchen, Object.FindObjectOfType<GamePlay>());

        Run("tap TopBar.PauseGame");
        Host.Wait(1);
        Run("tap PauseGameControll.ClickBackMap");
        Host.Wait(1);
        Run("tap PopupPause@WarningBack.btnYes");
        Host.Wait(3);
        Assert.Equal(2, Scene);
        // Leaving for the map does not count the level as won: Levels stays 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Levels"));
        Assert.DoesNotContain(Errors, e => e.StartsWith("Exception"));
    }
}
