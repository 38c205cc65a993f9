using UnityEngine;
/// <summary>
/// Tutorial unlock.
/// </summary>
public class TutorialUnlock : MonoBehaviour
{
    /// <summary>
    /// The lst tutorial.
    /// </summary>
    public GameObject[] LstTutorial;
    /// <summary>
    /// Gets the instance.
    /// </summary>
    /// <value>The instance.</value>
    public static TutorialUnlock Instance { get; private set; }

    /// <summary>
    /// Raises the enable event.
    /// </summary>
    private void OnEnable()
    {
        Instance = this;
    }
    /// <summary>
    /// Actives the tutorial.
    /// </summary>
    /// <param name="number">Number.</param>
    public void ActiveTutorial(int number)
    {
        AudioManage.instance.PlayButtonClick();
        LstTutorial[number].SetActive(true);
        for (int i = 0; i < LstTutorial.Length; i++)
        {
            if (i != number)
            {
                LstTutorial[i].SetActive(false);
            }
        }
    }

}
