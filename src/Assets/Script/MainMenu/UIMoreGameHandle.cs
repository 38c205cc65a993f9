/*
 * Pops a panel open with unscaled-time tweens, hiding the top bar while it shows and restoring it
 * on close. Opening scales it up with an overshoot, then settles it and fades in a backdrop;
 * closing shrinks it and deactivates it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using GameSupport;

public class UIMoreGameHandle : MonoBehaviour
{
    public Button btnClose;
    public Button btnPlayNow;
    public Image imgBlack;

    /// <summary>
    /// Runs on each activation, so resetting scale and backdrop alpha replays the intro every time
    /// the panel reopens.
    /// </summary>
    private void OnEnable()
    {
        if(TopBarMap.instance)
        {
            TopBarMap.instance.HideTopBar();
        }

        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;

        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);

        // SetUpdate(true) keeps tweens running while Time.timeScale is zero.
        transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(() => {
                transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
                imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
            });
    }
    void Start()
    {
        // Listeners are added once in Start, so reopening doesn't stack handlers.
        btnClose.onClick.AddListener(OnClickCloseButton);
        btnPlayNow.onClick.AddListener(OnClickPlayNowButton);
    }

    void OnClickCloseButton()
    {
        AudioManage.instance.PlayButtonClick();
       imgBlack.gameObject.SetActive(false);
       transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(() => {
           if(TopBarMap.instance)
           {
               TopBarMap.instance.ShowTopBar();
           }
           gameObject.SetActive(false);
       });
    }
    void OnClickPlayNowButton()
    {
       AudioManage.instance.PlayButtonClick();
        Application.OpenURL("https://moregames.example/");
    }
}
