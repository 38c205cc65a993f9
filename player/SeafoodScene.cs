// Scene of the Seafood (being written).
using UnityEngine;

namespace GamePlayer
{
    public static partial class Scenes
    {
        static void Seafood() => EngineHost.Log("error: no builder for scene Seafood");

        static GameObject SeafoodPrefab(string path) => null;
    }
}
