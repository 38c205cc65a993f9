/*
 * Shows a random loading tip each time the object is enabled. isGamePlay chooses between a short
 * fixed gameplay list and the longer map list. The map list rerolls certain tips while the saved
 * "Levels" value is below a GameSetting threshold.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlLoading : MonoBehaviour {

    private string [] textContent = new string[] { "Serve faster to get better tips.", "Upgrading your kitchen makes cooking easier.", "Gain a combo bonus by serving multiple customers.", "Burning food? Try the Teflon Coating!", "Want to double your earnings? Try the Organic Boost!", "Cook faster using the Warp Speed Boost.", "Watch ads to earn both coins and gems for FREE!","If a customer wants multiple items, serve them one to make sure they don't leave.", "The Starter Pack offers incredible value.", "Like us on Facebook to get FREE Gems!", "Please leave us some feedback on your Cooking Idol experience." };

    public Text tip;
    public bool isGamePlay;
    /// <summary>
    /// OnEnable runs on every activation, so a fresh tip is picked whenever the screen reappears.
    /// </summary>
    private void OnEnable()
    {
        if (isGamePlay)
        {
            OnShowTipsGamePlay();
        }
        else {

            OnShowTipsMap();
        }
    }


    private void OnShowTipsGamePlay() {
        string[] Content = new string[] { "Upgrading your kitchen makes cooking easier.", "Burning food? Try the Teflon Coating!", "Want to double your earnings? Try the Organic Boost!",  "Cook faster using the Warp Speed Boost." };
        // Integer Random.Range excludes the max, so idTips is 0..3.
        int idTips = Random.Range(0, Content.Length);
        tip.text =  "Tips: "+Content[idTips];
    }


    private void OnShowTipsMap()
    {
        int idTips = Random.Range(0, textContent.Length);
        // PlayerPrefs returns 0 for a missing "Levels" key. With level 0 below the threshold and
        // idTips 4, the reroll Random.Range(0, 3) gives 0–2, which no later check rejects.
        if (PlayerPrefs.GetInt("Levels") < GameSetting.LevBossterNofire && idTips == 4) {
            idTips = Random.Range(0, 3);
        }
        if (PlayerPrefs.GetInt("Levels") < GameSetting.LevBossterSpeed && idTips == 6)
        {
            idTips = Random.Range(0, 3);
        }
        if (PlayerPrefs.GetInt("Levels") < GameSetting.LevBossterPrice && idTips == 5)
        {
            idTips = Random.Range(0, 3);
        }
        tip.text = textContent[idTips];
    }
}
