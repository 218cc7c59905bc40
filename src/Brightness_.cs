/*
 * Adds no members to Baidu.VR.Brightness; it gives that class a concrete type in the global
 * namespace.
 */
using UnityEngine;
using UnityEngine.UI;

public class Brightness_ : Baidu.VR.Brightness
{
}
