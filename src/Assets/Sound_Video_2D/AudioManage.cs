using UnityEngine;
using UnityEngine.Audio;
using Assets.SimpleAndroidNotifications;

public class AudioManage : MonoBehaviour
{
    public static AudioManage instance = null;
    public AudioSource _sound;
    public AudioSource Music;
    public AudioClip[] LstSounds;
    public AudioClip[] SoundGamePlay1;
    public AudioMixer ManageSound;
    private bool isPlayMusic;
    private bool isPlaySound;
    public void SettingMusic(bool isPlay)
    {
        // The pref key matches the mixer parameter name, and InitSound reads it back at startup.
        PlayerPrefsX.SetBool("MusicVol", isPlay);
        if (isPlay)
        {
            // 0 dB leaves the group at unity gain and -80 dB is the mixer's floor, which silences
            // it. "MusicVol" must match a parameter exposed on ManageSound.
            ManageSound.SetFloat("MusicVol", 0);
        }
        else
        {
            ManageSound.SetFloat("MusicVol", -80);
        }
    }
    public void SettingSound(bool isPlay)
    {
        PlayerPrefsX.SetBool("SoundVol", isPlay);
        if (isPlay)
        {
            ManageSound.SetFloat("SoundVol", 0);
        }
        else
        {
            ManageSound.SetFloat("SoundVol", -80);
        }
    }
    public void PlaySoundSlide()
    {
    }
    public void PlayButtonClick()
    {
            // PlayOneShot lets clicks overlap. The methods below instead swap the clip on the
            // shared _sound, which cuts off whatever it was playing.
            _sound.PlayOneShot(LstSounds[7]);
    }
    public void PlayShowBubble()
    {
            // Each index must match the clip order assigned to LstSounds in the inspector. An
            // index past the array end throws.
            _sound.clip= LstSounds[14];
            _sound.Play();
    }
    public void PlayCharwin()
    {
            _sound.clip = LstSounds[13];
            _sound.Play();
    }

    public void PlayGetCoins()
    {
            _sound.clip = LstSounds[11];
            _sound.Play();
    }
    public void PlayUpgrade()
    {
            _sound.clip = LstSounds[12];
            _sound.Play();
    }
    public void PlayCookDone()
    {
            _sound.clip = LstSounds[10];
            _sound.Play();
    }
    public void PlayCongrat()
    {
        _sound.clip = LstSounds[0];
        _sound.Play();
    }
    public void PlayCollectCream()
    {
        _sound.clip = LstSounds[17];
        _sound.Play();
    }
    public void PlayAddMeat()
    {
            // These indices follow SoundGamePlay1's inspector order, which does not run in method
            // order.
            _sound.clip = SoundGamePlay1[0];
            _sound.Play();
    }
    public void PlayAddSauce()
    {
            _sound.clip = SoundGamePlay1[1];
            _sound.Play();
    }
    public void PlayAddTomato()
    {
            _sound.clip = SoundGamePlay1[2];
            _sound.Play();
    }
    public void PlayMeatBegin()
    {
            _sound.clip = SoundGamePlay1[12];
            _sound.Play();
    }
    public void PlayMeatDone()
    {
            _sound.clip = SoundGamePlay1[13];
            _sound.Play();
    }
    public void PlayMeatFinish()
    {
            _sound.clip = SoundGamePlay1[4];
            _sound.Play();
    }
    public void PlayMeatBurn()
    {
            _sound.clip = SoundGamePlay1[3];
            _sound.Play();
    }
    public void PlayDrinkStart()
    {
            _sound.clip = SoundGamePlay1[5];
            _sound.Play();
    }
    public void PlayDrinking()
    {
            _sound.clip = SoundGamePlay1[7];
            _sound.Play();
    }
    public void PlayDrinkFinish()
    {
            _sound.clip = SoundGamePlay1[6];
            _sound.Play();
    }
    public void PlayClickDrink()
    {
            _sound.clip = SoundGamePlay1[11];
            _sound.Play();
    }
    public void PlayFryBegin()
    {
            _sound.clip = SoundGamePlay1[8];
            _sound.Play();
    }
    public void PlayFryWork()
    {
            _sound.clip = SoundGamePlay1[10];
            _sound.Play();
    }
    public void PlayFryEnd()
    {
            _sound.clip = SoundGamePlay1[9];
            _sound.Play();
    }

    protected void InitSound()
    {
        // Both prefs default to true, so a first launch starts with music and sound on.
        isPlayMusic = PlayerPrefsX.GetBool("MusicVol", true);
        if (isPlayMusic)
        {           
            ManageSound.SetFloat("MusicVol", 0);
        }
        else
        {
            ManageSound.SetFloat("MusicVol", -80);
        }
        isPlaySound = PlayerPrefsX.GetBool("SoundVol", true);      
        if (isPlaySound)
        {          
            ManageSound.SetFloat("SoundVol", 0);
        }
        else
        {
            ManageSound.SetFloat("SoundVol", -80);
        }
        // mute is set only here, at startup. SettingSound adjusts only the mixer.
        if (isPlaySound)
            _sound.mute = false;
        else
            _sound.mute = true;
    }
    // Use this for initialization
    void Start()
    {
        isPlaySound = isPlayMusic = true;
        this.InitSound();
        // instance is assigned in Start, so it stays null until the first AudioManage has run
        // Start.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else if (instance != this)
        {
            Destroy(this.gameObject);
        }
    }

    public void AudioClick(AudioClip _soundClick)
    {
        _sound.PlayOneShot(_soundClick);
    }
    // Play background music
    public void PlayMusic(AudioClip _musicClick, bool _loop)
    {
        Music.clip = _musicClick;
        // Play restarts the clip from the beginning even if the same clip is passed again.
        Music.Play();
        Music.loop = _loop;
    }
    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            if (GameSetting.isUnlockAll)
            {
                GameSetting.showLocalNotification("Where is our top chef today?", 60, 1);
                GameSetting.showLocalNotification("We miss you! Come back and play", 120, 2);
                GameSetting.showLocalNotification("Come back and see what you are missing. ", 180, 3);
                GameSetting.showLocalNotification("Come back and see what you are missing", 240, 4);
                GameSetting.showLocalNotification("Come back and see what you are missing", 300, 5);
                GameSetting.showLocalNotification("Come back and see what you are missing. ", 360, 6);
                GameSetting.showLocalNotification("Come back and see what you are missing", 420, 7);
            }
            else
            {
                // 1 * 24 * 60 * 60 = 86400, the number of seconds in a day. The later calls scale
                // it to 3, 5, 7, 14, 21 and 30 days.
                GameSetting.showLocalNotification("Where is our top chef today?", 1 * 24 * 60 * 60, 1);
                GameSetting.showLocalNotification("We miss you! Come back and play", 3 * 24 * 60 * 60, 3);
                GameSetting.showLocalNotification("Come back and see what you are missing. ", 5 * 24 * 60 * 60, 5);
                GameSetting.showLocalNotification("Come back and see what you are missing", 7 * 24 * 60 * 60, 7);
                GameSetting.showLocalNotification("Come back and see what you are missing", 14 * 24 * 60 * 60, 14);
                GameSetting.showLocalNotification("Come back and see what you are missing. ", 21 * 24 * 60 * 60, 21);
                GameSetting.showLocalNotification("Come back and see what you are missing", 30 * 24 * 60 * 60, 30);
            }
        }else
        {
            // On resume, everything scheduled on pause is dropped, so reminders only fire while
            // the app stays paused.
            NotificationManager.CancelAll();
        }
    }
}
