/*
 * Shows a thank-you message with a coin amount. When the player claims it, it grants the coins,
 * stores the running app version, shrinks the panel away and starts the game.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ThanksUpdate : MonoBehaviour
{
    public ProcessLoading _loading;
    public Text textContent;
    public Text numberReward;

    void Start()
    {
        textContent.text = GameSetting.textThanks + "";
        numberReward.text = GameSetting.coinThanks + "";
    }

    public void RewardThanks()
    {
        GameConstan.AddCoin(GameSetting.coinThanks, true);
        // Saves the running build's version string under ThanksVersion.
        PlayerPrefs.SetString("ThanksVersion", Application.version);
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        // SetUpdate(true) runs the tween on unscaled time, so it finishes even when Time.timeScale
        // is 0. The panel is deactivated and the game started only when the tween completes.
        gameObject.transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            gameObject.SetActive(false);
            MenuController.Instance.StartGame();
        });
    }
}
