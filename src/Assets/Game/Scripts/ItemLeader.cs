using UnityEngine;
using UnityEngine.UI;

public class ItemLeader : MonoBehaviour
{
    [HideInInspector]
    public string fId;
    [HideInInspector]
    public string picUrl;
    public Text txtName;
    public Text txtScore;
    public Text txtRank;
    public Image imgPic;

    public void AssignValues(string name, string score, string rank, Sprite avata = null)
    {
        txtName.text = name;
        txtScore.text = score;
        txtRank.text = rank;
        if (avata != null)
        {
            imgPic.sprite = avata;
        }
    }
}
