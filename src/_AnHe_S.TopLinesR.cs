/*
 * Builds five arrow markers from the "Prefabs/RedDaoxian" resource and hangs them under Top_EMP_R,
 * each one 0.1 further along x from CubLine_0 and centred in z between CubLine_0 and CubLine_1.
 * Each marker's TCControler gets begin and end points from the local positions of CubLine_0 and
 * CubLine_6, and then Refresh is called. Each arrowhead child gets its own colour. Each
 * "anglePoint" child is hidden, loses its collider and is stored in the matching TopLine_R_Star
 * slot. TopLine_R and TopLine_R_Star must be allocated with at least five slots before the call.
 */
using System.Collections;
using UnityEngine;
using System.Runtime.CompilerServices;
using UnityEngine.UI;
using UnityEngine.Networking;
using Hashtable = System.Collections.Hashtable;

public partial class _AnHe_S : MonoBehaviour
{
    /// <summary>
    /// The shared JianTou and AnglPoint fields are overwritten for each marker, so after the call
    /// they point at the children of marker 4.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CreatTopLine_R()
    {
        // If the resource fails to load, the cast gives null and Instantiate throws, so the later
        // markers are never created.
        TopLine_R[0] = Instantiate(Resources.Load("Prefabs/RedDaoxian")) as GameObject;
        // The marker sits at CubLine_0's x and y, with z halfway between the two cubes; for
        // example, z values of 2 and 4 give 3.
        TopLine_R[0].transform.position = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        TopLine_R[0].transform.localEulerAngles = new Vector3(90, 90, 0);
        // Rotation and position are set before parenting, while the object still has no parent, so
        // local and world values match; SetParent keeps that world pose.
        TopLine_R[0].transform.SetParent(Top_EMP_R.transform);
        // Begin and end take x and y from the cubes' localPosition, not their world position, and
        // z is fixed at 0.
        TopLine_R[0].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        // The end point uses CubLine_6's x with CubLine_0's y, so the line runs along x only.
        TopLine_R[0].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        // Refresh comes after both endpoints are set, so it works from the final begin and end
        // values.
        TopLine_R[0].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(TopLine_R[0], "jiantou");
        // Reading .material gives this renderer its own material copy, so each arrowhead keeps its
        // own colour and the prefab's shared material is left unchanged; this one is red.
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 0, 0, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(TopLine_R[0], "anglePoint");
        // Hiding the renderer and disabling the SphereCollider leaves the angle point invisible
        // and not hit by raycasts, though it stays in the scene as a position reference.
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        // TopLine_R_Star[i] always holds the angle point of TopLine_R[i], so both arrays are
        // filled with the same index.
        TopLine_R_Star[0] = AnglPoint;

        TopLine_R[1] = Instantiate(Resources.Load("Prefabs/RedDaoxian")) as GameObject;
        // Marker 1 is offset 0.1 along world x; each later marker adds another 0.1, up to 0.4 for
        // marker 4.
        TopLine_R[1].transform.position = new Vector3(CubLine_0.transform.position.x + 0.1f, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        TopLine_R[1].transform.localEulerAngles = new Vector3(90, 90, 0);
        TopLine_R[1].transform.SetParent(Top_EMP_R.transform);
        TopLine_R[1].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        TopLine_R[1].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        TopLine_R[1].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(TopLine_R[1], "jiantou");
        // Marker 1's arrowhead is magenta, set as red plus blue at full alpha.
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 0, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(TopLine_R[1], "anglePoint");
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        TopLine_R_Star[1] = AnglPoint;


        TopLine_R[2] = Instantiate(Resources.Load("Prefabs/RedDaoxian")) as GameObject;
        // This offset of 0.2 along x is the only placement change for marker 2; its line endpoints
        // are the same as those of markers 0 and 1.
        TopLine_R[2].transform.position = new Vector3(CubLine_0.transform.position.x + 0.2f, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        TopLine_R[2].transform.localEulerAngles = new Vector3(90, 90, 0);
        TopLine_R[2].transform.SetParent(Top_EMP_R.transform);
        TopLine_R[2].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        TopLine_R[2].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        TopLine_R[2].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(TopLine_R[2], "jiantou");
        // Marker 2's arrowhead is blue.
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0, 0, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(TopLine_R[2], "anglePoint");
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        TopLine_R_Star[2] = AnglPoint;


        TopLine_R[3] = Instantiate(Resources.Load("Prefabs/RedDaoxian")) as GameObject;
        TopLine_R[3].transform.position = new Vector3(CubLine_0.transform.position.x + 0.3f, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        TopLine_R[3].transform.localEulerAngles = new Vector3(90, 90, 0);
        TopLine_R[3].transform.SetParent(Top_EMP_R.transform);
        TopLine_R[3].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        TopLine_R[3].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        TopLine_R[3].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(TopLine_R[3], "jiantou");
        // Marker 3's arrowhead is green.
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0, 1, 0, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(TopLine_R[3], "anglePoint");
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        TopLine_R_Star[3] = AnglPoint;

        TopLine_R[4] = Instantiate(Resources.Load("Prefabs/RedDaoxian")) as GameObject;
        TopLine_R[4].transform.position = new Vector3(CubLine_0.transform.position.x + 0.4f, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        TopLine_R[4].transform.localEulerAngles = new Vector3(90, 90, 0);
        TopLine_R[4].transform.SetParent(Top_EMP_R.transform);
        TopLine_R[4].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        TopLine_R[4].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        TopLine_R[4].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(TopLine_R[4], "jiantou");
        // Marker 4's arrowhead is white, which finishes the set of five distinct colours.
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(TopLine_R[4], "anglePoint");
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        // This is the last slot filled, so indices 0 to 4 of both arrays are now set.
        TopLine_R_Star[4] = AnglPoint;
    }
}
