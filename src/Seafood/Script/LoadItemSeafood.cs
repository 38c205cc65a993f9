/*
 * Sets up the seafood gameplay scene. When enabled after a loss, it reloads the level's parameters
 * from a per-restaurant SQLite table into GameSetting statics and restores cook times from
 * PlayerPrefs. Start then shows the tutorial on certain levels and reveals each unlocked station.
 * A station's first reveal plays an animated sequence that is recorded once under an SNewItemN
 * key, and later reveals show it directly. Start then applies the no-fire boost and flags gameplay
 * as started. Reveal sequences work by index across LstFood, LstEffect1, LstEffect2 and
 * LstObjItem, with separately indexed LstLock overlays, and are chained through delayed Invoke
 * calls and short coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Mono.Data.Sqlite;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Instance is reassigned in OnEnable, so it points at whichever copy was enabled last.
/// </summary>
public class LoadItemSeafood : MonoBehaviour
{
    [SerializeField] UnityEngine.UI.Image[] LstItem;
    /// <summary>
    /// Indices 0 to 8, 10 and 11 are used here, each matching the same index in LstFood, LstEffect1
    /// and LstEffect2.
    /// </summary>
    [SerializeField] List<GameObject> LstObjItem;
    public GameObject[] LstFood;
    public GameObject[] LstEffect1;
    public GameObject[] LstEffect2;
    /// <summary>
    /// Indexed separately from the item arrays: lock 0 covers item 2, 1 covers 3, 2 and 3 cover 4
    /// and 5, 4 covers 6, 5 covers 7, 6 covers 10 and 11, and 7 covers 8.
    /// </summary>
    public GameObject[] LstLock;

    public bool chekcNewItem;
    /// <summary>
    /// Only repositioned, by ShowSoup, according to GameSetting.Pan_Soup_Up.
    /// </summary>
    public RectTransform[] LstCoke;
    /// <summary>
    /// The first GameSetting.Machine_Soda_Up entries are activated by ShowCoca.
    /// </summary>
    public RectTransform[] LstCoca;

    /// <summary>
    /// Opened by ConnectDB and closed again at the end of LoadInfoGameplay.
    /// </summary>
    public SqliteConnection _conn;

    public SqliteCommand _cmd;

    public SqliteDataReader _reader;


    /// <summary>
    /// Filled by ConnectDB with the platform-specific location of the database file.
    /// </summary>
    private string path = string.Empty;

    public static LoadItemSeafood Instance = null;

    public TutorialHC tutorial;

    public Image imgNofireFish;
    public Image imgNofireLobster;

    public GameObject prefabEffectUpgrade;

    private void Awake()
    {
        // Stays false for the whole of setup and is set true only at the end of Start.
        GameSetting.isStartGameplay = false;
    }

    private void OnEnable()
    {
        Instance = this;
        // After a loss, the level row is read again and cook times are restored;
        // PlayerPrefs.GetFloat yields 0 for a missing key.
        if (GameSetting.isGameLose)
        {
            LoadInfoGameplay(GameSetting.Num_Levels);
            Common.TimeCookFish = PlayerPrefs.GetFloat("TimeCookFish");
            Common.TimeCookLobster = PlayerPrefs.GetFloat("TimeCookLobster");
            Common.TimeCookCoca = PlayerPrefs.GetFloat("TimeCookCoca");
            Common.TimeCookSoup = PlayerPrefs.GetFloat("TimeCookSoup");
            GameSetting.isGameLose = false;
        }
        // Clears all four flags, including isGameLose, whichever branch ran above.
        GameSetting.isGamewin = GameSetting.isGameLose = GameSetting.isNeedTimer = GameSetting.isNeedCus = false;
    }

    // Start is called before the first frame update
    void Start()
    {
        AdsController.instance.AdMobLoadInter(AdsController.AdLocation.Pause);
        // On levels 41 to 48, the tutorial appears only while the matching TutorialN key is
        // absent. Levels 41 to 44, 47 and 48 also spawn a customer at once.
        switch (GameSetting.Num_Levels)
        {
            case 41:
                if (!PlayerPrefs.HasKey("Tutorial41"))
                {
                    tutorial.gameObject.SetActive(true);
                    GameManage.Instance.CreateCustomer();
                }
                break;
            case 43:
                if (!PlayerPrefs.HasKey("Tutorial43"))
                {
                    tutorial.gameObject.SetActive(true);
                    GameManage.Instance.CreateCustomer();
                }
                break;
            case 47:
                if (!PlayerPrefs.HasKey("Tutorial47"))
                {
                    tutorial.gameObject.SetActive(true);
                    GameManage.Instance.CreateCustomer();
                }
                break;
            case 42:
                if (!PlayerPrefs.HasKey("Tutorial42"))
                {
                    tutorial.gameObject.SetActive(true);
                    GameManage.Instance.CreateCustomer();
                }
                break;
            case 44:
                if (!PlayerPrefs.HasKey("Tutorial44"))
                {
                    tutorial.gameObject.SetActive(true);
                    GameManage.Instance.CreateCustomer();
                }
                break;
            case 48:
                if (!PlayerPrefs.HasKey("Tutorial48"))
                {
                    tutorial.gameObject.SetActive(true);
                    GameManage.Instance.CreateCustomer();
                }
                break;
            case 45:
                if (!PlayerPrefs.HasKey("Tutorial45"))
                {
                    tutorial.gameObject.SetActive(true);
                    // Level 45 skips straight to step 13 if the cheese reveal already ran, because
                    // otherwise StopEffectCheese sets that step when its animation ends.
                    if (PlayerPrefs.HasKey("SNewItem7"))
                        tutorial.SetStep(13);
                }
                break;
            case 46:
                if (!PlayerPrefs.HasKey("Tutorial46"))
                {
                    tutorial.gameObject.SetActive(true);
                    // Level 46 skips to step 14 when SNewItem9 shows the soup reveal already ran;
                    // otherwise StopEffectSoup sets it.
                    if (PlayerPrefs.HasKey("SNewItem9"))
                        tutorial.SetStep(14);
                }
                break;
        }
        // Each unlock block has three outcomes: below the unlock level nothing is shown; on the
        // first reach the animated reveal plays and the key is stored; on later visits the objects
        // are shown directly. For example, with UnlockFish1 of 5 at level 7, the first visit runs
        // ItemFish1_1 and the next visit takes the else-if branch.
        if (GameSetting.UnlockFish1 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("SNewItem1"))
        {
            ItemFish1_1();
            // The key is written at once, while the reveal still runs for about two seconds
            // through Invoke, so leaving mid-animation still counts as seen.
            PlayerPrefs.SetString("SNewItem1", "OK");
        }
        else if (GameSetting.UnlockFish1 <= GameSetting.Num_Levels)
        {
            LstObjItem[0].SetActive(true);
            LstObjItem[1].SetActive(true);
            LstFood[0].SetActive(true);
            LstFood[1].SetActive(true);
        }

        if (GameSetting.UnlockFish2 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("SNewItem2"))
        {
            OpenVegie();
            PlayerPrefs.SetString("SNewItem2", "OK");
        }
        else if (GameSetting.UnlockFish2 <= GameSetting.Num_Levels)
        {
            LstLock[0].SetActive(false);
            LstObjItem[2].SetActive(true);
            LstFood[2].SetActive(true);
        }


        if (GameSetting.UnlockFish3 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("SNewItem3"))
        {
            OpenFishSauce();
            PlayerPrefs.SetString("SNewItem3", "OK");
        }
        else if (GameSetting.UnlockFish3 <= GameSetting.Num_Levels)
        {
            LstLock[1].SetActive(false);
            LstObjItem[3].SetActive(true);
            LstFood[3].SetActive(true);
        }

        if (GameSetting.UnlockLobster1 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("SNewItem4"))
        {
            ItemLobster1_1();
            PlayerPrefs.SetString("SNewItem4", "OK");
        }
        else if (GameSetting.UnlockLobster1 <= GameSetting.Num_Levels)
        {
            LstLock[2].SetActive(false);
            LstLock[3].SetActive(false);
            LstObjItem[4].SetActive(true);
            LstObjItem[5].SetActive(true);
            LstFood[4].SetActive(true);
            LstFood[5].SetActive(true);
        }

        if (GameSetting.UnlockLobster2 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("SNewItem5"))
        {
            OpenLemon();
            PlayerPrefs.SetString("SNewItem5", "OK");
        }
        else if (GameSetting.UnlockLobster2 <= GameSetting.Num_Levels)
        {
            LstLock[4].SetActive(false);
            LstObjItem[6].SetActive(true);
            LstFood[6].SetActive(true);
        }

        if (GameSetting.UnlockLobster3 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("SNewItem6"))
        {
            OpenSalad();
            PlayerPrefs.SetString("SNewItem6", "OK");
        }
        else if (GameSetting.UnlockLobster3 <= GameSetting.Num_Levels)
        {
            LstLock[5].SetActive(false);
            LstObjItem[7].SetActive(true);
            LstFood[7].SetActive(true);
        }

        // This station uses lock 7 with item 8; lock and item indices do not line up.
        if (GameSetting.UnlockBanhkem1 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("SNewItem7"))
        {
            OpenCheese();
            PlayerPrefs.SetString("SNewItem7", "OK");
        }
        else if (GameSetting.UnlockBanhkem1 <= GameSetting.Num_Levels)
        {
            LstLock[7].SetActive(false);
            LstObjItem[8].SetActive(true);
            LstFood[8].SetActive(true);
        }

        // The soup is keyed SNewItem9 and spans items 10 and 11 behind lock 6.
        if (GameSetting.UnlockSoup <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("SNewItem9"))
        {
            ItemSoup_1();
            PlayerPrefs.SetString("SNewItem9", "OK");
        }
        else if (GameSetting.UnlockSoup <= GameSetting.Num_Levels)
        {
            LstLock[6].SetActive(false);
            LstObjItem[10].SetActive(true);
            LstObjItem[11].SetActive(true);
            LstFood[10].SetActive(true);
            LstFood[11].SetActive(true);
        }
        // The no-fire boost is skipped whenever a TutorialHC instance exists.
        if(TutorialHC.Instance == null)
        {
            if (GameSetting.isNofire)
            {
                UsingNofireBoost();
            }
        }    
        // Set only after every station is revealed, right before the timer starts.
        GameSetting.isStartGameplay = true;
        GameManage.Instance.isPlayGame = true;
        GameManage.Instance.CountTime();
        ShowSoup();
        ShowCoca();
    }

    private void ShowCoca()
    {
        // Machine_Soda_Up must not exceed LstCoca.Length, or indexing throws.
        for (var i = 0; i < GameSetting.Machine_Soda_Up; i++)
        {
            LstCoca[i].gameObject.SetActive(true);
        }
    }

    private void ShowSoup()
    {
        // Only moves the first one to three pans; any value other than 1 to 3 leaves the authored
        // positions.
        switch (GameSetting.Pan_Soup_Up)
        {
            case 1:
                LstCoke[0].anchoredPosition = new Vector2(-110.9f, -21.4f);
                break;
            case 2:
                LstCoke[0].anchoredPosition = new Vector2(-69f, -16.2f);
                LstCoke[1].anchoredPosition = new Vector2(-156.6f, -27.1f);
                break;
            case 3:
                LstCoke[0].anchoredPosition = new Vector2(-110.9f, -21.4f);
                LstCoke[1].anchoredPosition = new Vector2(-176.1f, -31.6f);
                LstCoke[2].anchoredPosition = new Vector2(-40.8f, -15.9f);
                break;
        }
    }

    /// <summary>
    /// Chooses a database path by platform, copies the bundled file there if it is missing, then
    /// opens a connection. A PATH_DATABASE preference overrides that path when its file exists. Any
    /// exception is written to the log and the method returns.
    /// </summary>
    public void ConnectDB()
    {
        try
        {
            // link database on android
            if (Application.platform != RuntimePlatform.Android)
            {
                path = Application.dataPath + "/" + GameConstan.dataName;
            }
            else
            {
                path = Application.persistentDataPath + "/" + GameConstan.dataName;
            }
            if (!File.Exists(path))
            {
                // The jar:file URL reads the file packed inside the Android package, and the empty
                // loop blocks until the read finishes before the bytes are written out.
                var loadDb = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!loadDb.isDone) { }
                File.WriteAllBytes(path, loadDb.bytes);
            }
            if (PlayerPrefs.HasKey("PATH_DATABASE") && File.Exists(PlayerPrefs.GetString("PATH_DATABASE")))
            {
                // The stored path is used only when that file actually exists; otherwise the
                // computed path is used.
                _conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE"));
            }
            else
            {
                _conn = new SqliteConnection("URI=file:" + path);
            }

            _conn.Open();
        }
        catch (System.Exception e)
        {
            Debug.Log(e.ToString());
        }
    }

    /// <summary>
    /// Reads one row for idLevels from the table GamePlay plus IDRestaurant (for example,
    /// IDRestaurant 2 gives GamePlay2) and copies its columns into GameSetting. If several rows
    /// match, the last one wins; if none match, the previous values stay.
    /// </summary>
    public void LoadInfoGameplay(int idLevels)
    {
        ConnectDB();
        string _sql = "select * from GamePlay" + GameSetting.IDRestaurant + " where LEVELS=@level";

        _cmd = new SqliteCommand(_sql, _conn);
        // The level is bound as a text parameter, not spliced into the SQL.
        _cmd.Parameters.AddWithValue("@level", idLevels.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.CUS_NUM = _reader.GetInt32(1);
            // Column 5 is read as a float and truncated, so 12.7 becomes 12.
            GameSetting.TIME_CUS = (int)_reader.GetFloat(5);
            GameSetting.STAR1 = _reader.GetInt32(2);
            GameSetting.STAR2 = _reader.GetInt32(3);
            GameSetting.STAR3 = _reader.GetInt32(4);
            GameSetting.NUM_FOOD = _reader.GetInt32(6);
            GameSetting.Type_Level = _reader.GetInt32(7);
            GameSetting.Time_Combo = _reader.GetInt32(8);
            GameSetting.Bonus3Star = _reader.GetInt32(9);
            GameSetting.CoinsBonus3Star = _reader.GetInt32(10);
        }
        // The reader is closed before its connection.
        _reader.Close();
        _conn.Close();
    }

    /// <summary>
    /// The fish pan always gets the boost, and the lobster pan gets it only once lobster is
    /// unlocked at this level.
    /// </summary>
    public void UsingNofireBoost()
    {
        CheckNofireFish();
        if (GameSetting.UnlockLobster1 <= GameSetting.Num_Levels)
        {
            CheckNofireLobster();
        }
    }

    /// <summary>
    /// Spawns the upgrade effect as a child of parent at local (0, 6, 0) with unit scale.
    /// </summary>
    public void OnCreateEffect(Transform parent, Vector3 startPos = default(Vector3))
    {
        GameObject effect = Instantiate(prefabEffectUpgrade, parent);
        effect.transform.localScale = new Vector3(1, 1, 1);
        effect.transform.localPosition = new Vector3(0, 6, 0);
    }

    /// <summary>
    /// Shows the fish no-fire image with a sprite and target chosen by whether Pan_Fish_Up is 1. It
    /// moves the image there over 0.5 seconds, then spawns the upgrade effect and sound when the
    /// move completes.
    /// </summary>
    public void CheckNofireFish()
    {
        imgNofireFish.gameObject.SetActive(true);
        if (GameSetting.Pan_Fish_Up == 1)
        {
            imgNofireFish.sprite = Resources.Load<Sprite>("Seafood/2");
            LeanTween.moveLocal(imgNofireFish.gameObject, new Vector3(-4.8f, 16.9f, 0), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireFish.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
        else
        {
            imgNofireFish.sprite = Resources.Load<Sprite>("Seafood/2b");
            LeanTween.moveLocal(imgNofireFish.gameObject, new Vector3(-8.8f, 14.3f, 0), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireFish.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
    }

    /// <summary>
    /// Same as CheckNofireFish, but for the lobster pan and Pan_Lobster_Up, with its own target
    /// positions.
    /// </summary>
    public void CheckNofireLobster()
    {
        imgNofireLobster.gameObject.SetActive(true);
        if (GameSetting.Pan_Lobster_Up == 1)
        {
            imgNofireLobster.sprite = Resources.Load<Sprite>("Seafood/2");
            LeanTween.moveLocal(imgNofireLobster.gameObject, new Vector3(6, 16.5f, 0), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireLobster.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
        else
        {
            imgNofireLobster.sprite = Resources.Load<Sprite>("Seafood/2b");
            LeanTween.moveLocal(imgNofireLobster.gameObject, new Vector3(8.3f, 14.2f, 0), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireLobster.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
    }

    /// <summary>
    /// Reveals Obj after 0.2 seconds and plays its effect; Obj must carry a UIEffectItem component.
    /// </summary>
    IEnumerator Step1(GameObject Obj)
    {
        yield return new WaitForSeconds(0.2f);
        Obj.SetActive(true);
        Obj.GetComponent<UIEffectItem>().PlayEffect();
    }

    /// <summary>
    /// Reveals Obj after 0.4 seconds, staggered behind Step1.
    /// </summary>
    IEnumerator Step2(GameObject Obj)
    {
        yield return new WaitForSeconds(0.4f);
        Obj.SetActive(true);
    }
    // Vao game
    void ItemFish1_1()
    {
        // Two-stage reveal timeline: at 0 s food 0 and effect 0 appear, item 0 appears at 0.2 s
        // and second effect 0 at 0.4 s. At 1 s ItemFish1_2 repeats this for index 1 and clears
        // index 0's effects, and at 2 s StopEffectFish1 clears index 1's effects.
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstFood[0].SetActive(true);
        LstEffect1[0].SetActive(true);
        StartCoroutine(Step1(LstObjItem[0]));
        StartCoroutine(Step2(LstEffect2[0]));
        // Invoke finds the next stage by its name string, so renaming ItemFish1_2 would silently
        // break the chain.
        Invoke("ItemFish1_2", 1);
    }

    void ItemFish1_2()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstEffect1[0].SetActive(false);
        LstEffect2[0].SetActive(false);
        LstFood[1].SetActive(true);
        LstEffect1[1].SetActive(true);
        StartCoroutine(Step1(LstObjItem[1]));
        StartCoroutine(Step2(LstEffect2[1]));
        Invoke("StopEffectFish1", 1);
    }

    void StopEffectFish1()
    {
        LstEffect1[1].SetActive(false);
        LstEffect2[1].SetActive(false);
    }
    /// <summary>
    /// Single-stage reveal for item 2 behind lock 0, with its effects cleared after one second.
    /// </summary>
    public void OpenVegie()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[0].SetActive(false);
        LstFood[2].SetActive(true);
        LstEffect1[2].SetActive(true);
        StartCoroutine(Step1(LstObjItem[2]));
        StartCoroutine(Step2(LstEffect2[2]));
        Invoke("StopEffectVegie", 1);
    }

    void StopEffectVegie()
    {
        LstEffect1[2].SetActive(false);
        LstEffect2[2].SetActive(false);
    }

    /// <summary>
    /// Single-stage reveal for item 3 behind lock 1.
    /// </summary>
    public void OpenFishSauce()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[1].SetActive(false);
        LstFood[3].SetActive(true);
        LstEffect1[3].SetActive(true);
        StartCoroutine(Step1(LstObjItem[3]));
        StartCoroutine(Step2(LstEffect2[3]));
        Invoke("StopEffectFishSauce", 1);
    }

    void StopEffectFishSauce()
    {
        LstEffect1[3].SetActive(false);
        LstEffect2[3].SetActive(false);
    }

    /// <summary>
    /// Single-stage reveal for item 6 behind lock 4.
    /// </summary>
    public void OpenLemon()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[4].SetActive(false);
        LstFood[6].SetActive(true);
        LstEffect1[6].SetActive(true);
        StartCoroutine(Step1(LstObjItem[6]));
        StartCoroutine(Step2(LstEffect2[6]));
        Invoke("StopEffectLemon", 1);
    }

    void StopEffectLemon()
    {
        LstEffect1[6].SetActive(false);
        LstEffect2[6].SetActive(false);
    }

    /// <summary>
    /// Single-stage reveal for item 7 behind lock 5.
    /// </summary>
    public void OpenSalad()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[5].SetActive(false);
        LstFood[7].SetActive(true);
        LstEffect1[7].SetActive(true);
        StartCoroutine(Step1(LstObjItem[7]));
        StartCoroutine(Step2(LstEffect2[7]));
        Invoke("StopEffectSalad", 1);
    }

    void StopEffectSalad()
    {
        LstEffect1[7].SetActive(false);
        LstEffect2[7].SetActive(false);
    }

    /// <summary>
    /// Single-stage reveal for item 8 behind lock 7.
    /// </summary>
    public void OpenCheese()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[7].SetActive(false);
        LstFood[8].SetActive(true);
        LstEffect1[8].SetActive(true);
        StartCoroutine(Step1(LstObjItem[8]));
        StartCoroutine(Step2(LstEffect2[8]));
        Invoke("StopEffectCheese", 1);
    }

    void StopEffectCheese()
    {
        LstEffect1[8].SetActive(false);
        LstEffect2[8].SetActive(false);
        // Advances the tutorial to step 13 once the cheese reveal ends, matching the level 45 case
        // in Start.
        if(TutorialHC.Instance != null)
        {
            tutorial.SetStep(13);
        }
    }

    /// <summary>
    /// First stage of the lobster reveal, which removes lock 2 and shows item 4; the second stage
    /// removes lock 3 and shows item 5.
    /// </summary>
    void ItemLobster1_1()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[2].SetActive(false);
        LstFood[4].SetActive(true);
        LstEffect1[4].SetActive(true);
        StartCoroutine(Step1(LstObjItem[4]));
        StartCoroutine(Step2(LstEffect2[4]));
        Invoke("ItemLobster1_2", 1);
    }

    void ItemLobster1_2()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstEffect1[4].SetActive(false);
        LstEffect2[4].SetActive(false);
        LstLock[3].SetActive(false);
        LstFood[5].SetActive(true);
        LstEffect1[5].SetActive(true);
        StartCoroutine(Step1(LstObjItem[5]));
        StartCoroutine(Step2(LstEffect2[5]));
        Invoke("StopEffectLobster1", 1);
    }

    void StopEffectLobster1()
    {
        LstEffect1[5].SetActive(false);
        LstEffect2[5].SetActive(false);
    }

    /// <summary>
    /// First stage of the soup reveal: lock 6 is removed before items 10 and 11 appear one second
    /// apart.
    /// </summary>
    void ItemSoup_1()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[6].SetActive(false);
        LstFood[10].SetActive(true);
        LstEffect1[10].SetActive(true);
        StartCoroutine(Step1(LstObjItem[10]));
        StartCoroutine(Step2(LstEffect2[10]));
        Invoke("ItemSoup_2", 1);
    }

    void ItemSoup_2()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstEffect1[10].SetActive(false);
        LstEffect2[10].SetActive(false);
        LstFood[11].SetActive(true);
        LstEffect1[11].SetActive(true);
        StartCoroutine(Step1(LstObjItem[11]));
        StartCoroutine(Step2(LstEffect2[11]));
        Invoke("StopEffectSoup", 1);
    }

    void StopEffectSoup()
    {
        LstEffect1[11].SetActive(false);
        LstEffect2[11].SetActive(false);
        // Moves the tutorial to step 14 after the soup reveal, matching the level 46 case in
        // Start.
        if (TutorialHC.Instance != null)
        {
            tutorial.SetStep(14);
        }
    }
}
