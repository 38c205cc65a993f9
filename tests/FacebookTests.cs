// Signing in to Facebook on the map, the score a won level posts, the level's leaderboard of friends, asking friends for hearts.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class FacebookTests : GameTest
{
    /// <summary>
    /// The text of every row of type T in the scene, in the order FindObjectsOfType returns them.
    /// </summary>
    string[] Rows<T>(System.Func<T, string> text) where T : Component => Object.FindObjectsOfType<T>().Select(text).ToArray();

    [Fact]
    public void SignedInWinnerSeesLevelLeaderboardWithNewScoreInPlace()
    {
        StartAtMap();
        var login = Show<FacebookManager>("FacebookManager.instance").btnFB;
        Assert.True(login.activeSelf);
        Run("tap FacebookManager.InitFB");
        // Signing in hides the login button and takes the local player's name.
        Assert.False(login.activeSelf);
        Assert.Equal("Local Player", GameSetting.userName);

        Run("tap LevelScreen.ClickButton");
        Host.Wait(5);
        Assert.Equal(3, Scene);
        // TestButton 1 wins the level; the score saved is STAR3.
        Run("tap GamePlay.TestButton 1");
        Host.Wait(5);
        Run("tap GameWin.PostScore");
        Host.Wait(1);
        int score = PlayerPrefs.GetInt("HightScore_Level1");
        Assert.Equal(GameSetting.STAR3, score);
        // Posts are written to facebook.json in the data folder, with the level first, then the
        // score.
        Assert.Contains("\"scores\":\"level1:" + score + ":", File.ReadAllText(Path.Combine(Host.DataPath, "facebook.json")));

        Run("tap GameWin.btnGameWin");
        Host.Wait(5);
        Assert.Equal(2, Scene);
        Run("tap DragSelectLevel.ClickButton");
        Run("tap FacebookSettingsEditor.getMeInfo");
        Host.Wait(3);
        // The player's row falls into rank order among the friends' scores; only the first word of
        // each name is compared.
        Assert.Equal(new[] { "1 Cleo 200", "2 Anna 150", "3 Ben 90", "4 Local " + score },
            Rows<ItemLeader>(r => r.txtRank.text + " " + r.txtName.text.Split(' ')[0] + " " + r.txtScore.text));

        // Level 2's score is posted too; on a later start both levels' leaderboards hold the player.
        Run("tap LevelScreen.Closed");
        Host.Wait(1);
        PlayLevel(2);
        Host.Wait(5);
        Run("tap GamePlay.TestButton 1");
        Host.Wait(5);
        Run("tap GameWin.PostScore");
        Host.Wait(1);
        // A new host on the same data folder is a later start with the saved prefs and files.
        new GamePlayer.GameHost(Host.DataPath).Start();
        Host.Wait(6);
        foreach (int level in new[] { 1, 2 })
        {
            Run("tap DragSelectLevel@Level" + level + ".ClickButton");
            Run("tap FacebookSettingsEditor.getMeInfo");
            Host.Wait(3);
            Assert.Contains("Local Player " + PlayerPrefs.GetInt("HightScore_Level" + level), Rows<ItemLeader>(r => r.txtName.text + " " + r.txtScore.text));
            Run("tap LevelScreen.Closed");
            Host.Wait(1);
        }
        Assert.Empty(Errors);
    }

    [Fact]
    public void PostingAScoreWhileSignedOutSignsInFirst()
    {
        StartAtMap();
        Run("tap LevelScreen.ClickButton");
        Host.Wait(5);
        Run("tap GamePlay.TestButton 1");
        Host.Wait(5);
        Run("tap GameWin.PostScore");
        Host.Wait(1);
        // Posting while signed out signs in first, and the score is still written.
        Assert.True(Facebook.Unity.FB.IsLoggedIn);
        Assert.Contains("\"scores\":\"level1:", File.ReadAllText(Path.Combine(Host.DataPath, "facebook.json")));
        Assert.Empty(Errors);
    }

    [Fact]
    public void AskingFriendsForHeartsSendsRequestsAndAnAcceptedLifeAddsAHeart()
    {
        // Set before the start, so the map opens signed in, with the inbox button showing.
        PlayerPrefs.SetInt("isLoginFB", 1);
        StartAtMap();
        var ask = Show<AskHeart>("AskHeart.instance");
        Assert.True(ask.btnInbox.activeSelf);
        Assert.Equal("2", ask.txtInbox.text);

        Run("tap AskHeart.AskCallShow");
        Host.Wait(0.1f);
        Assert.True(ask.PopupAsk.activeSelf);
        Assert.Equal(3, ask.LstItems.childCount);
        Run("tap AskHeart.Ask");
        // One request goes to every friend listed, and the button is then disabled, so it cannot
        // be sent twice.
        Assert.Contains("\"to\":[\"1000000000000002\",\"1000000000000003\",\"1000000000000004\"],\"data\":\"asklives\"", File.ReadAllText(Path.Combine(Host.DataPath, "facebook.json")));
        Assert.False(ask.btnSendAsk.interactable);

        Run("tap AskHeart.ShowInbox");
        Assert.True(ask.PopupInbox.activeSelf);
        Assert.Equal(new[] { "Anna asked you for life Send", "Ben send you a life Accept" }, Rows<ItemsRequet>(r => r.txtMessage.text + " " + r.txtButton.text));
        // A heart is spent first, so the accepted life shows as +1.
        GameConstan.AddHeart(-1);
        int hearts = GameConstan.GetHeart();
        // Two taps answer both rows: sending a life only posts a request, and accepting one adds
        // the heart.
        for (int row = 0; row < 2; row++, Host.Wait(0.1f)) Run("tap ItemsRequet.ClickButton");
        Assert.Equal(hearts + 1, GameConstan.GetHeart());
        Assert.Contains("\"to\":[\"1000000000000002\"],\"data\":\"sendlives\"", File.ReadAllText(Path.Combine(Host.DataPath, "facebook.json")));
        Assert.Empty(Errors);
    }
}
