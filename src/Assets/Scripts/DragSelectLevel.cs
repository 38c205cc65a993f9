/*
 * Drives one level button on the map: when enabled it shows the button as played, current or
 * locked by comparing its level number with the saved "Levels" progress, and when clicked it
 * prepares and opens that level. A click picks the restaurant number from the level, counts that
 * level's customer-order rows, checks hearts, copies the level's gameplay row from the SQLite file
 * into the static GameSetting fields and then shows the level screen. The restaurant number must
 * be set before either query, because it selects which numbered table is read.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Data;
using Mono.Data.Sqlite;
using System.IO;
using DG.Tweening;
using GameSupport;

public class DragSelectLevel : MonoBehaviour
{
    /// <summary>
    /// Connection, command and reader are shared by both load methods; ConnectDB replaces the
    /// connection on every call.
    /// </summary>
    public SqliteConnection _conn;
    public SqliteCommand _cmd;
    public SqliteDataReader _reader;
    string path = System.String.Empty;
    public bool isTutorialMap;
    public int idLevel;
    public int numberStar;
    public Image star, imageButton;
    public bool unlock;
    int count;
    LevelScreen _lvScreen;

    /// <summary>
    /// Awake sets this only when it is still null, so the first button to wake keeps it.
    /// </summary>
    public static DragSelectLevel Instance { get; private set; }
    Vector2 posLevel = new Vector2(32f, -4.5f);
    Text txtLevel;
    private void Awake()
    {
        // Requires the button image's first child to carry the Text that shows the level number.
        txtLevel = imageButton.transform.GetChild(0).GetComponent<Text>();
        if (Instance == null) Instance = this;
    }

    void OnEnable()
    {
        int idRes = GameSupport.GameData.OnGetLevel();
        // Levels below the saved progress ("Levels", default 1) are finished: they get the
        // unlocked sprite and can be clicked.
        if (this.idLevel < PlayerPrefsX.GetInt("Levels", 1))
        {
            imageButton.gameObject.SetActive(true);
            imageButton.sprite = Resources.Load<Sprite>("MapScreen/img-level-unlock");
            imageButton.raycastTarget = true;
            txtLevel.gameObject.SetActive(true);
            imageButton.SetNativeSize();
        }
        else if (this.idLevel == PlayerPrefsX.GetInt("Levels", 1) && !isTutorialMap)
        {
            imageButton.gameObject.SetActive(true);
            imageButton.raycastTarget = true;
            txtLevel.gameObject.SetActive(true);
            GameObject Prefab_play = Instantiate(Resources.Load("prefabLevel") as GameObject);
            Prefab_play.transform.SetParent(imageButton.transform);
            Prefab_play.transform.localScale = new Vector3(1f, 1f, 1f);
            Prefab_play.transform.localPosition = new Vector3(0, 0, 0);
            txtLevel.transform.SetAsLastSibling();
            GameSupport.GameSupportUI.OnSetAlphaImage(imageButton, 0);
            star.gameObject.SetActive(false);
        }else if (idLevel > PlayerPrefsX.GetInt("Levels", 1))
        {
            imageButton.raycastTarget = false;
            if (idRes > 80)
            {
                if (idLevel <= 120)
                    imageButton.gameObject.SetActive(true);
                else
                    imageButton.gameObject.SetActive(false);
            }
            else if(idRes > 40)
            {
                if (idLevel <= 80)
                    imageButton.gameObject.SetActive(true);
                else
                    imageButton.gameObject.SetActive(false);
            }
            else{
				if (idLevel <= 40)
					imageButton.gameObject.SetActive(true);
				else
					imageButton.gameObject.SetActive(false);
			}
        }
        // Removed again in OnDisable, so enabling the button several times does not stack
        // listeners.
        gameObject.GetComponent<Button>().onClick.AddListener(this.ClickButton);
    }

    void OnDisable()
    {
        gameObject.GetComponent<Button>().onClick.RemoveListener(this.ClickButton);
       
    }

    /// <summary>
    /// Picks the database path for the platform, copies the file out of the Android package if it
    /// is not there yet, then prefers a path saved under "PATH_DATABASE" when that file exists. Any
    /// exception is only logged.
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
                WWW r = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                // Waits in a loop until the packaged file has been read, so the copy below has all
                // its bytes.
                while (!r.isDone) { }
                System.IO.File.WriteAllBytes(path, r.bytes);
            }
            if (PlayerPrefs.HasKey("PATH_DATABASE")
                && File.Exists(PlayerPrefs.GetString("PATH_DATABASE")))
            {
                _conn = new SqliteConnection("URI=file:" + PlayerPrefs.GetString("PATH_DATABASE"));
            }
            else
            {
                _conn = new SqliteConnection("URI=file:" + path);
            }
            _conn.Open();
        }
        catch (Exception e)
        {
            Debug.Log(e.ToString());
        }
    }

    /// <summary>
    /// Load  thông tin chơi vao bien SetingGame.
    /// </summary>
    /// <param name="idLevels"></param>
    public void LoadInfoGameplay(int idLevels)
    {
        ConnectDB();
        string query;
        // The restaurant number is the table suffix: restaurant 2 reads GamePlay2. The level
        // number is bound as a text parameter.
        query = "select * from GamePlay" + GameSetting.IDRestaurant + " where " + "LEVELS=@level";
        _cmd = new SqliteCommand(query, _conn);
        _cmd.Parameters.AddWithValue("@level", idLevels.ToString());
        _reader = _cmd.ExecuteReader();
        // Columns are read by position and column 0 is skipped. If several rows match, the last
        // one wins; if none match, GameSetting keeps its earlier values.
        while (_reader.Read())
        {
            GameSetting.CUS_NUM = _reader.GetInt32(1);
            GameSetting.TIME_CUS = _reader.GetFloat(5);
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

    /// <summary>
    /// Maps a level to its restaurant band: 40 gives 1, 41 gives 2, 81 gives 3.
    /// </summary>
    void SetIDRestaurant(int level)
    {
        if (level > 80)
            GameSetting.IDRestaurant = 3;
        else if (level > 40)
            GameSetting.IDRestaurant = 2;
        else
            GameSetting.IDRestaurant = 1;
    }

    /// <summary>
    /// Load thông từ bảng Cus Order vào biến settingcame để thêm vào số lượng khách.
    /// </summary>
    /// <param name="idLevel"></param>
    public void LoadCusNum(int idLevel)
    {
        // Max_Cus is reset and then increased once per Cus_Order row for this level, so it ends up
        // as that row count.
        GameSetting.Max_Cus = 0;
        ConnectDB();

        string query = string.Empty;
        query = "select * from Cus_Order" + GameSetting.IDRestaurant + " where " + "ID_Level=@level";
        _cmd = new SqliteCommand(query, _conn);
        _cmd.Parameters.AddWithValue("@level", idLevel.ToString());
        _reader = _cmd.ExecuteReader();
        while (_reader.Read())
        {
            GameSetting.Max_Cus++;
        }
        _conn.Close();
    }
    /// <summary>
    /// Called through Invoke half a second after each click, setting the click counter back to
    /// zero.
    /// </summary>
    void uncheck()
    {
        count = 0;
    }
    /// <summary>
    /// Hàm gọi khi ấn button play. Li => loaddatabase => gotoscreen
    /// </summary>
    public void ClickButton()
    {
		// These run before the unlock check, so they also happen for locked buttons. Setting the
		// restaurant first is what makes LoadCusNum and LoadInfoGameplay read the right tables.
		SetIDRestaurant(idLevel);
		LoadCusNum(idLevel);
        AudioManage.instance.PlayButtonClick();
        int levels = PlayerPrefsX.GetInt("Levels", 1);
        if (!unlock)
        {
            return;
        }else{
            count++;
            Invoke("uncheck", 0.5f);
            // With no hearts left the player is offered hearts, and the level does not start.
            if(GameConstan.GetHeart()==0){
            TopBarMap.instance.BuyHeart();
            return;
        }
            // After the level number is recorded and the start is reported, the gameplay data is
            // loaded, the level screen is activated and given this level's saved stars
            // ("numberStar" plus the level number, default 0), and only then shown.
            GameSetting.Num_Levels = idLevel;
        AnalyticsController.LevelStart();
        LoadInfoGameplay(idLevel);
        MapController.instance.levelScreen.SetActive(true);
        numberStar = PlayerPrefsX.GetInt("numberStar" + idLevel, 0);
        LevelScreen.numberStar = numberStar;
        _lvScreen = MapController.instance.levelScreen.GetComponent<LevelScreen>();
            _lvScreen.Show();
        }

    }
}
