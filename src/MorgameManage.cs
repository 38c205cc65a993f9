/*
 * When the object is enabled, it rebuilds its list of app entries from GameSetting's parallel name
 * and link lists, then plays a two-stage pop-in with a darkened backdrop. HideMoregame plays the
 * shrink animation and deactivates the object, so the next enable rebuilds the list. All tweens
 * use SetUpdate(true), so they run even while Time.timeScale is zero.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MorgameManage : MonoBehaviour
{
    [SerializeField] Image imgBlack;
    public GameObject MorgameItem;

    public Transform LstItem;

    AppItem AppInfo;

    void ClearMoregame()
    {
        // Existing entries are removed before new ones are added, so reopening never duplicates
        // items.
        for (int i = LstItem.childCount - 1; i >= 0; i--)
        {
            Destroy(LstItem.GetChild(i).gameObject);
        }
    }

    void OnEnable()
    {
        ClearMoregame();
        // LstLinkGoodglePlay must have at least as many entries as LstAppName, or indexing throws.
        for (int i = 0; i < GameSetting.LstAppName.Count; i++)
        {
            GameObject item = Instantiate(MorgameItem, LstItem);
            AppInfo = item.GetComponent<AppItem>();
            // Entries are numbered from 1, so index 0 is shown as 1.
            AppInfo.ShowApp(i + 1, GameSetting.LstAppName[i], GameSetting.LstLinkGoodglePlay[i]);
        }
        ShowMoreGame();
    }

    void HideComplete()
    {
        this.gameObject.SetActive(false);
    }

    public void HideMoregame()
    {
        AudioManage.instance.Music.Stop();
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            HideComplete();
        });
    }

    public void ShowMoreGame()
    {
        AudioManage.instance.PlaySoundSlide();
        this.transform.localPosition = Vector3.zero;
        this.transform.localScale = Vector3.zero;

        imgBlack.gameObject.SetActive(true);
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);

        // The panel overshoots to startScale with OutBack, then settles at realScale while the
        // backdrop fades from alpha 0 to fadeAmount.
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
        });
    }
}
