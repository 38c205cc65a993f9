/*
 * Runs the reward popup shown after a video is watched. Each time it is enabled, it bumps and
 * saves the watch count. While the count is within the maximum, it shows the congratulation view,
 * restarts the box animation, grants a gem reward chosen by the count, and reveals the reward 2.5
 * s later with a rise-and-pulse tween. Continue either closes the popup at the limit or requests
 * another rewarded ad and resets the reward groups. Close hides the popup and resets the watch
 * through WatchAd.
 */
using System;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class PopupWatchVideo : MonoBehaviour
{
    public Text numberGem, numberBoost;
    [SerializeField]
    private Image iconBoost;
    [SerializeField]
    private Sprite iconX2, iconTime, iconPan, iconCus, icon30s,iconPartience,iconMagic,iconSpeed;
    public GameObject groupComeback, groupCongrat, groupReward, groupBoost, groupGem, popupWatchVideo;

    [SerializeField] SkeletonGraphic box;

    void OnEnable()
    {
        // Counts every enable, even past the limit. The saved CountWatchAds value is what
        // ChooseReward and Continue read.
        GameSetting.WatchAds++;
        PlayerPrefs.SetInt("CountWatchAds", GameSetting.WatchAds);
        // Past the maximum, no group changes and no reward is granted.
        if (GameSetting.WatchAds <= GameSetting.MaxWatchAds)
        {
            groupCongrat.SetActive(true);
            groupComeback.SetActive(false);

            box.startingAnimation = "run1";
            // Passing true rebuilds the skeleton so that the new starting animation is applied.
            box.Initialize(true);
            ChooseReward();
            // ShowReward runs 2.5 s later, after the box animation has started.
            Invoke("ShowReward", 2.5f);
        }
    }

    public void Close()
    {
        if (box)
        {
            box.startingAnimation = "run2";
        }
        groupReward.SetActive(false);
        if (WatchAd.intance)
        {
            WatchAd.intance.ResetWatch();
        }
        gameObject.SetActive(false);
    }

    public void Continue()
    {
        AudioManage.instance.PlayButtonClick();
        // Compares the saved count for equality with MaxWatchAds. At exactly that count the popup
        // just closes; any other count requests another rewarded ad.
        if (PlayerPrefsX.GetInt("CountWatchAds", 0) == GameSetting.MaxWatchAds)
        {
            if (WatchAd.intance)
            {
                WatchAd.intance.ResetWatch();
            }
            gameObject.SetActive(false);
        }
        else
        {
            AdsController.instance.ShowAdMobRewarded();
            GameSupport.GameSupportUI.OnLogEvent("Watch_ads_map", 1);
            box.startingAnimation = "run2";
            groupReward.SetActive(false);
            // A duration of 0 snaps the group back to local y 0, undoing the rise from ShowReward
            // so the next reveal starts from the same place.
            groupGem.gameObject.transform.DOLocalMoveY(0, 0);
            groupGem.gameObject.SetActive(false);
            groupBoost.gameObject.transform.DOLocalMoveY(0, 0);
            groupBoost.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }
    }

    void ShowReward()
    {
        groupReward.SetActive(true);
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[0]);
        // The gem group takes precedence: the boost tween runs only when the gem group is
        // inactive.
        if (groupGem.gameObject.activeSelf)
        {
            // Rises to local y 150 in 0.2 s, grows to 1.4× in 0.2 s, then returns to scale 1 in
            // 0.2 s, for 0.6 s in all.
            groupGem.gameObject.transform.DOLocalMoveY(150, .2f).OnComplete(delegate
            {
                groupGem.gameObject.transform.DOScale(new Vector3(1.4f, 1.4f, 1), 0.2f).OnComplete(delegate
                {
                    groupGem.gameObject.transform.DOScale(Vector3.one, 0.2f).OnComplete(delegate
                    {

                    });

                });

            });
        }
        else if (groupBoost.gameObject.activeSelf)
        {
            groupBoost.gameObject.transform.DOLocalMoveY(160, .2f).OnComplete(delegate
            {
                groupBoost.gameObject.transform.DOScale(new Vector3(1.4f, 1.4f, 1), 0.2f).OnComplete(delegate
                {
                    groupBoost.gameObject.transform.DOScale(Vector3.one, 0.2f).OnComplete(delegate
                    {

                    });

                });
            });
        }
    }

    void ChooseReward()
    {
        // Uses the saved count that OnEnable incremented just before. Watches one to four grant
        // videoGem1 gems and the fifth grants videoGem3. Any other count grants nothing and leaves
        // both groups as they were.
        switch (PlayerPrefs.GetInt("CountWatchAds"))
        {
            case 1:
            case 2:
            case 3:
            case 4:
                groupGem.SetActive(true);
                groupBoost.SetActive(false);
                numberGem.text = "+" + GameSetting.videoGem1;
                GameConstan.AddGem(GameSetting.videoGem1, true);
                GameSetting.OnLogEvent("Reward Map Gem_" + GameSetting.videoGem1, 1);              
                break;          
            case 5:
                groupGem.SetActive(true);
                groupBoost.SetActive(false);
                numberGem.text = "+" + GameSetting.videoGem3;
                GameConstan.AddGem(GameSetting.videoGem3, true);
                if (!PlayerPrefs.HasKey("WatchAds"))
                {
                    // Stores the local time as text only when WatchAds is not yet set, so the
                    // earliest such time is kept.
                    PlayerPrefs.SetString("WatchAds", System.DateTime.Now.ToString());
                }
                break;
            default:
                break;
        }
    }

    void RandomBoost1()
    {
        int number = GameSetting.videoBoost1;
        // Range(1, 7) gives 1 to 6.
        int id = UnityEngine.Random.Range(1, 7);
        // Only the condition matching the drawn id applies. At or below that boost's level
        // threshold, ids 1 to 3 are redrawn from 4 to 6. For example, if LevBossterNofire were 5,
        // drawing 1 at level 2 becomes 4, 5 or 6.
        if (PlayerPrefs.GetInt("Levels") <= GameSetting.LevBossterNofire && id == 1)
        {
            id = UnityEngine.Random.Range(4, 7);
        }
        else if (PlayerPrefs.GetInt("Levels") <= GameSetting.LevBossterSpeed && id == 2)
        {
            id = UnityEngine.Random.Range(4, 7);
        }
        else if (PlayerPrefs.GetInt("Levels") <= GameSetting.LevBossterPrice && id == 3)
        {
            id = UnityEngine.Random.Range(4, 7);
        }
        if (id == 1)
        {
        	iconBoost.sprite = iconPan;
            // Ids 1 to 3 add through GameConstan, while ids 4 to 6 add directly onto
            // GameSupport.GameData fields.
            GameConstan.AddNumberNotFire(number);
        }
        else if(id == 2)
        {
           	iconBoost.sprite = iconX2;
            GameConstan.AddNumberDoubleCoin(number);
        }
        else if(id == 3)
        {
           	iconBoost.sprite = iconTime;
            GameConstan.AddNumberFastCook(number);
        }else if(id==4){
			iconBoost.sprite = iconSpeed;
			GameSupport.GameData.boostShoeSpeed += number;
		}else if(id==5){
			iconBoost.sprite = iconMagic;
			GameSupport.GameData.boostFastCook += number;
		}else if(id==6){
			iconBoost.sprite = iconPartience;
			GameSupport.GameData.boostPatience+=number;
		}
        GameSetting.OnLogEvent("Reward Map Boost_" + id, 1);
    }

    void RandomBoost2()
    {
        int number = GameSetting.videoBoost2;
        // Gives 1 or 2 with even odds.
        int id = UnityEngine.Random.Range(1, 3);
        if (id == 1)
        {
            iconBoost.sprite = iconCus;
            GameSupport.GameData.boostNeedMoreCus += number;
        }
        else
        {
            iconBoost.sprite = icon30s;
            GameSupport.GameData.boostNeedMoreTime += number;
        }
        GameSetting.OnLogEvent("Reward Map Boost_" + id, 1);
    }
}
