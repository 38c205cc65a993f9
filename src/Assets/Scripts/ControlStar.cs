using UnityEngine;

public class ControlStar : MonoBehaviour
{
    public int numberStar;
    public static ControlStar intance;
    public GameObject[] starIcon;
    private int i;

    private void Awake()
    {
        intance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("ActiveStar", 0.25f, 0.55f);
    }

    void ActiveStar()
    {
        if (i == numberStar) return;
        starIcon[i].SetActive(true);
        i++;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
