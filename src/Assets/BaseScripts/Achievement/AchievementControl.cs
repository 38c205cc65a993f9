/*
 * Keeps a running score per achievement type in PlayerPrefs under "ScoreAchiment" plus the type
 * name. On Start, each AchievementObj gets its saved score and its saved "LevelDone" level before
 * AchievementItem.ArchivmentCreat receives it. The static add and get methods work without an
 * instance. UpdateNumberClaim counts the gridView children whose AchievementItem has
 * isClaimActive, and shows that count only when it is above zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementControl : MonoBehaviour
{
    public static AchievementControl intance;
    public GameObject gridView;
    public Text txtNumberClaim;
    public AchievementObj[] achievements;

    void Awake()
    {
        intance = this;
    }

    void Start()
    {
        foreach (AchievementObj achievement in achievements)
        {
            achievement.scoreCurrent = GetScoreAchiment(achievement.archivnetType);
            achievement.levelDone = PlayerPrefs.GetInt("LevelDone" + achievement.archivnetType);
            AchievementItem.ArchivmentCreat(achievement);
        }
    }

    public static void AddScoreAchiment(AchievementType type, int score)
    {
        // Adds to the saved total rather than replacing it: a saved 3 plus a score of 2 stores 5.
        PlayerPrefs.SetInt("ScoreAchiment" + type, GetScoreAchiment(type) + score);
    }

    public static int GetScoreAchiment(AchievementType type)
    {
        return PlayerPrefs.GetInt("ScoreAchiment" + type, 0);
    }

    public void UpdateNumberClaim()
    {
        int number = 0;
        for (int i = 0; i < gridView.transform.childCount; i++)
        {
            AchievementItem item = gridView.transform.GetChild(i).GetComponent<AchievementItem>();
            if (item != null && item.isClaimActive)
            {
                number++;
            }
        }
        txtNumberClaim.text = number.ToString();
        txtNumberClaim.gameObject.SetActive(number > 0);
    }
}
