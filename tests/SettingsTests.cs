// Gift codes from the map's settings, the sound and notification switches, the notifications on leaving.
using System;
using System.IO;
using Assets.SimpleAndroidNotifications;
using GamePlayer;
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
    /// <summary>
    /// Opens the settings panel from the map's top bar; the one-second wait lets the panel open
    /// before a test reads its buttons.
    /// </summary>
    void OpenSettingsOnTheMap()
    {
        StartAtMap();
        Run("tap TopBarMap.ShowSetting");
        Host.Wait(1);
    }

    // The settings' gift button (shown while a code for this device is unused) opens the gift-code popup.
    UIGiftCodeHandle OpenGiftCode()
    {
        Assert.True(SettingControler.Instance.btnGiftCode.gameObject.activeSelf);
        SettingControler.Instance.btnGiftCode.OnPointerClick(null);
        Host.Wait(1);
        return UIGiftCodeHandle.Instance;
    }

    /// <summary>
    /// Sets the field's text directly and clicks with no event data; the three-second wait gives
    /// the claim time to answer.
    /// </summary>
    void Claim(UIGiftCodeHandle gift, string code)
    {
        gift.inputField.text = code;
        gift.btnClaim.OnPointerClick(null);
        Host.Wait(3);
    }

    [Fact]
    public void KnownGiftCodeGivesItsCoinsOnce()
    {
        OpenSettingsOnTheMap();
        int coins = GameConstan.GetCoin();
        var gift = OpenGiftCode();
        Claim(gift, "CHEFCOINS500");
        Assert.Equal(coins + 500, GameConstan.GetCoin());
        Assert.Equal("+500", gift.transform.Find("txtNumCoinIAP").GetComponent<UnityEngine.UI.Text>().text);
        // A used code is saved as "state": 1 in cloud.json under the data path, which is what
        // keeps a second claim from paying.
        Assert.Contains("\"state\": 1", File.ReadAllText(Path.Combine(Host.DataPath, "cloud.json")));
        // The same code again shows the imgX notice and leaves the coins at coins + 500.
        Claim(gift, "CHEFCOINS500");
        Assert.True(gift.imgX.gameObject.activeSelf);
        Assert.Equal(coins + 500, GameConstan.GetCoin());
        Assert.Empty(Errors);
    }

    [Fact]
    public void EmptyOrUnknownCodeShowsTheNoticeAndOfflineTheNoInternetPopup()
    {
        OpenSettingsOnTheMap();
        int gems = GameConstan.GetGem();
        var gift = OpenGiftCode();
        Claim(gift, "");
        Assert.True(gift.imgX.gameObject.activeSelf);
        Assert.False(gift.imgBGLoading.gameObject.activeSelf);
        // Hidden again so the next check sees imgX shown by the unknown code, not left over from
        // the empty one.
        gift.imgX.gameObject.SetActive(false);
        Claim(gift, "NOSUCHCODE");
        Assert.True(gift.imgX.gameObject.activeSelf);
        // GAME_OFFLINE is set only around this claim; the finally clears it even if the claim
        // throws, so later tests run online.
        Environment.SetEnvironmentVariable("GAME_OFFLINE", "1");
        try { Claim(gift, "CHEFGEMS0050"); }
        finally { Environment.SetEnvironmentVariable("GAME_OFFLINE", null); }
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<UINoInternetHandle>());
        // The offline claim grants nothing: gems stay as read before it.
        Assert.Equal(gems, GameConstan.GetGem());
        Assert.Empty(Errors);
    }

    [Fact]
    public void SwitchesAreSavedObeyedAndKeptAfterARestart()
    {
        OpenSettingsOnTheMap();
        Run("tap SettingControler.SettingSound");
        Run("tap SettingControler.SettingMusic");
        Run("tap SettingControler.SettingNotifi");
        Assert.True(AudioManage.instance._sound.mute);
        AudioManage.instance.ManageSound.GetFloat("MusicVol", out float music);
        // -80 is the AudioMixer's floor in decibels, where switched-off music sits.
        Assert.Equal(-80, music);
        Assert.Equal(0, PlayerPrefs.GetInt("OpenNotifi"));
        Assert.Contains("OneSignal tag: User=OFF", Log);
        Run("tap SettingControler.RateUs");
        Run("tap SettingControler.SendEmail");
        Run("tap SettingControler.LogoutFB");
        Assert.Contains("OpenURL http://onelink.to/example_app", Log);
        Assert.Contains(Log, l => l.StartsWith("OpenURL mailto:support@studio.example"));
        Assert.Contains("OpenURL https://www.facebook.com/ExampleStudioPage", Log);
        Assert.Empty(Errors);

        // A new host on the same data path acts as a restart: only what was saved can keep the
        // sound and music off.
        new GameHost(Host.DataPath).Start();
        Host.Wait(5);
        Assert.Equal(2, Scene);
        Assert.True(AudioManage.instance._sound.mute);
        AudioManage.instance.ManageSound.GetFloat("MusicVol", out music);
        Assert.Equal(-80, music);
    }

    [Fact]
    public void LeavingSchedulesTheComeBackNotificationsAndReturningCancelsThem()
    {
        OpenSettingsOnTheMap();
        Run("tap EngineHost.Pause true");
        // Pausing schedules seven notifications; the first is one TimeSpan day ("1.00:00:00")
        // away.
        Assert.Equal(7, NotificationManager.Scheduled.Count);
        Assert.Contains("Notification scheduled: Cooking Idol in 1.00:00:00", Log);
        // Resuming cancels all seven, leaving the scheduled list empty.
        Run("tap EngineHost.Pause false");
        Assert.Empty(NotificationManager.Scheduled);
        Assert.Contains("Notifications cancelled: 7", Log);
        Assert.Empty(Errors);
    }
}
