/*
 * Sends the game's named analytics events through Unity Analytics' CustomEvent. Each public method
 * fixes an event name and builds its parameter dictionary. The four level events go through
 * LogLevel, which tags them with GameSetting.Num_Levels and GameSetting.IDRestaurant, read at the
 * moment of the call.
 */
using System.Collections.Generic;

public static class AnalyticsController
{
    static void LogEvent(string name, Dictionary<string, object> data)
    {
        // The result of CustomEvent is not checked, so callers get no sign of whether an event was
        // accepted.
        UnityEngine.Analytics.Analytics.CustomEvent(name, data);
    }

    static void LogLevel(string name)
    {
        // Both values are read when the event fires, so a level event reports whatever GameSetting
        // holds at that moment, not at level load.
        LogEvent(name, new Dictionary<string, object> { { "level", GameSetting.Num_Levels }, { "restaurant", GameSetting.IDRestaurant } });
    }

    public static void ScreenVisit(int idScene)
    {
        LogEvent("screen_visit", new Dictionary<string, object> { { "screen", idScene } });
    }

    public static void FirstInteraction()
    {
        // Carries an empty parameter dictionary rather than null.
        LogEvent("first_interaction", new Dictionary<string, object>());
    }

    public static void LevelStart()
    {
        LogLevel("level_start");
    }

    public static void LevelComplete()
    {
        LogLevel("level_complete");
    }

    public static void LevelFail()
    {
        LogLevel("level_fail");
    }

    public static void LevelQuit()
    {
        LogLevel("level_quit");
    }

    public static void StoreOpened(string storeId, bool hasCurrency)
    {
        LogEvent("store_opened", new Dictionary<string, object> { { "store_id", storeId }, { "has_currency", hasCurrency } });
    }

    public static void ClickBuyItem(string itemId, string itemName, bool hasCurrency)
    {
        LogEvent("click_buy_item", new Dictionary<string, object> { { "item_id", itemId }, { "item_name", itemName }, { "has_currency", hasCurrency } });
    }

    /// <summary>
    /// Sends the same ids and has_currency as ClickBuyItem, plus item_type and a float price.
    /// </summary>
    public static void BuyItemSucessfully(string itemId, string itemType, string itemName, bool hasCurrency, float price)
    {
        LogEvent("buy_item_successfully", new Dictionary<string, object> { { "item_id", itemId }, { "item_type", itemType }, { "item_name", itemName }, { "has_currency", hasCurrency }, { "price", price } });
    }
}
