/*
 * Confirmation popup used both for leaving a level and for the lose screen's offer to buy a heart.
 * ShowWarning scales the panel in with a bounce and fades in the backdrop; HideWarning shrinks it
 * in unscaled time and deactivates the object on completion. The button handlers hand control to
 * UIGamePlayHandle's gamePause and gameLost objects and to the shop.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Popup pause.
/// </summary>
public class PopupPause : MonoBehaviour
{
    /// <summary>
    /// The image black.
    /// </summary>
    public Image imgBlack;
    /// <summary>
    /// The txt level.
    /// </summary>
    public Text txtLevel;
    /// <summary>
    /// The shop.
    /// </summary>
    private ShopController _shop;

    /// <summary>
    /// Raises the click close event.
    /// </summary>
    void HideComplete()
    {
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Shows the warning.
    /// </summary>
    public void ShowWarning()
    {
        AudioManage.instance.PlayButtonClick();
        // txtLevel is optional; Unity's object truth test skips the label when it is unassigned or
        // destroyed.
        if (txtLevel)
            txtLevel.text = "Level " + GameSetting.Num_Levels;
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBounce).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });
    }
    /// <summary>
    /// Hides the warning.
    /// </summary>
    public void HideWarning()
    {
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            HideComplete();
        });
    }
    /// <summary>
    /// Btns the yes.
    /// </summary>
    public void btnYes()
    {
        AudioManage.instance.PlayButtonClick();
        // Customers are destroyed and the popup is deactivated at once, without the close tween,
        // before returning to the world map and reporting a level quit.
        GameSetting.DestroyAllCus();
        this.gameObject.SetActive(false);
        UIGamePlayHandle.Instance.gamePause.BackWorldMap();
        AnalyticsController.LevelQuit();
    }
    /// <summary>
    /// Btns the no.
    /// </summary>
    public void btnNo()
    {
        AudioManage.instance.PlayButtonClick();
        HideWarning();
        this.gameObject.SetActive(false);
    }
    /// <summary>
    /// Btns the yes lost.
    /// </summary>
    public void btnYesLost()
    {
        AudioManage.instance.PlayButtonClick();
        // A retry costs 5 gems for one heart: with 12 gems the player keeps 7, gains a heart and
        // replays.
        if (GameConstan.GetGem() >= 5)
        {
            GameConstan.AddHeart(1);
            GameConstan.AddGem(-5, true);
            this.gameObject.SetActive(false);
            UIGamePlayHandle.Instance.gameLost.Replay();
        }
        else
        {
       
            // With too few gems, the lose screen is hidden and the gem tab of the shop opens. The
            // popup animates closed only when a connection exists.
            UIGamePlayHandle.Instance.gameLost.HideGamelose();
            if (Connectivity.HasInternet())
            {
                HideWarning();
            }
            if (UIGamePlayHandle.Instance)
                UIGamePlayHandle.Instance.OnShowShop(GameSupport.TAB_IAP.GEM);
        }
    }
    /// <summary>
    /// Btns the no lost.
    /// </summary>
    public void btnNoLost()
    {
        AudioManage.instance.PlayButtonClick();
        UIGamePlayHandle.Instance.gameLost.BackMap();
        HideWarning();
    }
}
