// The prefabs that Resources.Load names, built as their prefab files would hold them.
using System;
using UnityEngine;

namespace GamePlayer
{
    public static partial class Scenes
    {
        public static UnityEngine.Object LoadPrefab(string path, Type type) =>
            type.IsAssignableFrom(typeof(GameObject)) ? MapPrefab(path) ?? KitchenPrefab(path) ?? BurgerPrefab(path) ?? SeafoodPrefab(path) ?? SteakhousePrefab(path) ?? BonusPrefab(path) ?? PopupsPrefab(path) ?? FacebookPrefab(path) : null;
    }
}
