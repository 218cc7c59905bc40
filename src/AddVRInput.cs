/*
 * On Start, in edit mode as well as play mode, attaches an InputFieldMagnger to each InputField
 * under this object that does not already have one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using UnityEngine.EventSystems;

/// <summary>
/// 为画布Canvas的子物体中的InputField的物体，添加脚本InputFieldMagnger
/// </summary>
[ExecuteInEditMode]
public class AddVRInput : MonoBehaviour
{
    GameObject t;
    // Use this for initialization
    void Start()
    {
        t = gameObject;

        // This overload skips inactive children but includes this object itself.
        InputField[] child = t.GetComponentsInChildren<InputField>();
        foreach (InputField a in child)
        {
            // The check keeps repeated runs from stacking duplicate components.
            if (a.gameObject.GetComponent<InputFieldMagnger>() == null)
                a.gameObject.AddComponent<InputFieldMagnger>();
        }
        print(gameObject.name + "已添加脚本InputSysel_S");
    }
}
