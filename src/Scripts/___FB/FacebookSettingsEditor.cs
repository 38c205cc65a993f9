using Facebook.Unity;
using UnityEngine;


public class FacebookSettingsEditor : MonoBehaviour
{
    public VelnefenFunc andyfunc;
    public OGScores ogscores;
    public VelnefenFile andyfile;
    public fbImagesGet fbimagesget;
    public GameObject UserImageLog;
    public GameObject fbuserNameLog;
    public GameObject LoginContainer;
    public GameObject ComPanel;     //for inapps,todos settings etc in the editor
    public GameObject comText;     //for inapps,todos settings etc in the editor	
    public GameObject genPanAux;
    public GameObject genPanAuxImg;
    public bool comPanelOpened;     //for inapps,todos settings etc in the editor
    public bool loginPanelOpened;
    public bool debugMsgs;         //debug messages used for testing
    public bool panelPermAllGameUsers;
    public bool allGameUsers;      //this bool true when we are looking to see all scores saved by all playesrs when they played the game
    public bool grantedPerm;
    public bool debugShowPermPanel;
    public bool incorpemail = false;
    public string fbAppID;
    public string fbPageID;
    public string OGactionType;
    public string OGobjectType;
    public string OGscoresID;
    public string OGallUsersID;
    public string OGobjectIDs;
    public string fbObjectID;
    public int designNoLevels;  //NOT USED NOW IN THE SFX PACK	//Added in leaderboards - no of districts wanted to display in scores example. Default is 3. Can have any amount added.  Four is max you can display in facebook friends scores window on the screen at the same time e.g. 4 (design levels)  2(design levels) + 6 (temps) when designFromLevel=2	
    public int lbRowfbusers; 	//NO LONGER IN USE
    public int designFromLevel;  //1 or 2 - designFromLevel == 1 - we go from our level. designFromLevel == 2 we move back one level and then follow on our game.. Useful when results in designers highest hards levels.
    public int totalNoLevels;
    public LocalScores _localScore;
    private Sprite fbuserImage;
    private string genPanelResult;
    public string serverpath;



	/// <summary>
	/// Reads id, name, email and the OG action field of the player. On error the game runs offline
	/// from cached data. On success the parsed fields are saved and the local scores reloaded.
	/// </summary>
	public void getMeInfo () {
		FB.API("/me?fields=email,id,name," + OGactionType, HttpMethod.GET, result =>
		{
			andyfile.LoadFBUserinfo ();
			// Cleared before either branch, so a failed request never leaves a score object id
			// from an earlier read.
			ogscores.ogscoresId = string.Empty;
			if (!string.IsNullOrEmpty(result.Error))
			{
                ogscores.offlinegame = true;
                // With no cached user id there is nothing offline to load.
                if (ogscores.fbuserid == string.Empty)
                {
                    
                }
                else
                {
                    andyfile.LoadLocalMeScores();
                    andyfile.LoadAllScores();
                    andyfile.LoadFBImages();
                    
                    fbuserImage = fbimagesget.getImagefrom(ogscores.fbuserid);
					// All-users mode stays on only if panelPermAllGameUsers; otherwise it is
					// forced off in both branches.
					if (panelPermAllGameUsers) {
						andyfile.LoadAllScoresBool();
					} else {
						allGameUsers = false;
					}
                }
			}
			else									//the get was true
			{
				
				ogscores.fbuserid = andyfunc.jsonParseTo (result.RawResult,string.Empty,string.Empty,0,string.Empty,0, "\"id\"",1);				
				ogscores.fbusername = andyfunc.unicodeDec(andyfunc.jsonParseTo (result.RawResult,string.Empty,string.Empty,0,string.Empty,0,"\"name\"",1)); 				
				ogscores.fbusermail = andyfunc.unicodeDec(andyfunc.jsonParseTo (result.RawResult,string.Empty,string.Empty,0,string.Empty,0, "\"email\"",1));
				// Search key is the title prefix in raw JSON: OGscoresID "sc" gives "title":"sc:
				// including the quotes.
				string scoreIDsearch = "\"title\":\""+OGscoresID + ":";
				ogscores.ogscoresId = andyfunc.jsonParseTo (result.RawResult , "backfind" , scoreIDsearch, 1, string.Empty,0, "\"id\"",1); 								
                andyfile.SaveFBUserInfo();		                
                andyfile.LoadLocalMeScores();				
				if (panelPermAllGameUsers) {
					andyfile.LoadAllScoresBool();
				} else {
					allGameUsers = false;
				}
			}
		});		
        // FB.API returns before its callback runs, so this read starts without waiting for the
        // fields above.
        LoadLeaderboad();

	}

    private void LoadLeaderboad()
    {
        _localScore.localScoresbuttonGet();
    }

}
