// Scene of the Map (being written).
using UnityEngine;

namespace GamePlayer
{
    public static partial class Scenes
    {
        static void Map() => EngineHost.Log("error: no builder for scene Map");

        static GameObject MapPrefab(string path) => null;
    }
}
