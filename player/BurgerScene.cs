// Scene of the Burger (being written).
using UnityEngine;

namespace GamePlayer
{
    public static partial class Scenes
    {
        static void Burger() => EngineHost.Log("error: no builder for scene Burger");

        static GameObject BurgerPrefab(string path) => null;
    }
}
