/*
 * A confirmation popup whose mode is set through the ID field before ShowWarning is called.
 * ShowWarning picks the title, message, heart icon and visible buttons from ID, then scales the
 * popup in over a darkening overlay. The Yes button acts on the same ID: mode 0 opens the gem
 * shop, modes 1 to 3 spend 5 gems for three of a booster counted in PlayerPrefs, and mode 5 spends
 * 5 gems for a heart. Yes and No both close the popup by scaling it down and deactivating it once
 * the tween ends.
 */
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class WarningManage : MonoBehaviour
{
    public Text txtWarning;

    public Image imgBlack;

    public ShopController _shop;

    public GameObject _panel;

    public GameObject btnOK;

    public GameObject btnYes;

    public GameObject btnNo;

    public Image ImgHeart;

    public BuyBosster _buyBosster;

    /// <summary>
    /// Selects the popup mode. Set it before ShowWarning, because ShowWarning and EnableButton read
    /// it to build the popup. btnYesClick reads it again on click, so it should stay the same while
    /// the popup is open.
    /// </summary>
    public int ID;

    public Text txtTitle;


    public void btnYesClick()
    {
        AudioManage.instance.PlayButtonClick();
        switch (ID)
        {
            case 0:
                // Both branches open the gem shop through whichever of the gameplay or map UI
                // exists. Only the online branch also hides this popup and logs the event, so
                // offline the popup stays open.
                if (GameSupportUI.OnGetNetworkStatus())
                {
                    HideWarning();
                    if ((bool)UIGamePlayHandle.Instance)
                    {
                        UIGamePlayHandle.Instance.OnShowShop(TAB_IAP.GEM);
                    }
                    else if ((bool)UIMapHandle.Instance)
                    {
                        UIMapHandle.Instance.OnShowShop(TAB_IAP.GEM);
                    }
                    GameSetting.OnLogEvent("Buy_Boost_ShowShop", 1);
                }
                else if ((bool)UIGamePlayHandle.Instance)
                {
                    UIGamePlayHandle.Instance.OnShowShop(TAB_IAP.GEM);
                }
                else if ((bool)UIMapHandle.Instance)
                {
                    UIMapHandle.Instance.OnShowShop(TAB_IAP.GEM);
                }
                break;
            case 1:
                GameConstan.AddGem(-5, true);
                // A saved PlayerPrefs count takes precedence over the in-memory GameSetting value.
                // With 4 saved, the count becomes 7. With no key, the in-memory value grows by 3.
                // Either way, the result is written back and shown on the booster label.
                if (!PlayerPrefs.HasKey("BossterNofire"))
                {
                    GameSetting.BossterNofire += 3;
                }
                else
                {
                    GameSetting.BossterNofire = PlayerPrefs.GetInt("BossterNofire") + 3;
                }
                PlayerPrefs.SetInt("BossterNofire", GameSetting.BossterNofire);
                _buyBosster.txtNumBosst[0].text = "You have: " + GameSetting.BossterNofire;
                HideWarning();
                // The shop's coin and gem labels are re-read from GameConstan so the 5-gem
                // deduction shows at once.
                _shop.txtCoins.text = GameConstan.GetCoin().ToString();
                _shop.txtGems.text = GameConstan.GetGem().ToString();
                break;
            case 2:
                GameConstan.AddGem(-5, true);
                if (!PlayerPrefs.HasKey("BossterTimer"))
                {
                    GameSetting.BossterTimer += 3;
                }
                else
                {
                    GameSetting.BossterTimer = PlayerPrefs.GetInt("BossterTimer") + 3;
                }
                PlayerPrefs.SetInt("BossterTimer", GameSetting.BossterTimer);
                _buyBosster.txtNumBosst[1].text = "You have: " + GameSetting.BossterTimer;
                HideWarning();
                _shop.txtCoins.text = GameConstan.GetCoin().ToString();
                _shop.txtGems.text = GameConstan.GetGem().ToString();
                break;
            case 3:
                GameConstan.AddGem(-5, true);
                if (!PlayerPrefs.HasKey("BossterPrice"))
                {
                    GameSetting.BossterPrice += 3;
                }
                else
                {
                    GameSetting.BossterPrice = PlayerPrefs.GetInt("BossterPrice") + 3;
                }
                PlayerPrefs.SetInt("BossterPrice", GameSetting.BossterPrice);
                _buyBosster.txtNumBosst[2].text = "You have: " + GameSetting.BossterPrice;
                HideWarning();
                _shop.txtCoins.text = GameConstan.GetCoin().ToString();
                _shop.txtGems.text = GameConstan.GetGem().ToString();
                break;
            // Trades 5 gems for one heart and has the map's top bar update its heart display. ID 6
            // has no case because EnableButton hides Yes for it.
            case 5:
                GameConstan.AddGem(-5, true);
                GameConstan.AddHeart(1);
                HideWarning();
                TopBarMap.instance.PlusHeart();
                break;
        }
    }

    public void btnNoClick()
    {
        AudioManage.instance.PlayButtonClick();
        HideWarning();
    }

    public void HideWarning()
    {
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(value: false);
        // SetUpdate(true) runs the tween on unscaled time, so the popup still closes while the
        // game is paused. The object is only deactivated in OnComplete, after the shrink finishes.
        base.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            HideComplete();
        });
    }

    public void ShowWarning()
    {
        AudioManage.instance.PlaySoundSlide();
        EnableButton();
        if (ID == 0)
        {
            txtTitle.text = "Info";
            txtWarning.text = "You do not have enough gems. Do you want to buy more gems?";
            ImgHeart.gameObject.SetActive(value: false);
        }
        else if (ID == 5)
        {
            txtTitle.text = "Info";
            txtWarning.text = "Do you want to pay 5 gems for a heart?";
            ImgHeart.gameObject.SetActive(value: true);
        }
        else if (ID == 6)
        {
            txtTitle.text = "Info";
            ImgHeart.gameObject.SetActive(value: false);
        }
        else
        {
            txtTitle.text = "Warning";
            txtWarning.text = "Are you sure you want to buy this product!";
            ImgHeart.gameObject.SetActive(value: false);
        }
        // Resetting position and scale to zero makes each show start small at the center and grow
        // in. Setting the overlay alpha to 0 first lets it fade in rather than appear at full
        // darkness.
        base.transform.localPosition = Vector3.zero;
        base.transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(value: true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        // The popup overshoots to startScale with OutBack, then settles at realScale while the
        // overlay fades to fadeAmount.
        base.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
        {
            base.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
    }

    private void HideComplete()
    {
        base.gameObject.SetActive(value: false);
    }

    private void ShowPanel()
    {
        _panel.SetActive(value: true);
    }

    private void EnableButton()
    {
        // ID 6 is an information-only popup with a single OK button. Every other ID shows Yes and
        // No.
        switch (ID)
        {
            case 6:
                btnOK.SetActive(value: true);
                btnYes.SetActive(value: false);
                btnNo.SetActive(value: false);
                break;
            default:
                btnOK.SetActive(value: false);
                btnYes.SetActive(value: true);
                btnNo.SetActive(value: true);
                break;
        }
    }
}
