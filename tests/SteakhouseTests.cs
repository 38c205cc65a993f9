// J5: a Steakhouse level played from the map: customers come and order steak, the chef cooks and serves it, they pay, the win is saved.
using UnityEngine;
using Xunit;

public class SteakhouseTests : GameTest
{
    [Fact]
    public void Level81FromTheMapIsPlayedByCookingAndServingSteakToItsSavedWin()
    {
        PlayerPrefs.SetString("Tutorial81", "Ok");
        StartAtMap(81);
        PlayLevel(81);
        Host.Wait(4);
        Assert.Equal(5, Scene);
        Assert.Equal(3, GameSetting.IDRestaurant);

        // A steak in the oven; then, each round: take the cooked steak, put the next one in, add asparagus, serve at a bar.
        Run("tap ItemClick@POINT1.StartMoveCharacter 1");
        Host.Wait(10);
        Assert.Equal(new[] { 2 }, Show<System.Collections.Generic.List<int>>("CustomerObject.ProductID"));   // at the bar: steak with asparagus
        foreach (var bar in new[] { "BAR1", "BAR2" })
        {
            Run("tap ItemClick@PAN1.StartMoveCharacter 1");
            Run("tap ItemClick@POINT1.StartMoveCharacter 1");
            Run("tap ItemClick@POINT2.StartMoveCharacter 1");
            Run("tap ItemClick@" + bar + ".StartMoveCharacter 1");
            Host.Wait(8);
            if (bar == "BAR1") Assert.Equal(15, GameSetting.Current_Coins);   // steak 6, asparagus 6, a happy customer's 3 tip
        }
        Assert.Equal("30/15", Show<UnityEngine.UI.Text>("TopBar.txtCoins").text);

        Host.Wait(40);   // the others run out of patience and leave: the level ends on its coins
        Assert.True(Show<bool>("GameWin.isActiveAndEnabled"));
        Assert.Equal(82, PlayerPrefs.GetInt("Levels"));
        Assert.Equal(3, PlayerPrefs.GetInt("numberStar81"));
        Assert.Empty(Errors);
    }
}
