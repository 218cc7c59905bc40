/*
 * Creates five marker lines beside CubLine_6 and restores this object's saved state before a run.
 * CreatRightLine_C instantiates the "通用EMP" resource five times under Right_EMP_C. Each copy gets
 * an arrow of its own color, and a hidden "AnglePoint" child is stored in RightLine_C_End.
 * PreparObjDatasForRun copies labObj's "0" baseline fields into its live fields and applies them
 * to the transform, the eight CubLine markers and eight integer settings. It then rebuilds the
 * mesh and the lines.
 */
using UnityEngine;
using System.Net.Sockets;
using UnityEngine.UI;

public partial class _AnHe_S : MonoBehaviour
{
    public void CreatRightLine_C()
    {
        // The five copies sit 0.4, 0.3, 0.2, 0.1 and 0 below CubLine_6, so index 4 is level with
        // it. Their z is the midpoint of CubLine_6 and CubLine_7, so z values of 2 and 4 give 3.
        RightLine_C[0] = (GameObject)Instantiate(Resources.Load("通用EMP"));
        // The position and rotation are set before SetParent, while the object is still at the
        // scene root, so local equals world. SetParent keeps world placement by default, so the
        // copy stays at this computed world point.
        RightLine_C[0].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.4f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
        RightLine_C[0].transform.localEulerAngles = new Vector3(0, 90, 0);
        RightLine_C[0].transform.SetParent(Right_EMP_C.transform);
        // Both ends share CubLine_6's local x and use z 0. The segment runs in height from
        // CubLine_6's local y to CubLine_4's local y. Refresh is called only after both ends are
        // assigned.
        RightLine_C[0].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0);
        RightLine_C[0].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0);
        RightLine_C[0].GetComponent<TCControler>().Refresh();
        // JianTou and AnglPoint are shared fields that are overwritten for each copy. When the
        // method returns, they refer to the children of RightLine_C[4].
        JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_C[0], "jinaTou");
        // Reading .material gives this renderer its own material instance, so coloring one arrow
        // leaves the others unchanged. Index 0 is red, 1 magenta, 2 blue, 3 green and 4 white.
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 0, 0, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_C[0], "AnglePoint");
        // Disabling both the renderer and the collider makes the point invisible and unhittable.
        // It is only kept as an end reference in RightLine_C_End at the same index as its line.
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        RightLine_C_End[0] = AnglPoint;

        // Same steps as index 0, 0.1 higher, with a magenta arrow.
        RightLine_C[1] = (GameObject)Instantiate(Resources.Load("通用EMP"));
        RightLine_C[1].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.3f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
        RightLine_C[1].transform.localEulerAngles = new Vector3(0, 90, 0);
        RightLine_C[1].transform.SetParent(Right_EMP_C.transform);
        RightLine_C[1].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0);
        RightLine_C[1].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0);
        RightLine_C[1].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_C[1], "jinaTou");
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 0, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_C[1], "AnglePoint");
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        RightLine_C_End[1] = AnglPoint;

        // Same steps again, 0.2 below CubLine_6, with a blue arrow.
        RightLine_C[2] = (GameObject)Instantiate(Resources.Load("通用EMP"));
        RightLine_C[2].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.2f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
        RightLine_C[2].transform.localEulerAngles = new Vector3(0, 90, 0);
        RightLine_C[2].transform.SetParent(Right_EMP_C.transform);
        RightLine_C[2].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0);
        RightLine_C[2].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0);
        RightLine_C[2].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_C[2], "jinaTou");
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0, 0, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_C[2], "AnglePoint");
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        RightLine_C_End[2] = AnglPoint;

        // Same steps, 0.1 below CubLine_6, with a green arrow.
        RightLine_C[3] = (GameObject)Instantiate(Resources.Load("通用EMP"));
        RightLine_C[3].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y - 0.1f, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
        RightLine_C[3].transform.localEulerAngles = new Vector3(0, 90, 0);
        RightLine_C[3].transform.SetParent(Right_EMP_C.transform);
        RightLine_C[3].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0);
        RightLine_C[3].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0);
        RightLine_C[3].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_C[3], "jinaTou");
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(0, 1, 0, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_C[3], "AnglePoint");
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        RightLine_C_End[3] = AnglPoint;

        RightLine_C[4] = (GameObject)Instantiate(Resources.Load("通用EMP"));
        // There is no y offset here, so this line starts exactly at CubLine_6's height.
        RightLine_C[4].transform.localPosition = new Vector3(CubLine_6.transform.position.x, CubLine_6.transform.position.y, (CubLine_6.transform.position.z + CubLine_7.transform.position.z) / 2);
        RightLine_C[4].transform.localEulerAngles = new Vector3(0, 90, 0);
        RightLine_C[4].transform.SetParent(Right_EMP_C.transform);
        RightLine_C[4].GetComponent<TCControler>().lineBegin = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, 0);
        RightLine_C[4].GetComponent<TCControler>().lineEnd = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, 0);
        RightLine_C[4].GetComponent<TCControler>().Refresh();
        JianTou = Lab3D.GetChildGameObjectStartsWith(RightLine_C[4], "jinaTou");
        JianTou.GetComponent<MeshRenderer>().material.SetColor("_Color", new Color(1, 1, 1, 1));
        AnglPoint = Lab3D.GetChildGameObjectStartsWith(RightLine_C[4], "AnglePoint");
        AnglPoint.GetComponent<MeshRenderer>().enabled = false;
        AnglPoint.GetComponent<SphereCollider>().enabled = false;
        RightLine_C_End[4] = AnglPoint;
    }
    /// <summary>
    /// Because the method is virtual, subclasses can replace or extend this reset. Each call
    /// discards whatever the previous run changed and starts again from the saved baseline.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        // The live pose and size fields are overwritten by their "0" copies. Only the restored
        // values are applied to the transform below.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        // labObj stores doubles, so each value is cast to float for Unity's Vector3.
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // Scale order is length on x, width on y and height on z.
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
        // vector3Dates needs at least eight entries. Entry i becomes the world position of
        // CubLine_i.
        CubLine_0.transform.position = labObj.vector3Dates[0];
        CubLine_1.transform.position = labObj.vector3Dates[1];
        CubLine_2.transform.position = labObj.vector3Dates[2];
        CubLine_3.transform.position = labObj.vector3Dates[3];
        CubLine_4.transform.position = labObj.vector3Dates[4];
        CubLine_5.transform.position = labObj.vector3Dates[5];
        CubLine_6.transform.position = labObj.vector3Dates[6];
        CubLine_7.transform.position = labObj.vector3Dates[7];
        // intDates needs at least eight entries. Indexes 0 to 3 feed the _R settings and 4 to 7
        // the _C settings, each in the order top, down, lift, right.
        Top_R = labObj.intDates[0];
        Down_R = labObj.intDates[1];
        Lift_R = labObj.intDates[2];
        Right_R = labObj.intDates[3];
        Top_C = labObj.intDates[4];
        Down_C = labObj.intDates[5];
        Lift_C = labObj.intDates[6];
        Right_C = labObj.intDates[7];
        // The same values just stored in the fields are passed on to the matching Set calls, in
        // the same order.
        SetTopLine_R(labObj.intDates[0]);
        SetDownLine_R(labObj.intDates[1]);
        SetLiftLine_R(labObj.intDates[2]);
        SetRightLine_R(labObj.intDates[3]);
        SetTopLine_C(labObj.intDates[4]);
        SetDownLine_C(labObj.intDates[5]);
        SetLiftLine_C(labObj.intDates[6]);
        SetRightLine_C(labObj.intDates[7]);
        // The mesh and line rebuilds run last, after the cube positions and integer settings above
        // are in place.
        CreatMesh();
        ResetGuangXianTC();
        SetLine();
        ResetGuangXianPos();
    }
}
