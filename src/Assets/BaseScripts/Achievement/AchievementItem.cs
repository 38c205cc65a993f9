/*
 * Shows one three-tier achievement as a UI row and pays out its gem rewards. AchievementObj
 * carries the plain data, and ArchivmentCreat spawns the row prefab, copies that data onto an
 * AchievementItem and parents it in the achievement grid. Start renders the tier that levelDone
 * points at, and shows the claim button only once scoreCurrent reaches that tier's target.
 * OnEnable, Refesh and UpgradeStateItem all run Start again. ClickBtnClaim advances levelDone,
 * saves it to PlayerPrefs, adds gems, spawns a floating gem label and schedules Refesh one second
 * later to redraw the row.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serializable record of one achievement's definition and progress, which ArchivmentCreat copies
/// field by field into an AchievementItem.
/// </summary>
[System.Serializable]
public class AchievementObj
{
    public AchievementType archivnetType;
    public string name;
    /// <summary>
    /// Holds one description per tier, indexed by levelDone. ArchivmentCreat reads exactly three
    /// entries, so a shorter array throws there.
    /// </summary>
    public string[] content = new string[3];
    public int level1;
    public int level2;
    public int level3;
    public int reward1;
    public int reward2;
    public int reward3;
    public int scoreCurrent;
    /// <summary>
    /// Counts the tiers already claimed, from 0 to 3. It selects which level, reward and content
    /// entry Start displays.
    /// </summary>
    public int levelDone;
    public AchievementObj(AchievementType archivnetTypeObj,string nameObj,string[] contentObj,int level1Obj,int level2Obj,int level3Obj,int reward1Obj,int reward2Obj,int reward3Obj,int scoreCurrentObj,int levelDoneObj)
    {
        archivnetType = archivnetTypeObj;
        name = nameObj;
        content = contentObj;
        level1 = level1Obj;
        level2 = level2Obj;
        level3 = level3Obj;
        reward1 = reward1Obj;
        reward2 = reward2Obj;
        reward3 = reward3Obj;
        scoreCurrent = scoreCurrentObj;
        levelDone = levelDoneObj;
    }
    public AchievementObj()
    {

    }
}
public class AchievementItem : MonoBehaviour
{
    public AchievementType archivnetType;
    public string name;
    public string[] content;
    public int level1;
    public int level2;
    public int level3;
    public int reward1;
    public int reward2;
    public int reward3;
    public int scoreCurrent;
    public int levelDone;
    public Image imgMedal, process, imgMark;
    public Text txtName, txtContent, txtReward, txtProcess;
    public GameObject[] star;
    public Button btnClaim;
    public bool isClaimActive;
    public bool isComplete;
    /// <summary>
    /// Set at the end of Start. OnEnable reruns Start only after this first run, because Unity
    /// calls Start itself the first time.
    /// </summary>
    bool isStart = false;
    [SerializeField]
    Text txtClaim;
    [SerializeField]
    GameObject gemIcon;
    int rewardClaim;
    /// <summary>
    /// Blocks a second claim between ClickBtnClaim and the delayed Refesh that clears it.
    /// </summary>
    bool isClaim = false;
    private void OnEnable()
    {
        if (isStart)
        {
            Start();
        }
    }
    private void Start()
    {
        txtName.text = name;
        if(archivnetType == AchievementType.Type9)
        {
            // Type9 progress is read fresh from AchievementControl on each redraw, instead of
            // using the copied scoreCurrent.
            scoreCurrent = AchievementControl.GetScoreAchiment(AchievementType.Type9);
        }
        if (levelDone == 0)
        {
            txtReward.text = "x" + reward1;
            txtProcess.text = scoreCurrent + "/" + level1;
            // Fraction of the tier target reached; for example, level1 of 10 and scoreCurrent of 4
            // give 0.4.
            process.fillAmount = (1.0f / level1) * scoreCurrent;
            txtContent.text = content[0].ToString();
            if (scoreCurrent < level1)
            {
                onShowLock();
            }
            else
            {
                onShowUnLock();
            }
        }
        else if (levelDone == 1)
        {
            txtReward.text = "x" + reward2;
            txtProcess.text = scoreCurrent + "/" + level2;
            process.fillAmount = (1.0f / level2) * scoreCurrent;
            txtContent.text = content[1].ToString();
            // Stars are only switched on here, one per claimed tier, and nothing in Start turns
            // them off again.
            star[0].SetActive(true);
            if (scoreCurrent < level2)
            {
                onShowLock();
            }
            else
            {
                onShowUnLock();
            }
        }
        else if (levelDone == 2)
        {
            txtReward.text = "x" + reward3;
            txtProcess.text = scoreCurrent + "/" + level3;
            process.fillAmount = (1.0f / level3) * scoreCurrent;
            txtContent.text = content[2].ToString();
            star[0].SetActive(true);
            star[1].SetActive(true);
            if (scoreCurrent < level3)
            {
                onShowLock();
            }
            else
            {
                onShowUnLock();
            }
        }
        else if (levelDone == 3)
        {
            // All three tiers are claimed, so claim and reward are hidden and the row shows a full
            // bar, the last tier's text and all stars.
            btnClaim.gameObject.SetActive(false);
            txtReward.gameObject.SetActive(false);
            txtProcess.text = "Completed";
            process.fillAmount = 1f;
            txtContent.text = content[2].ToString();
            star[0].SetActive(true);
            star[1].SetActive(true);
            star[2].SetActive(true);
            isComplete = true;
        }
        isStart = true;
    }
    public static AchievementItem ArchivmentCreat(AchievementObj archivmentObj) {
        // Loads the row prefab from Resources on each call. The spawn position is overwritten
        // after parenting below.
        GameObject achievment = Instantiate(Resources.Load("Prefab/Achievement/ItemAchievement"), Vector3.one, Quaternion.identity) as GameObject;
        AchievementItem achievmentItem = achievment.GetComponent<AchievementItem>();
        achievmentItem.archivnetType = archivmentObj.archivnetType;
        achievmentItem.name = archivmentObj.name;
        // Copies the three strings into a new array, so the item does not share the source
        // object's array.
        achievmentItem.content = new string[] { archivmentObj.content[0], archivmentObj.content[1], archivmentObj.content[2] };
        achievmentItem.level1 = archivmentObj.level1;
        achievmentItem.level2 = archivmentObj.level2;
        achievmentItem.level3 = archivmentObj.level3;
        achievmentItem.reward1 = archivmentObj.reward1;
        achievmentItem.reward2 = archivmentObj.reward2;
        achievmentItem.reward3 = archivmentObj.reward3;
        achievmentItem.scoreCurrent = archivmentObj.scoreCurrent;
        achievmentItem.levelDone = archivmentObj.levelDone;      
        // Assigning transform.parent keeps world position and scale, so local scale and position
        // are reset right after to fit the grid.
        achievment.transform.parent = AchievementControl.intance.gridView.transform;
        achievment.transform.localScale = Vector3.one;
        achievment.transform.localPosition = Vector3.zero;
        achievment.SetActive(true);
        return achievmentItem;
    }
    public void ClickBtnClaim() { //Click   
        if (isClaim) return;
        isClaim = true;
        if (levelDone == 0)
        {
            levelDone = 1;
            // Saved under a key built from the enum name, for example "LevelDoneType9", so the
            // claimed tier persists across sessions.
            PlayerPrefs.SetInt("LevelDone" + archivnetType, 1);
            GameConstan.AddGem(reward1, true);
            rewardClaim = reward1;
        }
        else if (levelDone == 1)
        {
            levelDone = 2;
            PlayerPrefs.SetInt("LevelDone" + archivnetType, 2);
            GameConstan.AddGem(reward2, true);
            rewardClaim = reward2;
        }
        else if (levelDone == 2)
        {
            levelDone = 3;
            PlayerPrefs.SetInt("LevelDone" + archivnetType, 3);

            GameConstan.AddGem(reward3, true);
            rewardClaim = reward3;
        }
        AudioManage.instance.PlayButtonClick();
        // Spawns a copy of the gem icon at the reward label's spot. RewardGemAchi shows
        // rewardClaim on it and floats it up.
        GameObject reward = Instantiate(gemIcon, Vector3.one, Quaternion.identity);
        reward.GetComponent<RewardGemAchi>().numReward = rewardClaim;
        reward.transform.SetParent(this.transform);
        reward.transform.localPosition = txtReward.transform.localPosition;
        reward.transform.localScale = Vector3.one;
        reward.SetActive(true);
        txtReward.gameObject.SetActive(false);
        // Invoke calls by name, so renaming Refesh stops the redraw and leaves isClaim stuck at
        // true.
        Invoke("Refesh", 1f);
        AchievementControl.intance.UpdateNumberClaim();
    }
    private void Refesh()
    {
        // Restores the label hidden in ClickBtnClaim before Start decides whether the next tier is
        // claimable.
        txtReward.gameObject.SetActive(true);
        Start();
        AchievementControl.intance.UpdateNumberClaim();
        isClaim = false;
    }
    public void UpgradeStateItem()
    {
        Start();
    }
    void onShowLock()
    {
        // The target is not reached yet, so the reward and claim button are hidden and disabled.
        txtReward.gameObject.SetActive(false);
        btnClaim.gameObject.SetActive(false);
        btnClaim.enabled = false;
        isClaimActive = false;
    }
    void onShowUnLock()
    {
        txtReward.gameObject.SetActive(true);
        btnClaim.gameObject.SetActive(true);
        btnClaim.enabled = true;
        isClaimActive = true;
    }
    void onShowComplete()
    {
        btnClaim.gameObject.SetActive(false);
        txtReward.gameObject.SetActive(false);
        imgMark.gameObject.SetActive(true);
    }
}
