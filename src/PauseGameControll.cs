/*
 * Runs the in-game pause panel. ShowPause scales the panel in with DOTween, may show an
 * interstitial ad, then sets the time scale to 0. ContinusGame, ResetGame and BackWorldMap each
 * set the time scale back to 1 and leave by a different route. ResetGame reads the current level's
 * settings from a SQLite table into GameSetting before it starts the loading screen. The static
 * open_gamePause counter is shared by all instances and decides how often ads appear.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Mono.Data.Sqlite;
using System.IO;
using System.Data;
using System;
/// <summary>
/// Pause game controll.
/// </summary>
public class PauseGameControll : MonoBehaviour
{
    /// <summary>
    /// The button sound.
    /// </summary>
    public Image btnSound;
    /// <summary>
    /// The button music.
    /// </summary>
    public Image btnMusic;
    /// <summary>
    /// The image black.
    /// </summary>
    public Image imgBlack;
    /// <summary>
    /// The conn.
    /// </summary>
    public SqliteConnection _conn;
    /// <summary>
    /// The cmd.
    /// </summary>
    public SqliteCommand _cmd;
    /// <summary>
    /// The reader.
    /// </summary>
    public SqliteDataReader _reader;
    /// <summary>
    /// The warning.
    /// </summary>
    public PopupPause _warning;
    /// <summary>
    /// The _panel.
    /// </summary>
    [SerializeField]
    private GameObject _panel;
    /// <summary>
    /// The level.
    /// </summary>
    public Text level;
    /// <summary>
    /// The open_game pause.
    /// </summary>
    public static int open_gamePause;
    /// <summary>
    /// The path.
    /// </summary>
    private string path = string.Empty;

    /// <summary>
    /// Hides the complete.
    /// </summary>
    void HideComplete()
    {
        // Called only when the closing tween finishes, so the panel stays visible while it
        // shrinks.
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Hides the pause.
    /// </summary>
    public void HidePause()
    {
        AudioManage.instance.PlaySoundSlide();
        imgBlack.gameObject.SetActive(false);
        // SetUpdate(true) makes the tween run on unscaled time, so it still plays if the time
        // scale is 0.
        transform.DOScale(GameSupport.GameSupportUI.endScale, GameSupport.GameSupportUI.timeClose).SetUpdate(true).OnComplete(() =>
        {
            HideComplete();
        });
    }

    /// <summary>
    /// Shows the pause.
    /// </summary>
    public void ShowPause()
    {
        level.text = "Level " + GameSetting.Num_Levels;
        AudioManage.instance.PlaySoundSlide();
        // Position and scale are reset to zero on every show, so the opening tween always grows
        // the panel from nothing.
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.zero;
        imgBlack.gameObject.SetActive(true);
        // The overlay alpha starts at 0 so the fade below goes from transparent up to fadeAmount.
        GameSupport.GameSupportUI.OnSetAlphaImage(imgBlack, 0);
        // This is a two-stage open: a bounce to startScale, then a settle to realScale. The
        // overlay fade and ShowObject run only after the first stage ends.
        transform.DOScale(GameSupport.GameSupportUI.startScale, GameSupport.GameSupportUI.timeStart).SetEase(Ease.OutBounce).SetUpdate(true).OnComplete(() =>
        {
            transform.DOScale(GameSupport.GameSupportUI.realScale, GameSupport.GameSupportUI.timeStart2).SetUpdate(true);
            imgBlack.DOFade(GameSupport.GameSupportUI.fadeAmount, GameSupport.GameSupportUI.timeFade).SetUpdate(true);
            ShowObject();
        });
    }
    /// <summary>
    /// Shows the object.
    /// </summary>
    void ShowObject()
    {
        // An ad shows when there is no NoAds key, ads are on, and the counter is a multiple of
        // NumberAdsPause. For example, with NumberAdsPause 3 the counter reads 0, 3 and 6 on the
        // 1st, 4th and 7th pauses, so those pauses show an ad.
        if (!PlayerPrefs.HasKey("NoAds") && GameSetting.Ads_On==1&&open_gamePause % GameSetting.NumberAdsPause == 0)
        {
            AdsController.instance.ShowAdMobInter(AdsController.AdLocation.Pause);
            GameSetting.OnLogEvent("Ads GamePause", 1);
        }
        // The counter goes up after the check, so the very first pause (counter 0) qualifies.
        open_gamePause++;
        // Gameplay that runs on scaled time freezes here. The panel tweens keep running because
        // they use unscaled time.
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Connects the DB.
    /// </summary>
    public void ConnectDB()
    {
        try
        {
            // Android builds use persistentDataPath. All other platforms use dataPath.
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
                // When the file is missing, it is copied from the APK assets through a jar URI.
                // The empty loop blocks the calling thread until the download is done.
                WWW w = new WWW("jar:file://" + Application.dataPath + "!/assets/" + GameConstan.dataName);
                while (!w.isDone)
                {

                }
                File.WriteAllBytes(path, w.bytes);
            }
            // A saved PATH_DATABASE takes priority over the computed path, but only if that file
            // still exists.
            if (PlayerPrefs.HasKey("PATH_DATABASE") && File.Exists(PlayerPrefs.GetString("PATH_DATABASE")))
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
            // Errors are only logged. Callers such as LoadInfoGameplay carry on and use _conn
            // regardless.
            Debug.Log(e);
        }
    }
    /// <summary>
    /// Loads the info gameplay.
    /// </summary>
    /// <param name="idLevels">Identifier levels.</param>
    public void LoadInfoGameplay(int idLevels)
    {
        ConnectDB();
        // The table name is built from IDRestaurant (IDRestaurant 2 gives GamePlay2). The level
        // value is bound as a parameter, passed as a string.
        string query = "select * from GamePlay" + GameSetting.IDRestaurant + " where LEVELS=@levels";
        _cmd = new SqliteCommand(query, _conn);
        _cmd.Parameters.Add(new SqliteParameter("@levels", idLevels.ToString()));
        _reader = _cmd.ExecuteReader();
        // If several rows match, the last one wins. If none match, GameSetting keeps its previous
        // values.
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
        // The reader is closed before the connection that it reads through.
        _reader.Close();
        _conn.Close();
    }

    /// <summary>
    /// Raises the enable event.
    /// </summary>
    private void OnEnable()
    {
        // All audio stops whenever the panel becomes active. ContinusGame and ResetGame call
        // PlayAllAudio to resume it.
        GameSetting.StopAllAudio();
    }

    /// <summary>
    /// Loading the specified timeAnimation and nextScene.
    /// </summary>
    /// <param name="timeAnimation">Time animation.</param>
    /// <param name="nextScene">Next scene.</param>
    public void Loading(int timeAnimation, int nextScene)
    {
        UIGamePlayHandle.Instance.loading.gameObject.SetActive(true);
        UIGamePlayHandle.Instance.loading.StartLoading(timeAnimation, nextScene);
    }
    /// <summary>
    /// Uns the pause.
    /// </summary>
    public void ContinusGame()
    {
        GameSetting.PlayAllAudio();
        AudioManage.instance.PlayButtonClick();
        // Clears TopBar's pause flag and restores the time scale before the panel closes.
        TopBar.instance.isPauseGame = false;
        Time.timeScale = 1f;
        HidePause();
        // If the game was already lost, the lose screen opens right after resuming.
        if (GameSetting.isGameLose)
        {
            UIGamePlayHandle.Instance.gameLost.gameObject.SetActive(true);
            GameLost.intance.ShowGamelose();
        }
    }
    /// <summary>
    /// Resets the game.
    /// </summary>
    public void ResetGame()
    {
        GameSetting.PlayAllAudio();
        AudioManage.instance.PlayButtonClick();
        Time.timeScale = 1f;
        HidePause();
        // Level settings are loaded before the scene reload so the restarted level uses fresh
        // values.
        LoadInfoGameplay(GameSetting.Num_Levels);
        // The restaurant ID picks the scene to load. IDRestaurant values other than 1 to 3 match
        // no case, so no loading screen starts.
        switch (GameSetting.IDRestaurant)
        {
            case 1:
                Loading(0, GameConstan.id_burger);
                break;
            case 2:
                Loading(0, GameConstan.id_seadfood);
                break;
            case 3:
                Loading(0, GameConstan.id_steakhouse);
                break;
        }
    }
    /// <summary>
    /// Settings the sound.
    /// </summary>
    public void SettingSound()
    {
        AudioManage.instance.PlayButtonClick();
        // The global flag is flipped first. The icon then shows the new state, loaded from
        // Resources by path.
        GameSetting.isEnableSound = !GameSetting.isEnableSound;
        if (!GameSetting.isEnableSound)
        {
            btnSound.sprite = Resources.Load<Sprite>("IconSetting/SoundOff") as Sprite;
        }
        else
        {
            btnSound.sprite = Resources.Load<Sprite>("IconSetting/SoundOn") as Sprite;

        }
    }
    /// <summary>
    /// Settings the music.
    /// </summary>
    public void SettingMusic()
    {
        AudioManage.instance.PlayButtonClick();
        // Works the same way as SettingSound, but for the music flag and its icon.
        GameSetting.isEnableMusic = !GameSetting.isEnableMusic;
        if (!GameSetting.isEnableMusic)
        {
            btnMusic.sprite = Resources.Load<Sprite>("IconSetting/MusicOff") as Sprite;
        }
        else
        {
            btnMusic.sprite = Resources.Load<Sprite>("IconSetting/MusicOn") as Sprite;
        }
    }
    /// <summary>
    /// Backs the world map.
    /// </summary>
    public void BackWorldMap()
    {
        Time.timeScale = 1f;
        // Sets the MusicVol parameter on ManageSound to 0.
        AudioManage.instance.ManageSound.SetFloat("MusicVol", 0f);
        TopBar.instance.isPauseGame = false;
        // Clears the three GameSetting flags isNofire, isNoPrice and isNoTimer before the map
        // loads.
        GameSetting.isNofire = false;
        GameSetting.isNoPrice = false;
        GameSetting.isNoTimer = false;
        // Leaving the level costs one heart. The TimeHeartBar timestamp is written only if none is
        // stored yet.
        GameConstan.AddHeart(-1);
        if (!PlayerPrefs.HasKey("TimeHeartBar"))
        {
            PlayerPrefs.SetString("TimeHeartBar", System.DateTime.Now.ToString());
        }
        // Num_Levels is reset to the saved progress. If there is no Levels key, it is set to 1 and
        // saved. Both branches then load the map.
        if (!PlayerPrefs.HasKey("Levels"))
        {
            PlayerPrefs.SetInt("Levels", 1);
            GameSetting.Num_Levels = 1;
            Loading(0, GameConstan.id_map);
        }
        else
        {
            GameSetting.Num_Levels = PlayerPrefs.GetInt("Levels");
            Loading(0, GameConstan.id_map);
        }
    }
    /// <summary>
    /// Clicks the back map.
    /// </summary>
    public void ClickBackMap()
    {
        AudioManage.instance.PlayButtonClick();
        // This only opens the confirmation popup. BackWorldMap is not called from here.
        _warning.gameObject.SetActive(true);
        _warning.ShowWarning();
    }
}
