/*
 * Exposes three inspector-assigned sprites through a static Instance, set by the first component
 * to awake.
 */
using UnityEngine;

public class ResourceGamePlayHandle : MonoBehaviour
{
    public Sprite spriteNoRecycle, spriteNoBurn, spriteNoCusLeave;

    public static ResourceGamePlayHandle Instance { get; private set; }

    void Awake()
    {
        if (Instance == null)
            Instance = this;
    }
}
