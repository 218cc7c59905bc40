// Stand-in for the Garnozo mirror package (a planar reflection camera and its plane): the plane mirror
// script only looks the two components up; no reflection is rendered.
using UnityEngine;

public class GarnozoMirror : MonoBehaviour
{
}

public class GarnozoMirrorPlane : MonoBehaviour
{
}
