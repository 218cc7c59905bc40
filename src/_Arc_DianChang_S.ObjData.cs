/*
 * Applies edits named by a key string to labObj and keeps that record in step with this
 * GameObject's transform. WriteBLToObj maps the key to a case number through the shared bj table,
 * parses the new value from LabProgram.strValue_tmp and writes it to the live field. When
 * Lab3D.iPlayStation is 0 it also writes the matching baseline field (the name ending in 0) and
 * calls PreparObjDatasForRun, which copies every baseline back into the live fields and places the
 * transform. DealObjDatasInUpdate_RuningAndPause copies the transform into the live fields, and
 * DealObjDatasInUpdate_Stop copies it into the baselines. Positions are stored multiplied by
 * NewtonCommon.dScale and are divided by it when the transform is placed.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _Arc_DianChang_S : MonoBehaviour
{
    /// <summary>
    /// Callers pass only the tail of the key, because a fixed prefix from Res.garraNix_WL_JalveNia
    /// is added before the lookup. A key not in bj changes nothing. Every handled case calls
    /// float.Parse on LabProgram.strValue_tmp, which throws on a null or non-numeric value and
    /// reads the number by the current culture.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        strSubBL = Res.garraNix_WL_JalveNia("Bs_Pre_Edit") + strSubBL;
        if (strSubBL == null) return;
        // The table is built once and shared by all instances through the static field. bj is set
        // only after all sixteen Adds succeed, so if two keys resolve to the same string, Add
        // throws and the table is rebuilt on the next call.
        if (bj == null)
        {
            Dictionary<string, int> dict = new Dictionary<string, int>(16);
            dict.Add(Res.garraNix_WL_JalveNia("Bs_Bright"), 0);
            dict.Add(Res.garraNix_WL_JalveNia("Bs_Dir_Value"), 1);
            dict.Add(Res.garraNix_WL_JalveNia("Bs_NewtonVector_x"), 2);
            dict.Add(Res.garraNix_WL_JalveNia("Bs_NewtonVector_x_Dir"), 3);
            dict.Add(Res.garraNix_WL_JalveNia("Bs_NewtonVector_x_Z_Value"), 4);
            dict.Add(Res.garraNix_WL_JalveNia("Bs_X_Value"), 5);
            dict.Add(Res.garraNix_WL_JalveNia("Bs_Y_Value"), 6);
            dict.Add(Res.garraNix_WL_JalveNia("Bs_Z_Value"), 7);
            dict.Add(Res.garraNix_WL_JalveNia("Bs_Dir_X_Value"), 8);
            dict.Add(Res.garraNix_WL_JalveNia("Bs_Dir_Y_Value"), 9);
            dict.Add(Res.garraNix_WL_JalveNia("Bs_Dir_Z_Value"), 10);
            dict.Add(Res.garraNix_WL_JalveNia("Bs_Length"), 11);
            dict.Add(Res.garraNix_WL_JalveNia("Bs_R_Value"), 12);
            dict.Add(Res.garraNix_WL_JalveNia("Bs_Width"), 13);
            dict.Add(Res.garraNix_WL_JalveNia("Bs_LeftD_Value"), 14);
            dict.Add(Res.garraNix_WL_JalveNia("Bs_RightD_Value"), 15);
            bj = dict;
        }
        if (bj.TryGetValue(strSubBL, out int i))
            switch (i)
            {
                case 0:
                    // Values of 0.5 or more set the flag: "0.5" gives true and "0.49" gives false.
                    if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                    {
                        labObj.isEnable = true;
                    }
                    else
                    {
                        labObj.isEnable = false;
                    }
                    break;
                case 1:
                    if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                    {
                        labObj.isVisible = true;
                    }
                    else
                    {
                        labObj.isVisible = false;
                    }
                    break;
                // Vector3 is a struct, so the element is rebuilt with one component replaced;
                // cases 2, 3 and 4 replace x, y and z. With iPlayStation 0 the baseline element is
                // updated too, otherwise the next PreparObjDatasForRun would bring back the old
                // vector.
                case 2: labObj.dNewtonVector[0] = new Vector3(float.Parse(LabProgram.strValue_tmp), labObj.dNewtonVector[0].y, labObj.dNewtonVector[0].z);
                    if (Lab3D.iPlayStation == 0) labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                    ReFreshArrow();
                    break;
                case 3: labObj.dNewtonVector[0] = new Vector3(labObj.dNewtonVector[0].x, float.Parse(LabProgram.strValue_tmp), labObj.dNewtonVector[0].z);
                    if (Lab3D.iPlayStation == 0) labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                    ReFreshArrow();
                    break;
                case 4: labObj.dNewtonVector[0] = new Vector3(labObj.dNewtonVector[0].x, labObj.dNewtonVector[0].y, float.Parse(LabProgram.strValue_tmp));
                    if (Lab3D.iPlayStation == 0) labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                    ReFreshArrow();
                    break;
                case 5: labObj.x = float.Parse(LabProgram.strValue_tmp);
                    // With iPlayStation 0 the edit goes into the baseline and PreparObjDatasForRun
                    // moves the transform at once. In any other state only the live value changes
                    // and Refresh is called, while the baseline keeps its old value.
                    if (Lab3D.iPlayStation == 0) { labObj.x0 = labObj.x; PreparObjDatasForRun(); }
                    else Refresh();
                    break;
                case 6: labObj.y = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0) { labObj.y0 = labObj.y; PreparObjDatasForRun(); }
                    else Refresh();
                    break;
                case 7: labObj.z = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0) { labObj.z0 = labObj.z; PreparObjDatasForRun(); }
                    else Refresh();
                    break;
                case 8: labObj.rx = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0) { labObj.rx0 = labObj.rx; PreparObjDatasForRun(); }
                    else Refresh();
                    break;
                case 9: labObj.ry = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0) { labObj.ry0 = labObj.ry; PreparObjDatasForRun(); }
                    else Refresh();
                    break;
                case 10: labObj.rz = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0) { labObj.rz0 = labObj.rz; PreparObjDatasForRun(); }
                    else Refresh();
                    break;
                case 11: labObj.dLength = float.Parse(LabProgram.strValue_tmp);
                    // Negative sizes clamp to zero, so -3 becomes 0. Unlike cases 5 to 10, Refresh
                    // and ReFreshArrow run whatever the play state.
                    if (labObj.dLength < 0f) labObj.dLength = 0f;
                    if (Lab3D.iPlayStation == 0) { labObj.dLength0 = labObj.dLength; PreparObjDatasForRun(); }
                    Refresh(); ReFreshArrow();
                    break;
                case 12: labObj.dR = float.Parse(LabProgram.strValue_tmp);
                    if (labObj.dR < 0f) labObj.dR = 0f;
                    if (Lab3D.iPlayStation == 0) { labObj.dR0 = labObj.dR; PreparObjDatasForRun(); }
                    Refresh(); ReFreshArrow();
                    break;
                case 13: labObj.dWidth = float.Parse(LabProgram.strValue_tmp);
                    if (labObj.dWidth < 0f) labObj.dWidth = 0f;
                    if (Lab3D.iPlayStation == 0) { labObj.dWidth0 = labObj.dWidth; PreparObjDatasForRun(); }
                    Refresh(); ReFreshArrow();
                    break;
                case 14: labObj.dLeftDeg = float.Parse(LabProgram.strValue_tmp);
                    if (labObj.dLeftDeg < 0f) labObj.dLeftDeg = 0f;
                    // Angles clamp to the range 0 to 180: -10 becomes 0 and 200 becomes 180.
                    if (labObj.dLeftDeg > 180f) labObj.dLeftDeg = 180f;
                    if (Lab3D.iPlayStation == 0) { labObj.dLeftDeg0 = labObj.dLeftDeg; PreparObjDatasForRun(); }
                    Refresh(); ReFreshArrow();
                    break;
                case 15: labObj.dRightDeg = float.Parse(LabProgram.strValue_tmp);
                    if (labObj.dRightDeg < 0f) labObj.dRightDeg = 0f;
                    if (labObj.dRightDeg > 180f) labObj.dRightDeg = 180f;
                    if (Lab3D.iPlayStation == 0) { labObj.dRightDeg0 = labObj.dRightDeg; PreparObjDatasForRun(); }
                    Refresh(); ReFreshArrow();
                    break;
            }
    }

    /// <summary>
    /// 根据传递来的实验菜单修改值，将原数据保存到新数据，
    /// 根据新数据赋值给实验项目物体
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PreparObjDatasForRun()
    {
        // Every live field is restored from its baseline, so any value changed while running is
        // discarded. dHeight is restored here even though WriteBLToObj has no case that edits it.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        //物体的碰撞检测大小
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dLength = labObj.dLength0;

        labObj.dR = labObj.dR0;
        labObj.dWidth = labObj.dWidth0;

        labObj.dLeftDeg = labObj.dLeftDeg0;
        labObj.dRightDeg = labObj.dRightDeg0;

        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];

        // The transform uses scene units: with x0 = 10 and dScale = 10 the object sits at x = 1.
        // Rotations are applied in degrees without scaling.
        this.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale),
                (float)(labObj.y / NewtonCommon.dScale),
                (float)(labObj.z / NewtonCommon.dScale));

        this.transform.eulerAngles = new Vector3((float)labObj.rx,
            (float)labObj.ry, (float)labObj.rz);
    }


    /// <summary>
    /// 修改程序中实验项目的临时值
    /// 在update函数中调用，若存在改变，则需修改
    /// 这些临时值可以根据实验需求进行添加，在之后的程序中调用使用
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        // This reverses the scaling in PreparObjDatasForRun, so a position.x of 1 with dScale 10
        // gives x = 10. Only position and rotation are read back; sizes and angles keep their
        // values.
        labObj.z = this.transform.position.z * NewtonCommon.dScale;
        labObj.y = this.transform.position.y * NewtonCommon.dScale;
        labObj.x = this.transform.position.x * NewtonCommon.dScale;

        // Unity returns eulerAngles in the range 0 to 360, so an rx set to -30 reads back as 330.
        labObj.rx = this.transform.eulerAngles.x;
        labObj.ry = this.transform.eulerAngles.y;
        labObj.rz = this.transform.eulerAngles.z;
    }


    /// <summary>
    /// 修改程序中实验项目的临时值
    /// 在update函数中调用，若存在改变，则需修改
    /// 这些临时值可以根据实验需求进行添加，在之后的程序中调用使用
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_Stop()
    {
        // The baselines are written here instead of the live fields, so the transform as it stands
        // becomes what the next PreparObjDatasForRun restores.
        labObj.x0 = this.transform.position.x * NewtonCommon.dScale;
        labObj.y0 = this.transform.position.y * NewtonCommon.dScale;
        labObj.z0 = this.transform.position.z * NewtonCommon.dScale;

        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
    }
    /// <summary>
    /// This is the key-to-case table for WriteBLToObj. It stays null until the first call, then is
    /// kept and shared by every instance.
    /// </summary>
    private static Dictionary<string, int> bj;
}
