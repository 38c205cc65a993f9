// J4: a Seafood level played from the map: customers come and order fish, the chef cooks and serves it, they pay, the win is saved.
using UnityEngine;
using Xunit;

public class SeafoodTests : GameTest
{
    [Fact]
    public void Level41FromTheMapIsPlayedByCookingAndServingFishToItsSavedWin()
    {
        PlayerPrefs.SetString("Tutorial41", "Ok");
        StartAtMap(41);
        PlayLevel(41);
        Host.Wait(4);
        Assert.Equal(4, Scene);
        Assert.Equal(2, GameSetting.IDRestaurant);

        // Fish on the pan; then, each round: take the cooked fish, put the next one on, serve the first waiting customer,
        // take a seated customer's payment.
        Run("tap ItemClick@POINT1.StartMoveCharacter 0");
        Host.Wait(10);
        for (int round = 0; round < 5; round++)
        {
            Run("tap ItemClick@POINT2.StartMoveCharacter 0");
            Run("tap ItemClick@POINT1.StartMoveCharacter 0");
            Run("tap StatusObject.SelectStatus");
            Host.Wait(5);
            Run("tap ClickCoin@BubblePayment.ClickBubbleCoins");
            if (round == 0) Assert.Equal(9, GameSetting.Current_Coins);   // the fish's 6 and a happy customer's 3 tip
            Host.Wait(4);
        }
        Host.Wait(4);
        Run("tap ClickCoin@BubblePayment.ClickBubbleCoins");
        Host.Wait(12);

        Assert.True(Show<bool>("GameWin.isActiveAndEnabled"));
        Assert.True(GameSetting.Current_Coins >= GameSetting.STAR3);
        Assert.Equal(42, PlayerPrefs.GetInt("Levels"));
        Assert.Equal(3, PlayerPrefs.GetInt("numberStar41"));
        Assert.DoesNotContain(Errors, e => e.StartsWith("Exception"));
    }
}
