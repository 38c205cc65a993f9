// J3 and J6: the burger kitchen is played, won or lost, and paused.
using System.Linq;
using UnityEngine;
using Xunit;

public class BurgerTests : GameTest
{
    // Burger level 1 with its tutorial already seen: the kitchen opens and customers come on the level's timing.
    void StartLevel1()
    {
        PlayerPrefs.SetInt("FirstInteraction", 1);
        PlayerPrefs.SetInt("TutorialHC", 1);
        Host.Start();
        Host.Wait(5);
        Assert.Equal(3, Scene);
    }

    [Fact]
    public void PauseStopsTimeResumeGoesOnRestartReloadsAndBackOpensTheMap()
    {
        StartLevel1();
        Run("tap TopBar.PauseGame");
        Host.Wait(1);
        Assert.True(Show<bool>("PauseGameControll.isActiveAndEnabled"));
        Assert.Equal(0f, Time.timeScale);
        float time = Show<float>("GamePlay.time");
        Host.Wait(2);
        Assert.Equal(time, Show<float>("GamePlay.time"));

        Run("tap PauseGameControll.ContinusGame");
        Host.Wait(1);
        Assert.Equal(1f, Time.timeScale);
        Assert.NotEqual(time, Show<float>("GamePlay.time"));

        var kitchen = Object.FindObjectOfType<GamePlay>();
        Run("tap TopBar.PauseGame");
        Host.Wait(1);
        Run("tap PauseGameControll.ResetGame");
        Host.Wait(3);
        Assert.Equal(3, Scene);
        Assert.NotSame(kitchen, Object.FindObjectOfType<GamePlay>());

        Run("tap TopBar.PauseGame");
        Host.Wait(1);
        Run("tap PauseGameControll.ClickBackMap");
        Host.Wait(1);
        Run("tap PopupPause@WarningBack.btnYes");
        Host.Wait(3);
        Assert.Equal(2, Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("Levels"));
        Assert.DoesNotContain(Errors, e => e.StartsWith("Exception"));
    }
}
