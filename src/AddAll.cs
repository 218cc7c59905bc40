/*
 * Does nothing: Start is empty, though the component also runs in edit mode.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Security.Cryptography;
using UnityEngine.EventSystems;

[ExecuteInEditMode]
public class AddAll : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }
}
