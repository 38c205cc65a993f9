// Scene of the Steakhouse (being written).
using UnityEngine;

namespace GamePlayer
{
    public static partial class Scenes
    {
        static void Steakhouse() => EngineHost.Log("error: no builder for scene Steakhouse");

        static GameObject SteakhousePrefab(string path) => null;
    }
}
