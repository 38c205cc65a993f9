/*
 * Shows a shop dialog that offers a gem or coin reward for watching a video, and shows only an OK
 * button once the watch count has reached its cap. Choosing a reward sets the static GameSetting
 * flags isPlusGems or isPlusCoins, clears isPlus and starts a rewarded ad. WatchVideo(1) later
 * credits whichever flag is set, and Close does the same but only when isPlus is set. Because
 * these flags are shared static state, their values decide which currency each path adds.
 */
using System;
using DG.Tweening;
using GameSupport;
using UnityEngine;
using UnityEngine.UI;

public class WarningAds : MonoBehaviour
{
    public Image imgBlack;
    public Text txtContinue;

    public Text txtTitle;

    public GameObject btnCance;

    public GameObject btnGem;

    public GameObject btnCoins;

    public GameObject btnOK;

    public bool _freeClick;

    [SerializeField]
    private Text txtGems;

    [SerializeField]
    private Text txtCoins;

    private void OnEnable()
    {
        txtGems.text = "+" + GameSetting.GemsWatchShop;
        txtCoins.text = "+" + GameSetting.CoinsWatchShop;
        // Only an exact match with MaxWatchShop switches to the capped layout. The current time is
        // stored under WatchAdsShop only the first time the cap is seen, and an existing timestamp
        // is kept.
        if (GameSetting.WatchAdsShop == GameSetting.MaxWatchShop)
        {
            txtContinue.text = "Come back tomorrow to collect more rewards.";
            btnOK.SetActive(value: true);
            btnCance.SetActive(value: false);
            btnGem.SetActive(value: false);
            btnCoins.SetActive(value: false);
            if (!PlayerPrefs.HasKey("WatchAdsShop"))
            {
                PlayerPrefs.SetString("WatchAdsShop", DateTime.Now.ToString());
            }
            if ((bool)ShopController.Instance)
            {
                ShopController.Instance.CheckBtnFree();
            }
        }
        else
        {
            btnOK.SetActive(value: false);
            btnCance.SetActive(value: true);
            btnGem.SetActive(value: true);
            btnCoins.SetActive(value: true);
            txtContinue.text = "Watch a video for free gem or coins!";
            txtContinue.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 44f);
        }
        // The open animation runs on every enable, after the visible buttons have been chosen.
        OnShow();
    }

    public void OnShow()
    {
        base.transform.localPosition = Vector3.zero;
        base.transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        // Scales from zero to startScale with an overshooting OutBack ease, then settles to
        // realScale while the overlay fades from alpha 0 to fadeAmount. SetUpdate(true) puts the
        // tweens on unscaled time, so they still play when Time.timeScale is zero.
        base.transform.DOScale(GameSupportUI.startScale, GameSupportUI.timeStart).SetEase(Ease.OutBack).SetUpdate(true).OnComplete(delegate
        {
            base.transform.DOScale(GameSupportUI.realScale, GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupportUI.fadeAmount, GameSupportUI.timeFade).SetUpdate(true);
        });
    }

    private void OnHide()
    {
        // The overlay disappears at once, but the dialog itself is deactivated only after the
        // shrink tween completes.
        imgBlack.gameObject.SetActive(value: false);
        base.transform.DOScale(GameSupportUI.endScale, GameSupportUI.timeClose).SetUpdate(true).OnComplete(delegate
        {
            base.gameObject.SetActive(value: false);
        });
    }

    public void WatchVideo(int id)
    {
        AudioManage.instance.PlayButtonClick();
        // Id 1 credits a pending reward, and ids 2 and 3 start a gem or coin ad. Any other id
        // skips the switch but still shows the top bar.
        switch (id)
        {
            // Gems win when both flags are set. Each branch adds its amount, refreshes the shop
            // label if a shop exists, and clears only its own flag.
            case 1:
                if (GameSetting.isPlusGems)
                {
                    GameConstan.AddGem(GameSetting.GemsWatchShop, true);
                    if (ShopController.Instance != null)
                    {
                        ShopController.Instance.txtGems.text = GameConstan.GetGem().ToString();
                    }
                    GameSetting.isPlusGems = false;
                }
                else if (GameSetting.isPlusCoins)
                {
                    GameConstan.AddCoin(GameSetting.CoinsWatchShop, true);
                    if (ShopController.Instance != null)
                    {
                        ShopController.Instance.txtCoins.text = GameConstan.GetCoin().ToString();
                    }
                    GameSetting.isPlusCoins = false;
                }
                GameSetting.isPlus = false;
                ShopController.Instance.OnEnable();
                base.gameObject.SetActive(value: false);
                break;
            case 2:
                // ChooseReward first credits any reward still marked by isPlus, before the flags
                // below are overwritten for the new ad.
                ChooseReward();
                GameSetting.isPlusGems = true;
                GameSetting.isPlusCoins = false;
                GameSetting.isPlus = false;
                base.gameObject.SetActive(value: false);
                // The dialog is deactivated before the ad starts, so OnEnable rebuilds the layout
                // the next time the dialog opens.
                AdsController.instance.ShowAdMobRewarded();
                GameSupportUI.OnLogEvent("Watch_ads_shop", 1);
                break;
            case 3:
                ChooseReward();
                GameSetting.isPlusCoins = true;
                GameSetting.isPlusGems = false;
                GameSetting.isPlus = false;
                base.gameObject.SetActive(value: false);
                AdsController.instance.ShowAdMobRewarded();
                GameSupportUI.OnLogEvent("Watch_ads_shop", 1);
                break;
        }
        if (TopBarMap.instance != null)
        {
            TopBarMap.instance.ShowTopBar();
        }
    }
    public void Close()
    {
        AudioManage.instance.PlayButtonClick();
        // A reward is credited on close only when isPlus is set; otherwise the flags are left
        // untouched and nothing is added.
        if (GameSetting.isPlus)
        {
            if (GameSetting.isPlusGems)
            {
                GameConstan.AddGem(GameSetting.GemsWatchShop, true);
                if (ShopController.Instance != null)
                {
                    ShopController.Instance.txtGems.text = GameConstan.GetGem().ToString();
                }
                GameSetting.isPlusGems = false;
            }
            else if (GameSetting.isPlusCoins)
            {
                GameConstan.AddCoin(GameSetting.CoinsWatchShop, true);
                if (ShopController.Instance != null)
                {
                    ShopController.Instance.txtCoins.text = GameConstan.GetCoin().ToString();
                }
                GameSetting.isPlusCoins = false;
            }
            GameSetting.isPlus = false;
        }
        OnHide();
    }
    private void ChooseReward()
    {
        // Coins are checked before gems here, the reverse of Close and WatchVideo. The flags are
        // not cleared, because both callers overwrite them immediately afterwards.
        if (GameSetting.isPlus)
        {
            if (GameSetting.isPlusCoins)
            {
                GameConstan.AddCoin(GameSetting.CoinsWatchShop, true);
                if (ShopController.Instance != null)
                {
                    ShopController.Instance.txtCoins.text = GameConstan.GetCoin().ToString();
                }
            }
            else if (GameSetting.isPlusGems)
            {
                GameConstan.AddGem(GameSetting.GemsWatchShop, true);
                if (ShopController.Instance != null)
                {
                    ShopController.Instance.txtGems.text = GameConstan.GetGem().ToString();
                }
            }
        }
    }
}
