// A Seafood level played from the map: its tutorial leads the first fish to the bar, customers come and order fish,
// the chef cooks and serves it, they pay, the win is saved; a drink comes from the juice machine, which runs from the start.
using System.Linq;
using UnityEngine;
using Xunit;

public class SeafoodTests : GameTest
{
    [Fact]
    public void Level41FromTheMapIsPlayedByCookingAndServingFishToItsSavedWin()
    {
        StartAtMap(41);
        PlayLevel(41);
        // 12 seconds for the scene to load and the first customer to arrive.
        Host.Wait(12);
        // Seafood is scene 4 and restaurant 2.
        Assert.Equal(4, Scene);
        Assert.Equal(2, GameSetting.IDRestaurant);

        // The tutorial: the first customer at the bar; the fish on the pan, taken cooked, served at the bar.
        Assert.Equal(2, TutorialHC.CurrentStep);
        Run("tap ItemClick@POINT1.StartMoveCharacter 0");
        // 9 seconds for the fish to cook.
        Host.Wait(9);
        Assert.Equal(3, TutorialHC.CurrentStep);
        Run("tap ItemClick@POINT2.StartMoveCharacter 0");
        Host.Wait(3);
        Assert.Equal(7, TutorialHC.CurrentStep);
        Run("tap ItemClick@BAR1.StartMoveCharacter 1");
        Host.Wait(3);
        // The tutorial ends: its Instance is gone and Tutorial41 is stored.
        Assert.Null(TutorialHC.Instance);
        Assert.Equal("Ok", PlayerPrefs.GetString("Tutorial41"));
        Assert.Equal(9, GameSetting.Current_Coins);   // the fish's 6 and a happy customer's 3 tip

        // Then, each round: a fish on, taken cooked, the first waiting customer served, a seated one's payment taken.
        for (int round = 0; round < 4; round++)
        {
            Run("tap ItemClick@POINT1.StartMoveCharacter 0");
            Host.Wait(9);
            Run("tap ItemClick@POINT2.StartMoveCharacter 0");
            Run("tap StatusObject.SelectStatus");
            Host.Wait(5);
            Run("tap ClickCoin@BubblePayment.ClickBubbleCoins");
        }
        // 16 seconds for the last payments to land and the level to end.
        Host.Wait(16);

        Assert.True(Show<bool>("GameWin.isActiveAndEnabled"));
        Assert.True(GameSetting.Current_Coins >= GameSetting.STAR3);
        // Winning 41 opens 42.
        Assert.Equal(42, PlayerPrefs.GetInt("Levels"));
        Assert.Equal(3, PlayerPrefs.GetInt("numberStar41"));
        Assert.DoesNotContain(Errors, e => e.StartsWith("Exception"));
    }

    [Fact]
    public void ADrinkFromTheJuiceMachineIsServedWithTheDishAndPaid()
    {
        StartAtMap(43);
        PlayLevel(43);
        Host.Wait(12);
        // The tutorial's fish with vegetables, to the first customer at the bar.
        foreach (var (point, wait) in new[] { ("POINT1", 9), ("POINT2", 3), ("POINT3", 3), ("BAR1", 3) })
        {
            Run("tap ItemClick@" + point + ".StartMoveCharacter 1");
            Host.Wait(wait);
        }
        Assert.Equal("Ok", PlayerPrefs.GetString("Tutorial43"));
        // All three cups are ready before any drink is served.
        Assert.Equal(new[] { 1, 1, 1 }, Show<int[]>("ItemClick@COFFEE._clock.LstCoffee"));   // filled from the start

        // The next customer orders a lobster and a drink: both served, paid.
        Host.Wait(6);
        Assert.Equal(new[] { 5, 1 }, Show<System.Collections.Generic.List<int>>("GameSetting.LstCustomerCreate.0.ProductID"));
        int coins = GameSetting.Current_Coins;
        Run("tap ItemClick@POINT5.StartMoveCharacter 3");
        Host.Wait(11);
        Run("tap ItemClick@POINT6.StartMoveCharacter 3");
        Run("tap ItemClick@COFFEE.StartMoveCharacter 1");
        Host.Wait(4);
        Run("tap GameSetting.LstCustomerCreate.0.StatusObj.SelectStatus");
        Host.Wait(5);
        // 6 each for the lobster and the drink, plus a tip of 1 to 3.
        Assert.InRange(GameSetting.Current_Coins, coins + 6 + 6 + 1, coins + 6 + 6 + 3);   // lobster, drink and the tip
        // One cup is used; the values are sorted because the order of the slots is not checked.
        Assert.Equal(new[] { 0, 1, 1 }, Show<int[]>("ItemClick@COFFEE._clock.LstCoffee").OrderBy(c => c));
        Assert.DoesNotContain(Errors, e => e.StartsWith("Exception"));
    }
}
