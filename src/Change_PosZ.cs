/*
 * On Start, in edit mode as well as play mode, zeroes the local z of this object and every active
 * descendant, so each sits on its parent's plane.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using UnityEngine.EventSystems;

/// <summary>
/// 将子物体的localPosition.z设为0
/// </summary>
[ExecuteInEditMode]
public class Change_PosZ : MonoBehaviour
{
    GameObject t;
    // Use this for initialization
    void Start()
    {
        t = gameObject;

        Transform[] child = t.GetComponentsInChildren<Transform>();
        foreach (Transform a in child)
        {
            // Example: local (3, 5, -2) becomes (3, 5, 0), with x and y kept as they were.
            a.localPosition = new Vector3(a.localPosition.x, a.localPosition.y, 0);
        }
        print(gameObject.name + ":localpostion.z has changed into 0");
    }
}
