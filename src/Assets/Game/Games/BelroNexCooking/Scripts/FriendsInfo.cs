/*
 * Keeps one friend entry's checkbox in step with the shared GameSetting selection lists. Start
 * subscribes the toggle, and each change adds or removes this entry's ID and name. ShowInfo must
 * run before the user toggles, or whatever ID and Name hold at that moment are recorded.
 */
using Facebook.MiniJSON;
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FriendsInfo : MonoBehaviour
{
    public string ID = string.Empty;
    public string picUrl;
    public string Name;
    public Toggle Checkbox;
    public Image ImgAvata;
    public Text txtName;

    void Start()
    {
        Checkbox.onValueChanged.AddListener(
                   delegate (bool on)
                   {
                       ChangeListAsk(on);
                   }
               );
    }

    private void ChangeListAsk(bool check)
    {
        if (check)
        {
            // Only the ID is checked for duplicates, and the name is appended alongside it, so
            // both lists grow together.
            if (!GameSetting.LstIDFriends.Contains(ID))
            {
                GameSetting.LstIDFriends.Add(ID);
                GameSetting.LstNameFriends.Add(Name);
            }
        }
        else
        {
            if (GameSetting.LstIDFriends.Contains(ID))
            {
                GameSetting.LstIDFriends.Remove(ID);
                GameSetting.LstNameFriends.Remove(Name);
            }
        }
    }

    public void ShowInfo(string name, string id)
    {
        ID = id;
        Name = name;
        txtName.text = name;
    }
}
