using UnityEngine;

public class LoadAllFriendsInfo : MonoBehaviour
{
    public OGScores ogscores;
    public VelnefenFunc andyfunc;
    public fbImagesGet fbimagesget;
    public GameObject itemPrefab;
    public Transform container;

    public void Init()
    {
        ShowLevel(null);
    }

    public void InitSingleLevel()
    {
        ShowLevel("level" + GameSetting.Num_Levels);
    }

    /// <summary>
    /// A null level shows every level. Rows of listOrderLevel have 8 fields: 1 id, 2 name, 3 score,
    /// 6 level.
    /// </summary>
    void ShowLevel(string level)
    {
        for (int i = container.childCount - 1; i >= 0; i--)
        {
            Destroy(container.GetChild(i).gameObject);
        }
        int rank = 0;
        string lastLevel = null;
        for (int i = 0; i < andyfunc.noItemsTable(ogscores.listOrderLevel, 8); i++)
        {
            string rowLevel = andyfunc.getTable(ogscores.listOrderLevel, 8, i, 6) as string;
            if (level != null && rowLevel != level)
            {
                continue;
            }
            // Rank restarts at 1 when the level changes, which needs a level's rows to be
            // adjacent. For example level1, level1, level2 gives 1, 2, 1.
            rank = rowLevel == lastLevel ? rank + 1 : 1;
            lastLevel = rowLevel;
            string id = andyfunc.getTable(ogscores.listOrderLevel, 8, i, 1) as string;
            GameObject item = Instantiate(itemPrefab, container, false);
            ItemLeader itemLeader = item.GetComponent<ItemLeader>();
            itemLeader.fId = id;
            // Score is stored as an int, hence ToString.
            itemLeader.AssignValues(andyfunc.getTable(ogscores.listOrderLevel, 8, i, 2) as string, andyfunc.getTable(ogscores.listOrderLevel, 8, i, 3).ToString(), rank.ToString(), fbimagesget.getImagefrom(id));
        }
    }
}
