// Pool of click effects that StatusObject, ProductObject and CharItemClick keep a reference to.
using UnityEngine;

/// <summary>
/// Declares no fields or methods, so it holds no state of its own.
/// </summary>
public class VVClickEffectPool : MonoBehaviour
{
}
