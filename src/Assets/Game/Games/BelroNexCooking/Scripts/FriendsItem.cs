/*
 * Holds one leaderboard row's UI: AssignValues fills the name and score labels, and SetObjectState
 * shows or hides the row.
 */
using UnityEngine;
using UnityEngine.UI;

public class FriendsItem : MonoBehaviour //Interface with LoadLeaderboard code. Goes in Leaderboard entries
{
    public string IDfb = string.Empty;
    [HideInInspector]
    public string fId;
    [HideInInspector]
    public string picUrl;
    public Text txtName;
    public Text txtScore;
    public Text txtRank;
    public Image imgPic;

    public Toggle _checkSeclect;
    void Start()
    {

    }
    /// <summary>
    /// Only the two text labels change, so rank and picture keep whatever they already show.
    /// </summary>
    public void AssignValues(string txtName, string txtScore, string id)
    {
        this.txtName.text = txtName;
        this.txtScore.text = txtScore;
    }

    public void SetObjectState(bool state) //Enable / Disable object
    {
        gameObject.SetActive(state);
    }
}
