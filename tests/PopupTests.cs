// The small popups open with their data and their buttons do their work; the library calls the jobs rest on.
using System;
using System.IO;
using System.Linq;
using GamePlayer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PopupTests : GameTest
{
    [Fact]
    public void ThanksRewardIsGivenOnceAndANewerVersionShowsTheUpdatePopup()
    {
        PlayerPrefs.SetInt("FirstInteraction", 1);
        PlayerPrefs.SetInt("Levels", 1);
        // "0" differs from Application.version, so the thanks popup shows.
        PlayerPrefs.SetString("ThanksVersion", "0");
        Host.Start();
        Host.Wait(5);
        Assert.Equal("500", Show<Text>("ThanksUpdate.numberReward").text);
        int coins = GameConstan.GetCoin();
        Run("tap ThanksUpdate.RewardThanks");
        Host.Wait(5);
        Assert.Equal(coins + 500, GameConstan.GetCoin());
        // Claiming stores the current version, so the popup is not shown again.
        Assert.Equal(Application.version, PlayerPrefs.GetString("ThanksVersion"));
        Assert.Equal(2, Scene);

        // Setting version 2.0 and state ON in the game database's Version table makes the next
        // start find a newer version.
        using (var db = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + Path.Combine(Host.DataPath, GameConstan.dataName)))
        {
            db.Open();
            var update = db.CreateCommand();
            update.CommandText = "UPDATE Version SET Version = '2.0', State = 'ON'";
            update.ExecuteNonQuery();
        }
        new GameHost(Host.DataPath).Start();
        Host.Wait(5);
        // The update popup holds the game at scene 0 and takes the place of the thanks popup.
        Assert.Equal(0, Scene);
        Assert.Equal("New version", Show<Text>("CheckNewVersion.Title").text);
        Assert.Null(UnityEngine.Object.FindObjectOfType<ThanksUpdate>());
        Run("tap CheckNewVersion.OnClick");
        // The host logs the store link opened as "OpenURL" followed by the address.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.belronex.CookingStarChef", Log);
        // Offline, the same tap shows the no-internet popup instead.
        RunOffline("tap CheckNewVersion.OnClick");
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<UINoInternetHandle>());
        Run("tap CheckNewVersion.ClickLater");
        Host.Wait(5);
        Assert.Equal(2, Scene);
        Assert.Empty(Errors);
    }

    [Fact]
    public void RateAfterAWinThenMoreGamesRandomFoodAndRestaurantInfoOnTheMap()
    {
        StartAtLevel1();
        // One below Rate_Num, so this win brings the count to it and the rate popup shows.
        GameSetting._showRate = GameSetting.Rate_Num - 1;
        Run("tap GamePlay.TestButton 1");
        Host.Wait(5);
        Run("tap GameWin.btnGameWin");
        Host.Wait(1);
        Assert.True(Show<bool>("RateScript.isActiveAndEnabled"));
        Run("tap RateScript.Rate");
        Host.Wait(6);
        // Rating stores "OK".
        Assert.Equal("OK", PlayerPrefs.GetString("Rate"));
        Assert.Equal(2, Scene);

        var food = UnityEngine.Object.FindObjectOfType<UIRandomFoodHandle>();
        Assert.True(food.panel0.activeSelf);
        Assert.NotNull(food.imgIcon.sprite);

        Run("tap TopBarMap.ShowMorgame");
        Host.Wait(1);
        var games = UnityEngine.Object.FindObjectsOfType<AppItem>();
        Assert.Equal(new[] { "Cooking Star Chef", "Cafe Story" }, games.Select(g => g.GetComponentInChildren<Text>().text).TakeLast(2));
        // Null is passed as the event data; these click handlers run without it.
        games.Last().GetComponentInChildren<Button>().OnPointerClick(null);
        Assert.Contains("OpenURL http://links.example/google-play/2", Log);
        Run("tap MorgameManage.HideMoregame");
        Host.Wait(1);
        Assert.Null(UnityEngine.Object.FindObjectOfType<MorgameManage>());

        UIMapHandle.Instance.btnUpgradeSeafood.OnPointerClick(null);
        Host.Wait(1);
        Assert.Equal("Unlock at level 41", Show<Text>("UIRestaurantInfo.txtContent").text);
        Show<Button>("UIRestaurantInfo.btnOK").OnPointerClick(null);
        Host.Wait(1);
        Assert.Null(UnityEngine.Object.FindObjectOfType<UIRestaurantInfo>());
        Assert.Empty(Errors);
    }

    [Fact]
    public void LibraryCallsKeepLongPrefsJsonArraysAndTheirLimits()
    {
        // 5000000000 is above int.MaxValue (2147483647), so it needs the 64-bit call.
        PlayerPrefsX.SetInt64("TimeBig", 5000000000L);
        Assert.Equal(5000000000L, PlayerPrefsX.GetInt64("TimeBig", 0));
        // A missing key returns the default given, 7.
        Assert.Equal(7L, PlayerPrefsX.GetInt64("TimeNone", 7));
        string json = JsonHelper.ToJson(new[] { new ModelGiftCode { code = "A", amountGem = 5 }, new ModelGiftCode { code = "B" } });
        Assert.Equal(new[] { "A", "B" }, JsonHelper.FromJson<ModelGiftCode>(json).Select(m => m.code));
        GameConstan.setNumberMission(2);
        // The negative value leaves the 2 set before.
        GameConstan.setNumberMission(-3);
        Assert.Equal(2, GameConstan.getNumberMission());
        PlayerPrefs.SetInt("Levels", 130);
        // 130 levels reached reads back as 120.
        Assert.Equal(120, GameSupport.GameData.OnGetLevel());

        var text = new GameObject("Count").AddComponent<Text>();
        // Counts from 0 to 10 over 1 second with a "+" prefix; the 2-second wait outlasts it.
        GameSupport.GameSupportUI.OnPlayCountEffect(0, 10, 1, text, "+");
        Host.Wait(2);
        Assert.Equal("+10", text.text);
        var trigger = new GameObject("Trigger").AddComponent<UnityEngine.EventSystems.EventTrigger>();
        GameSupport.GameSupportUI.OnInitButton(trigger, () => { });
        // The second call must not add a second entry.
        GameSupport.GameSupportUI.OnInitButton(trigger, () => { });
        Assert.Single(trigger.triggers);
    }
}
