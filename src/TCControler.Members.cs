/*
 * Holds bounds, a line segment, and a position and rotation for the transform controller, with no
 * logic.
 */
using UnityEngine;

// 变换构造器（续）：Awake/Refresh把这些值交给Lab3D.TranslateControl
public partial class TCControler
{
    public Vector3 min;
    public Vector3 max;
    public Vector3 lineBegin;
    public Vector3 lineEnd;
    public Vector3 tcPosition;
    public Vector3 tcRotate;
}
