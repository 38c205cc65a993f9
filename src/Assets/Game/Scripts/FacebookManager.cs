/*
 * Connects the game to Facebook through the Facebook Unity SDK. It initializes the SDK, logs the
 * player in with read permissions, grants one-time gem rewards for logging in and for visiting the
 * page, and fills leaderboard rows and the player's avatar. Control starts in OnEnable or in a
 * button that calls InitFB; if the SDK is not ready yet, loginPending carries the login request
 * into InitCallback, which then calls CallFBLogin. LoginCallback copies the profile into
 * GameSetting, loads cached friend ID lists and starts the avatar download. Reward and login state
 * is kept in PlayerPrefs keys, which OnEnable reads to restore the buttons on the next visit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Facebook.MiniJSON;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class FacebookManager : MonoBehaviour
{
    /// <summary>
    /// Set in OnEnable to the most recently enabled component, so other scripts can reach it
    /// without holding a reference.
    /// </summary>
    public static FacebookManager instance = null;
    public SettingControler _setting;
    /// <summary>
    /// Read permissions requested by CallFBLogin; LoginCallback then queries name, gender, id and
    /// email.
    /// </summary>
    private List<string> readPermission = new List<string>() { "public_profile", "user_friends", "user_games_activity", "email" };
    private List<string> publishPermission = new List<string>() { "publish_actions" };
    private string getLeaderboardString = "app/scores?fields=score";
    private string getInvitableFriendsString = "me/invitable_friends?limit=150";
    private string getUserPicString = "me?fields=picture.height(256)";
    private string getNameString = "me";
    private string getAllScoresString = "me/scores?fields=application,score";

    private string getFriendsInfoString = "me/friends";
    //List score
    private List<ItemLeader> listLeaderboard;
    public GameObject btnFB;
    public GameObject btnLike;
    public GameObject ObjGem;
    public GameObject ObjPlusGem;
    public GameObject ObjTitle;
    public GameObject showListSend;
    public GameObject[] LstRank;
    public Transform _parentRank;
    public Transform listFriends;
    public Image Avarta;
    public GameObject prefabNoInternetConnect, canvas;

    private GameObject newuserInfo;
    public GameObject userInfo;

    /// <summary>
    /// Set when LikeFB opens the page; OnApplicationPause checks it on resume so the likes request
    /// is sent once per visit.
    /// </summary>
    private bool fbPageOpened;
    /// <summary>
    /// Carries a login request across the asynchronous FB.Init call: InitFB sets it, and
    /// InitCallback clears it and logs in.
    /// </summary>
    private bool loginPending;

    private string id = string.Empty;
    private string gender = string.Empty;
    private string name = string.Empty;
    /// <summary>
    /// Callback for LoadFPicRoutine; it receives the downloaded texture and the listLeaderboard
    /// index it belongs to.
    /// </summary>
    private delegate void LoadPictureCallback(Texture2D texture, int index);

    /// <summary>
    /// Written under Application.persistentDataPath by LoadOrSavePicture when saving is requested.
    /// </summary>
    private string FILE_NAME = "userpic.jpg";

    /// <summary>
    /// Runs each time the object is enabled: it starts SDK init if needed and restores the Facebook
    /// buttons and gem badges from PlayerPrefs flags.
    /// </summary>
    private void OnEnable()
    {
        instance = this;
        if (!FB.IsInitialized)
        {
            // Initialize the Facebook SDK
            FB.Init(InitCallback, OnHideUnity);
        }
        // A new list on every enable, so rows created during earlier visits are no longer tracked
        // for avatar loading.
        listLeaderboard = new List<ItemLeader>();
        if (PlayerPrefs.HasKey("isReward5GemFB"))
        {
            ObjPlusGem.SetActive(false);
        }
        // LoginCallback sets isLoginFB to 1 after a successful login, so this branch covers a
        // player whose earlier login was recorded.
        if (PlayerPrefs.GetInt("isLoginFB") == 1)
        {
            btnFB.SetActive(false);
            // The saved flag can outlive the SDK session, so a player marked as logged in but
            // without a current login goes through InitFB again. InitFB also plays the click sound
            // and may show the no-internet popup.
            if (!FB.IsLoggedIn)
            {
                InitFB();
            }
            else
            {
                // The avatar sprite is kept in GameSetting, so it is downloaded here only when no
                // earlier load has stored it.
                if (GameSetting.AvataMe == null)
                {
                    LoadPlayerPic();
                }
                if (!PlayerPrefs.HasKey("isLikeFB") && btnLike != null)
                {
                    btnLike.SetActive(true);
                }
            }

            if (!PlayerPrefs.HasKey("isReward5GemFB"))
            {
                if (ObjGem != null)
                {
                    ObjGem.SetActive(true);
                }
            }
            else
            {
                if (ObjGem != null)
                {
                    ObjGem.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Entry point for the login button. Without internet it only shows the popup; otherwise it
    /// logs in directly, or defers the login through loginPending until InitCallback runs.
    /// </summary>
    public void InitFB()
    {
        AudioManage.instance.PlayButtonClick();
        if (Connectivity.HasInternet())
        {
            if (!FB.IsInitialized)
            {
                loginPending = true;
                // Initialize the Facebook SDK
                FB.Init(InitCallback, OnHideUnity);
            }
            else
            {
                CallFBLogin();
            }
        }
        else
        {
            GameObject popup = Instantiate(prefabNoInternetConnect, canvas.transform);
            popup.SetActive(true);
        }
    }

    /// <summary>
    /// Passed to FB.Init as the hide-unity handler: it pauses game time with timeScale 0 while the
    /// SDK overlay covers the game and sets it back to 1 when the game is shown again.
    /// </summary>
    private void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    private void InitCallback()
    {
        // Logs app activation once the SDK reports initialized, then completes a login that InitFB
        // requested before init finished.
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
            var parameters = new Dictionary<string, object>();
            parameters["app_activated"] = "FBActivated";
            FB.LogAppEvent("fb_mobile_activate_app", 1f, parameters);
            if (loginPending)
            {
                // Cleared before logging in so that a later init callback does not start a second
                // login.
                loginPending = false;
                CallFBLogin();
            }
        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK!");
        }
    }

    /// <summary>
    /// Builds a full path under the persistent data folder; for example, FILE_NAME becomes
    /// persistentDataPath/userpic.jpg.
    /// </summary>
    string GetPath(string fileName)
    {
        return Path.Combine(Application.persistentDataPath, fileName);
    }

    private void CallFBLogin()
    {
        FB.LogInWithReadPermissions(readPermission, LoginCallback);
    }

    /// <summary>
    /// Does nothing unless the SDK reports a logged-in user; the result argument itself is not
    /// read.
    /// </summary>
    private void LoginCallback(IResult result)
    {
        if (FB.IsLoggedIn)
        {
            AccessToken aToken = AccessToken.CurrentAccessToken;
            // First login only: the reward flag is missing, so the profile is fetched and 10 gems
            // are added right away, without waiting for the profile request to return.
            if (!PlayerPrefs.HasKey("isReward5GemFB"))
            {
                FB.API("/me?fields=name,gender,id, email", HttpMethod.GET, delegate (IGraphResult apiResult)
                {
                    if (string.IsNullOrEmpty(apiResult.Error))
                    {
                        // Profile fields are copied into GameSetting before LoadCache runs,
                        // because LoadCache builds its file names from GameSetting.userID. Gender
                        // falls back to empty when it is absent or null.
                        var dict = Json.Deserialize(apiResult.RawResult) as IDictionary;
                        GameSetting.userID = dict["id"].ToString();
                        gender = dict.Contains("gender") && dict["gender"] != null ? dict["gender"].ToString() : string.Empty;
                        GameSetting.userName = dict["name"].ToString();
                        LoadCache();
                    }
                });
                GameConstan.AddGem(10);
                if (TopBarMap.instance)
                {
                    TopBarMap.instance.updateCoinGem();
                }
                // Setting the flag after the gem grant sends later logins into the else branch,
                // which fetches the profile without a reward.
                PlayerPrefs.SetInt("isReward5GemFB", 1);
            }
            else
            {
                FB.API("/me?fields=name,gender,id, email", HttpMethod.GET, delegate (IGraphResult apiResult)
                {
                    if (string.IsNullOrEmpty(apiResult.Error))
                    {
                        var dict = Json.Deserialize(apiResult.RawResult) as IDictionary;
                        GameSetting.userID = dict["id"].ToString();
                        gender = dict.Contains("gender") && dict["gender"] != null ? dict["gender"].ToString() : string.Empty;
                        GameSetting.userName = dict["name"].ToString();
                        LoadCache();
                    }
                });
            }
            LoadPlayerPic();
            if (!PlayerPrefs.HasKey("isLikeFB") && btnLike != null)
            {
                btnLike.SetActive(true);
            }
            // On the level screen the rank list is rebuilt with only the player's row. Its score
            // is the high score saved for level GameSetting.Num_Levels, and it uses whatever
            // sprite GameSetting.AvataMe holds now; the picture requested above arrives later.
            if (LevelScreen.instance != null)
            {
                ObjTitle.SetActive(true);
                ClearLeaderboard();
                designUser(PlayerPrefsX.GetInt("HightScore_Level" + GameSetting.Num_Levels, 0).ToString(), "You", GameSetting.AvataMe);
            }
            btnFB.SetActive(false);
            // Persisted so that OnEnable hides the login button and reconnects on the next visit.
            PlayerPrefs.SetInt("isLoginFB", 1);
            if (_setting != null)
            {
                // Index 1 of the settings sprite pair is shown once the player is logged in.
                _setting.btnFacebook.sprite = _setting.fb[1];
            }
        }
    }

    /// <summary>
    /// Adds one row under _parentRank that shows only the last space-separated word of textname,
    /// always with rank "1". For example, "Ann Lee" shows "Lee", and "You" stays "You".
    /// </summary>
    private void designUser(string scoreDes, string textname, Sprite avata)
    {
        string[] arr = textname.Split(' ');
        string last = arr[arr.Length - 1];
        newuserInfo = Instantiate(userInfo, transform);
        // Reparenting with worldPositionStays false keeps the prefab's local layout inside the
        // rank container.
        newuserInfo.transform.SetParent(_parentRank, false);
        newuserInfo.transform.localScale = Vector3.one;
        newuserInfo.GetComponent<ItemLeader>().AssignValues(last, scoreDes, "1", avata);

    }

    /// <summary>
    /// Fills GameSetting.LstIDAsk and LstIDSend from per-user JSON files named by userID plus
    /// pathAsk.txt or pathSend.txt. It does this only when CheckReadFile accepts the saved Loadfile
    /// time.
    /// </summary>
    private void LoadCache()
    {
        bool check = CheckReadFile();
        if (!check)
        { return; }
        if (System.IO.File.Exists(Application.persistentDataPath + "/" + GameSetting.userID + "pathAsk.txt"))
        {
            string text = System.IO.File.ReadAllText(Application.persistentDataPath + "/" + GameSetting.userID + "pathAsk.txt");
            // Expected shape: an object whose Items array holds objects with a string ID. Each ID
            // is appended without clearing the list first, so a repeated call adds the same IDs
            // again.
            IDictionary jsonFrinendsList = MiniJSON.Json.Deserialize(text) as IDictionary;
            List<object> listChilds = jsonFrinendsList["Items"] as List<object>;
            for (int a = 0; a < listChilds.Count; a++)
            {
                string id = ((Dictionary<string, System.Object>)listChilds[a])["ID"] as string;
                GameSetting.LstIDAsk.Add(id);
            }
        }
        if (System.IO.File.Exists(Application.persistentDataPath + "/" + GameSetting.userID + "pathSend.txt"))
        {
            string text = System.IO.File.ReadAllText(Application.persistentDataPath + "/" + GameSetting.userID + "pathSend.txt");
            IDictionary jsonFrinendsList = MiniJSON.Json.Deserialize(text) as IDictionary;
            List<object> listChilds = jsonFrinendsList["Items"] as List<object>;
            for (int a = 0; a < listChilds.Count; a++)
            {
                string id = ((Dictionary<string, System.Object>)listChilds[a])["ID"] as string;
                GameSetting.LstIDSend.Add(id);
            }
        }
    }

    /// <summary>
    /// Returns true only when the Loadfile time saved in PlayerPrefs is at or after the most recent
    /// 12:00. A missing key, or a gap of a day or more, gives false.
    /// </summary>
    private bool CheckReadFile()
    {
        if (PlayerPrefs.HasKey("Loadfile"))
        {
            DateTime dtOld = DateTime.Parse(PlayerPrefs.GetString("Loadfile"));
            TimeSpan ts = DateTime.Now - dtOld;
            if (DateTime.Now.TimeOfDay.Hours >= 12)
            {
                if (ts.Days >= 1)
                {
                    return false;
                }
                else
                {
                    // Afternoon case: the elapsed time must not exceed the time since today's
                    // noon. At 15:00, a stamp from 13:00 passes (2 h elapsed, 3 h since noon),
                    // while a stamp from 11:00 fails (4 h elapsed).
                    if ((ts.Hours * 3600 + ts.Minutes * 60 + ts.Seconds) > (DateTime.Now.TimeOfDay.Hours - 12) * 3600 + DateTime.Now.TimeOfDay.Minutes * 60 + DateTime.Now.TimeOfDay.Seconds)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
            else
            {
                if (ts.Days >= 1)
                {
                    return false;
                }
                else
                {
                    // Morning case: the limit is the time since yesterday's noon, which is the
                    // current time of day plus 12 hours. At 09:00, a stamp from 14:00 yesterday
                    // passes (19 h elapsed, 21 h limit).
                    if ((ts.Hours * 3600 + ts.Minutes * 60 + ts.Seconds) > (DateTime.Now.TimeOfDay.Hours + 12) * 3600 + DateTime.Now.TimeOfDay.Minutes * 60 + DateTime.Now.TimeOfDay.Seconds)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    private void LoadLeaderboad()
    {
    }

    /// <summary>
    /// Once isLikeFB is set, the method returns early. When the player is not logged in, it starts
    /// InitFB and opens the page without waiting for the login to finish.
    /// </summary>
    public void LikeFB()
    {
        if (Connectivity.HasInternet())
        {
            AudioManage.instance.PlayButtonClick();
            if (PlayerPrefs.HasKey("isLikeFB"))
            {
                return;
            }
            if (FB.IsLoggedIn)
            {
                Application.OpenURL("https://www.facebook.com/ExampleStudioPage");
                fbPageOpened = true;
            }
            else
            {
                InitFB();
                Application.OpenURL("https://www.facebook.com/ExampleStudioPage");
                fbPageOpened = true;
            }
        }
        else
        {
            GameObject popup = Instantiate(prefabNoInternetConnect, canvas.transform);
            popup.SetActive(true);
        }
    }

    /// <summary>
    /// Unity calls this with false when the app returns to the foreground; coming back after LikeFB
    /// opened the page sends one likes request.
    /// </summary>
    void OnApplicationPause(bool isPaused)
    {
        if (!isPaused && fbPageOpened)
        {
            CheckUserLikes();
            fbPageOpened = false;
        }
    }

    void CheckUserLikes()
    {
        FB.API("/me/likes?fields=id", HttpMethod.GET, APICallback, null);
    }

    /// <summary>
    /// The response is not inspected: any completed request adds 5 gems, hides the like button and
    /// sets isLikeFB, which makes LikeFB return early from then on.
    /// </summary>
    void APICallback(IGraphResult result)
    {
        GameConstan.AddGem(5);
        btnLike.SetActive(false);
        PlayerPrefs.SetInt("isLikeFB", 1);
    }

    /// <summary>
    /// Requests the picture URL for the leaderboard entry at index, then downloads the image; an
    /// error ends the chain without any message.
    /// </summary>
    private void LoadFriendsAvatar(int index)
    {
        FB.API(GetPictureURL(listLeaderboard[index].fId), HttpMethod.GET, result =>
        {
            if (result.Error != null) { return; }
            listLeaderboard[index].picUrl = DeserializePictureURLString(result.RawResult);
            StartCoroutine(LoadFPicRoutine(listLeaderboard[index].picUrl, PicCallBackLeaderboard, index));
        });
    }

    void PicCallBackLeaderboard(Texture2D texture, int index)
    {

        // A null texture starts the same download again for the same row instead of assigning a
        // sprite.
        if (texture == null)
        {
            StartCoroutine(LoadFPicRoutine(listLeaderboard[index].picUrl, PicCallBackLeaderboard, index));
            return;
        }

        // Uses the whole texture with a centered pivot.
        Sprite _Sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(.5f, .5f));
        listLeaderboard[index].imgPic.sprite = _Sprite;

    }

    /// <summary>
    /// Yields until the WWW download completes, then hands the texture and the row index to the
    /// callback.
    /// </summary>
    IEnumerator LoadFPicRoutine(string url, LoadPictureCallback Callback, int index)
    {
        WWW www = new WWW(url);

        yield return www;

        Callback(www.texture, index);
    }



    /// <summary>
    /// Gets the facebook picture from a given facebook ID and size.
    /// </summary>
    /// <returns>The URL to facebook picture.</returns>
    /// <param name="facebookID">Facebook user ID.</param>
    /// <param name="width">The width of the picture.</param>
    /// <param name="height">The height of the picture.</param>
    /// <param name="type">Type of the picture: {small|normal|album|large|square}</param>
    public static string GetPictureURL(string facebookID, int? width = null, int? height = null, string type = null)
    {
        // With no optional arguments, ID 123 gives /123/picture?g&redirect=false. Because
        // redirect=false is always appended, the query part is never empty.
        string url = string.Format("/{0}/picture", facebookID);
        string query = width != null ? "&width=" + width.ToString() : "";
        query += height != null ? "&height=" + height.ToString() : "";

        query += type != null ? "&type=" + type : "";
        // redirect=false makes the Graph API return JSON that contains the URL instead of the
        // image itself, which is what DeserializePictureURLString parses.
        query += "&redirect=false";
        if (query != "") url += ("?g" + query);
        return url;
    }


    /// <summary>
    /// Deserializes a JSON string and returns the picture url field
    /// </summary>
    /// <returns>The picture URL string</returns>
    /// <param name="response">The JSON string from facebook</param>
    public static string DeserializePictureURLString(string response)
    {
        return DeserializePictureURLObject(Json.Deserialize(response));
    }
    /// <summary>
    /// Deserializes a JSON IDictionary and returns the picture url field
    /// returns null if not found;
    /// </summary>
    /// <returns>The picture URL string.</returns>
    /// <param name="pictureObj">The JSON IDictionary from facebook</param>
    public static string DeserializePictureURLObject(object pictureObj)
    {
        // Expects an object whose data member holds a url. If either level is not a
        // Dictionary<string, object>, the cast yields null and the indexer throws; a missing data
        // key also throws.
        var picture =
            (((pictureObj as Dictionary<string, object>)["data"]) as Dictionary<string, object>);

        object urlH;
        if (picture.TryGetValue("url", out urlH))
        {
            return (string)urlH;
        }
        return null;
    }

    /// <summary>
    /// Rebuilds the list with a single row for the player: the last word of GameSetting.userName,
    /// score "0" and rank 1.
    /// </summary>
    public void LoadLeaderboard()
    {
        ClearLeaderboard();
        string[] arr = GameSetting.userName.Split(' ');
        string last = arr[arr.Length - 1];
        CreateListItemLeaderboard(GameSetting.userID, last, "0", 1);
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so childCount stays the same during the loop
    /// and every index stays valid.
    /// </summary>
    public void ClearLeaderboard()
    {
        for (int i = 0; i < _parentRank.transform.childCount; i++)
        {
            Destroy(_parentRank.GetChild(i).gameObject);
        }
    }
    public void InviteFirends()
    {
        // The invite result is only written to the log, at error level.
        FB.Mobile.AppInvite(new Uri("https://fb.me/APP_LINK_ID"), null, result => { Debug.LogError("Invite " + result.RawResult); });
    }

    /// <summary>
    /// Instantiates the first rank prefab, records the row in listLeaderboard and starts its avatar
    /// load at index rank - 1. The rank must therefore match the row's position in the list (rank 1
    /// is index 0).
    /// </summary>
    private void CreateListItemLeaderboard(string id, string fName, string fScore = "", int rank = 0)
    {
        GameObject item = Instantiate(LstRank[0], _parentRank, false);
        ItemLeader itemLB = item.GetComponent<ItemLeader>();
        itemLB.AssignValues(fName, fScore, rank.ToString());
        itemLB.fId = id;
        listLeaderboard.Add(itemLB);
        LoadFriendsAvatar(rank - 1);
    }

    /// <summary>
    /// Requests the profile picture at height 256 and reads picture.data.url from the result;
    /// errors and cancellation are ignored. needToSave is passed on to the download.
    /// </summary>
    public void LoadPlayerPic(bool needToSave = false)
    {
        FB.API(getUserPicString, HttpMethod.GET, (IGraphResult result) =>
        {
            if (string.IsNullOrEmpty(result.Error) && !result.Cancelled)
            {
                var dict = result.ResultDictionary["picture"] as IDictionary;
                var dataPic = dict["data"] as IDictionary;
                string url = dataPic["url"] as string;
                StartCoroutine(GetProfilePicRoutine(url, needToSave));
            }
        });
    }

    void LoadOrSavePicture(Texture2D tex, bool needToSave)
    {

        // The sprite is stored both on the Avarta image and in GameSetting.AvataMe, which OnEnable
        // checks to skip reloading.
        Avarta.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(.5f, .5f));
        GameSetting.AvataMe = Avarta.sprite;
        if (needToSave)
        {
            // Saved as JPG to userpic.jpg in persistent data, overwriting any earlier file.
            byte[] b = tex.EncodeToJPG();
            File.WriteAllBytes(GetPath(FILE_NAME), b);
        }
    }

    IEnumerator GetProfilePicRoutine(string url, bool needToSave = false)
    {
        WWW www = new WWW(url);
        yield return www;
        LoadOrSavePicture(www.texture, needToSave);
    }

    private void LoadPlayerName()
    {
        FB.API(getNameString, HttpMethod.GET, (IGraphResult result) =>
        {

        });

    }
}
