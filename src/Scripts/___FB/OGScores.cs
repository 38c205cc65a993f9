/*
 * Reads the player's packed level scores and their friends' scores from Facebook Graph replies,
 * sorts them per level into a leaderboard table, and hands that table to the image loader and the
 * friends-info display. OGScoresRead starts the flow: it polls /me, then opens the post panel,
 * falls back to local scores, or parses the player's own scores in ogMeScores, which goes on to
 * OGFriendsScore, parseFriendsScore, getLevelLoop and finishedLoad. Replies travel as raw JSON
 * text searched by string markers, and scores are kept in flat List<Object> tables whose rows are
 * fixed runs of 4, 6 or 8 items. A second path, through getAllIds, regUserId and postMyId, adds
 * this player's id to, or removes it from, a comma-separated id list kept in the title of an
 * app-owned achievement object. Every request loop is a coroutine that repeats FB.API calls and
 * then hands its final string to a callback.
 */
using UnityEngine;
using System.Collections.Generic; //OBJECT
using Facebook.Unity;
using DG.Tweening;
using System;
using System.Globalization; //CULTURE INFO
using System.Collections;
using Object = System.Object;

public class OGScores : MonoBehaviour {
	public FacebookSettingsEditor fbset;
	public VelnefenFunc andyfunc;
	public OGScoresPost ogscorespost;
	public LocalScores localsScpt;
	public LoadAllFriendsInfo _loadAllFriendsInfo;
	public fbImagesGet fbimagesget;
    public GameObject primecontainer;
    public VelnefenFile andyfile;
	
	/// <summary>
	/// Latest raw reply handed to a request callback; the /me, friends and id-list paths all
	/// overwrite it.
	/// </summary>
	string ogresults;
	string ogfriendsres;
	public string fbuserid;
	public string fbusername;
	public string fblevel_score;
	public string fbusermail;
	/// <summary>
	/// The player's own scores as rows of four items: level name such as "level3", score, stars and
	/// play time.
	/// </summary>
	public List<Object> OGlistMeScores;
	/// <summary>
	/// One row of four items per player: id, name, packed level-score string and a fixed
	/// placeholder string. The player's own row is appended last only when fbscoresexists is true.
	/// </summary>
	public List<Object> listfriendsSc;
	/// <summary>
	/// Sorted leaderboard as rows of eight items: id, name, score, stars, play time, level name, a
	/// constant 0, and the fourth item of the source friend row.
	/// </summary>
	public List<Object> listOrderLevel;
	public bool gotScores=false;
	public string ogscoresId;
	public string ogscoresIdSecondary;
	/// <summary>
	/// True when the player has a score string to show, either from the Graph reply or from local
	/// scores; parseFriendsScore reads it to decide whether to add the player's own row.
	/// </summary>
	bool fbscoresexists=false;
    public bool offlinegame=false;
    public bool scoresToPost=false;
    /// <summary>
    /// Reply counter shared by every request loop. Entry points and several loops reset it, so
    /// requests that run at the same time advance one shared count.
    /// </summary>
    int loopsEnum = 0;
    /// <summary>
    /// Search marker built in OGScoresRead; every parse of /me and friends replies locates score
    /// data by this text.
    /// </summary>
    string OGscoresName;
    public string allScoresKey;
    public string allScoresValue;
    /// <summary>
    /// When true and fbset.allGameUsers is set, a "get" read goes through regUserId before loading
    /// friends; regUserId clears it, so this happens once per setting.
    /// </summary>
    public bool regUseridOnRead=false;

    void Start(){
		// Starts with an empty friends table, so code reading it before the first friends reply
		// gets no rows instead of null.
		listfriendsSc = new List<Object>();
        // Key for the extra parameter sent with every achievement-object request, paired with
        // allScoresValue.
        allScoresKey = valnotixAllScores.ojyafunc.keyValnotix();
    }

    public void OGScoresRead(){
        // With OGscoresID "abc" the marker is "source_token":"abc: and the packed score string
        // runs from just after it to the next quote.
        OGscoresName = "\"source_token\":\"" + fbset.OGscoresID + ":";
        // Resets the shared counter so callsFBMe's give-up rule after six replies counts from
        // zero.
        loopsEnum = 0;
        offlinegame=false;
		ogresults = null;		
		// A null reply means the Graph call failed, and then nothing further happens. A reply of
		// "*" means the profile came back with no score marker, so it falls into one of the first
		// two branches.
		StartCoroutine(callsFBMe((string myReturnValue) => {
			ogresults=myReturnValue;
			if(ogresults != null){
                bool scoresName = ogresults.Contains(OGscoresName);
                // No remote scores while posting: the panel is opened with the local score list to
                // post.
                if (scoresName == false && localsScpt.leaderbAction == "post"){
					fbscoresexists=false;
					ogscorespost.openPanel(localsScpt.localScoresList);
				}
                else if (scoresName == false && localsScpt.leaderbAction == "get"){
                    if(localsScpt.localScoresList.Count>0){
                        fblevel_score=ogscorespost.listToString(localsScpt.localScoresList,4);
                        fbscoresexists = true;
                    }
                    else
                    {
                        fbscoresexists = false;
                    }
                    OGFriendsScore();
                }
                else{
                    // The marker was found, so the reply itself carries the player's scores.
                    fbscoresexists=true;
					ogMeScores(ogresults);
				}
			}
		}));
	}

	void ogMeScores(string ogmeresult){
		// A fresh list each call, so a new read never appends to the rows of an earlier one.
		OGlistMeScores = new List<Object>();
        fbusermail = "nonsupported@tfbnw.net";
        // Each value is located relative to the score marker; the trailing argument chooses which
        // match near the marker is taken.
        fbuserid = andyfunc.jsonParseTo (ogmeresult, "backfind", OGscoresName, 1, "", 0, "\"id\"", 2);		
		fbusername = andyfunc.jsonParseTo (ogmeresult, "backfind", OGscoresName, 1, "", 0, "\"name\"", 1);
		fbusername=andyfunc.unicodeDec(fbusername);
		// Takes the text after the first marker, then cuts it at the first quote, leaving only the
		// packed score string.
		fblevel_score=andyfunc.getItem (ogmeresult, OGscoresName,1);
		fblevel_score=andyfunc.getItem (fblevel_score, "\"", 0);
		fblevel_score=andyfunc.unicodeDec(fblevel_score);
		ogscoresId=andyfunc.jsonParseTo (ogmeresult, "", OGscoresName, 1, "", 0, "\"id\"", 1);
        ogscoresIdSecondary = andyfunc.jsonParseTo(ogmeresult, "backfind", OGscoresName, 1, "", 0, "\"id\"", 1);
        // Saved after the ids and name are parsed, so the stored user info matches this reply.
        andyfile.SaveFBUserInfo();

        // Counts the "level" pieces. For "level1:120:3:45level2:80:2:30" this is 2, and piece 1
        // splits on ":" into "1", "120", "3", "45", giving row level1, 120, 3, 45.
        int itemTable = andyfunc.lengthSplit(fblevel_score,"level")-1;
		for(int i=1;i<=itemTable;i++){
			string level_User= "level"+ andyfunc.getItem(andyfunc.getItem(fblevel_score, "level",i),":", 0);
			// Convert.ToInt32 and ToInt64 throw on a non-numeric field, so every piece must have
			// four colon-separated parts.
			int score_User = System.Convert.ToInt32(andyfunc.getItem(andyfunc.getItem(fblevel_score, "level",i),":", 1));
			int star_User = System.Convert.ToInt32(andyfunc.getItem(andyfunc.getItem(fblevel_score, "level",i),":", 2));
			long timeplay_User = System.Convert.ToInt64(andyfunc.getItem(andyfunc.getItem(fblevel_score, "level",i),":", 3));			
			OGlistMeScores.Add(level_User);
			OGlistMeScores.Add(score_User);
			OGlistMeScores.Add(star_User);
			OGlistMeScores.Add(timeplay_User);
		}
			
		// Unless scores are waiting to be posted, the remote scores replace the local list and are
		// saved.
		if(scoresToPost==false){
			// This assigns the same list object, so later changes to either field show in both.
			localsScpt.localScoresList= OGlistMeScores;
			andyfile.SaveLocalMeScores();
		}
        if (localsScpt.leaderbAction == "get"){
            // On a read, regUserId runs first only when both flags are set; it then calls
            // OGFriendsScore itself.
            if (fbset.allGameUsers && regUseridOnRead==true){
                regUserId(true);
            }
            else{
                OGFriendsScore();
            }
		}
		else if(localsScpt.leaderbAction == "post"){
			// On a post, the freshly parsed remote scores are in place before postScores runs.
			ogscorespost.postScores();
		}
	}

	/// <summary>
	/// Loads friends' scores, but only when fbset.allGameUsers is false; otherwise no request is
	/// made and the leaderboard is not rebuilt here.
	/// </summary>
	public void OGFriendsScore(){
        loopsEnum = 0;
        offlinegame =false;
		ogresults = null;		
		if (fbset.allGameUsers == false) {
			StartCoroutine(callsFBFriends("", (string myReturnValue2) => {
				ogresults=myReturnValue2;
				if(ogresults != null){
                    offlinegame = false;
					ogfriendsres=ogresults;
					// The reply is kept in ogfriendsres before parsing, so it stays available
					// after ogresults is overwritten by later calls.
					parseFriendsScore(ogfriendsres);
				}
			}));
		} 
	}

	void parseFriendsScore(string ogfriends){
		// Rebuilt from scratch on each friends reply; previous rows are dropped.
		listfriendsSc = new List<Object>();
        string idfrall = "";
        string namefrall = "";
		// One row per occurrence of the score marker in the friends reply.
		int itemTable = andyfunc.lengthSplit(ogfriends,OGscoresName)-1;
        string fblevel_scoreFriends = "";
        for (int i=1;i<=itemTable;i++){
			string registerFriend = "notsupported@tfbnw.net";
			idfrall = andyfunc.jsonParseTo (ogfriends, "backfind", OGscoresName, i, "", 0, "\"id\"", 2);
			namefrall = andyfunc.jsonParseTo (ogfriends, "backfind", OGscoresName, i, "", 0, "\"name\"", 1);
            namefrall = andyfunc.unicodeDec(namefrall);
            // Same cut as in ogMeScores: the text after the i-th marker, up to the next quote.
            fblevel_scoreFriends = andyfunc.getItem (ogfriends, OGscoresName, i);
			fblevel_scoreFriends = andyfunc.getItem (fblevel_scoreFriends, "\"", 0);
            // Skips the player's own id, which is appended separately below, and skips an id
            // already present in the table, so a friend listed twice yields one row.
            if (idfrall != fbuserid && listfriendsSc.Contains(idfrall) == false)
            {
                listfriendsSc.Add(idfrall);
                listfriendsSc.Add(namefrall);
                listfriendsSc.Add(fblevel_scoreFriends);
                listfriendsSc.Add(registerFriend);
            }
		}
        // Called before the player's own row is appended.
        andyfile.SaveAllScores();
        if (fbscoresexists == true){
			// The player's row goes last and uses the fourth-item value set in ogMeScores, not the
			// friends' placeholder.
			listfriendsSc.Add(fbuserid);
			listfriendsSc.Add(fbusername);
			listfriendsSc.Add(fblevel_score);
			listfriendsSc.Add(fbusermail);
		}
        getLevelLoop ();
	}

	void getLevelLoop(){
		// Set before the table is built, so it is already true while the levels are sorted.
		gotScores = true;
		listOrderLevel = new List<Object>();		
		// Builds all levels from 1 to fbset.totalNoLevels, or only the level in
		// GameSetting.Num_Levels; each getLevel call appends its sorted rows to listOrderLevel.
		if (GameSetting.isGetAllLevels == true) {
			for (int i = 1; i <= fbset.totalNoLevels; i++) {
				getLevel ("level" + i, listfriendsSc);
			}
		} else{
			getLevel ("level" + GameSetting.Num_Levels, listfriendsSc);
		}
		// Each 8-item row yields one id from column 1, sent to the image fetcher unless the game
		// is marked offline.
		int itemTable = andyfunc.noItemsTable (listOrderLevel, 8);
		for (int i = 0; i < itemTable; i++) {
            if (offlinegame == false)
            {
                fbimagesget.updateVelnefenList2(andyfunc.getTable(listOrderLevel, 8, i, 1) as string);
            }
		}
		finishedLoad ();
	}

	/// <summary>
	/// Takes rows of four from listfrall, keeps players who have a score for levelTo as rows of
	/// six, and appends them to listOrderLevel from highest score to lowest.
	/// </summary>
	void getLevel(string levelTo, List<Object> listfrall){
		List<Object> listLevelFrAll = new List<Object>();
		int itemTable = andyfunc.noItemsTable (listfrall, 4);
		for (int z = 0; z < itemTable; z++) {
			int score_User=0;
			int star_User=0;
			long timeplay_User=0;
			string idfrall= andyfunc.getTable(listfrall, 4,z, 1) as string;
			string namefrall= andyfunc.getTable(listfrall, 4,z, 2) as string;
			string close_level_score= andyfunc.getTable(listfrall, 4,z, 3) as string;
			string close_isFbRegitered=andyfunc.getTable(listfrall, 4,z, 4) as string;			
			// Finds "level1:" in the packed string, so "level10:" does not match it; the code
			// treats the text "NULL" as the result when the level is absent, and such players get
			// no row.
			string open_level_score=andyfunc.getItem (close_level_score, levelTo+":",1);
			if (open_level_score != "NULL") {	
				score_User= System.Convert.ToInt32( andyfunc.getItem (open_level_score, ":", 0));
				star_User= System.Convert.ToInt32( andyfunc.getItem (open_level_score, ":", 1));
				timeplay_User= System.Convert.ToInt64( andyfunc.getItem (open_level_score, ":", 2));
				listLevelFrAll.Add(idfrall);
				listLevelFrAll.Add(namefrall);
				listLevelFrAll.Add(score_User);
				listLevelFrAll.Add(star_User);
				listLevelFrAll.Add(timeplay_User);	
				listLevelFrAll.Add(close_isFbRegitered);
			}
		}
		int firstItemTable=0;
		int t;
		// Selection sort: each pass finds the highest score, copies that row out and removes it,
		// so after as many passes as there were rows the working list is empty.
		for (t=andyfunc.noItemsTable (listLevelFrAll, 6); t >0; t--) {
			firstItemTable = 0;
			for (int j = 0; j < andyfunc.noItemsTable (listLevelFrAll, 6)-1; j++) {
				// Only a strictly higher current best is kept, so ties go to the later row. Scores
				// 50, 80, 80 give best index 1 at j=0, then 2 at j=1, and the third row is taken.
				if (System.Convert.ToInt32 (andyfunc.getTable (listLevelFrAll, 6,firstItemTable,3)) > System.Convert.ToInt32 (andyfunc.getTable (listLevelFrAll, 6, j + 1,3))) {
					continue;
				}
				firstItemTable = j + 1;
			}
			listOrderLevel.Add (andyfunc.getTable (listLevelFrAll, 6,firstItemTable,1));
			listOrderLevel.Add (andyfunc.getTable (listLevelFrAll, 6,firstItemTable,2));
			listOrderLevel.Add (andyfunc.getTable (listLevelFrAll, 6,firstItemTable,3));
			listOrderLevel.Add (andyfunc.getTable (listLevelFrAll, 6,firstItemTable,4));
			listOrderLevel.Add (andyfunc.getTable (listLevelFrAll, 6,firstItemTable,5));
			listOrderLevel.Add (levelTo);
			// Constant 0 fills the seventh column of each output row.
			listOrderLevel.Add (0);
			listOrderLevel.Add (andyfunc.getTable (listLevelFrAll, 6,firstItemTable,6));
			// Removing the chosen row shrinks the list, so the next pass searches only the
			// remaining rows.
			andyfunc.removeTable(listLevelFrAll,6,firstItemTable);
		}
		if (andyfunc.noItemsTable (listLevelFrAll, 6) != 0) {
			firstItemTable = 0;
			listOrderLevel.Add (andyfunc.getTable (listLevelFrAll, 6, firstItemTable, 1));
			listOrderLevel.Add (andyfunc.getTable (listLevelFrAll, 6, firstItemTable, 2));
			listOrderLevel.Add (andyfunc.getTable (listLevelFrAll, 6, firstItemTable, 3));
			listOrderLevel.Add (andyfunc.getTable (listLevelFrAll, 6, firstItemTable, 4));
			listOrderLevel.Add (andyfunc.getTable (listLevelFrAll, 6, firstItemTable, 5));
			listOrderLevel.Add (levelTo);
			listOrderLevel.Add (0);
			listOrderLevel.Add (andyfunc.getTable (listLevelFrAll, 6, firstItemTable, 6));
		}
	}

	/// <summary>
	/// Once the image loader reports completion, the friends display is initialised for all levels
	/// or the single level, matching the choice made in getLevelLoop.
	/// </summary>
	void finishedLoad(){
        loopsEnum = 0;
        if (offlinegame == false) {
			StartCoroutine (fbimagesget.imagesLoaded((bool myReturnValue) => {
				if (GameSetting.isGetAllLevels == true) {
					_loadAllFriendsInfo.Init ();
				} else {
					_loadAllFriendsInfo.InitSingleLevel ();
				}
			}));
		}
	}

	/// <summary>
	/// Polls /me until the reply contains the score marker, an error arrives, or six replies carry
	/// a name but no marker. It passes on the reply, null on error, or "*" in the last case.
	/// </summary>
	IEnumerator callsFBMe(Action<string> callback){
		string resulterror=null;
		string resultCall=null;
		bool loopFb=true;
		var parameters = new Dictionary<string, string>();
		// fbset.OGactionType is appended to the fields, so the reply carries the action data in
		// which the score marker appears.
		parameters ["fields"] = "email,id,name,"+fbset.OGactionType;
		string graphMe="/me";
		while (loopFb==true) {
            resulterror = null;
            resultCall = null;			
			FB.API (graphMe, HttpMethod.GET, result => {
				resulterror=result.Error;
				resultCall=result.RawResult;
				loopsEnum++;
                // When fewer than six replies have come back without the marker and without an
                // error, loopFb stays true and the request is repeated.
                if (resultCall.Contains(OGscoresName))
                {
					loopFb=false;
				} 
				else if (resulterror != null) {
					resultCall = null;
					loopFb=false;
				} 
                else if (loopsEnum >= 6 && resultCall.Contains(OGscoresName) == false && resultCall.Contains("\"name\"") == true)
                {
					// "*" is a non-null reply without the marker, so OGScoresRead treats it as a
					// profile that has no remote scores.
					resultCall="*";
					loopFb=false;
				}
            }, parameters); 
            // Waits until the callback has set the error or the raw result, so only one /me
            // request is in flight at a time.
            yield return new WaitForSeconds (0.0f);
			yield return new WaitUntil (() => resulterror!=null || resultCall!=null);
		}
		yield return null;
		callback (resultCall);				
	}

	/// <summary>
	/// Fetches /me/friends with the action fields. Outside fbset.allGameUsers mode it stops at the
	/// first reply holding the score marker, on error with null, or with "*" after six replies that
	/// have data but no marker.
	/// </summary>
	IEnumerator callsFBFriends(string allIds,Action<string> callback){
		string resulterror=null;
		string resultCall=null;
		bool loopFb=true;
		bool friendsloop = false;
		var parameters2 = new Dictionary<string, string>();
		string graphGetFriends="/me/friends";
		parameters2 ["fields"] = "id,name,"+fbset.OGactionType;
		// The first pages ask for 10 friends; the branch below switches to 100 for a later pass.
		parameters2 ["limit"] = "10";
		int itemsids=andyfunc.lengthSplit (allIds, ",");
		int n=0;
		int t=0;
		string resultCall2 = "";
		int indexstart = 0;
		int indexfin = 0;
		int maxCalls = 25;
		int lenghtpart=0;		
		bool takenext=true;
		bool lastPartid = false;
		while (loopFb==true) {
            resulterror = null;
            resultCall = null;
            // "**" sentinels mark the request as pending; the wait below ends when the callback
            // overwrites either one.
            resulterror = "**";
            resultCall = "**";
			FB.API (graphGetFriends, HttpMethod.GET, result2 => {
				resulterror = result2.Error;
				resultCall = result2.RawResult;
                loopsEnum++;
				if (resultCall.Contains(OGscoresName)) {
					// In fbset.allGameUsers mode each reply that has the marker is appended, after
					// a comma, to resultCall2, and that combined text becomes the result when the
					// loop ends.
					if (fbset.allGameUsers) {
						resultCall2 = (string)resultCall2 + "," + (string)resultCall;
						takenext = true;
						if (lastPartid == true) {
							if(friendsloop==true){
								resultCall = resultCall2;
								loopFb = false;
							}
							takenext = false;
							friendsloop = true;
							parameters2 = new Dictionary<string, string>();
							graphGetFriends = "/me/friends";
							parameters2["fields"] = "id,name," + fbset.OGactionType;
							parameters2["limit"] = "100";
						}
					} else {
						loopFb=false;
					}
				} 
				else if (resulterror != null) {
					// A failed call returns null, which OGFriendsScore ignores.
					resultCall = null;
					loopFb=false;						
				}
                else if (loopsEnum >= 6 && resultCall.Contains(OGscoresName) == false && resultCall.Contains("\"data\"") == true)
                {
                    resultCall="*";
                    loopFb=false;
				}
                else if(loopsEnum>=3 && resultCall.Contains(OGscoresName) == false && fbset.allGameUsers==true){
                    takenext = true;
                    if (lastPartid == true)
                    {
                        resultCall = resultCall2;
                        loopFb = false;
                    }
                }
                else if (loopsEnum < 3 && resultCall.Contains(OGscoresName) == false && fbset.allGameUsers == true)
                {
                    takenext = false;
                }
            }, parameters2); 
			// Only one friends request is in flight at a time, because the next loop begins only
			// after a reply replaces a sentinel.
			yield return new WaitUntil (() => resulterror!="**" || resultCall!="**");
			yield return new WaitForSeconds (0.0f);
		}
		yield return null;
		callback (resultCall);			
	}

    /// <summary>
    /// Polls the app's achievement objects once per second until one reply contains the id-list
    /// title marker, an error occurs (null), or three replies have data but no marker ("*").
    /// </summary>
    public IEnumerator getAllIds(Action<string> callback) {
        string resulterror = null;
        string resultCall = null;
        bool loopFb = true;
        // The marker is a quote, then OGallUsersID, then a comma: the start of a title "ID,a,b,"
        // holding the registered ids.
        string ogallusers = ("\"" + fbset.OGallUsersID + ",");
        loopsEnum = 0;
        var actionCreate = new Dictionary<string, string>();
        string graphGetFriends = "/app/objects/game.achievement";
        actionCreate[allScoresKey] = allScoresValue;
        while (loopFb == true) {
            resulterror = null;
            resultCall = null;
            FB.API (graphGetFriends, HttpMethod.GET, resultfr => {
                resulterror = resultfr.Error;
                resultCall = resultfr.RawResult;
                loopsEnum ++;
                if (resultCall.Contains(ogallusers))
                {
                    loopFb=false;
                } 
				else if (resulterror != null)
                {
                    Debug.Log("********** ERROR ON getAllIds **************");
                    resultCall = null;
					loopFb=false;
				} 
				else if(loopsEnum>=3 && resultCall.Contains(ogallusers)==false && resultCall.Contains("\"data\"")==true)
                {
					resultCall="*";
					loopFb=false;
				}
            }, actionCreate); 
			// The loop condition is checked again after a fixed one-second wait, not after the
			// reply, so a request is sent again whenever loopFb is still true at that point.
			yield return new WaitForSeconds (1f);
            Debug.Log("LOOPS ENUM getAllIds" + loopsEnum);
        }
		yield return null;
		callback (resultCall);	
	}

    public void regUserId(bool readmescores)
    {
        // Cleared first, so a read that triggers this does not trigger it again.
        regUseridOnRead = false;
        string ogallusers = ("\"" + fbset.OGallUsersID + ",");
        StartCoroutine(getAllIds((string callBackIds) =>
        {
            ogresults = callBackIds;
            // A null list reply stops here, and OGFriendsScore is not called either.
            if (ogresults == null) { }
            else
            {
                offlinegame = false;
                Debug.Log("***** regUserID executing *******");
                // objectId is the id near the list marker, which postMyId then uses as the Graph
                // path to update that object.
                string objectId = andyfunc.jsonParseTo(ogresults, "", ogallusers, 1, "", 0, "\"id\"", 1);
                // The text after the marker up to the closing quote: for title "X,a,b," this is
                // "a,b,".
                string idfrall = andyfunc.getItem(andyfunc.getItem(ogresults, ogallusers, 1), "\"", 0);
                // Membership is a substring test on the comma-separated list.
                bool isidRegistered = idfrall.Contains(ogscoresId);
                Debug.Log("***** AllGameUsers my ID is registered: " + isidRegistered + " object achievement ID:"+objectId);
                // Adds the id only in fbset.allGameUsers mode and only when ogscoresId is longer
                // than six characters.
                if (isidRegistered == false && fbset.allGameUsers == true && ogscoresId.Length>6)
                {
                    string bonuspoints = "900";
                    // With list "a,b," and id "c" the new title is "X,a,b,c,", which keeps the
                    // trailing comma the parse above relies on.
                    string titlePower = fbset.OGallUsersID + "," + idfrall + ogscoresId + ",";
                    string gameachi = "{" + "\"fb:app_id\":\"" + fbset.fbAppID + "\"," + "\"og:type\":\"" + fbset.OGobjectIDs + "\"," + "\"og:title\":\"" + titlePower + "\"," + "\"game:points\":\"" + bonuspoints + "\"}";
                    var parameters = new Dictionary<string, string>();
                    parameters["no_feed_story"] = "true"; 
                    parameters["object"] = gameachi;
                    parameters[allScoresKey] = allScoresValue;
                    StartCoroutine(postMyId(objectId, parameters, (string myCallback) =>
                    {
                        if (myCallback != null){
                            Debug.Log("ID was missing and updated");
                            andyfile.SaveAllScoresBool();
                            fbset.grantedPerm = true;
                            andyfile.SaveGrantedPermBool();
                        }

                    }));
                }
                else if (isidRegistered == true && fbset.allGameUsers == false)
                {
                    string bonuspoints = "900";
                    // Both patterns cover the id at any position: "a,c,b," loses ",c" and becomes
                    // "a,b,".
                    idfrall = idfrall.Replace("," + ogscoresId, "");
                    idfrall = idfrall.Replace(ogscoresId + ",", "");
                    Debug.Log("******REPLACED STRING" + idfrall + " replace:," + ogscoresId + "");
                    string titlePower = fbset.OGallUsersID + "," + idfrall;
                    string gameachi = "{" + "\"fb:app_id\":\"" + fbset.fbAppID + "\"," + "\"og:type\":\"" + fbset.OGobjectIDs + "\"," + "\"og:title\":\"" + titlePower + "\"," + "\"game:points\":\"" + bonuspoints + "\"}";
                    var parameters = new Dictionary<string, string>();
                    parameters["no_feed_story"] = "true";
                    parameters["object"] = gameachi;
                    parameters[allScoresKey] = allScoresValue;
                    StartCoroutine(postMyId(objectId, parameters, (string myCallback) =>
                    {
                        if (myCallback != null)
                        {
                            Debug.Log("ID IS REMOVED FROM DATABASE");
                            andyfile.SaveAllScoresBool();
                            fbset.grantedPerm = true;
                            andyfile.SaveGrantedPermBool();
                        }

                    }));
                }
                else
                {
                    andyfile.SaveAllScoresBool();
                    andyfile.SaveGrantedPermBool();
                }
                // OGFriendsScore runs as soon as the list reply is handled, without waiting for
                // any post started above.
                if (readmescores == true)
                {
                    OGFriendsScore();
                }
            }
        }));
    }

    /// <summary>
    /// POSTs dictionAction to objID until a reply without error contains an id field, or gives up
    /// after four replies. The callback gets the raw reply on success and the error text on giving
    /// up.
    /// </summary>
    IEnumerator postMyId(string objID, Dictionary<string,string> dictionAction,Action<string> callback)
    {
        string resulterror = null;
        string resultCall = null;
        bool callarrived;
        bool loopFb = true;
        bool postsuccess=false;
        // Resets the shared counter, so the four-reply limit counts only this post.
        loopsEnum = 0;
        while (loopFb == true){
            resulterror = null;
            resultCall = null;
            callarrived = false;
            FB.API(objID, HttpMethod.POST, result => {
                resulterror = result.Error;
                resultCall = result.RawResult;
                callarrived = true;
                loopsEnum++;
                if (resultCall.Contains("\"id\"") && resulterror==null){
                    postsuccess = true;
                    loopFb = false;
                }
                else if(loopsEnum>=4){
                    postsuccess = false;
                    resultCall = resulterror;
                    loopFb = false;
                }
            }, dictionAction);
            // Waits for the reply itself and then one more second before the loop decides whether
            // to post again.
            yield return new WaitUntil(() => callarrived == true);
            yield return new WaitForSeconds(1f);
            Debug.Log("LOOPS ENUM postMyID " + loopsEnum +" resultok:"+ resultCall+ " errorresult: " + resulterror );
        }
        yield return null;       
        callback(resultCall);
    }

    /// <summary>
    /// Creates the achievement object whose title is only OGallUsersID and a comma, the empty id
    /// list that getAllIds and regUserId later read and rewrite.
    /// </summary>
    public void createDataIds(){
        string graphallids = "/app/objects/game.achievement";
        string bonuspoints = "900";
        string titlePower = fbset.OGallUsersID + ",";
        string gameachi = "{" + "\"fb:app_id\":\"" + fbset.fbAppID + "\"," + "\"og:type\":\"" + fbset.OGobjectIDs + "\"," + "\"og:title\":\"" + titlePower + "\"," + "\"game:points\":\"" + bonuspoints + "\"}";
        var parameters = new Dictionary<string, string>();
        parameters["no_feed_story"] = "true";
        parameters["object"] = gameachi;
        parameters[allScoresKey] = allScoresValue;
        // The callback logs whatever the result is, including a failed post.
        StartCoroutine(postMyId(graphallids, parameters, (string myCallback) =>
        {
            
            Debug.Log("*** OBJECT CREATED FOR FIRST TIME - BY DEVELOPER");
        }));
    }

    /// <summary>
    /// General form of postMyId: any path and HTTP method, with success meaning the reply contains
    /// condition and has no error. It gives up after two replies, passing the error text to the
    /// callback.
    /// </summary>
    public IEnumerator genGraphValnotix(string objID, Dictionary<string, string> dictionAction,HttpMethod httpmethod, string condition, Action<string> callback)
    {
        string resulterror = null;
        string resultCall = null;
        bool callarrived;
        bool loopFb = true;
        bool postsuccess = false;
        loopsEnum = 0;
        while (loopFb == true)
        {
            resulterror = null;
            resultCall = null;
            callarrived = false;
            FB.API(objID, httpmethod, result => {
                resulterror = result.Error;
                resultCall = result.RawResult;
                callarrived = true;
                loopsEnum++;
                // Without an error but also without condition, the first reply triggers exactly
                // one retry; the second reply always ends the loop.
                if (resultCall.Contains(condition) && resulterror == null)
                {
                    postsuccess = true;
                    loopFb = false;
                }
                else if (loopsEnum >= 2)
                {
                    postsuccess = false;
                    resultCall = resulterror;
                    loopFb = false;
                }
            }, dictionAction);
            yield return new WaitUntil(() => callarrived == true);
            yield return new WaitForSeconds(1f);
        }
        yield return null;
        callback(resultCall);
        Debug.Log("LOOPS ENUM genGraphValnotix " + loopsEnum + " resultok:" + resultCall + " errorresult: " + resulterror);
    }
}
