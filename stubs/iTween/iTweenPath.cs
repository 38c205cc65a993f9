// Stand-in for iTween's iTweenPath component: a named list of nodes that iTween.GetPath hands out.
using System;
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>();

    public static Vector3[] GetPath(string requestedName)
    {
        foreach (iTweenPath p in FindObjectsOfType<iTweenPath>())
            if (string.Equals(p.pathName, requestedName, StringComparison.OrdinalIgnoreCase)) return p.nodes.ToArray();
        Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
        return null;
    }
}
