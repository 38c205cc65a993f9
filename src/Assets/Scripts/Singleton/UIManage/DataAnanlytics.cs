using System.Collections.Generic;

public static class DataAnanlytics
{
    public const string playerInfoSheet = "PlayerInfo";

    public struct PlayerInfo
    {
        public int level;
        public string email;
        public int coins;
        public int gems;
        public string device;
        public string typeUser;
    }

    /// <summary>
    /// The field names are sent as they stand to CloudConnectorCore with the PlayerInfo sheet.
    /// </summary>
    public static void OnSaveUserData(PlayerInfo player, bool runtime)
    {
        Dictionary<string, string> fields = new Dictionary<string, string>();
        fields.Add("level", player.level.ToString());
        fields.Add("email", player.email);
        fields.Add("coins", player.coins.ToString());
        fields.Add("gems", player.gems.ToString());
        fields.Add("device", player.device);
        fields.Add("typeUser", player.typeUser);
        CloudConnectorCore.CreateObject(fields, playerInfoSheet, runtime);
    }

    public static void OnGetGiftCode(string code, bool runtime)
    {
        CloudConnectorCore.GetObjectsByField(UIGiftCodeHandle.giftCodeSheet, "code", code, runtime);
    }

    /// <summary>
    /// Matches gift-code rows by device id rather than by code.
    /// </summary>
    public static void OnCheckGiftCode(string deviceID)
    {
        CloudConnectorCore.GetObjectsByField(UIGiftCodeHandle.giftCodeSheet, "deviceID", deviceID);
    }

    public static void OnUpdateGiftCode(string code, bool runtime)
    {
        // Writes state "1" to every gift-code row whose code column equals code.
        CloudConnectorCore.UpdateObjects(UIGiftCodeHandle.giftCodeSheet, "code", code, new string[] { "state" }, new string[] { "1" }, runtime);
    }
}
