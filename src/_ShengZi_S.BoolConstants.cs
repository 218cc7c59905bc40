/*
 * Gives the partial class two internal static helpers that return a constant true and a constant
 * false.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Valve.VR;
public partial class _ShengZi_S : MonoBehaviour {

    internal static bool AlwaysTrue()
    {
        return true;
    }
    internal static bool AlwaysFalse()
    {
        return false;
    }
}
