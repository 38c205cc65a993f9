// Stand-in for the ObjectPool plug-in's ObjectPoolExtensions: reuses inactive copies of a prefab.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPoolExtensions
{
    static readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

    public static GameObject Spawn(this GameObject prefab, Transform parent)
    {
        if (!pools.TryGetValue(prefab, out var pool)) pools[prefab] = pool = new List<GameObject>();
        pool.RemoveAll(o => o == null);
        GameObject obj = pool.Find(o => !o.activeSelf);
        if (obj == null)
        {
            obj = Object.Instantiate(prefab, parent);
            pool.Add(obj);
        }
        else
        {
            obj.transform.SetParent(parent, false);
        }
        obj.SetActive(true);
        return obj;
    }
}
