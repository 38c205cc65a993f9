/*
 * Controls the level map screen. On enable it clears the gameplay result flags and may start the
 * map tutorial. In Start it hides the gem markers already claimed, loads the Facebook avatar,
 * zooms the map in and, when the zoom ends, shows a tutorial, the daily bonus or the newest
 * unlocked level. It also places the avatar, shows a congratulation at restaurant thresholds, and
 * marks each reached level unlocked with its star sprite before scrolling the grid to the current
 * level. Drag_Level is indexed by level number minus one everywhere.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using Facebook.Unity;
using UnityEngine.UI;
using LitJson;

public class ManageLevel : MonoBehaviour
{
    /// <summary>
    /// Replaced by whichever instance was enabled last.
    /// </summary>
    public static ManageLevel Instance = null;
    public GameObject objMap;
    public Image imgOvelay;
    public GameObject avatar;
    public FacebookManager _fbManage;
    public GameObject btnLoginFB;
    public TutorialMap _tutorialMap;
    public Vector2 start, target;
    [SerializeField]
    private RectTransform[] LstBgMap;
    /// <summary>
    /// Saved "Levels" progress (default 0), read once in Start and used for the avatar, the
    /// congratulations and the level opened after the zoom.
    /// </summary>
    private int newLevelUnlock;
    public DragSelectLevel[] Drag_Level;
    public GameObject grid;
    public ScrollRect scrollMap;
    public LocalScores _localScore;
    int j;
    /// <summary>
    /// Set in Start when a congratulation or coming-soon panel is created. The zoom callback runs
    /// 1.5 s later, so it already sees this flag and does not open the level screen over the panel.
    /// </summary>
    private bool isShowCongratulation;

    [SerializeField]
    private GameObject[] LstPlusGems;

    void ResetGameplay()
    {
        GameSetting.isGamewin = GameSetting.isGameLose = GameSetting.isNeedTimer = GameSetting.isNeedCus = false;
    }

    void OnEnable()
    {
        Instance = this;
        ResetGameplay();
        // The map tutorial starts only when "TutorialMap" has never been saved and progress is
        // exactly 2; its step is set one second later.
        if (PlayerPrefs.HasKey("TutorialMap") == false)
        {
            if (PlayerPrefsX.GetInt("Levels", 0) == 2)
            {
                _tutorialMap.gameObject.SetActive(true);
                Invoke("SetStep", 1f);
            }
        }
        GameSetting.PlayAllAudio();
    }

    void SetStep()
    {
        _tutorialMap.ActiveTutorial(13);
    }

    /// <summary>
    /// Each marker is hidden as soon as its key exists, whatever value is stored, and shown while
    /// the key is absent.
    /// </summary>
    void CheckPlusGems()
    {
        //Check gem level15
        if (PlayerPrefs.HasKey("GetGemsLv15"))
        {
            LstPlusGems[0].SetActive(false);
        }
        else
        {
            LstPlusGems[0].SetActive(true);
        }

        //Check gem level20
        if (PlayerPrefs.HasKey("GetGemsLv20"))
        {
            LstPlusGems[1].SetActive(false);
        }
        else
        {
            LstPlusGems[1].SetActive(true);
        }         

        //Check gem level25
        if (PlayerPrefs.HasKey("GetGemsLv25"))
        {
            LstPlusGems[2].SetActive(false);
        }
        else
        {
            LstPlusGems[2].SetActive(true);
        }

        //Check gem level30
        if (PlayerPrefs.HasKey("GetGemsLv30"))
        {
            LstPlusGems[3].SetActive(false);
        }
        else
        {
            LstPlusGems[3].SetActive(true);
        }

        //Check gem level35
        if (PlayerPrefs.HasKey("GetGemsLv35"))
        {
            LstPlusGems[4].SetActive(false);
        }
        else
        {
            LstPlusGems[4].SetActive(true);
        }

        //Check gem level40
        if (PlayerPrefs.HasKey("GetGemsLv40"))
        {
            LstPlusGems[5].SetActive(false);
        }
        else
        {
            LstPlusGems[5].SetActive(true);
        }

        //Check gem level50
        if (PlayerPrefs.HasKey("GetGemsLv50"))
        {
            LstPlusGems[6].SetActive(false);
        }
        else
        {
            LstPlusGems[6].SetActive(true);
        }

        //Check gem level55
        if (PlayerPrefs.HasKey("GetGemsLv55"))
        {
            LstPlusGems[7].SetActive(false);
        }
        else
        {
            LstPlusGems[7].SetActive(true);
        }

        //Check gem level60
        if (PlayerPrefs.HasKey("GetGemsLv60"))
        {
            LstPlusGems[8].SetActive(false);
        }
        else
        {
            LstPlusGems[8].SetActive(true);
        }

        //Check gem level65
        if (PlayerPrefs.HasKey("GetGemsLv65"))
        {
            LstPlusGems[9].SetActive(false);
        }
        else
        {
            LstPlusGems[9].SetActive(true);
        }

        //Check gem level70
        if (PlayerPrefs.HasKey("GetGemsLv70"))
        {
            LstPlusGems[10].SetActive(false);
        }
        else
        {
            LstPlusGems[10].SetActive(true);
        }

        //Check gem level75
        if (PlayerPrefs.HasKey("GetGemsLv75"))
        {
            LstPlusGems[11].SetActive(false);
        }
        else
        {
            LstPlusGems[11].SetActive(true);
        }

        //Check gem level80
        if (PlayerPrefs.HasKey("GetGemsLv80"))
        {
            LstPlusGems[12].SetActive(false);
        }
        else
        {
            LstPlusGems[12].SetActive(true);
        }

        //Check gem level90
        if (PlayerPrefs.HasKey("GetGemsLv90"))
        {
            LstPlusGems[13].SetActive(false);
        }
        else
        {
            LstPlusGems[13].SetActive(true);
        }

        //Check gem level95
        if (PlayerPrefs.HasKey("GetGemsLv95"))
        {
            LstPlusGems[14].SetActive(false);
        }
        else
        {
            LstPlusGems[14].SetActive(true);
        }

        //Check gem level100
        if (PlayerPrefs.HasKey("GetGemsLv100"))
        {
            LstPlusGems[15].SetActive(false);
        }
        else
        {
            LstPlusGems[15].SetActive(true);
        }

        //Check gem level105
        if (PlayerPrefs.HasKey("GetGemsLv105"))
        {
            LstPlusGems[16].SetActive(false);
        }
        else
        {
            LstPlusGems[16].SetActive(true);
        }

        //Check gem level110
        if (PlayerPrefs.HasKey("GetGemsLv110"))
        {
            LstPlusGems[17].SetActive(false);
        }
        else
        {
            LstPlusGems[17].SetActive(true);
        }

        //Check gem level115
        if (PlayerPrefs.HasKey("GetGemsLv115"))
        {
            LstPlusGems[18].SetActive(false);
        }
        else
        {
            LstPlusGems[18].SetActive(true);
        }

        //Check gem level120
        if (PlayerPrefs.HasKey("GetGemsLv120"))
        {
            LstPlusGems[19].SetActive(false);
        }
        else
        {
            LstPlusGems[19].SetActive(true);
        }
    }

    void Start()
    {
        CheckPlusGems();
        // The avatar is loaded only when online and logged in; a cached sprite is reused,
        // otherwise the picture is requested.
        if (Connectivity.HasInternet())
        {
            if (FB.IsLoggedIn)
            {
                if (GameSetting.AvataMe != null)
                {
                    _fbManage.Avarta.sprite = GameSetting.AvataMe;
                }
                else
                    _fbManage.LoadPlayerPic(false);
            }
        }

        newLevelUnlock = PlayerPrefsX.GetInt("Levels", 0);
        imgOvelay.gameObject.SetActive(true);
        // The map starts at 1.2 scale and shrinks to 1 over 1.5 s with the overlay shown.
        // SetUpdate(true) runs the tween on unscaled time, so it still finishes when the time
        // scale is 0.
        objMap.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        objMap.transform.DOScale(Vector3.one, 1.5f).OnComplete(() =>
        {
            imgOvelay.gameObject.SetActive(false);

            // At player level 10 the cupcake-map tutorial (step 14) is shown once; the saved key
            // stops it from showing again.
            if (GameSupport.GameData.OnGetLevel() == 10 && !PlayerPrefs.HasKey("UNLOCK_CUPCAKE_MAP"))
            {
                UIMapHandle.Instance.OnShowTutorial(14);
                PlayerPrefs.SetInt("UNLOCK_CUPCAKE_MAP", 1);
            }
            else
            {
                MapController.instance.onCheckShowDailyBonus();
                // The level screen is opened only when neither the starter pack nor the daily
                // bonus panel is active.
                if (!MapController.instance.starterpark.activeSelf && !MapController.instance._dailyBonus.gameObject.activeSelf)
                {
                    if (!isShowCongratulation)
                    {
                        // The newest level opens automatically when no congratulation was shown
                        // and either the map tutorial is unfinished or the player is not coming
                        // back from a game. If a congratulation was shown, the play flag is
                        // cleared instead.
                        if (!PlayerPrefs.HasKey("TutorialMap") || !GameSetting.isPlayGame)
                        {
                            //Hiển thị màn hình chơi New Level vừa unlock
                            OpenLevelScreen(newLevelUnlock);
                        }
                    }else if (GameSetting.isPlayGame)
                    {
                        GameSetting.isPlayGame = false;
                    }
                  
                }
            }
        }).SetUpdate(true);

        // The avatar is placed on the level before the newest one: with progress 5 it goes to
        // Drag_Level[3], the button for level 4.
        if (newLevelUnlock > 2)
        {
            //Set vị trí của avatar
            Vector3 avaPos = Drag_Level[newLevelUnlock - 2].transform.localPosition;
            avatar.transform.localPosition = avaPos;
        }

        // Levels 41 and 81 open restaurants 2 and 3, matching the bands in SetIDRestaurant. Each
        // congratulation is shown once via its key, and past 120 a coming-soon panel is shown
        // instead. The two congratulation branches do not move the avatar.
        if (newLevelUnlock == 41 && !PlayerPrefs.HasKey("Congratulation"))
        {
            OnInitCongratulation();
            PlayerPrefs.SetInt("Congratulation", 1);
            isShowCongratulation = true;
        }
        else if (newLevelUnlock == 81 && !PlayerPrefs.HasKey("CongratulationRes2"))
        {
            OnInitCongratulation();
            PlayerPrefs.SetInt("CongratulationRes2", 1);
            isShowCongratulation = true;
        }
        else if (newLevelUnlock > 120 && !PlayerPrefs.HasKey("CongratulationRes3"))
        {
            UIMapHandle.Instance.OnInitUIComingSoon();
            PlayerPrefs.SetInt("CongratulationRes3", 1);
            isShowCongratulation = true;
            Invoke("moveAvatar", 0.3f);
        }
        else
        {
            Invoke("moveAvatar", 0.3f);
        }
        int levels_player = GameSupport.GameData.OnGetLevel();
        // Button index i belongs to level i + 1, so index 0 reads "numberStar1". Star counts other
        // than 0 to 3 leave the sprite unchanged.
        for (int i = 0; i < levels_player; i++)
        {
            Drag_Level[i].unlock = true;
            Drag_Level[i].star.enabled = true;
            int star = PlayerPrefsX.GetInt("numberStar" + (i + 1), 0);
            Drag_Level[i].numberStar = star;
            GameConstan.isSaveStar(star, Drag_Level[i].idLevel.ToString());
            //Set star number.
            if (star == 0)
            {
                Drag_Level[i].star.sprite = Resources.Load<Sprite>("MapScreen/0star");
            }
            else if (star == 1)
            {
                Drag_Level[i].star.sprite = Resources.Load<Sprite>("MapScreen/1star");
            }
            else if (star == 2)
            {
                Drag_Level[i].star.sprite = Resources.Load<Sprite>("MapScreen/2star");
            }
            else if (star == 3)
            {
                Drag_Level[i].star.sprite = Resources.Load<Sprite>("MapScreen/3star");
            }
        }

        StartCoroutine(OnScrollLevel());
    }

    IEnumerator OnScrollLevel()
    {
        // Waits until the end of the frame before reading the button positions.
        yield return new WaitForEndOfFrame();
        int levelUnlock = GameSupport.GameData.OnGetLevel();
        // The button's x plus its parent's x gives its offset inside the grid. Moving the grid by
        // the negative of that puts the level at the grid's origin, with y fixed at 360.
        float positiionLv = Drag_Level[levelUnlock-1].transform.localPosition.x + Drag_Level[levelUnlock - 1].transform.parent.localPosition.x;
        grid.transform.localPosition = new Vector3(-positiionLv, 360, 0);
    }

    /// <summary>
    /// Goes through the full click path, so the button must already be unlocked and a heart must be
    /// left. Start's loop sets unlock long before the zoom callback calls this.
    /// </summary>
    void OpenLevelScreen(int idLevel)
    {
        this.Drag_Level[idLevel - 1].idLevel = idLevel;
        this.Drag_Level[idLevel - 1].ClickButton();
    }

    void OnInitCongratulation()
    {
        GameObject UICongra = Instantiate(Resources.Load("Prefab/Congratulation") as GameObject);
        // Parented without keeping world values, then centred at unit scale on the map canvas.
        UICongra.transform.SetParent(UIMapHandle.Instance.canvas.transform, false);
        UICongra.transform.localPosition = new Vector3(0, 0, 0);
        UICongra.transform.localScale = Vector3.one;
        UICongra.SetActive(true);
    }

    public void OnScrollToTarget()
    {
        StartCoroutine(OnScrollLevel());
    }

    public void moveAvatar()
    {
        int levels_player = GameSupport.GameData.OnGetLevel();
        // Start point is 2 units left of and 60 above the current level's button. Target is only
        // assigned inside the condition below; otherwise it keeps its previous value.
        start = new Vector2(Drag_Level[levels_player - 1].gameObject.transform.localPosition.x - 2f, (Drag_Level[levels_player - 1].gameObject.transform.localPosition.y + 60));
        if (levels_player + 1 < GameSupport.GameData.OnGetLevel())
        {
            target = new Vector2(Drag_Level[levels_player].gameObject.transform.localPosition.x - 2f, (Drag_Level[levels_player - 1].gameObject.transform.localPosition.y + 60));
        }

        // With a positive level the avatar tweens to the start point over one second with an
        // ease-out curve; otherwise it tweens to target.
        if (levels_player > 0)
        {
            LeanTween.moveLocal(avatar, start, 1f).setEase(LeanTweenType.easeOutQuad);
        }else
        {
            LeanTween.moveLocal(avatar, target, 1f).setEase(LeanTweenType.easeOutQuad);
        }
    }
}
