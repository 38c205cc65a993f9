using System.Collections.Generic;
using UnityEngine;

public class LocalScores : MonoBehaviour
{
    /// <summary>
    /// The last LocalScores to wake becomes the instance.
    /// </summary>
    public static LocalScores instance;
    public OGScores ogscores;
    public string leaderbAction;
    /// <summary>
    /// Flat list of 4 entries per level: name, score, stars, time, e.g. "level3", 1200, 2, 0.
    /// </summary>
    public List<object> localScoresList = new List<object>();

    void Awake()
    {
        instance = this;
    }

    public void localScoresbutton()
    {
        // Updated before the read, so the post panel gets this level's current best.
        localScoresLevel();
        leaderbAction = "post";
        ogscores.OGScoresRead();
    }

    // This level's best into the list: also into the server's scores, once OGScores.ogMeScores has read them into it.
    public void localScoresLevel()
    {
        string level = "level" + GameSetting.Num_Levels;
        int score = PlayerPrefs.GetInt("HightScore_Level" + GameSetting.Num_Levels, 0);
        int star = PlayerPrefs.GetInt("numberStar" + GameSetting.Num_Levels, 0);
        long timePlay = 0;
        // Only the level names are strings, so IndexOf finds the name and the next three slots
        // belong to it.
        int index = localScoresList.IndexOf(level);
        if (index < 0)
        {
            localScoresList.Add(level);
            localScoresList.Add(score);
            localScoresList.Add(star);
            // Time is always 0 from this path.
            localScoresList.Add(timePlay);
        }
        else
        {
            localScoresList[index + 1] = score;
            localScoresList[index + 2] = star;
            localScoresList[index + 3] = timePlay;
        }
    }

    public void localScoresbuttonGet()
    {
        leaderbAction = "get";
        ogscores.OGScoresRead();
    }
}
