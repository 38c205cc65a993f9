/*
 * Builds the Facebook lives-exchange UI: a friend picker for asking for or sending lives, and an
 * inbox of incoming requests. AskCallShow or SendCallShow set GameSetting.checkAction.
 * ShowListFriends then queries /me/friends, skips friends already recorded for that action and
 * creates one FriendsInfo row per remaining friend. Ask sends one app request to every listed
 * friend and, unless the dialog is cancelled, records their IDs, saves them to a JSON file and
 * rebuilds the list. fbappreqs, run from Start when logged in, reads incoming requests into
 * LstInfoAsk and LstInfoSend, which ShowInbox turns into ItemsRequet rows; avatars for both lists
 * are fetched by row index through the Graph picture endpoint and a WWW download.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.MiniJSON;
using Facebook.Unity;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class AskHeart : MonoBehaviour
{
    private delegate void LoadAvataCallback(Texture2D texture);
    /// <summary>
    /// Receives a downloaded texture together with the row index it belongs to, so one download
    /// coroutine serves both the friend list and the inbox list.
    /// </summary>
    private delegate void LoadPictureCallback(Texture2D texture, int index);
    public VelnefenFunc andyfunc;
    string action_type;
    string requestMessage;
    string requestObjectID;
    string requestData;
    string requestTitle;
    string _requestslist;
    public Transform LstItems, LstInboxItems;
    public GameObject ObjItem, ObjInboxItems;
    public GameObject PopupAsk, btnInbox, PopupInbox;
    /// <summary>
    /// Sender IDs already taken from incoming ask and send requests; they are created once in Start
    /// and keep fbappreqs to one entry per sender per kind.
    /// </summary>
    public List<string> _Glistaskbonus, _Glistgetbonus;
    public fbImagesGet fbimagesget;
    public Text txtTitle, txtButton, txtInbox;
    public Button btnSendAsk;
    int _numberrequests;
    /// <summary>
    /// Incoming "asklives" requests keyed by sender ID; ShowInbox lists these before the entries of
    /// LstInfoSend.
    /// </summary>
    private Dictionary<string, RequetsInfo> LstInfoAsk;
    private Dictionary<string, RequetsInfo> LstInfoSend;
    /// <summary>
    /// Rows in creation order; an avatar reply finds its row by position, so the index given to
    /// CreateListItems must equal this list's count at that moment.
    /// </summary>
    private List<FriendsInfo> listFriends = new List<FriendsInfo>();
    private List<ItemsRequet> listItemsRequet = new List<ItemsRequet>();
    /// <summary>
    /// Set in Start to the running component, so other scripts can reach it.
    /// </summary>
    public static AskHeart instance = null;
    private string imgUrl1, imgUrl2, imgUrl3, picUrl;
    /// <summary>
    /// Friend IDs from the last /me/friends reply; WriteFileJson clears it and refills it with the
    /// recorded IDs before serialising.
    /// </summary>
    private List<Player> dtFS;
    private JsonData datas;
    private int _countInbox;
    Sprite retsprite;

    // Use this for initialization
    void Start()
    {
        instance = this;
        _Glistaskbonus = new List<string>();
        _Glistgetbonus = new List<string>();
        imgUrl1 = "https://graph.facebook.com/";
        imgUrl2 = "/picture?type=square&redirect=1&height=100&width=100&.jpg";

        ///     set data for Fb request

        requestMessage = "Please, Send Me A Life";
        // Sent as the request's data field; fbappreqs matches incoming requests on this same
        // string to tell asks from gifts, as it does with "sendlives" in Ask.
        requestData = "asklives";
        requestTitle = "Ask Lives";


        // Incoming requests are read at start only when already logged in; btnInbox is switched on
        // nowhere else.
        if (FB.IsLoggedIn)
        {
            fbappreqs();
        }
    }

    /// <summary>
    /// Spawns a friend row under LstItems, appends it to listFriends and starts its avatar
    /// download; index must be that row's position in listFriends.
    /// </summary>
    void CreateListItems(string id, string name, int index)
    {
        GameObject _createItem = Instantiate(ObjItem, LstItems, false);
        FriendsInfo info = _createItem.GetComponent<FriendsInfo>();
        info.ShowInfo(name, id);

        listFriends.Add(info);
        LoadFriendsAvatar(index);
    }

    /// <summary>
    /// Same as CreateListItems, but for inbox rows under LstInboxItems, tracked in listItemsRequet.
    /// </summary>
    void CreateListInboxItems(string _id, string btnName, string _title, string _message, string idRequets, int index)
    {
        GameObject _createItem = Instantiate(ObjInboxItems, LstInboxItems, false);
        ItemsRequet info = _createItem.GetComponent<ItemsRequet>();
        info.ShowInfo(_id, btnName, _title, _message, idRequets);

        listItemsRequet.Add(info);
        LoadAvata(index);
    }

    /// <summary>
    /// Asks Graph for the picture URL of the friend at index, then downloads it; on a Graph error
    /// the row keeps its default image. The lambda reads listFriends[index] only when the reply
    /// arrives, so the list must still hold that row then.
    /// </summary>
    void LoadFriendsAvatar(int index)
    {
        FB.API(GetPictureURL(listFriends[index].ID), HttpMethod.GET, result =>
        {
            if (result.Error != null)
            {
                return;
            }

            // With redirect=false the reply is JSON holding data.url, which is extracted here.
            listFriends[index].picUrl = DeserializePictureURLString(result.RawResult);
            StartCoroutine(LoadFPicRoutine(listFriends[index].picUrl, PicCallBackLeaderboard, index));
        });
    }

    void LoadAvata(int index)
    {
        FB.API(GetPictureURL(listItemsRequet[index].ID), HttpMethod.GET, result =>
        {
            if (result.Error != null)
            {
                return;
            }

            listItemsRequet[index].picUrl = DeserializePictureURLString(result.RawResult);
            StartCoroutine(LoadFPicRoutine(listItemsRequet[index].picUrl, PicCallBackAvata, index));
        });
    }

    void PicCallBackLeaderboard(Texture2D texture, int index)
    {
        // A null texture starts the same download again; otherwise the texture becomes a
        // centre-pivot sprite on the friend's avatar image.
        if (texture == null)
        {
            StartCoroutine(LoadFPicRoutine(listFriends[index].picUrl, PicCallBackLeaderboard, index));
            return;
        }

        Sprite spr = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        listFriends[index].ImgAvata.sprite = spr;
    }

    void PicCallBackAvata(Texture2D texture, int index)
    {
        if (texture == null)
        {
            StartCoroutine(LoadFPicRoutine(listItemsRequet[index].picUrl, PicCallBackAvata, index));
            return;
        }

        Sprite spr = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        listItemsRequet[index].Avata.sprite = spr;
    }

    /// <summary>
    /// Waits for the WWW download to finish, then hands its texture and the row index to Callback.
    /// </summary>
    IEnumerator LoadFPicRoutine(string url, LoadPictureCallback Callback, int index)
    {
        WWW www = new WWW(url);
        yield return www;

        Callback(www.texture, index);
    }

    //  Texture
    public static string DeserializePictureURLString(string response)
    {
        // Parses the raw reply with MiniJSON, then pulls out data.url.
        return DeserializePictureURLObject(Json.Deserialize(response));
    }

    public static string DeserializePictureURLObject(object pictureObj)
    {
        // These casts and the "data" lookup throw if the reply isn't an object holding a data
        // object; only a missing url yields null.
        var picture = (Dictionary<string, object>)pictureObj;
        var data = (Dictionary<string, object>)picture["data"];

        object url;

        if (data.TryGetValue("url", out url))
        {
            return (string)url;
        }

        return null;
    }

    private const string FORMAT_STRING = "/{0}/picture";

    /// <summary>
    /// Builds a Graph path, not a full URL. For ID 123 and width 50 it gives
    /// /123/picture?g&amp;width=50&amp;redirect=false. Because redirect=false is always appended,
    /// query is never empty and the "?" part is always added.
    /// </summary>
    public static string GetPictureURL(string facebookID, int? width = null, int? height = null, string type = null)
    {
        string url = string.Format(FORMAT_STRING, facebookID);

        string query = width != null ? "&width=" + width.ToString() : string.Empty;

        query += height != null ? "&height=" + height.ToString() : string.Empty;

        query += type != null ? "&type=" + type : string.Empty;

        query += "&redirect=false";

        if (query != string.Empty)
        {
            url += ("?g" + query);
        }

        return url;
    }

    //
    public void AskCallShow()
    {
        // ShowListFriends and Ask both branch on this value, so it must be set before either of
        // them runs.
        GameSetting.checkAction = "ask";
        txtTitle.text = "Ask for Lives";
        txtButton.text = "Ask";
        ShowListFriends();
    }

    public void SendCallShow()
    {
        GameSetting.checkAction = "send";
        txtTitle.text = "Send Lives";
        txtButton.text = "Send";
        ShowListFriends();
    }

    #region FB

    public void ShowListFriends()
    {
        // Clearing the list keeps row positions aligned with the index counter, which restarts at
        // 0 below.
        listFriends.Clear();

        // Destroy takes effect only at the end of the frame, so childCount stays fixed during this
        // loop and every old row is removed.
        for (int i = 0; i < LstItems.childCount; i++)
        {
            Destroy(LstItems.GetChild(i).gameObject);
        }

        // GameSetting.LstIDFriends is replaced rather than cleared; Ask takes its recipients from
        // it.
        dtFS = new List<Player>();
        GameSetting.LstIDFriends = new List<string>();
        GameSetting.LstNameFriends = new List<string>();

        // Counts only the rows actually added, so it matches each new row's position in
        // listFriends even when friends are skipped.
        var index = 0;
        if (FB.IsLoggedIn)
        {
            FB.API("/me/friends", HttpMethod.GET, delegate (IGraphResult result)
            {
                // A Graph error leaves the popup closed and the list empty.
                if (result.Error != null)
                {
                    
                }
                else
                {
                    var list = result.ResultDictionary["data"] as List<object>;
                    for (int i = 0; i < list.Count; i++)
                    {
                        Player p = new Player();
                        string name = (list[i] as Dictionary<string, object>)["name"] as string;
                        string userId = (list[i] as Dictionary<string, object>)["id"] as string;
                        p.ID = userId;
                        dtFS.Add(p);



                        // Friends already in LstIDAsk or LstIDSend for the current action are
                        // skipped. Example: with friends A, B and C, and A in LstIDAsk, an ask
                        // gives rows B at 0 and C at 1.
                        if (GameSetting.checkAction == "ask")
                        {
                            if (!GameSetting.LstIDAsk.Contains(userId))
                            {
                                GameSetting.LstIDFriends.Add(userId);
                                GameSetting.LstNameFriends.Add(name);
                                CreateListItems(userId, name, index);

                                index++;
                            }
                        }
                        else if (GameSetting.checkAction == "send")
                        {

                            if (!GameSetting.LstIDSend.Contains(userId))
                            {
                                GameSetting.LstIDFriends.Add(userId);
                                GameSetting.LstNameFriends.Add(name);
                                CreateListItems(userId, name, index);
                                index++;
                            }
                        }
                    }
                    PopupAsk.SetActive(true);
                    // The button is disabled when every friend has already been asked or sent to.
                    if (GameSetting.LstIDFriends.Count > 0)
                    {
                        btnSendAsk.interactable = true;
                    }
                    else
                    {
                        btnSendAsk.interactable = false;
                    }
                }
            });
        }
        else
        {
            // Login is checked right after InitFB returns; when it reports not logged in, no
            // friend list is requested and the popup stays closed.
            FacebookManager.instance.InitFB();

            if (FB.IsLoggedIn)
            {
                // Same handling as in the logged-in branch above.
                FB.API("/me/friends", HttpMethod.GET, delegate (IGraphResult result)
                {
                    if (result.Error != null)
                    {
                        
                    }
                    else
                    {
                        var list = result.ResultDictionary["data"] as List<object>;
                        for (int i = 0; i < list.Count; i++)
                        {
                            Player p = new Player();
                            string name = (list[i] as Dictionary<string, object>)["name"] as string;
                            string userId = (list[i] as Dictionary<string, object>)["id"] as string;
                            p.ID = userId;
                            dtFS.Add(p);
                            if (GameSetting.checkAction == "ask")
                            {
                                if (!GameSetting.LstIDAsk.Contains(userId))
                                {
                                    GameSetting.LstIDFriends.Add(userId);
                                    GameSetting.LstNameFriends.Add(name);
                                    CreateListItems(userId, name, index);
                                    index++;
                                }
                            }
                            else if (GameSetting.checkAction == "send")
                            {
                                if (!GameSetting.LstIDSend.Contains(userId))
                                {
                                    GameSetting.LstIDFriends.Add(userId);
                                    GameSetting.LstNameFriends.Add(name);
                                    CreateListItems(userId, name, index);
                                    index++;
                                }
                            }
                        }
                        PopupAsk.SetActive(true);
                        if (GameSetting.LstIDFriends.Count > 0)
                        {
                            btnSendAsk.interactable = true;
                        }
                        else
                        {
                            btnSendAsk.interactable = false;
                        }
                    }
                });
            }
        }
    }

    IEnumerator downloadImg(System.Action<bool> callback)
    {

        WWW www = new WWW(imgUrl3);
        yield return www;
        // Keeps a bottom-left-pivot sprite of the download in retsprite, then reports true.
        retsprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0f, 0f));
        callback(true);

    }

    /// <summary>
    /// Replaces dtFS with one Player per recorded ID and writes it as JSON under
    /// persistentDataPath, in a file named after GameSetting.userID. An id of 0 writes the ask file
    /// and 1 writes the send file; any other id writes no file but still clears dtFS and sets the
    /// Loadfile pref to the current time.
    /// </summary>
    void WriteFileJson(List<string> lst, int id)
    {
        dtFS.Clear();
        for (int i = 0; i < lst.Count; i++)
        {
            Player p = new Player();
            p.ID = lst[i] as string;
            dtFS.Add(p);
        }
        string jsond = JsonHelper.ToJson(dtFS.ToArray(), true);
        if (id == 0)
        {
            System.IO.File.WriteAllText(Application.persistentDataPath + "/" + GameSetting.userID + "pathAsk.txt", jsond);
        }
        else if (id == 1)
        {
            System.IO.File.WriteAllText(Application.persistentDataPath + "/" + GameSetting.userID + "pathSend.txt", jsond);

        }
        PlayerPrefs.SetString("Loadfile", System.DateTime.Now.ToString());
    }

    public void Ask()
    {
        // Nothing is sent when there are no recipients; the send button is also disabled in that
        // case.
        if (GameSetting.LstIDFriends.Count == 0)
        {
            return;
        }
        if (GameSetting.checkAction == "ask")
        {
            // Snapshot of the recipients at send time, so the recorded IDs match those in the
            // request even if the shared list is replaced before the callback runs.
            var askedIds = new List<string>(GameSetting.LstIDFriends);
            FB.AppRequest(
                requestMessage,
                OGActionType.TURN,
                null,
                GameSetting.LstIDFriends,
                requestData,
                requestTitle,
                delegate (IAppRequestResult result)
                {
                    // Only a completed dialog records the IDs; the rebuilt list then leaves them
                    // out, because ShowListFriends skips IDs found in LstIDAsk.
                    if (!result.Cancelled)
                    {
                        for (var i = 0; i < askedIds.Count; i++)
                        {
                            GameSetting.LstIDAsk.Add(askedIds[i]);
                        }
                        WriteFileJson(GameSetting.LstIDAsk, 0);
                        ShowListFriends();
                    }
                    else
                    {
                    }
                }
            );
        }
        else if (GameSetting.checkAction == "send")
        {
            var sentIds = new List<string>(GameSetting.LstIDFriends);
            // Same as the ask path, but tagged "sendlives", which fbappreqs reads as a gift.
            FB.AppRequest(
                requestMessage,
                OGActionType.TURN,
                null,
                GameSetting.LstIDFriends,
                "sendlives",
                "Send Lives",
                delegate (IAppRequestResult result)
                {
                    if (!result.Cancelled)
                    {
                        for (var i = 0; i < sentIds.Count; i++)
                        {
                            GameSetting.LstIDSend.Add(sentIds[i]);
                        }
                        WriteFileJson(GameSetting.LstIDSend, 1);
                        ShowListFriends();
                    }
                    else
                    {
                    }
                }
            );
        }
    }

    public void fbappreqs()
    {
        // Both dictionaries start empty on each call, while the bonus ID lists persist from Start.
        LstInfoAsk = new Dictionary<string, RequetsInfo>();
        LstInfoSend = new Dictionary<string, RequetsInfo>();
        // Reads up to 60 pending requests addressed to the user.
        FB.API("/me/apprequests?limit=60", HttpMethod.GET, delegate (IGraphResult result)
        {

            if (result.Error == null)
            {
                _requestslist = result.RawResult;
                datas = JsonMapper.ToObject(_requestslist);

                _numberrequests = datas["data"].Count;

                for (int i = 0; i < _numberrequests; i++)
                {


                    // Appending an empty string turns the JsonData value into its string form for
                    // the comparisons below.
                    string _databin = datas["data"][i]["data"] + "";

                    if (_databin == "asklives")
                    {

                        string _userIDask = datas["data"][i]["from"]["id"] + "";
                        // Only the first request from a sender is listed and later ones from the
                        // same ID are skipped, which also keeps Add from meeting a duplicate key.
                        if (!_Glistaskbonus.Contains(_userIDask))
                        {
                            _Glistaskbonus.Add(_userIDask);
                            // Only the first word of the sender's name is shown; for example, "Ann
                            // Lee" gives "Ann asked you for life".
                            string[] name = (datas["data"][i]["from"]["name"] + "").Split(' ');
                            string ccname = name[0];

                            RequetsInfo ri = new RequetsInfo();

                            ri.Title = "Please Help!";
                            ri.Massages = ccname + " asked you for life";
                            ri.NameButton = "Send";
                            ri.RequetID = datas["data"][i]["id"] + "";
                            ri.ID = _userIDask;
                            LstInfoAsk.Add(_userIDask, ri);
                        }
                    }
                    else if (_databin == "sendlives")
                    {

                        string _userIDsend = datas["data"][i]["from"]["id"] + "";
                        if (!_Glistgetbonus.Contains(_userIDsend))
                        {
                            string[] name = (datas["data"][i]["from"]["name"] + "").Split(' ');
                            string ccname = name[0];

                            RequetsInfo ri = new RequetsInfo();

                            ri.Title = "You've Got a Gift!";
                            ri.Massages = ccname + " send you a life";
                            ri.NameButton = "Accept";
                            ri.RequetID = datas["data"][i]["id"] + "";
                            ri.ID = _userIDsend;
                            _Glistgetbonus.Add(_userIDsend);
                            LstInfoSend.Add(_userIDsend, ri);
                        }
                    }
                }
                // The badge counts one per distinct sender per kind. Example: two asks from A and
                // one gift from B give 1 + 1 = 2.
                GameSetting.CountListInbox = _Glistgetbonus.Count + _Glistaskbonus.Count;
                if (GameSetting.CountListInbox > 0)
                {

                    btnInbox.SetActive(true);
                    txtInbox.text = "" + GameSetting.CountListInbox;
                }
            }
        });
    }

    public void ShowInbox()
    {
        _countInbox = 0;
        // A fresh list, so avatar indexes start again at 0.
        listItemsRequet = new List<ItemsRequet>();
        for (int i = 0; i < LstInboxItems.childCount; i++)
        {
            Destroy(LstInboxItems.GetChild(i).gameObject);
        }
        int countRequet = LstInfoAsk.Count + LstInfoSend.Count;
        // The content rect's bottom edge moves down 130 units per request from 448; for example, 5
        // requests give 448 - 650 = -202.
        LstInboxItems.GetComponent<RectTransform>().offsetMin = new Vector2(0, 448 - countRequet * 130);
        // Ask rows come first, then gift rows; _countInbox numbers them in the order they are
        // appended to listItemsRequet.
        foreach (KeyValuePair<string, RequetsInfo> pair in LstInfoAsk)
        {
            RequetsInfo info = LstInfoAsk[pair.Key];
            CreateListInboxItems(info.id, info.btnName, info.title, info.message, info.requetID, _countInbox);
            _countInbox++;
        }

        foreach (KeyValuePair<string, RequetsInfo> pair in LstInfoSend)
        {
            RequetsInfo info = LstInfoSend[pair.Key];
            CreateListInboxItems(info.id, info.btnName, info.title, info.message, info.requetID, _countInbox);
            _countInbox++;
        }
        PopupInbox.SetActive(true);
    }

    /// <summary>
    /// Expects a Graph path whose reply has a picture field holding data.url, then downloads that
    /// image; errors and cancels are ignored.
    /// </summary>
    public void LoadPlayerPic(string getUserPicString, bool needToSave = false)
    {
        FB.API(getUserPicString, HttpMethod.GET, result =>
        {
            if (string.IsNullOrEmpty(result.Error) && !result.Cancelled)
            {
                IDictionary resultData = result.ResultDictionary["picture"] as IDictionary;
                IDictionary picUrl = resultData["data"] as IDictionary;

                string getPicUrl = picUrl["url"] as string;

                StartCoroutine(GetProfilePicRoutine(getPicUrl, needToSave));
            }
        });
    }

    /// <summary>
    /// Creates a centre-pivot sprite, keeps it in retsprite and returns it; needToSave does not
    /// change the result.
    /// </summary>
    private Sprite LoadOrSavePicture(Texture2D tex, bool needToSave)
    {

        retsprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        return retsprite;
    }

    IEnumerator GetProfilePicRoutine(string url, bool needToSave = false)
    {
        WWW www = new WWW(url);
        yield return www;
        LoadOrSavePicture(www.texture, needToSave);
    }



    #endregion fb
}
