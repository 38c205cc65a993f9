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

    public void ShowInfo(string id, string btnName, string title, string message, string idRequet)
    {
        ID = id;
        requetID = idRequet;
        txtButton.text = btnName;
        txtTitle.text = title;
        txtMessage.text = message;
    }
}
