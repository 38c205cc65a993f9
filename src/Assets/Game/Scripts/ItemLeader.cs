using UnityEngine;

// A leaderboard row: the FriendsItem entry, with its rank and picture set too.
public class ItemLeader : FriendsItem
{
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
