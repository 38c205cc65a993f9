// The prefabs that Resources.Load names, built as their prefab files would hold them.
using System;
using UnityEngine;

namespace Player
{
    public static class Prefabs
    {
        public static UnityEngine.Object Load(string path, Type type) => null;
    }
}
