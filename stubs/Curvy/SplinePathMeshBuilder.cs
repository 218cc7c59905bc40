// Stand-in for Curvy's SplinePathMeshBuilder (extrudes a mesh along a spline): it keeps the cap width the
// scripts set; Refresh would rebuild the mesh, which this stand-in does not draw.
using UnityEngine;

public class SplinePathMeshBuilder : MonoBehaviour
{
    public float CapWidth = 1f;

    public void Refresh() { }
}
