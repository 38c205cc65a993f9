/*
 * Floats a claimed-gem label 150 units up over 0.7 seconds with LeanTween and then hides it;
 * numReward must be set before Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardGemAchi : MonoBehaviour
{
    public Text txtReward;
    public int numReward;

    private void Start()
    {
        txtReward.text = "x" + numReward;
        LeanTween.moveLocalY(this.gameObject, 150, 0.7f).setEase(LeanTweenType.easeOutQuad).setOnComplete(() => {
            this.gameObject.SetActive(false);
        });
    }
    void DestroyObj()
    {
        this.gameObject.SetActive(false);
    }
}
