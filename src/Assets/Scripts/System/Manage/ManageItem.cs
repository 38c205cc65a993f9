/*
 * Sets up a cooking level: it reads the current level's tuning values from a bundled SQLite
 * database into GameSetting, then shows food items, icons and locks according to which unlock
 * thresholds the current level has reached. OnEnable runs first: after a loss it reloads level
 * data, then clears the result flags. Next, for each unlock threshold it either plays a one-time
 * animated reveal, recorded with a PlayerPrefs key, or shows the unlocked objects directly, and
 * then starts GameManage's timer. Start then opens tutorials on listed levels, sets the pan locks
 * and can animate the pans for the boost. Reveal chains are timed with coroutines and with Invoke
 * by method name, so renaming those methods silently breaks a chain.
 */
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;

public class ManageItem : MonoBehaviour
{
    public TutorialHC tutorial;
    /// <summary>
    /// Connection, command and reader are shared between ConnectDB and LoadInfoGameplay; ConnectDB
    /// creates a new connection on each call.
    /// </summary>
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    public static ManageItem Instance { get; private set; }
    /// <summary>
    /// These arrays are addressed by fixed indices throughout this class, so inspector order
    /// matters; LstItem, LstIcon and LstLock need at least 11 entries, and LstEffect1 and
    /// LstEffect2 need at least 8.
    /// </summary>
    [SerializeField] GameObject[] LstItem;
    [SerializeField] GameObject[] LstEffect1;
    [SerializeField] GameObject[] LstEffect2;
    [SerializeField] GameObject[] LstIcon;
    [SerializeField] GameObject[] LstLock;
    /// <summary>
    /// Overwritten by ConnectDB before use, so the serialized value has no effect once a connection
    /// is made.
    /// </summary>
    [SerializeField] private string path = string.Empty;

    public Image imgPan1;
    public Image imgPan2;
    public Image imgPan3;
    public Image imgPan4;
    public GameObject prefabEffectUpgrade;

    /// <summary>
    /// Any exception is only logged, so callers get no signal of failure, and _conn keeps whatever
    /// it held before the failing step.
    /// </summary>
    public void ConnectDB()
    {       
        try
        {                
            // On Android the database file is kept in persistentDataPath; on other platforms it is
            // placed beside Application.dataPath.
            if (Application.platform != RuntimePlatform.Android)
            {
                path = Application.dataPath + "/" + GameConstan.dataName;
            }
            else
            {                    
                path = Application.persistentDataPath + "/" + GameConstan.dataName;
            }                

            if (!System.IO.File.Exists(path))
            {
                // The jar:file URL with "!/assets/" reads the copy packed inside the Android
                // package, which is then written out to path so SQLite can open it as a normal
                // file.
                WWW loadDB = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                // Spins on the calling thread until the download finishes, so the first run blocks
                // the frame while the database is copied.
                while (!loadDB.isDone) { }
                System.IO.File.WriteAllBytes(path, loadDB.bytes);
            }

            // A path stored under PATH_DATABASE takes priority when that file exists; the bundled
            // copy step above still runs first either way.
            if (PlayerPrefs.HasKey("PATH_DATABASE") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE")))
            {
                _conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE"));
            }
            else
            {
                _conn = new SqliteConnection("URI=file:" + path);
            }

            _conn.Open();
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex.ToString());
        }
    }

    /// <summary>
    /// Opens a fresh connection, reads the row for the given level and copies its columns into
    /// GameSetting statics, then closes everything.
    /// </summary>
    public void LoadInfoGameplay(int idLevels)
    {
        ConnectDB();
        // The table name is built by concatenation because SQL parameters cannot name tables; with
        // IDRestaurant 3 the query reads table GamePlay3.
        string sql = "select * from GamePlay" + GameSetting.IDRestaurant + " where LEVELS=@levels";
        _cmd = new SqliteCommand(sql, _conn);
        _cmd.Parameters.AddWithValue("@levels", idLevels.ToString());
        _reader = _cmd.ExecuteReader();

        // Columns are read by ordinal, so the table layout must keep this order. If several rows
        // match, the last row's values win; if none match, GameSetting keeps its previous values.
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

        _reader.Close();
        _conn.Close();
    }

    void Awake()
    {
        // Keeps the first instance and destroys the GameObject of any later copy.
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// The second pan pair is animated only once UnlockFood4 has been reached, the same condition
    /// CheckUnlockPan uses to unlock the chicken pans.
    /// </summary>
    public void UsingNofireBoost()
    {
        CheckNofireBittet();
        if(GameSetting.UnlockFood4 <= GameSetting.Num_Levels) CheckNofireChicken();
    }

    /// <summary>
    /// Spawns the upgrade effect as a child of parent at local position (0, 6, 0) with unit scale.
    /// </summary>
    public void OnCreateEffect(Transform parent, Vector3 startPos = new Vector3())
    {
        GameObject effect = Instantiate(prefabEffectUpgrade, parent);
        effect.transform.localScale = new Vector3(1, 1, 1);
        effect.transform.localPosition = new Vector3(0, 6, 0);
    }

    /// <summary>
    /// Pan_Meat_Up equal to 1 slides one pan into place; any other value slides two. Each pan gets
    /// the effect when its 0.5 s tween completes, but the upgrade sound plays only once, on the
    /// first pan.
    /// </summary>
    public void CheckNofireBittet()
    {
        if (GameSetting.Pan_Meat_Up == 1)
        {
            imgPan1.gameObject.SetActive(true);
            LeanTween.moveLocal(imgPan1.gameObject, new Vector3(0.34f, 0.4f, 0f), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgPan1.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
        else
        {
            imgPan1.gameObject.SetActive(true);
            imgPan2.gameObject.SetActive(true);
            LeanTween.moveLocal(imgPan1.gameObject, new Vector3(0.34f, 0.4f, 0f), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgPan1.transform);
                AudioManage.instance.PlayUpgrade();
            });
            LeanTween.moveLocal(imgPan2.gameObject, new Vector3(0.9f, -4.8f, 0f), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgPan2.transform);
            });
        }
    }

    /// <summary>
    /// Same pattern as CheckNofireBittet for the chicken pans: Pan_Chicken_Up equal to 1 moves
    /// imgPan3 only, and any other value moves imgPan3 and imgPan4.
    /// </summary>
    public void CheckNofireChicken()
    {
        if(GameSetting.Pan_Chicken_Up == 1)
        {
            imgPan3.gameObject.SetActive(true);
            LeanTween.moveLocal(imgPan3.gameObject, new Vector3(-3f, 0f, 0f), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgPan3.transform);
                AudioManage.instance.PlayUpgrade();
            });
        }
        else
        {
            imgPan3.gameObject.SetActive(true);
            imgPan4.gameObject.SetActive(true);
            LeanTween.moveLocal(imgPan3.gameObject, new Vector3(-3f, 0f, 0f), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgPan3.transform);
                AudioManage.instance.PlayUpgrade();
            });
            LeanTween.moveLocal(imgPan4.gameObject, new Vector3(-1.8f, -4.8f, 0f), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgPan4.transform);
            });            
        }
    }


    void OnEnable()
    {
        // Reassigned on every enable, so the most recently enabled component becomes Instance.
        Instance = this;
        // After a loss, the level row is reloaded and the four cook times are restored from
        // PlayerPrefs before the retry begins.
        if (GameSetting.isGameLose)
        {
            LoadInfoGameplay(GameSetting.Num_Levels);
            Common.TimeCookBittet = PlayerPrefs.GetFloat("TimeCookBittet");
            Common.TimeCookDuiga = PlayerPrefs.GetFloat("TimeCookDuiga");
            Common.TimeCookVotka = PlayerPrefs.GetFloat("TimeCookVotka");
            Common.TimeCookSoupSH = PlayerPrefs.GetFloat("TimeCookSoupSH");
            GameSetting.isGameLose = false;
        }
        // All four gameplay flags are reset to false on every enable, including isGameLose just
        // handled above.
        bool checkVar = false;
        GameSetting.isGamewin = checkVar;
        GameSetting.isGameLose = checkVar;
        GameSetting.isNeedTimer = checkVar;
        GameSetting.isNeedCus = checkVar;
        // Unlock Series
        if (GameSetting.UnlockFood1 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockFood1"))
        {
            // The first time the level reaches UnlockFood1, the animated reveal plays and the key
            // is saved. Later loads take the else branch, which shows the same objects without
            // animation. For example, with UnlockFood1 = 5, level 5 animates once and level 6
            // shows the items directly.
            ItemBittet();
            PlayerPrefs.SetString("UnlockFood1", "OK");
        }
        else if (GameSetting.UnlockFood1 <= GameSetting.Num_Levels)
        {
            LstItem[0].SetActive(true);
            LstItem[1].SetActive(true);
            LstIcon[0].SetActive(true);
            LstIcon[1].SetActive(true);
        }

        if (GameSetting.UnlockFood2 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockFood2"))
        {
            OpenBapnon();
            PlayerPrefs.SetString("UnlockFood2", "OK");
        }
        else if (GameSetting.UnlockFood2 <= GameSetting.Num_Levels)
        {
            LstLock[0].SetActive(false);
            LstIcon[2].SetActive(true);
            LstItem[2].SetActive(true);
        }

        if (GameSetting.UnlockFood3 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockFood3"))
        {
            OpenSauce();
            PlayerPrefs.SetString("UnlockFood3", "OK");
        }
        else if (GameSetting.UnlockFood3 <= GameSetting.Num_Levels)
        {
            LstLock[1].SetActive(false);
            LstIcon[3].SetActive(true);
            LstItem[3].SetActive(true);
        }

        if (GameSetting.UnlockFood4 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockFood4"))
        {
            ItemDuiga();
            PlayerPrefs.SetString("UnlockFood4", "OK");
        }
        else if (GameSetting.UnlockFood4 <= GameSetting.Num_Levels)
        {
            // The UnlockFood4 unlock clears three locks (8, 2 and 3), matching what ItemDuiga and
            // ItemKhoaitay clear across their two reveal steps.
            LstLock[8].SetActive(false);
            LstLock[2].SetActive(false);
            LstLock[3].SetActive(false);
            LstIcon[4].SetActive(true);
            LstIcon[5].SetActive(true);
            LstItem[4].SetActive(true);
            LstItem[5].SetActive(true);
        }

        if (GameSetting.UnlockFood5 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockFood5"))
        {
            OpenLectuce();
            PlayerPrefs.SetString("UnlockFood5", "OK");
        }
        else if (GameSetting.UnlockFood5 <= GameSetting.Num_Levels)
        {
            LstLock[4].SetActive(false);
            LstIcon[6].SetActive(true);
            LstItem[6].SetActive(true);
        }

        if (GameSetting.UnlockFood6 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockFood6"))
        {
            OpenKetchup();
            PlayerPrefs.SetString("UnlockFood6", "OK");
        }
        else if (GameSetting.UnlockFood6 <= GameSetting.Num_Levels)
        {
            LstLock[5].SetActive(false);
            LstIcon[7].SetActive(true);
            LstItem[7].SetActive(true);
        }

        if (GameSetting.UnlockFood8 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockFood8"))
        {
            // UnlockFood8 has no animated reveal; both branches show the same objects. On level
            // 86, tutorial step 16 opens while the Tutorial86 key is absent.
            LstLock[9].SetActive(false);
            LstItem[8].SetActive(true);
            if(GameSetting.Num_Levels == 86 && !PlayerPrefs.HasKey("Tutorial86"))
            {
                tutorial.gameObject.SetActive(true);
                tutorial.SetStep(16);
            }
            PlayerPrefs.SetString("UnlockFood8", "OK");
        }
        else if (GameSetting.UnlockFood8 <= GameSetting.Num_Levels)
        {
            LstLock[9].SetActive(false);           
            LstItem[8].SetActive(true);
            if (GameSetting.Num_Levels == 86 && !PlayerPrefs.HasKey("Tutorial86"))
            {
                tutorial.gameObject.SetActive(true);
                tutorial.SetStep(16);
            }
        }

        if (GameSetting.UnlockFood7 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("UnlockFood8"))
        {
            // Both branches clear LstLock[10] and show items 9 and 10; on level 85, tutorial step
            // 15 opens while the Tutorial85 key is absent.
            LstLock[10].SetActive(false);          
            LstItem[9].SetActive(true);
            LstItem[10].SetActive(true);
            if (GameSetting.Num_Levels == 85 && !PlayerPrefs.HasKey("Tutorial85"))
            {
                tutorial.gameObject.SetActive(true);
                tutorial.SetStep(15);
            }
            PlayerPrefs.SetString("UnlockFood7", "OK");
        }
        else if (GameSetting.UnlockFood7 <= GameSetting.Num_Levels)
        {
            LstLock[10].SetActive(false);
            LstItem[9].SetActive(true);
            LstItem[10].SetActive(true);
            if (GameSetting.Num_Levels == 85 && !PlayerPrefs.HasKey("Tutorial85"))
            {
                tutorial.gameObject.SetActive(true);
                tutorial.SetStep(15);
            }
        }

        // Runs on every enable, so each enable marks gameplay as started and calls
        // GameManage.CountTime again.
        GameSetting.isStartGameplay = true;
        Singleton<GameManage>.Instance.isPlayGame = true;
        Singleton<GameManage>.Instance.CountTime();
    }
    // Start is called before the first frame update
    void Start()
    {
        // Loads the interstitial ad for the Pause location ahead of time.
        AdsController.instance.AdMobLoadInter(AdsController.AdLocation.Pause);
        // For each listed tutorial level whose Tutorial key is absent, the tutorial object is
        // shown and a customer is created at once; other levels skip this step.
        switch (GameSetting.Num_Levels)
        {
            case 81:
                if (!PlayerPrefs.HasKey("Tutorial81"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;

            case 83:
                if (!PlayerPrefs.HasKey("Tutorial83"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;

            case 87:
                if (!PlayerPrefs.HasKey("Tutorial87"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;

            case 82:
                if (!PlayerPrefs.HasKey("Tutorial82"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
            case 84:
                if (!PlayerPrefs.HasKey("Tutorial84"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
            case 88:
                if (!PlayerPrefs.HasKey("Tutorial88"))
                {
                    tutorial.gameObject.SetActive(true);
                    Singleton<GameManage>.Instance.CreateCustomer();
                }
                break;
        }
        // Runs after the tutorial check; the boost animation below is skipped whenever
        // TutorialHC.Instance is set.
        CheckUnlockPan();
        if(TutorialHC.Instance == null && GameSetting.isNofire)
        {
            UsingNofireBoost();
        }
    }

    /// <summary>
    /// Uses the same split as the boost animations: Pan_Meat_Up above 1 unlocks the second meat
    /// pan. Once UnlockFood4 is reached, Pan_Chicken_Up equal to 1 unlocks one chicken pan, and any
    /// other value unlocks two.
    /// </summary>
    private void CheckUnlockPan()
    {
        if(GameSetting.Pan_Meat_Up > 1)
        {
            LstLock[6].SetActive(false);
            LstIcon[8].SetActive(true);
        }
        if(GameSetting.UnlockFood4 <= GameSetting.Num_Levels)
        {
            if(GameSetting.Pan_Chicken_Up == 1)
            {
                LstLock[8].SetActive(false);
                LstIcon[10].SetActive(true);
            }
            else
            {
                LstLock[8].SetActive(false);
                LstIcon[10].SetActive(true);
                LstLock[7].SetActive(false);
                LstIcon[9].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Shows the icon after 0.2 s and plays its effect, so the object must carry a UIEffectItem
    /// component.
    /// </summary>
    IEnumerator Step1(GameObject Obj)
    {
        yield return new WaitForSeconds(0.2f);
        Obj.SetActive(true); 
        Obj.GetComponent<UIEffectItem>().OnPlayEffectUpgrade();
    }
    /// <summary>
    /// Shows the second effect layer 0.4 s in, after the icon from Step1 has appeared.
    /// </summary>
    IEnumerator Step2(GameObject Obj)
    {
        yield return new WaitForSeconds(0.4f);
        Obj.SetActive(true);
    }
    /// <summary>
    /// Two-step reveal: ItemBittet, then ItemMang 1 s later, then StopEffectFood1 after another 1
    /// s. Each step plays the same sound and starts Step1 and Step2 for its own index.
    /// </summary>
    void ItemBittet()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstItem[0].SetActive(true);
        LstEffect1[0].SetActive(true);
        StartCoroutine(Step1(LstIcon[0]));
        StartCoroutine(Step2(LstEffect2[0]));
        Invoke("ItemMang", 1f);
    }
    /// <summary>
    /// Turns off the first item's effects before starting the second item's, so only one pair of
    /// effects is visible at a time.
    /// </summary>
    void ItemMang()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstEffect1[0].SetActive(false);
        LstEffect2[0].SetActive(false);
        LstItem[1].SetActive(true);
        LstEffect1[1].SetActive(true);
        StartCoroutine(Step1(LstIcon[1]));
        StartCoroutine(Step2(LstEffect2[1]));
        Invoke("StopEffectFood1", 1f);
    }
    void StopEffectFood1()
    {
        LstEffect1[1].SetActive(false);
        LstEffect2[1].SetActive(false);
    }
    /// <summary>
    /// Single-step reveal for index 2 (lock 0); its effects are cleared 1 s later by
    /// StopEffectBapnon.
    /// </summary>
    public void OpenBapnon()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[0].SetActive(false);
        LstItem[2].SetActive(true);
        LstEffect1[2].SetActive(true);
        StartCoroutine(Step1(LstIcon[2]));
        StartCoroutine(Step2(LstEffect2[2]));
        Invoke("StopEffectBapnon", 1f);
    }
    void StopEffectBapnon()
    {
        LstEffect1[2].SetActive(false);
        LstEffect2[2].SetActive(false);
    }
    /// <summary>
    /// Single-step reveal for index 3 (lock 1), cleared 1 s later by StopEffectSauce.
    /// </summary>
    public void OpenSauce()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[1].SetActive(false);
        LstItem[3].SetActive(true);
        LstEffect1[3].SetActive(true);
        StartCoroutine(Step1(LstIcon[3]));
        StartCoroutine(Step2(LstEffect2[3]));
        Invoke("StopEffectSauce", 1f);
    }
    void StopEffectSauce()
    {
        LstEffect1[3].SetActive(false);
        LstEffect2[3].SetActive(false);
    }
    /// <summary>
    /// First step of the two-step UnlockFood4 reveal: it clears locks 8 and 2 and shows index 4,
    /// and ItemKhoaitay follows 1 s later.
    /// </summary>
    void ItemDuiga()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[8].SetActive(false);
        LstLock[2].SetActive(false);
        LstItem[4].SetActive(true);
        LstEffect1[4].SetActive(true);
        StartCoroutine(Step1(LstIcon[4]));
        StartCoroutine(Step2(LstEffect2[4]));
        Invoke("ItemKhoaitay", 1f);
    }
    /// <summary>
    /// Clears lock 3 and the index 4 effects, then reveals index 5; StopEffectFood2 ends the chain
    /// 1 s later.
    /// </summary>
    void ItemKhoaitay()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[3].SetActive(false);
        LstEffect1[4].SetActive(false);
        LstEffect2[4].SetActive(false);
        LstItem[5].SetActive(true);
        LstEffect1[5].SetActive(true);
        StartCoroutine(Step1(LstIcon[5]));
        StartCoroutine(Step2(LstEffect2[5]));
        Invoke("StopEffectFood2", 1f);

    }
    void StopEffectFood2()
    {
        LstEffect1[5].SetActive(false);
        LstEffect2[5].SetActive(false);
    }
    /// <summary>
    /// Single-step reveal for index 6 (lock 4), cleared 1 s later by StopEffectLectuce.
    /// </summary>
    public void OpenLectuce()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[4].SetActive(false);
        LstItem[6].SetActive(true);
        LstEffect1[6].SetActive(true);
        StartCoroutine(Step1(LstIcon[6]));
        StartCoroutine(Step2(LstEffect2[6]));
        Invoke("StopEffectLectuce", 1f);
    }
    void StopEffectLectuce()
    {
        LstEffect1[6].SetActive(false);
        LstEffect2[6].SetActive(false);
    }
    /// <summary>
    /// Single-step reveal for index 7 (lock 5), cleared 1 s later by StopEffectKetchup.
    /// </summary>
    public void OpenKetchup()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstLock[5].SetActive(false);
        LstItem[7].SetActive(true);
        LstEffect1[7].SetActive(true);
        StartCoroutine(Step1(LstIcon[7]));
        StartCoroutine(Step2(LstEffect2[7]));
        Invoke("StopEffectKetchup", 1f);
    }
    void StopEffectKetchup()
    {
        LstEffect1[7].SetActive(false);
        LstEffect2[7].SetActive(false);
    }
}
