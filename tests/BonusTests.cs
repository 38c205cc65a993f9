// The daily bonus, the achievements and the reward videos, from the map.
using System;
using UnityEngine;
using Xunit;

public class BonusTests : GameTest
{
    // A later start, past the map's tutorial: the game opens the map and checks the daily bonus.
    void StartAtTheMap()
    {
        // Set before StartAtMap, which starts the host; a key set after the start would not be
        // read on this start.
        PlayerPrefs.SetInt("TutorialMap", 1);
        StartAtMap();
    }

    bool Active(string name) => GameObject.Find(name) != null;

    [Fact]
    public void DailyBonusIsClaimedOnItsDayAndNotShownAgainThatDay()
    {
        StartAtTheMap();
        Assert.True(Active("DailyBonus"));
        Assert.Equal(1, Show<int>("DailyBonus.CurDay"));
        int coins = GameConstan.GetCoin(), gems = GameConstan.GetGem();

        // Day 2's claim is tapped on day 1 and must pay nothing: no OK button appears, so only the
        // current day can be claimed.
        Run("tap DailyBonus.ClaimButton 2");
        Host.Wait(3);
        Assert.False(Active("btnOK"));
        Run("tap DailyBonus.ClaimButton 1");
        Host.Wait(3);
        Assert.True(Active("btnOK"));
        Run("tap DailyBonus.Close");
        Host.Wait(1);
        // Day 1 pays 100 coins and 1 gem.
        Assert.Equal(coins + 100, GameConstan.GetCoin());
        Assert.Equal(gems + 1, GameConstan.GetGem());
        // The claimed day is stored, so the restart on the same day below must not reopen the
        // popup.
        Assert.Equal(1, PlayerPrefs.GetInt("DailyBonus"));
        Assert.False(Active("DailyBonus"));

        StartAtTheMap();
        Assert.False(Active("DailyBonus"));

        // Moving the last login back a day is what advances the bonus to day 2.
        PlayerPrefs.SetString("TimeLogin", DateTime.Now.AddDays(-1).ToString());
        StartAtTheMap();
        Assert.Equal(2, Show<int>("DailyBonus.CurDay"));
        Assert.Empty(Errors);
    }

    [Fact]
    public void PlayingFillsAnAchievementWhoseGemsAreClaimedOnce()
    {
        Host.Start();
        Host.Wait(5);
        Assert.Equal(3, Scene);
        Run("tap TopBar.PauseGame");
        Host.Wait(1);
        Run("tap PauseGameControll.BackWorldMap");
        Host.Wait(6);
        Assert.Equal(2, Scene);
        var item = UnityEngine.Object.FindObjectOfType<AchievementItem>();
        Assert.Equal(AchievementType.Type7, item.archivnetType);
        Assert.Equal("1/1", item.txtProcess.text);
        Assert.True(item.btnClaim.gameObject.activeSelf);
        int gems = GameConstan.GetGem();

        Run("tap AchievementItem.ClickBtnClaim");
        // The second tap must pay nothing: the gems rise by 5 once, and the achievement moves on
        // to its next goal of 7.
        Run("tap AchievementItem.ClickBtnClaim");
        Host.Wait(2);
        Assert.Equal(gems + 5, GameConstan.GetGem());
        Assert.Equal(1, PlayerPrefs.GetInt("LevelDoneType7"));
        Assert.Equal("1/7", item.txtProcess.text);
        Assert.False(item.btnClaim.gameObject.activeSelf);
        Assert.Empty(Errors);
    }

    [Fact]
    public void AWatchedVideoGivesGemsAndOfflineTheWarningShowsInstead()
    {
        StartAtTheMap();
        int gems = GameConstan.GetGem();
        Run("tap TopBarMap.ShowVideoAds");
        Host.Wait(2);
        Assert.Equal(gems + 2, GameConstan.GetGem());
        Assert.Equal(1, PlayerPrefs.GetInt("CountWatchAds"));

        // Cleared in finally, so a failing tap cannot leave later tests offline.
        Environment.SetEnvironmentVariable("GAME_OFFLINE", "1");
        try
        {
            Run("tap TopBarMap.ShowVideoAds");
            Host.Wait(2);
        }
        finally { Environment.SetEnvironmentVariable("GAME_OFFLINE", null); }
        Assert.True(Active("UINoInternet(Clone)"));
        // Offline, neither the gems nor the watch count move.
        Assert.Equal(gems + 2, GameConstan.GetGem());
        Assert.Equal(1, PlayerPrefs.GetInt("CountWatchAds"));
        Assert.Empty(Errors);
    }

    [Fact]
    public void AtTheDaysLimitTheWarningSaysComeBackTomorrow()
    {
        // Today's date with the shop's count at 5 puts the shop video at its limit for the day, so
        // the warning replaces the reward.
        PlayerPrefs.SetString("DayWatchAds", DateTime.Now.ToString());
        PlayerPrefs.SetInt("CountWatchAdsShop", 5);
        StartAtTheMap();
        Run("tap TopBarMap.BuyCoins");
        Run("tap ShopController.WatchVideo");
        Assert.Equal("Come back tomorrow to collect more rewards.", Show<UnityEngine.UI.Text>("WarningAds.txtContinue").text);
        Assert.True(Active("btnOK"));
        Assert.False(Active("btnCoins"));
    }
}
