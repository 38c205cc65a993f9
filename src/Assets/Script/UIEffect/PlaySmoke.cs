/*
 * Restarts the attached particle system each time the object is enabled.
 */
using UnityEngine;

public class PlaySmoke : MonoBehaviour
{
    void OnEnable()
    {
        gameObject.GetComponent<ParticleSystem>().Play();
    }

    void Start()
    {
    }

    void Update()
    {
    }
}
