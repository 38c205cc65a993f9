/*
 * Adds a zero-initialized static float field to the partial CharacterObject class.
 */
using DG.Tweening;
using UnityEngine;

public partial class CharacterObject : MonoBehaviour
{
    /// <summary>
    /// Being static, one value is shared by every CharacterObject instance.
    /// </summary>
    private static float deltaSpeed = 0;
}
