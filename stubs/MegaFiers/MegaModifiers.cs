// Stand-in for MegaFiers (mesh deformers): the modifiers keep the settings the scripts set and read
// (bend angle and axis, bubble radius, gizmo); no mesh is deformed, since nothing is drawn.
using UnityEngine;

public enum MegaAxis { X, Y, Z }

public class MegaModifiers : MonoBehaviour
{
    public static bool ThreadingOn;
}

public class MegaBend : MonoBehaviour
{
    public float angle;
    public MegaAxis axis = MegaAxis.X;
    public Vector3 Offset;
}

public class MegaBubble : MonoBehaviour
{
    public float radius;
    public Vector3 gizmoPos;
    public Vector3 gizmoScale = Vector3.one;
}
