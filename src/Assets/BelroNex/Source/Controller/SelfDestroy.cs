/*
 * Removes its game object after a delay, by destroying or deactivating it.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelfDestroy : MonoBehaviour
{
    public float time;
    AudioSource audio;
    public bool CheckDestroy;

    void Start()
    {
        audio = gameObject.GetComponent<AudioSource>();
        // Delay is in seconds, counted from Start, not from creation.
        Invoke("destroy",time);
    }

    void destroy()
    {
        if (CheckDestroy != true)
        {
            Destroy(gameObject);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
