/*
 * Persists state held by other components to binary files under Application.persistentDataPath and
 * reads it back. Each Save method copies one or more fields into a small PlayerData wrapper and
 * serializes it with BinaryFormatter, replacing any earlier file. Each Load method checks that the
 * file exists, deserializes through SaveFileBinder and copies the fields back. Apart from
 * fbuserinfo.dat, every file name embeds ogscores.fbuserid, so that id must be loaded or set
 * before the per-user calls, or they read and write files under a different or empty id. Images
 * are turned into pairs of user id and base64 PNG string before saving, and back into sprites on
 * load.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Unity.Collections.LowLevel.Unsafe;
using UnityEngine.UI;
using TMPro;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;


/// <summary>
/// Wrapper for the friends score list saved to allscores-&lt;id&gt;.dat; the list holds plain
/// objects, so a load succeeds only if every element's type passes SaveFileBinder.
/// </summary>
[Serializable]
class PlayerData
{
	public List<object> listfriendsSc;
}
[Serializable]
class PlayerData1
{
	public List<object> localScoresList;
}
[Serializable]
class PlayerData2
{
	public List<object> velnefenList2;
}
/// <summary>
/// Identity fields saved to fbuserinfo.dat, the one file whose name does not depend on the id it
/// contains.
/// </summary>
[Serializable]
class PlayerData3
{
	public string fbuserid;
	public string fbusername;
	public string fbusermail;
}
[Serializable]
class PlayerData4
{
	public bool scoresToPost;
}
[Serializable]
class PlayerData5
{
	public bool allGameUsers;
}
[Serializable]
class PlayerData6
{
	public bool grantedPerm;
}

public class VelnefenFile : MonoBehaviour
{
    public VelnefenFunc andyfunc;
    public OGScores ogscores;
    public fbImagesGet fbimagesget;
    public LocalScores localsScpt;

    public FacebookSettingsEditor fbset;

    public string dataname;
    public bool offlinesimul;
    // Use this for initialization
    void Start()
    {
        offlinesimul = true;
    }
    //SAVE FILES
    public void SaveFBUserInfo()
    {
        string strinfo = string.Empty;
        BinaryFormatter binfo = new BinaryFormatter();

        // This name has no id suffix, so a single file holds the identity of whichever user saved
        // last.
        strinfo= "/fbuserinfo.dat";

        PlayerData3 data3 = new PlayerData3();
        data3.fbuserid = ogscores.fbuserid;
        data3.fbusername = ogscores.fbusername;
        data3.fbusermail = ogscores.fbusermail;

        // File.Create truncates an existing file, so each save replaces the previous contents
        // entirely.
        FileStream fileinfo = File.Create(Application.persistentDataPath + strinfo);
        binfo.Serialize(fileinfo, data3);
        fileinfo.Close();
    }
    public void SavePostBool()
    {
        string strinfo = string.Empty;
        BinaryFormatter binfo = new BinaryFormatter();

        strinfo = "/postbool-" + ogscores.fbuserid+ ".dat";

        PlayerData4 data4 = new PlayerData4();
        data4.scoresToPost = ogscores.scoresToPost;

        FileStream fileinfo = File.Create(Application.persistentDataPath + strinfo);
        binfo.Serialize(fileinfo, data4);
        fileinfo.Close();
    }
    public void SaveAllScores()
    {
        string str = string.Empty;
        BinaryFormatter b = new BinaryFormatter();

        str = "/allscores-" + ogscores.fbuserid + ".dat";

        PlayerData data = new PlayerData();
        data.listfriendsSc = ogscores.listfriendsSc;

        FileStream file = File.Create(Application.persistentDataPath + str);
        b.Serialize(file, data);
        file.Close();
    }
    public void SaveLocalMeScores()
    {
        BinaryFormatter bf = new BinaryFormatter();
        string str = string.Empty;
        str = "/localMeScores-" + ogscores.fbuserid + ".dat";

        PlayerData1 data1 = new PlayerData1();
        data1.localScoresList = localsScpt.localScoresList;

        FileStream file = File.Create(Application.persistentDataPath + str);
        bf.Serialize(file, data1);
        file.Close();
    }
    public void SaveFBImages()
    {
        string strimages = string.Empty;
        BinaryFormatter bimages = new BinaryFormatter();
        List<object> ListToSave = new List<object>();
        // velnefenList2 is read as a two-column table, with column 1 the user id and column 2 its
        // Sprite; for row i, getTable reads indices 2i and 2i+1.
        for (int i = 0; i < andyfunc.noItemsTable(fbimagesget.velnefenList2, 2); i++)
        {
            Sprite myImageSpriteTemp = andyfunc.getTable(fbimagesget.velnefenList2, 2, i, 2) as Sprite;
            // The sprite is first copied into its own texture, so only its region of a possibly
            // larger source texture is encoded.
            Byte[] bytes = ConvertSpriteToTexture(myImageSpriteTemp).EncodeToPNG();

            string userid = andyfunc.getTable(fbimagesget.velnefenList2, 2, i, 1) as string;

            ListToSave.Add(userid);
            // Saved flat as id, base64 PNG, id, base64 PNG and so on, which keeps every element a
            // string that SaveFileBinder accepts on load.
            ListToSave.Add(Convert.ToBase64String(bytes));
        }


        strimages = "/fbimages-" + ogscores.fbuserid + ".dat";

        PlayerData2 data2 = new PlayerData2();
        data2.velnefenList2 = ListToSave;

        FileStream fileimages = File.Create(Application.persistentDataPath + strimages);
        bimages.Serialize(fileimages, data2);
        fileimages.Close();
    }
    /// <summary>
    /// Builds a new texture the size of sprite.rect and fills it with the pixels of
    /// sprite.textureRect from the sprite's source texture. Apply uploads the pixels so that
    /// EncodeToPNG sees them. Unity allows GetPixels only on a source texture that is readable.
    /// </summary>
    Texture2D ConvertSpriteToTexture(Sprite sprite)
    {
        var croppedTexture = new Texture2D((int)sprite.rect.width, (int)sprite.rect.height);
        var pixels = sprite.texture.GetPixels((int)sprite.textureRect.x, (int)sprite.textureRect.y, (int)sprite.textureRect.width, (int)sprite.textureRect.height);
        croppedTexture.SetPixels(pixels);
        croppedTexture.Apply();
        return croppedTexture;
    }
    public void SaveAllScoresBool()
    {
        string str = string.Empty;
        BinaryFormatter b = new BinaryFormatter();

        str = "/allscoresbool-" + ogscores.fbuserid + ".dat";

        PlayerData5 data5 = new PlayerData5();
        data5.allGameUsers = fbset.allGameUsers;

        FileStream file = File.Create(Application.persistentDataPath + str);
        b.Serialize(file, data5);
        file.Close();
    }
    public void SaveGrantedPermBool()
    {
        string str = string.Empty;
        BinaryFormatter b = new BinaryFormatter();

        str = "/grantedperm-" + ogscores.fbuserid + ".dat";

        PlayerData6 data6 = new PlayerData6();
        data6.grantedPerm = fbset.grantedPerm;

        FileStream file = File.Create(Application.persistentDataPath + str);
        b.Serialize(file, data6);
        file.Close();
    }

    /// <summary>
    /// Restricts deserialization to the wrapper classes, List&lt;object&gt;, object arrays, string,
    /// decimal and primitive types. Any other type name in a file raises SerializationException, so
    /// Deserialize fails instead of building that type.
    /// </summary>
    private sealed class SaveFileBinder : SerializationBinder
    {
        static readonly Type[] savedTypes = { typeof(PlayerData), typeof(PlayerData1), typeof(PlayerData2), typeof(PlayerData3), typeof(PlayerData4), typeof(PlayerData5), typeof(PlayerData6), typeof(List<object>), typeof(object[]), typeof(string), typeof(decimal) };

        public override Type BindToType(string assemblyName, string typeName)
        {
            // Type.GetType returns null for a name it cannot resolve, and that also ends in the
            // exception below.
            Type t = Type.GetType(typeName + ", " + assemblyName);
            if (t != null && (t.IsPrimitive || Array.IndexOf(savedTypes, t) >= 0))
                return t;
            throw new SerializationException("Unexpected type in save file: " + typeName);
        }
    }

    //LOAD FILES
    public void LoadFBUserinfo()
    {
        string strinfo = string.Empty;
        BinaryFormatter binfo = new BinaryFormatter();
        binfo.Binder = new SaveFileBinder();

        strinfo = "/fbuserinfo.dat";

        if (File.Exists(Application.persistentDataPath + strinfo))
        {
            FileStream fileinfo = File.Open(Application.persistentDataPath + strinfo, FileMode.Open);
            PlayerData3 data3 = (PlayerData3)binfo.Deserialize(fileinfo);
            fileinfo.Close();

            ogscores.fbuserid = data3.fbuserid;
            ogscores.fbusername = data3.fbusername;
            ogscores.fbusermail = data3.fbusermail;
        }
    }
    public void LoadPostBool()
    {
        string strinfo = string.Empty;
        BinaryFormatter binfo = new BinaryFormatter();
        binfo.Binder = new SaveFileBinder();

        strinfo = "/postbool-" + ogscores.fbuserid + ".dat";

        if (File.Exists(Application.persistentDataPath + strinfo))
        {
            FileStream fileinfo = File.Open(Application.persistentDataPath + strinfo, FileMode.Open);
            PlayerData4 data4 = (PlayerData4)binfo.Deserialize(fileinfo);
            fileinfo.Close();

            ogscores.scoresToPost = data4.scoresToPost;
        }
    }
    public void LoadAllScores()
    {
        // Reset before the file check, so a missing file leaves an empty list instead of the
        // previous user's scores.
        ogscores.listfriendsSc = new List<object>();
        string str = string.Empty;
        BinaryFormatter b = new BinaryFormatter();

        str = "/allscores-" + ogscores.fbuserid + ".dat";
        b.Binder = new SaveFileBinder();

        if (File.Exists(Application.persistentDataPath + str))
        {
            FileStream file = File.Open(Application.persistentDataPath + str, FileMode.Open);
            PlayerData data = (PlayerData)b.Deserialize(file);
            file.Close();

            ogscores.listfriendsSc = data.listfriendsSc;
        }
    }
    public void LoadLocalMeScores()
    {
        // As in LoadAllScores, a missing file leaves an empty list rather than the previous
        // contents.
        localsScpt.localScoresList = new List<object>();
        string str = string.Empty;
        BinaryFormatter bf = new BinaryFormatter();
        bf.Binder = new SaveFileBinder();
        str = "/localMeScores-" + ogscores.fbuserid + ".dat";

        if (File.Exists(Application.persistentDataPath + str))
        {
            FileStream file = File.Open(Application.persistentDataPath + str, FileMode.Open);
            PlayerData1 data1 = (PlayerData1)bf.Deserialize(file);
            file.Close();

            localsScpt.localScoresList = data1.localScoresList;
        }
    }
    public void LoadFBImages()
    {
        // Cleared first, so without a saved file the image list ends up empty.
        fbimagesget.velnefenList2.Clear();

        string strimages = string.Empty;
        BinaryFormatter bimages = new BinaryFormatter();
        bimages.Binder = new SaveFileBinder();

        strimages = "/fbimages-" + ogscores.fbuserid + ".dat";

        if (File.Exists(Application.persistentDataPath + strimages))
        {

            List<object> ListSaved = new List<object>();

            FileStream fileimages = File.Open(Application.persistentDataPath + strimages, FileMode.Open);
            PlayerData2 data2 = (PlayerData2)bimages.Deserialize(fileimages);
            fileimages.Close();

            ListSaved = data2.velnefenList2;

            // Each pair of entries is one row; the integer division ignores an odd trailing entry.
            for (int i = 0; i < ListSaved.Count / 2; i++) {

                // The 2x2 size is only initial: LoadImage resizes the texture to the decoded PNG's
                // dimensions.
                Texture2D importedImage = new Texture2D(2, 2, TextureFormat.RGBA32, false);
                Byte[] bytes = Convert.FromBase64String(andyfunc.getTable(ListSaved, 2, i, 2) as string);
                importedImage.LoadImage(bytes);

                // Pivot (0,0) puts the sprite's origin at its bottom-left corner.
                Sprite myImageSprite = Sprite.Create(importedImage, new Rect(0, 0, importedImage.width, importedImage.height), new Vector2(0, 0));

                    // Rebuilds the id-then-sprite row layout that SaveFBImages read from.
                    fbimagesget.velnefenList2.Add(andyfunc.getTable(ListSaved, 2, i, 1) as string);
                    fbimagesget.velnefenList2.Add(myImageSprite);
            }
        }
    }
    public void LoadAllScoresBool()
    {
        string str = string.Empty;
        BinaryFormatter b = new BinaryFormatter();
        b.Binder = new SaveFileBinder();

        str = "/allscoresbool-" + ogscores.fbuserid + ".dat";

        // Unlike LoadGrantedPermBool, a missing file leaves allGameUsers at its current value.
        if (File.Exists(Application.persistentDataPath + str))
        {
            FileStream file = File.Open(Application.persistentDataPath + str, FileMode.Open);
            PlayerData5 data5 = (PlayerData5)b.Deserialize(file);
            file.Close();

            fbset.allGameUsers = data5.allGameUsers;
        }
    }
    public void LoadGrantedPermBool()
    {
        string str = string.Empty;
        BinaryFormatter b = new BinaryFormatter();
        b.Binder = new SaveFileBinder();

        str = "/grantedperm-" + ogscores.fbuserid + ".dat";

        if (File.Exists(Application.persistentDataPath + str))
        {
            FileStream file = File.Open(Application.persistentDataPath + str, FileMode.Open);
            PlayerData6 data6 = (PlayerData6)b.Deserialize(file);
            file.Close();

            fbset.grantedPerm = data6.grantedPerm;
        }
        else
        {

            // A missing file counts as no permission, so the flag never keeps a value from another
            // user's session.
            fbset.grantedPerm = false;

        }
    }
}
