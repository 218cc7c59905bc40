// Stand-in for SplineBend (the mesh-along-spline bending component): UpdateNow re-bends the mesh in the
// package; this stand-in draws no mesh, so there is nothing to rebuild.
using UnityEngine;

public class SplineBend : MonoBehaviour
{
    public void UpdateNow() { }
}
