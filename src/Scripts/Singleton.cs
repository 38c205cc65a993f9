// Base of the scene-wide managers (GamePlay, GameManage, Map): Instance is the live component of type T.
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                T[] found = FindObjectsOfType<T>();
                instance = found.Length > 0 ? found[0] : null;
            }
            return instance;
        }
    }

    protected virtual void Awake()
    {
        instance = this as T;
    }

    protected virtual void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
