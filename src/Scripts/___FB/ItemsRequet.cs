using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class ItemsRequet : MonoBehaviour
{
    public string ID = string.Empty;
    public string picUrl;
    public string requetID;
    public Image Avata;
    public Text txtTitle;
    public Text txtMessage;
    public Text txtButton;

    /// <summary>
    /// Only fills the texts and ids; picUrl and Avata are not set here.
    /// </summary>
    public void ShowInfo(string id, string btnName, string title, string message, string idRequet)
    {
        ID = id;
        requetID = idRequet;
        txtButton.text = btnName;
        txtTitle.text = title;
        txtMessage.text = message;
    }

    // The row's button: "Accept" takes the friend's life, "Send" sends one to the friend who asked.
    public void ClickButton()
    {
        // The branch keys on the shown label, so any label other than "Accept" sends a life.
        if (txtButton.text == "Accept")
        {
            GameConstan.AddHeart(1);
        }
        else
        {
            FB.AppRequest("Here is a life for you!", OGActionType.TURN, null, new List<string> { ID }, "sendlives", "Send Lives", null);
        }
        // Counted down and destroyed on either branch, so one row handles one click.
        GameSetting.CountListInbox--;
        Destroy(gameObject);
    }
}
