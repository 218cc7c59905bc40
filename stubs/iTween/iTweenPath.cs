// Stand-in for iTweenPath (the path editor component of iTween): a named list of nodes that
// registers itself when enabled; iTweenPath.GetPath(name) hands the nodes to iTween's "path" argument.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    public string pathName = "";
    public List<Vector3> nodes = new List<Vector3>() { Vector3.zero, Vector3.zero };
    public static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

    void OnEnable()
    {
        if (!paths.ContainsKey(pathName.ToLower())) paths.Add(pathName.ToLower(), this);
    }

    void OnDisable()
    {
        if (paths.TryGetValue(pathName.ToLower(), out var p) && p == this) paths.Remove(pathName.ToLower());
    }

    public static Vector3[] GetPath(string requestedName)
    {
        requestedName = requestedName.ToLower();
        if (paths.TryGetValue(requestedName, out var p) && p != null) return p.nodes.ToArray();
        Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
        return null;
    }
}
