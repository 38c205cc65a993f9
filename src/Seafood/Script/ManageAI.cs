/*
 * Activates a random customer from LstCus on enable, then another every 10 to 14 seconds while
 * GameSetting.CUS_NUM stays positive.
 */
using UnityEngine;

public class ManageAI : MonoBehaviour
{
    public Transform[] LstCus;
    int cusIndex;

    float time;
    float timeInit = 20;

    private void OnEnable()
    {
        cusIndex = Random.Range(0, LstCus.Length);
        LstCus[cusIndex].gameObject.SetActive(true);
        timeInit = Random.Range(10, 15);
    }

    private void Update()
    {
        time += Time.deltaTime;
        if (GameSetting.CUS_NUM > 0 && time >= timeInit)
        {
            cusIndex = Random.Range(0, LstCus.Length);
            LstCus[cusIndex].gameObject.SetActive(true);
            // The integer overload excludes its upper bound, so the delay is 10 to 14 seconds.
            timeInit = Random.Range(10, 15);
            time = 0;
        }
    }
}
