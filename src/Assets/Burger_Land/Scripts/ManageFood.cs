/*
 * Sets up a restaurant gameplay scene. Awake picks a random background and line sprite pair and
 * registers the static Instance. OnEnable reloads level settings from a SQLite database after a
 * loss and unlocks the food stations whose unlock level has been reached. Start triggers per-level
 * tutorials and the no-fire boost. Level data flows from a GamePlay table into static GameSetting
 * fields, and unlock progress is remembered through the PlayerPrefs keys NewItem1 to NewItem7. A
 * first-time unlock plays a timed reveal with a sound, coroutines delayed 0.2 s and 0.4 s, and an
 * Invoke one second later; later activations set the final states directly.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using DG.Tweening;
using System.Linq;
/// <summary>
/// Unity calls Awake, OnEnable and Start in that order on first activation, so Instance and the
/// sprites are set before unlock states are applied and before tutorials start.
/// </summary>
public class ManageFood : MonoBehaviour
{
    [SerializeField] private Image imgBG;
    [SerializeField] private Image imgLine;
    /// <summary>
    /// Both arrays are indexed with the same random value, 0 or 1, in Awake, so each needs at least
    /// two entries and entry i of one is always shown with entry i of the other.
    /// </summary>
    [SerializeField] private Sprite[] LstSprline, LstSprBG;
    /// <summary>
    /// Food objects switched on as items unlock; indices 0 to 9 are addressed, so at least ten
    /// entries are needed, and indices 6 and 7 are both enabled by the potato unlock.
    /// </summary>
    public GameObject[] LstFood;
    /// <summary>
    /// Reset to false at the start of every OnEnable and set to true when at least one item is
    /// revealed for the first time.
    /// </summary>
    public bool chekcNewItem = false;

    /// <summary>
    /// Stays empty until ConnectDB resolves it.
    /// </summary>
    private string path = String.Empty;
    /// <summary>
    /// Assigned in Awake; if several instances wake, the last one wins.
    /// </summary>
    public static ManageFood Instance { get; private set; }
    /// <summary>
    /// Connection, command and reader shared by ConnectDB and LoadInfoGameplay; each
    /// LoadInfoGameplay call replaces them and closes the reader and connection when finished.
    /// </summary>
    public Mono.Data.Sqlite.SqliteConnection _conn;
    public Mono.Data.Sqlite.SqliteCommand _cmd;
    public Mono.Data.Sqlite.SqliteDataReader _reader;

    /// <summary>
    /// Reveal visuals grouped in triples per item: index n is the locked look hidden after the
    /// reveal, n+1 the unlocked look and n+2 a short-lived effect. Triples start at 0
    /// (OpenLectuce), 3 (OpenTomato), 15 (OpenSauce), 18 (OpenBanhKem), 21 (OpenSnack) and 24
    /// (OpenPotato); the hotdog chain uses 6, 9 and 12. At least 27 entries are required.
    /// </summary>
    [SerializeField] private List<GameObject> LstObjHotdog1;
    /// <summary>
    /// Lock overlays hidden when their item unlocks; indices 0 to 8 are used, and index 8 is hidden
    /// by both the cupcake and the snack unlocks.
    /// </summary>
    [SerializeField] private GameObject[] LockArray;
    /// <summary>
    /// Shown in Start on level 6 only when the TutBoostGamplay key already exists.
    /// </summary>
    [SerializeField] private GameObject ObjBoost;
    [SerializeField] private GameObject prefabEffectUpgrade = default;
    /// <summary>
    /// Images that UsingNofireBoost activates before re-spriting and moving them.
    /// </summary>
    public Image imgNofireBurger = default, imgNofireHotdog = default;
    /// <summary>
    /// Uses Application.dataPath on every platform except Android, where persistentDataPath is
    /// used. If the file is missing, it is copied out of the APK assets. A stored PATH_DATABASE
    /// that still exists overrides the default. Any exception is logged and not rethrown, so
    /// callers carry on whether or not the connection opened.
    /// </summary>
    public void ConnectDB()
    {
        try
        {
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
                // The jar:file URL reads the file packed inside the Android APK; the empty loop
                // spins until the read completes before the bytes are written.
                WWW load = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!load.isDone);
                System.IO.File.WriteAllBytes(path, load.bytes);
            }
            // The stored path is used only while it points to an existing file; otherwise the
            // default path resolved above is opened.
            if (PlayerPrefs.HasKey("PATH_DATABASE") && System.IO.File.Exists(PlayerPrefs.GetString("PATH_DATABASE")))
                _conn = new Mono.Data.Sqlite.SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE"));
            else
                _conn = new Mono.Data.Sqlite.SqliteConnection("URI=file:" + path);

            _conn.Open();
        }
        catch (Exception ex)
        {
            Debug.Log(ex.ToString());
        }
    }

    /// <summary>
    /// Spawns the upgrade effect as a child of parent with unit local scale, six units above the
    /// parent's origin, so it moves with the parent.
    /// </summary>
    public void OnCreateEffect(Transform parent, Vector3 startPos = default(Vector3))
    {
        var item = Instantiate(prefabEffectUpgrade, parent);
        item.transform.localScale = new Vector3(1f, 1f, 1f);
        item.transform.localPosition = new Vector3(0f, 6f, 0f);
    }
    /// <summary>
    /// Picks the sprite and target by whether Pan_Burger_Up equals 1: Burger/1 moving to local
    /// (-5,-1), or Burger/1b moving back to the origin. Both tweens last 0.5 s and then spawn the
    /// upgrade effect on the image and play the upgrade sound.
    /// </summary>
    public void CheckNofireBurger()
    {
        if (GameSetting.Pan_Burger_Up == 1)
        {
            // The path is relative to a Resources folder; Resources.Load returns null when nothing
            // exists there.
            imgNofireBurger.sprite = Resources.Load<Sprite>("Burger/1");
            LeanTween.moveLocal(imgNofireBurger.gameObject, new Vector3(-5, -1, 0f), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireBurger.transform);
                AudioManage.instance.PlayUpgrade();

            });
        }
        else
        {
            imgNofireBurger.sprite = Resources.Load<Sprite>("Burger/1b");
            LeanTween.moveLocal(imgNofireBurger.gameObject, new Vector3(0, 0, 0f), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireBurger.transform);
                AudioManage.instance.PlayUpgrade();

            });

        }
    }
    /// <summary>
    /// Same flow as CheckNofireBurger, keyed on Pan_Hotdog_Up, with SetNativeSize so the image rect
    /// matches each sprite's own pixel size before the move.
    /// </summary>
    public void CheckNofireHotdog()
    {
        if (GameSetting.Pan_Hotdog_Up == 1)
        {
            imgNofireHotdog.sprite = Resources.Load<Sprite>("Burger/2");
            imgNofireHotdog.SetNativeSize();
            LeanTween.moveLocal(imgNofireHotdog.gameObject, new Vector3(4, 2, 0), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireHotdog.transform);
                AudioManage.instance.PlayUpgrade();

            });
        }
        else
        {
            imgNofireHotdog.sprite = Resources.Load<Sprite>("Burger/1c");
            imgNofireHotdog.SetNativeSize();
            LeanTween.moveLocal(imgNofireHotdog.gameObject, new Vector3(7.4f, 5, 0), 0.5f).setOnComplete(() =>
            {
                OnCreateEffect(imgNofireHotdog.transform);
                AudioManage.instance.PlayUpgrade();

            });
        }
    }
    /// <summary>
    /// Opens the connection, reads the row for idLevels from the table named GamePlay plus the
    /// restaurant id (IDRestaurant 2 reads GamePlay2), copies its columns into GameSetting and
    /// closes. With no matching row the GameSetting values stay as they were; with several rows the
    /// last one read wins.
    /// </summary>
    public void LoadInfoGameplay(int idLevels)
    {
        ConnectDB();
        // Only the level is bound as a parameter; the table name comes from concatenation, so
        // IDRestaurant must form an existing table's name.
        string cmd = "select * from GamePlay" + GameSetting.IDRestaurant + " where LEVELS=@levels";
        _cmd = new Mono.Data.Sqlite.SqliteCommand(cmd, _conn);
        _cmd.Parameters.AddWithValue("@levels", idLevels.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            // Columns are read by position: 1 into CUS_NUM, 2 to 4 into STAR1 to STAR3, 5 into
            // TIME_CUS, then 6 to 10 in the order below, so the table must keep this layout.
            GameSetting.CUS_NUM = _reader.GetInt32(1);
            // Column 5 is read as a float and truncated toward zero by the int cast, so 12.7
            // becomes 12.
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
        // Both are closed on every call; the next call reconnects through ConnectDB.
        _reader.Close();
        _conn.Close();
    }

    /// <summary>
    /// Starts the three-stage hotdog reveal, with Item1, Item2, Item3 and StopEffect running one
    /// second apart through Invoke.
    /// </summary>
    public void ShowHotdog1()
    {
        Item1();
    }

    /// <summary>
    /// Waits 0.2 s of scaled time, then shows Obj and plays its UIEffectItem effect, so Obj must
    /// carry a UIEffectItem.
    /// </summary>
    IEnumerator Step1(GameObject Obj)
    {
        yield return new WaitForSeconds(0.2f);
        Obj.SetActive(true);
        Obj.GetComponent<UIEffectItem>().OnPlayEffect();
    }
    /// <summary>
    /// Same 0.2 s delay as Step1 but plays OnPlayEffect1; only the middle hotdog stage uses it.
    /// </summary>
    IEnumerator StepPizzaa(GameObject Obj)
    {
        yield return new WaitForSeconds(0.2f);
        Obj.SetActive(true);
        Obj.GetComponent<UIEffectItem>().OnPlayEffect1();
    }
    /// <summary>
    /// Shows Obj 0.4 s in, 0.2 s after the Step1 object of the same stage, without playing an
    /// effect.
    /// </summary>
    IEnumerator Step2(GameObject Obj)
    {
        yield return new WaitForSeconds(0.4f);
        Obj.SetActive(true);
    }
    /// <summary>
    /// First hotdog stage: reveals LstFood[2] and animates the triple at 6. Item2 later hides its
    /// locked look [6] and effect [8].
    /// </summary>
    private void Item1()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstFood[2].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[7]));
        StartCoroutine(Step2(LstObjHotdog1[8]));
        // Invoke looks the method up by its name string, so renaming Item2 or any other invoked
        // method stops the chain without a compile error.
        Invoke("Item2", 1);
    }
    /// <summary>
    /// Clears the first stage, then reveals LstFood[3] with the triple at 9.
    /// </summary>
    private void Item2()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstObjHotdog1[6].SetActive(false);
        LstObjHotdog1[8].SetActive(false);
        LstFood[3].SetActive(true);
        StartCoroutine(StepPizzaa(LstObjHotdog1[10]));
        StartCoroutine(Step2(LstObjHotdog1[11]));
        Invoke("Item3", 1);
    }
    /// <summary>
    /// Clears the second stage and reveals LstFood[4] with the triple at 12; StopEffect clears that
    /// triple's locked look and effect a second later.
    /// </summary>
    private void Item3()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstObjHotdog1[9].SetActive(false);
        LstObjHotdog1[11].SetActive(false);
        LstFood[4].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[13]));
        StartCoroutine(Step2(LstObjHotdog1[14]));
        Invoke("StopEffect", 1);
    }

    private void StopEffect()
    {
        LstObjHotdog1[12].SetActive(false);
        LstObjHotdog1[14].SetActive(false);
    }

    /// <summary>
    /// First-time reveal for LstFood[0] with triple 0; after one second StopEffectLectuce hides the
    /// locked look and the effect, leaving index 1 visible.
    /// </summary>
    public void OpenLectuce()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstFood[0].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[1]));
        StartCoroutine(Step2(LstObjHotdog1[2]));
        Invoke("StopEffectLectuce", 1);
    }

    private void StopEffectLectuce()
    {
        LstObjHotdog1[0].SetActive(false);
        LstObjHotdog1[2].SetActive(false);
    }


    public void OpenTomato()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstFood[1].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[4]));
        StartCoroutine(Step2(LstObjHotdog1[5]));
        Invoke("StopEffectTomato", 1);
    }

    private void StopEffectTomato()
    {
        LstObjHotdog1[3].SetActive(false);
        LstObjHotdog1[5].SetActive(false);
    }


    /// <summary>
    /// Index 19 is switched off first, so Step1 turns it back on 0.2 s later and its effect starts
    /// from a hidden object.
    /// </summary>
    public void OpenBanhKem()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstObjHotdog1[19].SetActive(false);
        LstFood[8].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[19]));
        StartCoroutine(Step2(LstObjHotdog1[20]));
        Invoke("StopEffectBanhKem", 1);
    }

    private void StopEffectBanhKem()
    {
        LstObjHotdog1[18].SetActive(false);
        LstObjHotdog1[20].SetActive(false);
    }

    public void OpenSnack()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstFood[9].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[22]));
        StartCoroutine(Step2(LstObjHotdog1[23]));
        Invoke("StopEffectSnack", 1);
    }

    /// <summary>
    /// Besides clearing triple 21, moves the tutorial to step 37 only when a tutorial instance
    /// exists.
    /// </summary>
    private void StopEffectSnack()
    {
        LstObjHotdog1[21].SetActive(false);
        LstObjHotdog1[23].SetActive(false);
        if (TutorialHC.Instance != null)
        {
            TutorialHC.Instance.SetStep(37);
        }
    }

    public void OpenSauce()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstFood[5].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[16]));
        StartCoroutine(Step2(LstObjHotdog1[17]));
        Invoke("StopEffectSauce", 1);
    }

    private void StopEffectSauce()
    {
        LstObjHotdog1[15].SetActive(false);
        LstObjHotdog1[17].SetActive(false);
    }


    /// <summary>
    /// The potato reveal enables two food objects, LstFood[6] and LstFood[7], and animates triple
    /// 24.
    /// </summary>
    public void OpenPotato()
    {
        AudioManage.instance._sound.PlayOneShot(AudioManage.instance.LstSounds[15]);
        LstFood[6].SetActive(true);
        LstFood[7].SetActive(true);
        StartCoroutine(Step1(LstObjHotdog1[25]));
        StartCoroutine(Step2(LstObjHotdog1[26]));
        Invoke("StopEffectPotato", 1);
    }

    /// <summary>
    /// Besides clearing triple 24, moves the tutorial to step 35 only when a tutorial instance
    /// exists.
    /// </summary>
    private void StopEffectPotato()
    {
        LstObjHotdog1[24].SetActive(false);
        LstObjHotdog1[26].SetActive(false);
        if (TutorialHC.Instance != null)
        {
            TutorialHC.Instance.SetStep(35);
        }
    }
    void Awake()
    {
        // With int bounds Random.Range excludes the maximum, so rand is 0 or 1.
        int rand = UnityEngine.Random.Range(0, 2);
        imgBG.sprite = LstSprBG[rand];
        imgLine.sprite = LstSprline[rand];
        // Held false until OnEnable has applied the unlock states and started the timer.
        GameSetting.isStartGameplay = false;
        Instance = this;
    }
    /// <summary>
    /// After a loss, reloads the current level's data and restores the cook times, then clears the
    /// end-of-game flags. Each item is unlocked when its unlock level is at or below Num_Levels, so
    /// an unlock level of 5 is reached on level 5. A missing NewItem key plays the reveal and
    /// writes the key; otherwise the final state is set directly. Finally starts the timer and
    /// removes the click blocker.
    /// </summary>
    void OnEnable()
    {
        GameSetting.CountPointNull = 0;
        // PlayerPrefs.GetFloat returns 0 when the key was never saved.
        Common.TimeWalkChar = PlayerPrefs.GetFloat("TimeWalkChar");

        // isGameLose is read here before it is cleared a few lines below.
        if (GameSetting.isGameLose)
        {
            LoadInfoGameplay(GameSetting.Num_Levels);
            GameSetting.isGameLose = false;
            Common.TimeCookBurger = PlayerPrefs.GetFloat("TimeCookBurger");
            Common.TimeCookHotdog = PlayerPrefs.GetFloat("TimeCookHotdog");
            Common.TimeCookCoffee = PlayerPrefs.GetFloat("TimeCookCoffee");
            Common.TimeCookPotato = PlayerPrefs.GetFloat("TimeCookPotato");
        }
        GameSetting.isGamewin = false;
        GameSetting.isGameLose = false;
        GameSetting.isNeedTimer = false;
        GameSetting.isNeedCus = false;
        chekcNewItem = false;
        // Writing the key right after the reveal sends every later activation into the else
        // branch.
        if (GameSetting.UnlockHotdog1 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem1"))
        {
            LockArray[2].SetActive(false);
            LockArray[3].SetActive(false);
            LockArray[4].SetActive(false);
            ShowHotdog1();
            PlayerPrefs.SetString("NewItem1", "OK");
            chekcNewItem = true;
        }
        else if (GameSetting.UnlockHotdog1 <= GameSetting.Num_Levels)
        {
            LockArray[2].SetActive(false);
            LockArray[3].SetActive(false);
            LockArray[4].SetActive(false);
            LstObjHotdog1[6].SetActive(false);
            LstObjHotdog1[9].SetActive(false);
            LstObjHotdog1[12].SetActive(false);
            LstObjHotdog1[7].SetActive(true);
            LstObjHotdog1[10].SetActive(true);
            LstObjHotdog1[13].SetActive(true);
            LstFood[2].SetActive(true);
            LstFood[3].SetActive(true);
            LstFood[4].SetActive(true);
        }
        if (GameSetting.UnlockBurger2 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem2"))
        {
            Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
            LockArray[0].SetActive(false);
            OpenLectuce();
            PlayerPrefs.SetString("NewItem2", "OK");
            chekcNewItem = true;
        }
        else if (GameSetting.UnlockBurger2 <= GameSetting.Num_Levels)
        {
            LockArray[0].SetActive(false);
            LstObjHotdog1[0].SetActive(false);
            LstObjHotdog1[1].SetActive(true);
            LstFood[0].SetActive(true);
        }
        if (GameSetting.UnlockBurger3 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem3"))
        {
            Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
            LockArray[1].SetActive(false);
            OpenTomato();
            PlayerPrefs.SetString("NewItem3", "OK");
            chekcNewItem = true;
        }
        else if (GameSetting.UnlockBurger3 <= GameSetting.Num_Levels)
        {
            LockArray[1].SetActive(false);
            LstObjHotdog1[3].SetActive(false);
            LstObjHotdog1[4].SetActive(true);
            LstFood[1].SetActive(true);
        }
        if (GameSetting.UnlockHotdog2 <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem4"))
        {
            Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
            LockArray[5].SetActive(false);
            OpenSauce();
            PlayerPrefs.SetString("NewItem4", "OK");
            chekcNewItem = true;
        }
        else if (GameSetting.UnlockHotdog2 <= GameSetting.Num_Levels)
        {
            LockArray[5].SetActive(false);
            LstObjHotdog1[15].SetActive(false);
            LstObjHotdog1[16].SetActive(true);
            LstFood[5].SetActive(true);
        }

        if (GameSetting.UnlockPotato <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem5"))
        {
            Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
            LockArray[6].SetActive(false);
            LockArray[7].SetActive(false);
            OpenPotato();
            PlayerPrefs.SetString("NewItem5", "OK");
            chekcNewItem = true;
        }
        else if (GameSetting.UnlockPotato <= GameSetting.Num_Levels)
        {
            LockArray[6].SetActive(false);
            LockArray[7].SetActive(false);
            LstObjHotdog1[24].SetActive(false);
            LstObjHotdog1[25].SetActive(true);
            LstFood[6].SetActive(true);
            LstFood[7].SetActive(true);
        }

        if (GameSetting.UnlockCupcake <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem6"))
        {
            // For the cupcake and snack unlocks, the tutorial object is activated only when no
            // tutorial instance exists yet.
            if (TutorialHC.Instance == null)
            {
                Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
            }
            LockArray[8].SetActive(false);
            OpenBanhKem();
            PlayerPrefs.SetString("NewItem6", "OK");
            chekcNewItem = true;
        }
        else if (GameSetting.UnlockCupcake <= GameSetting.Num_Levels)
        {
            LockArray[8].SetActive(false);
            LstObjHotdog1[18].SetActive(false);
            LstObjHotdog1[19].SetActive(true);
            LstFood[8].SetActive(true);
        }

        if (GameSetting.UnlockSnack <= GameSetting.Num_Levels && !PlayerPrefs.HasKey("NewItem7"))
        {
            if (TutorialHC.Instance == null)
            {
                Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
            }
            LockArray[8].SetActive(false);
            OpenSnack();
            chekcNewItem = true;
            PlayerPrefs.SetString("NewItem7", "OK");
        }
        else if (GameSetting.UnlockSnack <= GameSetting.Num_Levels)
        {
            LockArray[8].SetActive(false);
            LstObjHotdog1[21].SetActive(false);
            LstObjHotdog1[22].SetActive(true);
            LstFood[9].SetActive(true);
        }
        // Gameplay is marked as running only after every unlock state has been applied.
        GameSetting.isStartGameplay = true;
        Singleton<GamePlay>.Instance.isPlayGame = true;
        Singleton<GamePlay>.Instance.CountTime();
        Singleton<GamePlay>.Instance._LockClick.SetActive(false);
    }

    /// <summary>
    /// Runs once, after the first OnEnable. Preloads the pause interstitial ad, then for the listed
    /// levels activates the tutorial when its PlayerPrefs key is missing; some cases also set a
    /// step or spawn the first customer.
    /// </summary>
    void Start()
    {

        AdsController.instance.AdMobLoadInter(AdsController.AdLocation.Pause);
        switch (GameSetting.Num_Levels)
        {
            case 1:
                if (!PlayerPrefs.HasKey("TutorialHC"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(22);
                    Singleton<GamePlay>.Instance.CreateCustomer();
                }
                break;
            case 2:
                if (!PlayerPrefs.HasKey("Tutorial2"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(11);
                }
                break;
            case 3:
                if (!PlayerPrefs.HasKey("Tutorial3"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    Singleton<GamePlay>.Instance.CreateCustomer();
                }
                break;
            case 12:
                if (!PlayerPrefs.HasKey("TutorialKetchup"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    Singleton<GamePlay>.Instance.CreateCustomer();
                }
                break;
            case 18:
                if (!PlayerPrefs.HasKey("TutorialLectuce"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    Singleton<GamePlay>.Instance.CreateCustomer();
                }
                break;
            case 25:
                if (!PlayerPrefs.HasKey("TutorialTomato"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    Singleton<GamePlay>.Instance.CreateCustomer();
                }
                break;
            case 6:
                if (!PlayerPrefs.HasKey("TutBoostGamplay"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(38);
                }
                else
                {
                    // Level 6 shows the boost object only once its tutorial key exists.
                    ObjBoost.SetActive(true);
                }
                break;
            case 5:
                if (!PlayerPrefs.HasKey("INSTRUCTION_DISH_TUTORIAL"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    // Level 5 hides the tutorial panel and sets CurrentStep to -1 while still
                    // spawning the first customer.
                    TutorialHC.Instance._panel.SetActive(false);
                    TutorialHC.CurrentStep = -1;
                    Singleton<GamePlay>.Instance.CreateCustomer();
                }
                break;
            case 7:
                if (!PlayerPrefs.HasKey("Tutorial7"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    // On level 7, step 36 is set only after the NewItem6 reveal has been recorded.
                    if (PlayerPrefs.HasKey("NewItem6"))
                    {
                        TutorialHC.Instance.SetStep(36);
                    }
                }
                break;
            case 9:
                if (!PlayerPrefs.HasKey("Tutorial9"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(37);
                }
                break;
            case 10:
                if (!PlayerPrefs.HasKey("UNLOCK_CUPCAKE_GAMEPLAY"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(26);
                }
                break;
            case 21:
                if (!PlayerPrefs.HasKey("Tutorial21"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(35);
                }
                break;
        }
        // Half a second later, and only when no tutorial instance exists, the no-fire boost is
        // applied.
        if (GameSetting.isNofire)
        {
            if (TutorialHC.Instance == null)
                Invoke("UsingNofireBoost", 0.5f);
        }
    }
    #region gameplay
    /// <summary>
    /// With Time.timeScale at 0, the WaitForSeconds coroutines and Invoke timers in this class also
    /// stop until the scale is restored.
    /// </summary>
    private void OnShowTutorial(int step)
    {
        Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
        TutorialHC.Instance.SetStep(step);
        Time.timeScale = 0f;
    }
    /// <summary>
    /// Both images are activated before the checks, so their tweens and effects run on visible
    /// objects.
    /// </summary>
    public void UsingNofireBoost()
    {
        imgNofireBurger.gameObject.SetActive(true);
        imgNofireHotdog.gameObject.SetActive(true);
        CheckNofireBurger();
        CheckNofireHotdog();
    }
    /// <summary>
    /// Sorts Type_Level values into three sets, each tied to a key IsFinish1 to IsFinish3. A
    /// missing key shows that set's tutorial step; otherwise any tutorial instance is cleared and
    /// the tutorial object hidden. Other values change nothing.
    /// </summary>
    void CheckTargetTus()
    {
        switch (GameSetting.Type_Level)
        {
            case 5:
            case 8:
            case 12:
            case 13:
            case 14:
                if (!PlayerPrefs.HasKey("IsFinish3"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(49);
                }
                else if (TutorialHC.Instance != null)
                {
                    TutorialHC.Instance = null;
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(false);
                }
                break;
            case 6:
            case 11:
            case 17:
                if (!PlayerPrefs.HasKey("IsFinish1"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(47);
                }
                else if (TutorialHC.Instance != null)
                {
                    TutorialHC.Instance = null;
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(false);
                }
                break;
            case 7:
            case 9:
            case 15:
            case 16:
                if (!PlayerPrefs.HasKey("IsFinish2"))
                {
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(true);
                    TutorialHC.Instance.SetStep(48);

                }
                else if (TutorialHC.Instance != null)
                {
                    TutorialHC.Instance = null;
                    Singleton<GamePlay>.Instance.Tutorial.SetActive(false);
                }
                break;
            default:
                break;
        }
    }
    #endregion
}
