/*
 * Applies one named parameter change to a lab object. WriteBLToObj looks the name up in a cached
 * name-to-index table, parses the new value from LabProgram.strValue_tmp, and writes it into
 * labObj. Depending on Lab3D.iPlayStation, the value is also copied into the matching *0 field
 * (with PreparObjDatasForRun called for position, rotation and velocity) or into the *_pause
 * field. Polar position and velocity inputs are first turned into Cartesian components by
 * SetPosByPolar and SetVelocityByPolar, so those copies hold the converted result. Friction and
 * material inputs call SetPhysicalMaterial, and mass goes straight to the Rigidbody.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
    /// <summary>
    /// Only the parameter name is passed in; the new value comes from LabProgram.strValue_tmp. Each
    /// case parses that value before it assigns anything, so a null or non-numeric string makes
    /// float.Parse throw and leaves labObj unchanged.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        // The lookup below is made on the part of the string that follows this prefix.
        strSubBL = "CreatVtr," + strSubBL;

        // The table is built on the first call and kept in dw for later calls. Its 23 keys are all
        // distinct, so Add never throws, and the capacity of 23 matches the key count.
        if (dw == null)
        {
            Dictionary<string, int> dicGroup6Index2 = new Dictionary<string, int>(23);// 几个关键词
            dicGroup6Index2.Add("IsAnimationEnable", 0);
            dicGroup6Index2.Add("CreatVtr", 1);
            dicGroup6Index2.Add("dMass", 2);
            dicGroup6Index2.Add("dR", 3);
            dicGroup6Index2.Add("dE", 4);
            dicGroup6Index2.Add("dTXXS", 5);
            dicGroup6Index2.Add("dJFC", 6);
            dicGroup6Index2.Add("dDFC", 7);

            dicGroup6Index2.Add("x", 8);
            dicGroup6Index2.Add("y", 9);
            dicGroup6Index2.Add("z", 10);

            dicGroup6Index2.Add("pR", 11);
            dicGroup6Index2.Add("pFYJ", 12);
            dicGroup6Index2.Add("pFWJ", 13);

            dicGroup6Index2.Add("rx", 14);
            dicGroup6Index2.Add("ry", 15);
            dicGroup6Index2.Add("rz", 16);

            dicGroup6Index2.Add("vx", 17);
            dicGroup6Index2.Add("vy", 18);
            dicGroup6Index2.Add("vz", 19);
            dicGroup6Index2.Add("vR", 20);
            dicGroup6Index2.Add("vFYJ", 21);
            dicGroup6Index2.Add("vFWJ", 22);

            dw = dicGroup6Index2;
        }

        int iGroup;
        // The default string comparer is ordinal and case-sensitive, so "dmass" is not found. A
        // name that is not found skips the switch, but the iPlayStation check at the end still
        // runs.
        if (dw.TryGetValue(strSubBL.Substring("CreatVtr,".Length), out iGroup))// TryGetValue()差不多是更高效的返回bool的ContainsKey()
        {
            switch (iGroup)
            {
                case 0: // IsAnimationEnable
                    // A value of 0.5 or more counts as on. For example "0.5" enables animation and
                    // "0.49" disables it.
                    if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                    {
                        labObj.isEnable = true;
                    }
                    else
                    {
                        labObj.isEnable = false;
                    }
                    break;
                case 1: // CreatVtr
                    // Uses the same 0.5 threshold, but here it sets visibility.
                    if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                    {
                        labObj.isVisible = true;
                    }
                    else
                    {
                        labObj.isVisible = false;
                    }
                    break;
                case 2: // dMass
                    labObj.dMass = float.Parse(LabProgram.strValue_tmp);
                    // The Rigidbody gets the new mass whatever iPlayStation is. Only state 0 also
                    // records the value as dMass0.
                    myRigidbody.mass = (float)labObj.dMass;
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dMass0 = labObj.dMass;
                    }
                    break;
                case 3: // dR
                    labObj.dR = float.Parse(LabProgram.strValue_tmp);
                    // Only objects whose name starts with "Body" are resized. The uniform scale is
                    // twice dR divided by NewtonCommon.dScale; for example, dR 3 with dScale 1.5
                    // gives a scale of 4 on each axis.
                    if (labObj.name.StartsWith("Body"))
                    {
                        gmeBody.transform.localScale = new Vector3((float)labObj.dR / (float)NewtonCommon.dScale * 2, (float)labObj.dR / (float)NewtonCommon.dScale * 2, (float)labObj.dR / (float)NewtonCommon.dScale * 2);
                    }
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dR0 = labObj.dR;
                    }
                    break;
                case 4: // dE
                    labObj.dE = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dE0 = labObj.dE;
                    }
                    break;
                case 5: // dTXXS
                    labObj.dTXXS = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dTXXS0 = labObj.dTXXS;
                    }
                    // SetPhysicalMaterial is called after the field and its *0 copy are updated,
                    // so anything it reads there already holds the new value. The dJFC and dDFC
                    // cases use the same order.
                    SetPhysicalMaterial();
                    break;
                case 6: // dJFC
                    labObj.dJFC = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dJFC0 = labObj.dJFC;
                    }
                    SetPhysicalMaterial();
                    break;
                case 7: // dDFC
                    labObj.dDFC = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dDFC0 = labObj.dDFC;
                    }
                    SetPhysicalMaterial();
                    break;
                case 8: // x
                    // In state 0 the value becomes x0 and PreparObjDatasForRun is called. In state
                    // 2 it is kept as x_pause. In any other state only x changes. The polar fields
                    // pR, pFYJ and pFWJ are not recomputed, so they can stop matching x. The y and
                    // z cases follow the same pattern.
                    labObj.x = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.x0 = labObj.x;
                        PreparObjDatasForRun();
                    }
                    else if (Lab3D.iPlayStation == 2)
                    {
                        labObj.x_pause = labObj.x;
                    }
                    break;
                case 9: // y
                    labObj.y = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.y0 = labObj.y;
                        PreparObjDatasForRun();
                    }
                    else if (Lab3D.iPlayStation == 2)
                    {
                        labObj.y_pause = labObj.y;
                    }
                    break;
                case 10: // z
                    labObj.z = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.z0 = labObj.z;
                        PreparObjDatasForRun();
                    }
                    else if (Lab3D.iPlayStation == 2)
                    {
                        labObj.z_pause = labObj.z;
                    }
                    break;
                case 11: // pR
                    labObj.pR = float.Parse(LabProgram.strValue_tmp);
                    // x, y and z are recomputed from all three polar fields before the copies are
                    // taken. That way x0..z0, or the *_pause copies, hold the Cartesian result of
                    // the new radius. In state 0 only pR0 among the polar initial values changes
                    // here.
                    SetPosByPolar();
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.pR0 = labObj.pR;
                        labObj.x0 = labObj.x;
                        labObj.y0 = labObj.y;
                        labObj.z0 = labObj.z;
                        PreparObjDatasForRun();
                    }
                    else if (Lab3D.iPlayStation == 2)
                    {
                        labObj.x_pause = labObj.x;
                        labObj.y_pause = labObj.y;
                        labObj.z_pause = labObj.z;
                    }
                    break;
                case 12: // pFYJ
                    labObj.pFYJ = float.Parse(LabProgram.strValue_tmp);
                    // Uses the same order as pR: convert first, then copy the Cartesian result.
                    // Only pFYJ0 among the polar initial values is updated.
                    SetPosByPolar();
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.pFYJ0 = labObj.pFYJ;
                        labObj.x0 = labObj.x;
                        labObj.y0 = labObj.y;
                        labObj.z0 = labObj.z;
                        PreparObjDatasForRun();
                    }
                    else if (Lab3D.iPlayStation == 2)
                    {
                        labObj.x_pause = labObj.x;
                        labObj.y_pause = labObj.y;
                        labObj.z_pause = labObj.z;
                    }
                    break;
                case 13: // pFWJ
                    labObj.pFWJ = float.Parse(LabProgram.strValue_tmp);
                    // Uses the same order as pR, and here only pFWJ0 among the polar initial
                    // values is updated.
                    SetPosByPolar();
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.pFWJ0 = labObj.pFWJ;
                        labObj.x0 = labObj.x;
                        labObj.y0 = labObj.y;
                        labObj.z0 = labObj.z;
                        PreparObjDatasForRun();
                    }
                    else if (Lab3D.iPlayStation == 2)
                    {
                        labObj.x_pause = labObj.x;
                        labObj.y_pause = labObj.y;
                        labObj.z_pause = labObj.z;
                    }
                    break;
                case 14: // rx
                    // Rotation components have no polar form. Each one is copied directly to rx0
                    // or rx_pause, the same way ry and rz are.
                    labObj.rx = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.rx0 = labObj.rx;
                        PreparObjDatasForRun();
                    }
                    else if (Lab3D.iPlayStation == 2)
                    {
                        labObj.rx_pause = labObj.rx;
                    }
                    break;
                case 15: // ry
                    labObj.ry = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.ry0 = labObj.ry;
                        PreparObjDatasForRun();
                    }
                    else if (Lab3D.iPlayStation == 2)
                    {
                        labObj.ry_pause = labObj.ry;
                    }
                    break;
                case 16: // rz
                    labObj.rz = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.rz0 = labObj.rz;
                        PreparObjDatasForRun();
                    }
                    else if (Lab3D.iPlayStation == 2)
                    {
                        labObj.rz_pause = labObj.rz;
                    }
                    break;
                case 17: // vx
                    // Setting vx, vy or vz directly leaves vR, vFYJ and vFWJ unchanged, just as
                    // the position cases do.
                    labObj.vx = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.vx0 = labObj.vx;
                        PreparObjDatasForRun();
                    }
                    else if (Lab3D.iPlayStation == 2)
                    {
                        labObj.vx_pause = labObj.vx;
                    }
                    break;
                case 18: // vy
                    labObj.vy = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.vy0 = labObj.vy;
                        PreparObjDatasForRun();
                    }
                    else if (Lab3D.iPlayStation == 2)
                    {
                        labObj.vy_pause = labObj.vy;
                    }
                    break;
                case 19: // vz
                    labObj.vz = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.vz0 = labObj.vz;
                        PreparObjDatasForRun();
                    }
                    else if (Lab3D.iPlayStation == 2)
                    {
                        labObj.vz_pause = labObj.vz;
                    }
                    break;
                case 20: // vR
                    labObj.vR = float.Parse(LabProgram.strValue_tmp);
                    // Follows the same scheme as the polar position cases, but for velocity
                    // through SetVelocityByPolar. The changed polar component gets its *0 copy,
                    // and all three Cartesian components get theirs.
                    SetVelocityByPolar();
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.vR0 = labObj.vR;
                        labObj.vx0 = labObj.vx;
                        labObj.vy0 = labObj.vy;
                        labObj.vz0 = labObj.vz;
                        PreparObjDatasForRun();
                    }
                    else if (Lab3D.iPlayStation == 2)
                    {
                        labObj.vx_pause = labObj.vx;
                        labObj.vy_pause = labObj.vy;
                        labObj.vz_pause = labObj.vz;
                    }
                    break;
                case 21: // vFYJ
                    labObj.vFYJ = float.Parse(LabProgram.strValue_tmp);
                    SetVelocityByPolar();
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.vFYJ0 = labObj.vFYJ;
                        labObj.vx0 = labObj.vx;
                        labObj.vy0 = labObj.vy;
                        labObj.vz0 = labObj.vz;
                        PreparObjDatasForRun();
                    }
                    else if (Lab3D.iPlayStation == 2)
                    {
                        labObj.vx_pause = labObj.vx;
                        labObj.vy_pause = labObj.vy;
                        labObj.vz_pause = labObj.vz;
                    }
                    break;
                case 22: // vFWJ
                    labObj.vFWJ = float.Parse(LabProgram.strValue_tmp);
                    SetVelocityByPolar();
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.vFWJ0 = labObj.vFWJ;
                        labObj.vx0 = labObj.vx;
                        labObj.vy0 = labObj.vy;
                        labObj.vz0 = labObj.vz;
                        PreparObjDatasForRun();
                    }
                    else if (Lab3D.iPlayStation == 2)
                    {
                        labObj.vx_pause = labObj.vx;
                        labObj.vy_pause = labObj.vy;
                        labObj.vz_pause = labObj.vz;
                    }
                    break;
                default:
                    break;
            }
        }

        // This flag is set whenever the state is 0, even when the name was not in the table and
        // nothing was written.
        if (Lab3D.iPlayStation == 0)
        {
            NewtonCommon.iNeedPreComputeByApplyButton = 2;
        }
    }

    // 极坐标（pR, pFYJ, pFWJ）转换为位置；90度、270度处直接取零，避免出现极小的浮点偏差
    private void SetPosByPolar()
    {
        // Angles are in degrees, with pFYJ measured up from the horizontal plane and pFWJ around
        // it. For example, pR 10, pFYJ 30 and pFWJ 0 give y 5, a horizontal length of about 8.66,
        // x about 8.66 and z 0.
        double y = labObj.pR * System.Math.Sin(labObj.pFYJ * System.Math.PI / 180);

        double dHorizontal = 0;
        // Only the exact values ±90 and ±270 are zeroed. Without this, pR 10 at pFYJ 90 would give
        // a horizontal length of about 6.1e-16, because Cos of the converted angle is not exactly
        // 0. Values such as 89.9999 or 450 still go through Cos.
        if (labObj.pFYJ != 90 && labObj.pFYJ != -90 && labObj.pFYJ != 270 && labObj.pFYJ != -270)
        {
            dHorizontal = labObj.pR * System.Math.Cos(labObj.pFYJ * System.Math.PI / 180);
        }

        double x = 0;
        // The same exact-match guard applies to the azimuth. pFWJ 90 gives x exactly 0 and leaves
        // z equal to the full horizontal length.
        if (labObj.pFWJ != 90 && labObj.pFWJ != -90 && labObj.pFWJ != 270 && labObj.pFWJ != -270)
        {
            x = dHorizontal * System.Math.Cos(labObj.pFWJ * System.Math.PI / 180);
        }
        // z has no such guard. With pFWJ 180, Sin returns about 1.2e-16 instead of 0, so z comes
        // out as that tiny fraction of the horizontal length. y behaves the same way when pFYJ is
        // 180.
        double z = dHorizontal * System.Math.Sin(labObj.pFWJ * System.Math.PI / 180);

        // Only the Cartesian fields are written. The caller decides whether to copy them into the
        // *0 or *_pause fields.
        labObj.x = x;
        labObj.y = y;
        labObj.z = z;
    }

    // 极坐标（vR, vFYJ, vFWJ）转换为速度
    private void SetVelocityByPolar()
    {
        // Uses the same formulas and guards as SetPosByPolar, applied to vR, vFYJ and vFWJ. For
        // example, vR 20, vFYJ 0 and vFWJ 90 give vy 0, a horizontal length of 20, vx exactly 0
        // because of the guard, and vz 20.
        double vy = labObj.vR * System.Math.Sin(labObj.vFYJ * System.Math.PI / 180);

        double dHorizontal = 0;
        if (labObj.vFYJ != 90 && labObj.vFYJ != -90 && labObj.vFYJ != 270 && labObj.vFYJ != -270)
        {
            dHorizontal = labObj.vR * System.Math.Cos(labObj.vFYJ * System.Math.PI / 180);
        }

        double vx = 0;
        if (labObj.vFWJ != 90 && labObj.vFWJ != -90 && labObj.vFWJ != 270 && labObj.vFWJ != -270)
        {
            vx = dHorizontal * System.Math.Cos(labObj.vFWJ * System.Math.PI / 180);
        }
        double vz = dHorizontal * System.Math.Sin(labObj.vFWJ * System.Math.PI / 180);

        // The polar velocity inputs stay as given. The caller copies vx, vy and vz into vx0..vz0
        // or the *_pause fields, depending on iPlayStation.
        labObj.vx = vx;
        labObj.vy = vy;
        labObj.vz = vz;
    }
}
