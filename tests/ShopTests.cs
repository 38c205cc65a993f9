// The shop on the map, free coins for a video; real-money packs and the offers go to billing, which answers unpaid.
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void ShopOpensOnTheCoinTabWithTheDatabasePacksAndAVideoGivesFreeCoins()
    {
        StartAtMap();
        Run("tap TopBarMap.BuyCoins");
        Host.Wait(1);
        Assert.True(Show<GameObject>("ShopController.tabCoin").activeSelf);
        Assert.False(Show<GameObject>("ShopController.tabGem").activeSelf);
        Assert.Equal("1000", Show<Text[]>("IAPCoins.arrayCoinsText")[0].text);
        Assert.Equal("5000", Show<Text[]>("IAPCoins.arrayCoinsText")[1].text); // the offer's count (Shop ID 5), for 75 h from now
        // The offer's countdown starts at 75 hours, so within its first minute it reads 74:59:.
        Assert.StartsWith("74:59:", Show<Text>("ShopController.txtCountDown").text);

        Run("tap ShopController.WatchVideo");
        Run("tap WarningAds.WatchVideo 3");
        Host.Wait(5);
        // 50 is the coin count a map start leaves, as the unpaid test also shows; the video adds
        // CoinsWatchShop to it.
        Assert.Equal(50 + GameSetting.CoinsWatchShop, PlayerPrefs.GetInt("PlayerCoins"));
        Assert.Equal("+" + GameSetting.CoinsWatchShop, Show<Text>("ShopController.txtNumCoinIAP").text);
        Run("tap ShopController.CloseRewardIAP");
        // The shop's coin text is checked only after the reward popup closes and the wait passes.
        Host.Wait(1.5f);
        Assert.Equal((50 + GameSetting.CoinsWatchShop).ToString(), Show<Text>("ShopController.txtCoins").text);
        Assert.Empty(Errors);
    }

    [Fact]
    public void UnpaidGemPackStarterPackAndSpecialOfferGrantNothing()
    {
        // Set before the start so the offer's end is read then; two hours ahead gives the 01:59:
        // timer checked below.
        PlayerPrefs.SetString("COUNT_DOWN_TIMER_SPECIAL_OFFER", DateTime.Now.AddHours(2).ToString());
        StartAtMap();
        Run("tap TopBarMap.BuyGems");
        Host.Wait(1);
        Run("tap IAPItem.ButtonClick");
        // Billing declines here, and nothing is granted.
        Assert.Contains("OnPurchaseFailed: FAIL. Product: 'com.belronex.cookingstarchef.gempack1', PurchaseFailureReason: PaymentDeclined", Log);

        Run("tap ShopController.Close"); // closing the shop offers the starter pack
        Host.Wait(1);
        Run("tap IAPItem.ButtonClick");
        Assert.Contains(Log, l => l.StartsWith("OnPurchaseFailed: FAIL. Product: 'com.belronex.cookingstarchef.starterpark'"));

        PlayerPrefs.SetString("BuyStaterPack", "OK"); // the special offer follows the starter pack
        Run("tap UIMapHandle.OnShowSpecialOffer");
        Host.Wait(1);
        Assert.StartsWith("01:59:", Show<Text>("UISpecialOfferHandle.txtTimer").text);
        Show<Button>("UISpecialOfferHandle.btnBuy").onClick.Invoke();
        Assert.Contains(Log, l => l.StartsWith("OnPurchaseFailed: FAIL. Product: 'com.belronex.specialoffersaleoff'"));

        // After three declined purchases, coins stay at 50, gems at 0, and no NoAds key is
        // written.
        Assert.Equal(50, PlayerPrefs.GetInt("PlayerCoins"));
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerGems1"));
        Assert.False(PlayerPrefs.HasKey("NoAds"));
        Assert.Empty(Errors);
    }

    // Only here does billing answer paid: the game's own ProcessPurchase grants the pack's gems (its offer count, the offer being on).
    [Fact]
    public void APaidGemPackGrantsItsGems()
    {
        StartAtMap();
        Run("tap TopBarMap.BuyGems");
        Host.Wait(1);
        // Billing answers paid only for this tap; the finally puts it back so other tests keep the
        // declined answer.
        UnityEngine.Purchasing.StoreTestHooks.AnswerPaidForTests = true;
        try { Run("tap IAPItem.ButtonClick"); }
        finally { UnityEngine.Purchasing.StoreTestHooks.AnswerPaidForTests = false; }
        Host.Wait(1);
        Assert.True(ShopController.isOffer);
        Assert.Equal(GameSetting.GemsPack1Sales, GameConstan.GetGem());
        Assert.Empty(Errors);
    }
}
