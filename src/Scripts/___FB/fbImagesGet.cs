/*
 * Downloads Facebook profile pictures by user ID and caches them as sprites. velnefenList2 holds
 * alternating ID and sprite entries added by downloadImg, and getImagefrom returns the sprite for
 * an ID or null. tempImg marks IDs whose download is in progress; imagesLoaded waits until it is
 * empty, then saves the images through andyfile. downloadChall2 fetches a larger picture straight
 * to a callback without caching it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class fbImagesGet : MonoBehaviour {

	public List<object> velnefenList2; //contains the unique user images - updated with updateVelnefenList2
	public VelnefenFunc andyfunc;
	public VelnefenFile andyfile;
	public FacebookSettingsEditor fbset;
	public GameObject progresschall;
	private bool imgexists;
	public Dictionary<string,string> tempImg;
	private string imgUrl1;
	private string imgUrl2;
	private string imgUrl2b;
	private string imgUrl3;
	private UnityEngine.UI.Image fbImage;
	 Sprite retsprite;
	public Sprite challsprite;

	// Use this for initialization
	void Start () {
		velnefenList2 = new List<object>(); 
		tempImg = new Dictionary<string,string>(); 
		tempImg.Clear();
		imgUrl1 = "https://graph.facebook.com/";
		imgUrl2 = "/picture?type=square&redirect=1&height=100&width=100&.jpg";
		imgUrl2b = "/picture?type=square&redirect=1&height=193&width=193&.jpg";
	}
	
	// ADD ANDYLISTS
	public void updateVelnefenList2(string iduser){ //not used to save time

		if(tempImg.ContainsKey(iduser)){
		} else {
			imgexists = false;
			// The ID is marked before the search and unmarked if a sprite already exists, so only
			// downloads in flight stay in tempImg.
			tempImg [iduser] = "exists";
			imgUrl3 = imgUrl1 + iduser + imgUrl2;			
			for(int i=0;i<andyfunc.noItemsTable(velnefenList2,2);i++){
				if( (andyfunc.getTable (velnefenList2,2,i,1) as string) == iduser){
					imgexists = true;
					tempImg.Remove (iduser);
				}
			}			
			if(!imgexists){
				// The coroutine runs up to its first yield at once, so the WWW reads this imgUrl3
				// before any other call changes the shared field.
				StartCoroutine(downloadImg(iduser,(System.Boolean myReturnValue) => {  
				} ));
			}
		}
	}	
	IEnumerator downloadImg(string iduser, System.Action<bool> callback)
    {        
        WWW www = new WWW(imgUrl3);
        yield return www;
        if (!(string.IsNullOrEmpty(www.error))) {
            // Failed downloads are unmarked too, so imagesLoaded doesn't wait on them.
            tempImg.Remove (iduser);
            callback(false);
            yield break;
        }
        Sprite fbImage = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0f, 0f));
        velnefenList2.Add(iduser);
        velnefenList2.Add(fbImage);
        tempImg.Remove (iduser);
        callback(true);
    }	
	public IEnumerator imagesLoaded(System.Action<bool> callback){
		yield return new WaitUntil(()=> tempImg.Count == 0);
		andyfile.SaveFBImages();
		callback(true);
	}
	public Sprite getImagefrom(string userid){
		retsprite = null;
		// Every pair is scanned, so with duplicate IDs the last match wins.
		for(int i=0;i<andyfunc.noItemsTable(velnefenList2,2);i++){
			if(userid == (andyfunc.getTable (velnefenList2,2,i,1) as string))
			{
				retsprite = andyfunc.getTable (velnefenList2,2,i,2) as Sprite;
			}				
		}
		return retsprite;
	}
	 public IEnumerator downloadChall2(string iduser, System.Action<Sprite> callback)
    {	    
		if(iduser != null )	    {
			WWW www = null ;				
			imgUrl3 = imgUrl1 + iduser + imgUrl2b;			
			www = new WWW(imgUrl3);			
			yield return www;
			if (!(string.IsNullOrEmpty(www.error)))			    	{
				callback(null);
			} else {
				Sprite fbImage = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0f, 0f));	
				callback(fbImage);
			}
		}else {
			callback(null);
		}
    }
}
