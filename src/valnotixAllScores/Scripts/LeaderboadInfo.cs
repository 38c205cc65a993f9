/*
 * Unity component holding one leaderboard entry's id, name, score and avatar sprite; each property
 * reads and writes its public field.
 */
using UnityEngine;

public class LeaderboadInfo : MonoBehaviour
{
    public string id;
    public string name;
    public int score;
    public Sprite sprAvata;
   
    public string ID
    {
        get { return id; }
        set { id = value; }
    }

    /// <summary>
    /// Reads the field declared above, which hides the name member inherited from
    /// UnityEngine.Object, so the GameObject's own name stays separate.
    /// </summary>
    public string Name
    {
        get { return name; }
        set { name = value; }
    }

    public int Score
    {
        get { return score; }
        set { score = value; }
    }

    public Sprite SprAvata
    {
        get { return sprAvata; }
        set { sprAvata = value; }
    }
}
