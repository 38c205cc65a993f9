/*
 * Turns its GameObject off Time seconds after each time it is enabled.
 */
using UnityEngine;

public class DisableObject : MonoBehaviour
{
    public float Time;

    void OnEnable()
    {
        Invoke("DisableObj", Time);
    }

    void DisableObj() 
    {
        gameObject.SetActive(false);
    }
}
