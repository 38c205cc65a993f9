// The map shows the levels open up to the player's with their stars; a level opens its screen with the goal
// from the database; Play loads the restaurant; a locked level does not open, a coming-soon restaurant shows its popup,
// where an email subscribes for gems.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests : GameTest
{
    [Fact]
    public void OpeningLevelOneShowsItsGoalAndPlayLoadsTheBurgerRestaurant()
    {
        // Level 1 with three stars: its map icon shows the 3-star sprite.
        PlayerPrefs.SetInt("numberStar1", 3);
        StartAtMap(3);
        var levels = ManageLevel.Instance.Drag_Level;
        // With Levels at 3, the first three are open and the fourth is locked.
        Assert.Equal(new[] { true, true, true, false }, levels.Take(4).Select(l => l.unlock));
        Assert.Equal("MapScreen/3star", levels[0].star.sprite.name);
        Assert.Equal("Level 3", LevelScreen.Instance.Level.text);   // the newest level opens by itself

        Run("tap LevelScreen.Closed");
        Host.Wait(1);
        Run("tap DragSelectLevel.ClickButton");
        Host.Wait(1);
        Assert.Equal("Level 1", LevelScreen.Instance.Level.text);
        Assert.Equal("Earn 15 coins to complete the level.", LevelScreen.Instance.txtGoalBubble1.text);
        Assert.Equal(15, Show<int>("GameSetting.STAR1"));

        Run("tap LevelScreen.ClickButton");
        Host.Wait(3);
        Assert.Equal(3, Scene);
        Assert.Equal(1, GameSetting.IDRestaurant);
    }

    [Fact]
    public void LockedLevelIsRefusedAndComingSoonShowsItsPopup()
    {
        StartAtMap(3);
        Run("tap LevelScreen.Closed");
        Host.Wait(1);
        // Index 9, the tenth level, is past the three reached.
        var locked = ManageLevel.Instance.Drag_Level[9];
        // It takes no raycasts, so the click is invoked directly; even then the screen must stay
        // shut.
        Assert.False(locked.imageButton.raycastTarget);
        locked.GetComponent<Button>().onClick.Invoke();
        Host.Wait(1);
        Assert.False(LevelScreen.Instance.gameObject.activeSelf);
        // The refusal leaves the reached level at 3.
        Assert.Equal(3, GameSetting.Num_Levels);

        Run("tap UINaviagteButtonHandle.scrollToComingSoon");
        Host.Wait(2);
        Assert.NotNull(Object.FindObjectOfType<UIComingSoonHandle>());
        // Coming soon sits at the end of the scroll, at position 1.
        Assert.Equal(1f, Object.FindObjectOfType<ScrollRect>().horizontalNormalizedPosition);
        Assert.Equal(2, Scene);

        // Subscribe, the terms ticked: with no email its mark shows; with one, +5 gems, once.
        int gems = GameConstan.GetGem();
        Run("tap UIComingSoonHandle.toggleAccept");
        Run("tap UIComingSoonHandle.btnSubcribe");
        // With no email, only the mark shows and nothing is paid.
        Assert.True(Show<bool>("UIComingSoonHandle.imgCheck.gameObject.activeSelf"));
        Run("tap InputField.set_text me@example.com");
        Run("tap UIComingSoonHandle.btnSubcribe");
        // The second subscribe must not pay again: +5 once.
        Run("tap UIComingSoonHandle.btnSubcribe");
        Assert.Equal(gems + 5, GameConstan.GetGem());
        Assert.True(GameSupport.GameData.isSubscriber);
        Assert.Empty(Errors);
    }
}
