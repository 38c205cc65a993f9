// The settings popup (sound, music and notification switches, links, restore, the Facebook page) and
// its gift-code popup, completed where the map's builder made them.
using UnityEngine;
using UnityEngine.UI;

namespace GamePlayer
{
    public static partial class Scenes
    {
        static partial void AddSettings(int scene)
        {
            // Only the map (scene 2) has the settings popup.
            if (scene != 2) return;
            var map = Built<UIMapHandle>();
            var setting = Built<SettingControler>();
            // fb holds two sprites.
            setting.fb = Wire.Assets<Sprite>(2);
            setting.btnLike.AddComponent<Image>();
            setting.btnLike.AddComponent<Button>();
            setting.btnLike.AddComponent<UIEffectButton>();
            setting.btnRateUs.AddComponent<UIClickHandle>();
            setting.btnGiftCode.gameObject.AddComponent<UIButtonHandle>();
            setting.canvas = map.canvas;
            setting.prefabNoInternetConnect = map.prefabNoInternetConnect;

            // The gift-code popup: the field's text, and the loading and reward parts hidden until a code is sent.
            var gift = map.uiGiftCodeHandle;
            // The field's text is its child "Text".
            gift.inputField.textComponent = Wire.Add<Text>(gift.inputField.gameObject, "Text");
            // Find without a slash looks only at direct children. A missing part gives null and
            // throws here.
            foreach (var part in new[] { "imgBGLoading", "boxGroup", "box", "groupCoin", "groupGem", "btnOK" })
                gift.transform.Find(part).gameObject.SetActive(false);
        }
    }
}
