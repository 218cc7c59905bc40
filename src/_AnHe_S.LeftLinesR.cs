/*
 * Builds five line objects from one prefab and parents them under Lift_EMP_R. Each copy is stacked
 * 0.1 units lower than the one before it. Each copy gets the same vertical span in its TCControler
 * and a distinct colour on its "Garland_" child. Its "_AnPt" child is hidden and has its collider
 * turned off, then is stored in LiftLine_R_Star at the same index as the line. CubLine_0,
 * CubLine_1, CubLine_2, Lift_EMP_R and both arrays must be set before the call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;


public partial class _AnHe_S : MonoBehaviour {

    /// <summary>
    /// Both LiftLine_R and LiftLine_R_Star need at least five slots, or index 4 throws
    /// IndexOutOfRangeException. JianTou and AnglPoint are overwritten by each block, so afterwards
    /// they refer to the children of LiftLine_R[4].
    /// </summary>
    public void CreatLiftLine_R()
    {
        // Instantiate with no parent puts the copy at the scene root, so the localPosition set
        // next is effectively a world position.
        LiftLine_R[0] = Instantiate(Resources.Load("TeCao/_V_M_2at_Sz_2_Line")) as GameObject;
        // Takes x and y from CubLine_0 in world space, and puts z halfway between CubLine_0 and
        // CubLine_1. For example, z values of 2 and 4 give z = 3.
        LiftLine_R[0].transform.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_R[0].transform.localEulerAngles = new Vector3(0, 90, 0);
        // SetParent keeps the world position already set, because worldPositionStays defaults to
        // true.
        LiftLine_R[0].transform.SetParent(Lift_EMP_R.transform);
        // Unlike the placement above, the endpoints use local positions. Both share CubLine_0's
        // local x and have z = 0, so the line runs from CubLine_2's local height down to
        // CubLine_0's.
        LiftLine_R[0].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        LiftLine_R[0].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        // Called only after both endpoints are assigned, so it sees the final lineBegin and
        // lineEnd.
        LiftLine_R[0].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[0], "Garland_");
        // Renderer.material gives this renderer its own material instance, so the colour change
        // affects only this copy. Red marks index 0.
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 0, 0, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[0], "_AnPt");
        // The point stays in the hierarchy but is neither drawn nor hit by raycasts.
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        LiftLine_R_Star[0] = AnglPoint;

        LiftLine_R[1] = Instantiate(Resources.Load("TeCao/_V_M_2at_Sz_2_Line")) as GameObject;
        // This block repeats the one above with y lowered by 0.1. For example, if CubLine_0 is at
        // y = 1.0, this copy sits at 0.9.
        LiftLine_R[1].transform.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.1f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_R[1].transform.localEulerAngles = new Vector3(0, 90, 0);
        LiftLine_R[1].transform.SetParent(Lift_EMP_R.transform);
        LiftLine_R[1].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        LiftLine_R[1].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        LiftLine_R[1].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[1], "Garland_");
        // Magenta marks index 1.
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 0, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[1], "_AnPt");
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        LiftLine_R_Star[1] = AnglPoint;

        LiftLine_R[2] = Instantiate(Resources.Load("TeCao/_V_M_2at_Sz_2_Line")) as GameObject;
        // Lowered by 0.2, and coloured blue.
        LiftLine_R[2].transform.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.2f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_R[2].transform.localEulerAngles = new Vector3(0, 90, 0);
        LiftLine_R[2].transform.SetParent(Lift_EMP_R.transform);
        LiftLine_R[2].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        LiftLine_R[2].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        LiftLine_R[2].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[2], "Garland_");
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0, 0, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[2], "_AnPt");
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        LiftLine_R_Star[2] = AnglPoint;

        LiftLine_R[3] = Instantiate(Resources.Load("TeCao/_V_M_2at_Sz_2_Line")) as GameObject;
        // Lowered by 0.3, and coloured green.
        LiftLine_R[3].transform.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.3f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_R[3].transform.localEulerAngles = new Vector3(0, 90, 0);
        LiftLine_R[3].transform.SetParent(Lift_EMP_R.transform);
        LiftLine_R[3].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        LiftLine_R[3].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        LiftLine_R[3].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[3], "Garland_");
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0, 1, 0, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[3], "_AnPt");
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        LiftLine_R_Star[3] = AnglPoint;

        LiftLine_R[4] = Instantiate(Resources.Load("TeCao/_V_M_2at_Sz_2_Line")) as GameObject;
        // Lowered by 0.4, and coloured white. This is the last and lowest copy.
        LiftLine_R[4].transform.localPosition = new Vector3(CubLine_0.transform.position.x, CubLine_0.transform.position.y - 0.4f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        LiftLine_R[4].transform.localEulerAngles = new Vector3(0, 90, 0);
        LiftLine_R[4].transform.SetParent(Lift_EMP_R.transform);
        LiftLine_R[4].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, 0);
        LiftLine_R[4].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, 0);
        LiftLine_R[4].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[4], "Garland_");
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(LiftLine_R[4], "_AnPt");
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        // After this store, all five slots 0 to 4 in each array are filled.
        LiftLine_R_Star[4] = AnglPoint;
    }
}
