/*
 * Opens and closes an upgrade panel with DOTween scale animations and a darkening overlay. The map
 * top bar is hidden while the panel is open and is shown again once the close animation ends.
 * ShowUpgrade and HideUpgrade are the entry points, and HideComplete runs only as the close
 * tween's completion callback.
 */
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeManage : MonoBehaviour
{
    public TopBarMap _Topbarmap;

    public Image imgBlack;

    private void HideComplete()
    {
        base.gameObject.SetActive(false);
        if (TopBarMap.instance != null)
        {
            _Topbarmap.ShowTopBar();
        }
    }

    public void HideUpgrade()
    {
        // After a win, closing hands off to a load through TopBar and returns before the close
        // animation, so this panel is not deactivated here.
        if ((bool)GameSetting.isGamewin)
        {
            if ((bool)TopBar.instance)
            {
                TopBar.instance.Loading(0, GameConstan.id_map);
            }
            return;
        }
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        base.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            HideComplete();
        });
    }

    public void ShowUpgrade()
    {
        AudioManage.instance.PlaySoundSlide();
        if (_Topbarmap != null)
        {
            _Topbarmap.HideTopBar();
        }
        base.transform.localPosition = Vector3.zero;
        base.transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        base.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true)
            .OnComplete(delegate
            {
                base.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
                imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
            });
    }
}
