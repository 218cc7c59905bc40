/*
 * Sets up a box-shaped optics object when Unity wakes it. It finds its named child parts, lays
 * eight corner markers out as a 0.4-unit cube around its position, then moves its own pivot to the
 * cube's centre without moving those corners. After calling the eight Creat*Line methods, it
 * describes itself in a LabObjectOptics record: a unique display name, position limits taken from
 * the scene's desktop bounds, integer data, corner positions, line endpoint positions and a
 * two-entry menu. It then appends that record to the shared Lab3D.labObjs list. The order matters:
 * corners are placed before recentring, the line arrays must exist before their positions are
 * read, and registration comes last.
 */
using UnityEngine;
using UnityEngine.Networking;

public partial class _AnHe_S : MonoBehaviour
{
    private void Awake()
    {
        #region RunningLanuage
        // Children are matched by name prefix, so "Lift" could also match "Lift_EMP_R" or
        // "Lift_EMP_C", and "Top" could match "Top_EMP_R". Which child comes back depends on the
        // search order of Lab3D.GetChildGameObjectStartsWith.
        Lift = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Lift");
        Right = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Right");
        Hou = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Hou");
        Qian = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Qian");
        Top = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Top");
        Down = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Down");
        ForSelect = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ForSelect");
        CubLine_0 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_0");
        CubLine_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_1");
        CubLine_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_2");
        CubLine_3 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_3");
        CubLine_4 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_4");
        CubLine_5 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_5");
        CubLine_6 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_6");
        CubLine_7 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine_7");
        Top_EMP_R = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Top_EMP_R");
        Down_EMP_R = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Down_EMP_R");
        Lift_EMP_R = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Lift_EMP_R");
        Right_EMP_R = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Right_EMP_R");
        Top_EMP_C = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Top_EMP_C");
        Down_EMP_C = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Down_EMP_C");
        Lift_EMP_C = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Lift_EMP_C");
        Right_EMP_C = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Right_EMP_C");
        // GameObject.Find returns only an active object with this exact name. EmptyGam is
        // dereferenced by every reparenting step below, so the scene must contain it.
        EmptyGam = GameObject.Find("EmptyGam");
        // The corners span x -0.2..+0.2, y 0..0.4 and z -0.2..+0.2 around the current position.
        // Until the recentring below, the object's pivot sits at the bottom centre of the box.
        CubLine_0.transform.position = new Vector3(-0.2f, 0.4f, -0.2f) + this.gameObject.transform.position;
        CubLine_1.transform.position = new Vector3(-0.2f, 0.4f, +0.2f) + this.gameObject.transform.position;
        CubLine_2.transform.position = new Vector3(-0.2f, 0.0f, -0.2f) + this.gameObject.transform.position;
        CubLine_3.transform.position = new Vector3(-0.2f, 0.0f, +0.2f) + this.gameObject.transform.position;
        CubLine_4.transform.position = new Vector3(+0.2f, 0.0f, -0.2f) + this.gameObject.transform.position;
        CubLine_5.transform.position = new Vector3(+0.2f, 0.0f, +0.2f) + this.gameObject.transform.position;
        CubLine_6.transform.position = new Vector3(+0.2f, 0.4f, -0.2f) + this.gameObject.transform.position;
        CubLine_7.transform.position = new Vector3(+0.2f, 0.4f, +0.2f) + this.gameObject.transform.position;
        // This is a post-increment: the name uses the current counter, then the counter advances.
        // A counter of 5 gives "_AnHe_S5" and leaves it at 6.
        this.gameObject.name = "_AnHe_S" + Lab3D.ObjNameNO++;
        ParentObj = this.gameObject;
        ParentObj.name = gameObject.name;
        // Prefixing the unique object name keeps corner names distinct when several of these
        // objects exist at once.
        CubLine_0.name = gameObject.name + "CubLine_0";
        CubLine_1.name = gameObject.name + "CubLine_1";
        CubLine_2.name = gameObject.name + "CubLine_2";
        CubLine_3.name = gameObject.name + "CubLine_3";
        CubLine_4.name = gameObject.name + "CubLine_4";
        CubLine_5.name = gameObject.name + "CubLine_5";
        CubLine_6.name = gameObject.name + "CubLine_6";
        CubLine_7.name = gameObject.name + "CubLine_7";
        // Parking the parts under EmptyGam detaches them, so moving this object at the recentring
        // step does not drag them along. SetParent keeps world positions by default.
        Lift.transform.SetParent(EmptyGam.transform);
        Right.transform.SetParent(EmptyGam.transform);
        Hou.transform.SetParent(EmptyGam.transform);
        Qian.transform.SetParent(EmptyGam.transform);
        Top.transform.SetParent(EmptyGam.transform);
        Down.transform.SetParent(EmptyGam.transform);
        CubLine_0.transform.SetParent(EmptyGam.transform);
        CubLine_1.transform.SetParent(EmptyGam.transform);
        CubLine_2.transform.SetParent(EmptyGam.transform);
        CubLine_3.transform.SetParent(EmptyGam.transform);
        CubLine_4.transform.SetParent(EmptyGam.transform);
        CubLine_5.transform.SetParent(EmptyGam.transform);
        CubLine_6.transform.SetParent(EmptyGam.transform);
        CubLine_7.transform.SetParent(EmptyGam.transform);
        ForSelect.transform.SetParent(EmptyGam.transform);
        // The centre is the average of opposite corners. x averages corners 0 and 6 (p.x), y
        // averages corners 0 and 2 (p.y+0.2), and z averages corners 0 and 1 (p.z). Starting at
        // p=(1,0,3), the object moves to (1,0.2,3).
        this.gameObject.transform.position = new Vector3((CubLine_0.transform.position.x + CubLine_6.transform.position.x) / 2,
                                            (CubLine_0.transform.position.y + CubLine_2.transform.position.y) / 2,
                                            (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
        // Reattaching keeps world positions, so the corners stay where they were placed and their
        // local positions become offsets from the centre. For an unrotated, unscaled object,
        // CubLine_0 ends at local (-0.2,0.2,-0.2).
        Lift.transform.SetParent(this.gameObject.transform);
        Right.transform.SetParent(this.gameObject.transform);
        Hou.transform.SetParent(this.gameObject.transform);
        Qian.transform.SetParent(this.gameObject.transform);
        Top.transform.SetParent(this.gameObject.transform);
        Down.transform.SetParent(this.gameObject.transform);
        CubLine_0.transform.SetParent(this.gameObject.transform);
        CubLine_1.transform.SetParent(this.gameObject.transform);
        CubLine_2.transform.SetParent(this.gameObject.transform);
        CubLine_3.transform.SetParent(this.gameObject.transform);
        CubLine_4.transform.SetParent(this.gameObject.transform);
        CubLine_5.transform.SetParent(this.gameObject.transform);
        CubLine_6.transform.SetParent(this.gameObject.transform);
        CubLine_7.transform.SetParent(this.gameObject.transform);
        ForSelect.transform.SetParent(this.gameObject.transform);
        // The six faces and ForSelect are snapped onto the new centre, while the corners keep
        // their offsets.
        Lift.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        Right.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        Hou.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        Qian.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        Top.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        Down.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        ForSelect.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        #endregion
        // These calls must run before the record is filled. That block reads elements 0 to 4 of
        // each line array and of its Star or End companion, and a shorter array would throw there.
        CreatTopLine_R();
        CreatDownLine_R();
        CreatLiftLine_R();
        CreatRightLine_R();
        CreatTopLine_C();
        CreatDownLine_C();
        CreatLiftLine_C();
        CreatRightLine_C();
        labObj = new LabObjectOptics();
        labObj.gmeObj = this.gameObject;
        labObj.name = gameObject.name;
        // The display name starts from the already incremented counter, so it is one above the
        // suffix in the object name. A counter of 5 before the rename gives "_AnHe_S5" and
        // "LabObjectOptics6".
        int a = 0;
        labObj.showName = "LabObjectOptics" + (Lab3D.ObjNameNO + a);
        // On a clash, a is bumped and i is reset to -1, so after the loop increment the scan
        // restarts at index 0. The loop only ends after a full pass with no match. If
        // "LabObjectOptics6" and "LabObjectOptics7" exist, the result is "LabObjectOptics8".
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            // This is a reference comparison. The record is only added to the list at the end of
            // Awake.
            if (Lab3D.labObjs[i] == labObj)
            {
                continue;
            }
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                a++;
                labObj.showName = "LabObjectOptics" + (Lab3D.ObjNameNO + a);
                i = -1;
            }
        }
        labObj.parentName = string.Empty;
        labObj.prefabName = "/Pfb/Lab03D/LabObjects/Optics/Optics_BaseObj.lab3d";
        labObj.type = "LabObjectOptics";
        labObj.iSelectOrder = 2;
        // These values are captured after recentring, so the stored starting state is the box
        // centre, not the spawn point.
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        #region Base
        // The choice depends only on the main camera's projection. An orthographic camera gives
        // limit type 0 and sets Is3D, and a perspective camera gives type 2 and sets Is2D.
        // Camera.main must exist here.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is2D = true;
        }
        // The box is inset from the desktop bounds by 1 on x, 1.25 on z, 2 at the bottom and 1 at
        // the top. With desktopMin (0,0,0) and desktopMax (10,5,8), the limits are (1,2,1.25) to
        // (9,4,6.75).
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        // Type 1 with equal minimum and maximum angles of zero describes a rotation range of a
        // single value on every axis.
        labObj.limitEXType = 1;
        labObj.limitEYType = 1;
        labObj.limitEZType = 1;
        labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
        labObj.limitMaxEulerAngles = new Vector3(0f, 0f, 0f);
        #endregion
        #region Completing_labCubeW
        // Eight integers are appended in a fixed order: Top, Down, Lift, Right for the _R set,
        // then the same for _C. Readers of intDates depend on this index order.
        labObj.intDates.Add(Top_R);
        labObj.intDates.Add(Down_R);
        labObj.intDates.Add(Lift_R);
        labObj.intDates.Add(Right_R);
        labObj.intDates.Add(Top_C);
        labObj.intDates.Add(Down_C);
        labObj.intDates.Add(Lift_C);
        labObj.intDates.Add(Right_C);
        // Corner world positions are stored in index order 0 to 7. They equal the positions set at
        // the start, because the reparenting kept world positions.
        labObj.vector3Dates.Add(CubLine_0.transform.position);
        labObj.vector3Dates.Add(CubLine_1.transform.position);
        labObj.vector3Dates.Add(CubLine_2.transform.position);
        labObj.vector3Dates.Add(CubLine_3.transform.position);
        labObj.vector3Dates.Add(CubLine_4.transform.position);
        labObj.vector3Dates.Add(CubLine_5.transform.position);
        labObj.vector3Dates.Add(CubLine_6.transform.position);
        labObj.vector3Dates.Add(CubLine_7.transform.position);
        // This fills 80 entries in eight groups of ten: Top, Down, Lift and Right for _R, then the
        // same for _C. Each line stores its start and then its partner, so the index is group*10 +
        // line*2, plus 1 for the partner. RightLine_R[2] lands at 34 and its Star at 35.
        labObj.optVector3Dates.Add(TopLine_R[0].transform.position);
        labObj.optVector3Dates.Add(TopLine_R_Star[0].transform.position);
        labObj.optVector3Dates.Add(TopLine_R[1].transform.position);
        labObj.optVector3Dates.Add(TopLine_R_Star[1].transform.position);
        labObj.optVector3Dates.Add(TopLine_R[2].transform.position);
        labObj.optVector3Dates.Add(TopLine_R_Star[2].transform.position);
        labObj.optVector3Dates.Add(TopLine_R[3].transform.position);
        labObj.optVector3Dates.Add(TopLine_R_Star[3].transform.position);
        labObj.optVector3Dates.Add(TopLine_R[4].transform.position);
        labObj.optVector3Dates.Add(TopLine_R_Star[4].transform.position);
        labObj.optVector3Dates.Add(DownLine_R[0].transform.position);
        labObj.optVector3Dates.Add(DownLine_R_Star[0].transform.position);
        labObj.optVector3Dates.Add(DownLine_R[1].transform.position);
        labObj.optVector3Dates.Add(DownLine_R_Star[1].transform.position);
        labObj.optVector3Dates.Add(DownLine_R[2].transform.position);
        labObj.optVector3Dates.Add(DownLine_R_Star[2].transform.position);
        labObj.optVector3Dates.Add(DownLine_R[3].transform.position);
        labObj.optVector3Dates.Add(DownLine_R_Star[3].transform.position);
        labObj.optVector3Dates.Add(DownLine_R[4].transform.position);
        labObj.optVector3Dates.Add(DownLine_R_Star[4].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R[0].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R_Star[0].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R[1].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R_Star[1].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R[2].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R_Star[2].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R[3].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R_Star[3].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R[4].transform.position);
        labObj.optVector3Dates.Add(LiftLine_R_Star[4].transform.position);
        labObj.optVector3Dates.Add(RightLine_R[0].transform.position);
        labObj.optVector3Dates.Add(RightLine_R_Star[0].transform.position);
        labObj.optVector3Dates.Add(RightLine_R[1].transform.position);
        labObj.optVector3Dates.Add(RightLine_R_Star[1].transform.position);
        labObj.optVector3Dates.Add(RightLine_R[2].transform.position);
        labObj.optVector3Dates.Add(RightLine_R_Star[2].transform.position);
        labObj.optVector3Dates.Add(RightLine_R[3].transform.position);
        labObj.optVector3Dates.Add(RightLine_R_Star[3].transform.position);
        labObj.optVector3Dates.Add(RightLine_R[4].transform.position);
        labObj.optVector3Dates.Add(RightLine_R_Star[4].transform.position);
        // The _C groups begin at index 40, and each line is paired with its End object instead of
        // a Star. TopLine_C[0] is at 40 and RightLine_C[4]'s End is at 79.
        labObj.optVector3Dates.Add(TopLine_C[0].transform.position);
        labObj.optVector3Dates.Add(TopLine_C_End[0].transform.position);
        labObj.optVector3Dates.Add(TopLine_C[1].transform.position);
        labObj.optVector3Dates.Add(TopLine_C_End[1].transform.position);
        labObj.optVector3Dates.Add(TopLine_C[2].transform.position);
        labObj.optVector3Dates.Add(TopLine_C_End[2].transform.position);
        labObj.optVector3Dates.Add(TopLine_C[3].transform.position);
        labObj.optVector3Dates.Add(TopLine_C_End[3].transform.position);
        labObj.optVector3Dates.Add(TopLine_C[4].transform.position);
        labObj.optVector3Dates.Add(TopLine_C_End[4].transform.position);
        labObj.optVector3Dates.Add(DownLine_C[0].transform.position);
        labObj.optVector3Dates.Add(DownLine_C_End[0].transform.position);
        labObj.optVector3Dates.Add(DownLine_C[1].transform.position);
        labObj.optVector3Dates.Add(DownLine_C_End[1].transform.position);
        labObj.optVector3Dates.Add(DownLine_C[2].transform.position);
        labObj.optVector3Dates.Add(DownLine_C_End[2].transform.position);
        labObj.optVector3Dates.Add(DownLine_C[3].transform.position);
        labObj.optVector3Dates.Add(DownLine_C_End[3].transform.position);
        labObj.optVector3Dates.Add(DownLine_C[4].transform.position);
        labObj.optVector3Dates.Add(DownLine_C_End[4].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C[0].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C_End[0].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C[1].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C_End[1].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C[2].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C_End[2].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C[3].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C_End[3].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C[4].transform.position);
        labObj.optVector3Dates.Add(LiftLine_C_End[4].transform.position);
        labObj.optVector3Dates.Add(RightLine_C[0].transform.position);
        labObj.optVector3Dates.Add(RightLine_C_End[0].transform.position);
        labObj.optVector3Dates.Add(RightLine_C[1].transform.position);
        labObj.optVector3Dates.Add(RightLine_C_End[1].transform.position);
        labObj.optVector3Dates.Add(RightLine_C[2].transform.position);
        labObj.optVector3Dates.Add(RightLine_C_End[2].transform.position);
        labObj.optVector3Dates.Add(RightLine_C[3].transform.position);
        labObj.optVector3Dates.Add(RightLine_C_End[3].transform.position);
        labObj.optVector3Dates.Add(RightLine_C[4].transform.position);
        labObj.optVector3Dates.Add(RightLine_C_End[4].transform.position);
        #endregion

        // This repeats position0 as separate scalars, again taken at the recentred box centre.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;

        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;

        // Scale axes map x to length, y to width and z to height.
        labObj.dLength0 = this.gameObject.transform.localScale.x;
        labObj.dWidth0 = this.gameObject.transform.localScale.y;
        labObj.dHeight0 = this.gameObject.transform.localScale.z;
        #region menu
        // Both menu arrays are sized to match iCount of 2, and both entries get state 2. isShowing
        // starts false, so the menu begins hidden.
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "Move";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "Setting";
        labObj.labMenu.iMenuState[1] = 2;
        // This names the dialog that the Setting entry is associated with.
        labObj.settingDialogName = "SetBaseProp";
        #endregion
        #region AddLabObject
        // Registration is the final step, so anything reading Lab3D.labObjs sees a fully filled
        // record. The earlier name scan ran over the list without this entry.
        Lab3D.labObjs.Add(labObj);
        #endregion
    }
}
