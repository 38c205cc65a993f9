/*
 * Shows a looping fill bar that refills every two seconds, then hides its object after seven
 * seconds; re-enabling restarts both timers.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingIAP : MonoBehaviour
{
    float timeLeft;
    float timeCount;

    [SerializeField]
    Image LoadBar;

    void OnEnable()
    {
        timeLeft = 0;
        timeCount = 0;
    }

    void Update()
    {
        // Maps 0–2 seconds to fill 0–1, then restarts the cycle.
        if (timeLeft <= 2)
        {
            timeLeft += Time.deltaTime;
            LoadBar.fillAmount = timeLeft / 2;
        }
        else
        {
            timeLeft = 0;
        }

        timeCount += Time.deltaTime;
        if (timeCount >= 7)
        {
            gameObject.SetActive(false);
        }
    }
}
