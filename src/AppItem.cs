// One game of the "more games" list: its number's icon, its name, and a button to its store page.
using UnityEngine;
using UnityEngine.UI;

public class AppItem : MonoBehaviour
{
    [SerializeField] private Image imgIcon;
    [SerializeField] private Text txtName;
    [SerializeField] private Button btnInstall;

    private string link;

    public void ShowApp(int id, string appName, string linkApp)
    {
        link = linkApp;
        if (txtName != null)
        {
            txtName.text = appName;
        }
        if (imgIcon != null)
        {
            Sprite icon = Resources.Load<Sprite>("Moregame/" + id);
            if (icon != null)
            {
                imgIcon.sprite = icon;
            }
        }
        if (btnInstall != null)
        {
            btnInstall.onClick.RemoveAllListeners();
            btnInstall.onClick.AddListener(OnClickInstall);
        }
    }

    void OnClickInstall()
    {
        AudioManage.instance.PlayButtonClick();
        Application.OpenURL(link);
    }
}
