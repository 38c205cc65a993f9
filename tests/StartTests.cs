// Scene 0 shows the terms, reads the database and goes on to the first level; a later start skips the terms.
using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void FirstStartAcceptsTermsReadsTheDatabaseAndOpensTheFirstLevel()
    {
        Host.Start();
        Assert.Equal(0, Scene);
        Assert.Contains(Log, l => l.Contains("Terms of use panel displayed!"));
        // FirstInteraction is already 1 as the terms show, before the wait that moves on to scene
        // 3.
        Assert.Equal(1, PlayerPrefs.GetInt("FirstInteraction"));
        Host.Wait(5);
        Assert.Equal(3, Scene);
        Assert.Equal(1, GameSetting.IDRestaurant);
        Assert.True(GameSetting.isStartGame);
        Assert.Empty(Errors);
    }

    [Fact]
    public void LaterStartSkipsTheTermsAndOpensTheMap()
    {
        StartAtMap();
        // A later start never logs the terms panel.
        Assert.DoesNotContain(Log, l => l.Contains("Terms of use"));
    }
}
