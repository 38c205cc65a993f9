// A Steakhouse level played from the map, its tutorial first: customers come and order steak, the chef cooks and serves it, they pay, the win is saved.
using UnityEngine;
using Xunit;

public class SteakhouseTests : GameTest
{
    [Fact]
    public void Level81FromTheMapIsPlayedByCookingAndServingSteakToItsSavedWin()
    {
        StartAtMap(81);
        PlayLevel(81);
        Host.Wait(12);
        Assert.Equal(5, Scene);
        Assert.Equal(3, GameSetting.IDRestaurant);

        // The tutorial, whose steps the chef's moves show: a steak in the oven, taken cooked (the next one put in), asparagus
        // added, served at the bar where the first customer waits.
        Assert.Equal(2, TutorialHC.CurrentStep);
        Run("tap ItemClick@POINT1.StartMoveCharacter 1");
        Host.Wait(10);
        // Moving the chef to POINT1 takes the tutorial from step 2 to step 3.
        Assert.Equal(3, TutorialHC.CurrentStep);
        Assert.Equal(new[] { 2 }, Show<System.Collections.Generic.List<int>>("CustomerObject.ProductID"));   // steak with asparagus
        foreach (var point in new[] { "PAN1", "POINT1", "POINT2", "BAR1" }) Run("tap ItemClick@" + point + ".StartMoveCharacter 1");
        Host.Wait(8);
        Assert.Equal("Ok", PlayerPrefs.GetString("Tutorial81"));
        Assert.Equal(15, GameSetting.Current_Coins);   // steak 6, asparagus 6, a happy customer's 3 tip

        // The next customer: the next steak with asparagus, served by a tap on the customer.
        Run("tap ItemClick@PAN1.StartMoveCharacter 1");
        Run("tap ItemClick@POINT2.StartMoveCharacter 1");
        Host.Wait(4);
        Run("tap StatusObject.SelectStatus");
        Host.Wait(8);
        // Each served customer pays 15, so the second makes 15 + 15 = 30.
        Assert.Equal("30/15", Show<UnityEngine.UI.Text>("TopBar.txtCoins").text);

        Host.Wait(40);   // the others run out of patience and leave: the level ends on its coins
        Assert.True(Show<bool>("GameWin.isActiveAndEnabled"));
        // Winning level 81 unlocks 82; the coins earned give three stars.
        Assert.Equal(82, PlayerPrefs.GetInt("Levels"));
        Assert.Equal(3, PlayerPrefs.GetInt("numberStar81"));
        Assert.Empty(Errors);
    }
}
