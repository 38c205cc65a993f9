// Stand-in for the starFX plug-in's starFxController: lights its stars one a frame up to ea, then sets isEnd.
using UnityEngine;

public class starFxController : MonoBehaviour
{
    public GameObject[] starFX;
    public int ea;
    public int currentEa;
    public bool isEnd;

    void Update()
    {
        if (isEnd) return;
        if (currentEa < ea && currentEa < starFX.Length)
        {
            starFX[currentEa].SetActive(true);
            currentEa++;
        }
        else
        {
            isEnd = true;
        }
    }
}
