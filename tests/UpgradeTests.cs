// A kitchen upgrade bought from the map takes its coins, saves its step and progress, and the next level uses it (the seafood soup pot: the soup's cook time, not its price);
// short of coins, nothing changes and the shop opens on its coins; half the steps bought, the first gift gives its coins once.
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class UpgradeTests : GameTest
{
    void OpenUpgradesOnTheMap(int coins, string kitchen = "Burger", int levels = 1)
    {
        PlayerPrefs.SetString("TutorialHC", "OK");
        PlayerPrefs.SetInt("PlayerCoins", coins);
        StartAtMap(levels);
        Run("tap UIMapHandle.onShowUpgrade" + kitchen);
        Host.Wait(1);
    }

    [Fact]
    public void BuyingTheCoffeeMachineTakesCoinsSavesTheStepAndSpeedsTheNextLevel()
    {
        OpenUpgradesOnTheMap(1000);
        Assert.Equal("Coffee Machine", Show<string>("ItemHandle.itemName"));
        Assert.Equal("500", Show<Text>("ItemHandle.txtCoin").text);
        Run("tap ItemHandle.OnClickUpgradeButton 1");
        Host.Wait(3);
        Assert.Equal(500, GameConstan.GetCoin());
        Assert.Equal(2, PlayerPrefs.GetInt("Machine_Coffee_Up"));
        Assert.Equal(1, PlayerPrefs.GetInt("BURGER_UPGRADE_PROGRESS"));
        Assert.Equal("3%", Show<Text>("UIUpgradeHandle.txtPercent").text);

        Run("tap UIUpgradeHandle.OnClickCloseButton");
        Run("tap DragSelectLevel.ClickButton");
        Run("tap LevelScreen.ClickButton");
        Host.Wait(5);
        Assert.Equal(3, Scene);
        Assert.Equal(6f, Show<float>("Common.TimeCookCoffee"));
        Assert.Empty(Errors);
    }

    // The seafood soup pot's step cooks the soup faster; the soup's price stays at its own step.
    [Fact]
    public void TheSeafoodSoupPotSpeedsTheSoupAndLeavesItsPrice()
    {
        OpenUpgradesOnTheMap(1000, "Seafood", 46);
        Assert.Equal("Soup Pot", Show<string>("UIUpgradeSeafood.LstItemHandle.3.itemName"));
        Run("tap UIUpgradeSeafood.LstItemHandle.3.btnUpgrade");
        Host.Wait(3);
        Assert.Equal(2, PlayerPrefs.GetInt("Pan_Soup_Up"));
        PlayLevel(46);
        Host.Wait(5);
        Assert.Equal(4, Scene);
        Assert.Equal(6f, Show<float>("Common.TimeCookSoup"));
        Assert.Equal(6, Show<int>("Common.SoupPrice"));
        Assert.DoesNotContain(Errors, e => e.StartsWith("Exception"));
    }

    [Fact]
    public void ShortOfCoinsNothingChangesAndTheShopOpens()
    {
        OpenUpgradesOnTheMap(499);
        Run("tap ItemHandle.OnClickUpgradeButton 1");
        Host.Wait(1);
        Assert.Equal(499, GameConstan.GetCoin());
        Assert.Equal(1, GameSetting.Machine_Coffee_Up);
        Assert.False(PlayerPrefs.HasKey("BURGER_UPGRADE_PROGRESS"));
        Assert.True(Object.FindObjectOfType<ShopController>());
    }

    [Fact]
    public void HalfTheStepsBoughtTheFirstGiftGivesItsCoinsOnce()
    {
        PlayerPrefs.SetInt("BURGER_UPGRADE_PROGRESS", 13);
        OpenUpgradesOnTheMap(0);
        var gift1 = Show<Button>("UIUpgradeHandle.btnGift1");
        var gift2 = Show<Button>("UIUpgradeHandle.btnGift2");
        gift2.OnPointerClick(null);
        gift1.OnPointerClick(null);
        Host.Wait(4);
        Assert.Equal(500, GameConstan.GetCoin());
        Assert.Equal(1, PlayerPrefs.GetInt("BURGER_REWARD_UPGRADE_1"));
        Assert.False(PlayerPrefs.HasKey("BURGER_REWARD_UPGRADE_2"));
        gift1.OnPointerClick(null);
        Assert.Equal(500, GameConstan.GetCoin());
        Assert.Empty(Errors);
    }
}
