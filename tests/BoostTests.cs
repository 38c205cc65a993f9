// A boost is bought, chosen before a level and used in it; out of time in a level, more is bought with gems
// (or, short of gems, the shop opens); hearts: the last one spent, a level is refused until the timer gives one back.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BoostTests : GameTest
{
    [Fact]
    public void BoostBoughtInTheShopIsChosenForALevelAndUsedInIt()
    {
        // 20 gems: buying one boost leaves 15, so it costs 5.
        PlayerPrefs.SetInt("PlayerGems1", 20);
        PlayerPrefs.SetInt("TutorialHC", 1);
        StartAtMap(5);   // levels 3 and 5 open the no-fire boost and the Cook Doubler: level 5's screen gives three of each
        Run("tap LevelScreen.Closed");
        Run("tap TopBarMap.BuyBosster");
        Host.Wait(1);
        Run("tap BuyBosster.ClickBuyBoost 0");
        // The 3 given by level 5's screen and the 3 bought make 6.
        Assert.Equal("6", Show<Text[]>("BuyBosster.txtNumBosst")[0].text);
        Assert.Equal(15, GameConstan.GetGem());

        Run("tap ShopController.Close");
        Host.Wait(1);
        Run("tap DragSelectLevel@Level5.ClickButton");
        Host.Wait(1);
        Run("tap LevelScreen.UsingBosster1");
        Run("tap LevelScreen.UsingBosster2");
        // Choosing the boost for the level takes one off the count shown: 6 becomes 5.
        Assert.Equal("5", Show<Text[]>("LevelScreen.txtNumBosster")[0].text);
        Run("tap LevelScreen.ClickButton");
        Host.Wait(6);
        Assert.Equal(3, Scene);
        // The stored count matches the screen once the level has loaded.
        Assert.Equal(5, PlayerPrefs.GetInt("BossterNofire"));
        Assert.True(ManageFood.Instance.imgNofireBurger.gameObject.activeSelf);   // the pans won't burn
        Run("tap ProductObject@DISKMEAT.StartMoveCharacter 3");
        Host.Wait(2);
        Assert.True(Show<bool>("ClockManage.isComplete"));   // the patty is cooked as it is put on the pan

        Run("tap BoostGameplay.UsingBoost3");   // fast cooking, from the level's boost bar
        // One use from the level's bar leaves 2.
        Assert.Equal(2, GameSupport.GameData.boostFastCook);
        Assert.Equal(0.5f, Common.TimeCookBurger);
        Assert.Empty(Errors);
    }

    // Burger level 2, played against the clock (its tutorial closed first), with no +30 s boost left: its minute runs out.
    void RunOutOfTime(int gems)
    {
        PlayerPrefs.SetInt("TutorialHC", 1);
        // With no +30 s boost left, running out of time opens the offer to buy time instead.
        PlayerPrefs.SetInt("Booster30s", 0);
        PlayerPrefs.SetInt("PlayerGems1", gems);
        StartAtMap(2);
        PlayLevel(2);
        Host.Wait(4);
        Run("tap TutorialHC.DestroyTutorial3");   // the timer's tutorial, its OK
        // 70 seconds outlasts the level's minute, so the clock reaches 0:00.
        Host.Wait(70);
        Assert.Equal(3, Scene);
        Assert.Equal("0:00", Show<Text>("TopBar.txtCUS_NUM").text);
        Assert.Equal("Want 30 more seconds?", Show<Text>("NeedBuyTimes.txtContent").text);
    }

    [Fact]
    public void OutOfTimeMoreTimeIsBoughtWithGems()
    {
        RunOutOfTime(10);
        Run("tap NeedBuyTimes.btnBuy1");
        Host.Wait(1);
        // 10 gems less 2 for the extra time leaves 8.
        Assert.Equal(8, GameConstan.GetGem());
        Assert.Null(UnityEngine.Object.FindObjectOfType<NeedBuyTimes>());
        // 28 to 30, not exactly 30: the bought seconds start counting down as soon as play
        // resumes.
        Assert.InRange(Show<int>("GameSetting.CUS_NUM"), 28, 30);
        Assert.StartsWith("0:", Show<Text>("TopBar.txtCUS_NUM").text);
        // The offer stopped time; buying must start it again.
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Errors);
    }

    [Fact]
    public void ShortOfGemsTheShopOpensAndNoTimeIsGiven()
    {
        // 1 gem is less than the 2 the time costs.
        RunOutOfTime(1);
        Run("tap NeedBuyTimes.btnBuy1");
        Host.Wait(1);
        Assert.True(Show<GameObject>("ShopController.tabGem").activeSelf);
        Assert.Equal(1, GameConstan.GetGem());
        // Nothing is spent and the clock stays at 0.
        Assert.Equal(0, Show<int>("GameSetting.CUS_NUM"));

        Run("tap ShopController.Close");   // back to the offer
        Host.Wait(1);
        // Closing the shop leaves the offer open, so time can still be bought after buying gems.
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<NeedBuyTimes>());
    }

    // Seafood level 71, the database's level of type 9 (coins, nothing thrown away): a drink thrown in the bin opens the
    // second chance, one of the player's spent to go on with the level; thrown again, the level is lost.
    [Fact]
    public void TrashingInANoRecycleLevelOpensTheSecondChanceAndAfterItTheLevelIsLost()
    {
        StartAtMap(71);
        PlayLevel(71);
        Host.Wait(12);
        // The second chance depends on this level type; the test means nothing on a level of
        // another type.
        Assert.Equal(9, GameSetting.Type_Level);
        void Trash()
        {
            Run("tap ItemClick@COFFEE.StartMoveCharacter 1");
            Host.Wait(3);
            Run("tap ItemClick@RECYCLE.StartMoveCharacter 1");
            Host.Wait(4);
        }
        Trash();
        Assert.Equal("You trashed something!", Show<Text>("UIChanceHandle.txtTitle").text);
        Assert.Equal("Use 2nd chance.", Show<Text>("UIChanceHandle.txtContent").text);
        // Time stands still while the chance is offered.
        Assert.Equal(0f, Time.timeScale);
        int chances = GameSupport.GameData.boost2ndChance;
        Run("tap UIChanceHandle.btnOK");
        Host.Wait(2);
        Assert.Equal(chances - 1, GameSupport.GameData.boost2ndChance);
        Assert.Equal(1f, Time.timeScale);
        // The bin flag is off again after the chance, so the second throw below is what loses the
        // level.
        Assert.False(GameSetting.isItemRecebin);

        Trash();
        Assert.True(Show<bool>("GameLost.isActiveAndEnabled"));
        // Only exceptions fail this test; the player's own error lines are not checked here.
        Assert.DoesNotContain(Errors, e => e.StartsWith("Exception"));
    }

    [Fact]
    public void WithoutHeartsALevelIsRefusedUntilTheTimerGivesOneBack()
    {
        PlayerPrefs.SetInt("PlayerHeart", 1);   // four spent: the first half hour runs
        // TimeHeartBar at now starts the heart timer from this moment.
        PlayerPrefs.SetString("TimeHeartBar", DateTime.Now.ToString());
        PlayerPrefs.SetInt("TutorialHC", 1);
        StartAtMap();
        Run("tap LevelScreen.ClickButton");
        Host.Wait(5);
        Run("tap TopBar.PauseGame");
        Run("tap PauseGameControll.ClickBackMap");
        Host.Wait(1);
        Run("tap PopupPause@WarningBack.btnYes");   // leaving the level spends the last heart
        Host.Wait(5);
        Assert.Equal(2, Scene);
        Assert.Equal("0", Show<Text>("TopBarMap.txtHeart").text);

        Run("tap DragSelectLevel@Level1.ClickButton");
        Host.Wait(1);
        // With no hearts the level screen stays shut and the heart popup opens in its place.
        Assert.False(LevelScreen.Instance.gameObject.activeSelf);
        Assert.True(Show<GameObject>("TopBarMap.PopupHeart").activeSelf);
        Assert.True(Show<Button>("TopBarMap.btnBuy").gameObject.activeSelf);        // for gems
        Assert.True(Show<Button>("TopBarMap.btnWatchAds").gameObject.activeSelf);   // or a video
        RunOffline("tap PopupHeart.WatchAdsHeart");   // offline, the video shows the no-internet popup
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<UINoInternetHandle>());

        PlayerPrefs.SetString("TimeHeartBar", DateTime.Now.AddMinutes(-31).ToString());   // half an hour away
        // Pausing and resuming makes the game recount hearts from TimeHeartBar; without it the
        // text stays at 0.
        EngineHost.Pause(true);
        EngineHost.Pause(false);
        Assert.Equal("1", Show<Text>("TopBarMap.txtHeart").text);
        PlayerPrefs.SetString("TimeHeartBar", DateTime.Now.AddMinutes(-62).ToString());   // another half hour: one more, not all
        // 62 minutes is two half hours: 2 hearts.
        EngineHost.Pause(true);
        EngineHost.Pause(false);
        Assert.Equal("2", Show<Text>("TopBarMap.txtHeart").text);
        Run("tap PopupHeart.btnClose");
        Host.Wait(1);
        Run("tap DragSelectLevel@Level1.ClickButton");
        Host.Wait(1);
        // With a heart back, the same level's button opens its screen.
        Assert.True(LevelScreen.Instance.gameObject.activeSelf);
        Assert.Empty(Errors);
    }

    [Fact]
    public void TheHeartTimerRunsWhenTheVideoWaitEndedYesterday()
    {
        PlayerPrefs.SetInt("PlayerHeart", 4);
        PlayerPrefs.SetString("TimeHeartBar", DateTime.Now.ToString());
        PlayerPrefs.SetString("WatchAds", DateTime.Now.AddDays(-1).ToString());   // five videos watched yesterday
        StartAtMap();
        // The wait ended yesterday, so the video button is usable again.
        Assert.True(Show<Button>("TopBarMap.btnVideo").enabled);
        string shown = Show<Text>("TopBarMap.txtTimeHeart").text;
        Host.Wait(2);
        // The text changes within 2 seconds, so the timer is running.
        Assert.NotEqual(shown, Show<Text>("TopBarMap.txtTimeHeart").text);
        Assert.Empty(Errors);
    }
}
