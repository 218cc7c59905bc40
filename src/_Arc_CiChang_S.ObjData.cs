/*
 * Moves property values between the lab object's data in labObj and this component's transform.
 * WriteBLToObj takes a property name, with the text value already placed in
 * LabProgram.strValue_tmp, and picks a case through a lazily built name-to-index table. It parses
 * and stores the value, then redraws, or, when Lab3D.iPlayStation is 0, also stores it as the
 * start value. PreparObjDatasForRun copies the start values back into the live fields and places
 * the transform. The two DealObjDatasInUpdate methods go the other way, reading the transform back
 * into the start fields or the live fields.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _Arc_CiChang_S : MonoBehaviour
{
    /// <summary>
    /// Applies one named property write to labObj, reading the value from the shared static
    /// LabProgram.strValue_tmp, which the caller must set beforehand.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        int num;
        // The lookup uses the prefixed name, so a table key matches only if its resolved text
        // equals the prefix plus the caller's name; a null strSubBL leaves just the prefix.
        strSubBL = strL.get(BLValueNameResTable.BLPrefix) + strSubBL;
        if (bg == null)
        {
            // Built on the first call and, being static, shared by every instance; keys come from
            // strL at that moment. Indexer initializers overwrite, so two lookups returning the
            // same text keep the later index.
            bg = new Dictionary
                <string, int>(16)
            {
                [strL.get(BLValueNameResTable.NameValueBLObj)] = 0,
                [strL.get(BLValueNameResTable.DRotDegreeBLObj)] = 1,
                [strL.get(BLValueNameResTable.YBLObj)] = 2,
                [strL.get(BLValueNameResTable.VNewtonBLObj)] = 3,
                [strL.get(BLValueNameResTable.XBLObj)] = 4,
                [strL.get(BLValueNameResTable.DForceBLObj)] = 5,
                [strL.get(BLValueNameResTable.ZBLObj)] = 6,
                [strL.get(BLValueNameResTable.DLengthBLObj)] = 7,
                [strL.get(BLValueNameResTable.DRBLObj)] = 8,
                [strL.get(BLValueNameResTable.DWidthBLObj)] = 9,
                [strL.get(BLValueNameResTable.DLRotDegreeBLObj)] = 10,
                [strL.get(BLValueNameResTable.DLHeightBLObj)] = 11,
                [strL.get(BLValueNameResTable.DRRotDegreeBLObj)] = 12,
                [strL.get(BLValueNameResTable.DRHeightBLObj)] = 13,
                [strL.get(BLValueNameResTable.VisibleBLObj)] = 14,
                [strL.get(BLValueNameResTable.RYBLObj)] = 15
            };
        }
        // A name not in the table falls through silently: nothing is parsed, stored or redrawn.
        if (bg.TryGetValue(strSubBL, out num))
        {
            switch (num)
            {
                case 0:
                    // float.Parse follows the current culture and throws on non-numeric text; "1"
                    // or "0.5" enable, "0.49" disables.
                    if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                        labObj.isEnable = true;
                    else labObj.isEnable = false;
                    break;
                case 1:
                    if (float.Parse(LabProgram.strValue_tmp) >= 0.5f) labObj.isVisible = true; else labObj.isVisible = false;
                    break;
                case 2:
                    // Rebuilds the vector so only x takes the new value while y and z keep their
                    // current values.
                    labObj.dNewtonVector[0] = new Vector3(
                        float.Parse(LabProgram.strValue_tmp),
                        labObj.dNewtonVector[0].y,
                        labObj.dNewtonVector[0].z);
                    // Without this copy, a later PreparObjDatasForRun would restore the old
                    // dNewtonVector0 and undo the edit.
                    if (Lab3D.iPlayStation == 0)
                        labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                    ReFreshArrow();
                    break;
                case 3:
                    labObj.dNewtonVector[0] = new Vector3(
                        labObj.dNewtonVector[0].x,
                        float.Parse(LabProgram.strValue_tmp),
                        labObj.dNewtonVector[0].z);
                    if (Lab3D.iPlayStation == 0)
                        labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                    ReFreshArrow();
                    break;
                case 4:
                    labObj.dNewtonVector[0] = new Vector3(
                        labObj.dNewtonVector[0].x,
                        labObj.dNewtonVector[0].y,
                        float.Parse(LabProgram.strValue_tmp));
                    if (Lab3D.iPlayStation == 0)
                        labObj.dNewtonVector0[0] = labObj.dNewtonVector[0];
                    ReFreshArrow();
                    break;
                case 5:
                    // Example: with iPlayStation 0 and value "3", x and x0 become 3, and
                    // PreparObjDatasForRun moves the transform to x = 3 / NewtonCommon.dScale.
                    labObj.x = float.Parse(LabProgram.strValue_tmp);
                    // For a nonzero iPlayStation only the live value changes; the start value x0
                    // keeps what it had.
                    if (Lab3D.iPlayStation != 0) Refresh();
                    else { labObj.x0 = labObj.x; PreparObjDatasForRun(); }
                    break;
                case 6:
                    labObj.y = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation != 0) Refresh();
                    else { labObj.y0 = labObj.y; PreparObjDatasForRun(); }
                    break;
                case 7:
                    labObj.z = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation != 0) Refresh();
                    else { labObj.z0 = labObj.z; PreparObjDatasForRun(); }
                    break;
                case 8:
                    labObj.rx = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation != 0) Refresh();
                    else { labObj.rx0 = labObj.rx; PreparObjDatasForRun(); }
                    break;
                case 9:
                    labObj.ry = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation != 0) Refresh();
                    else { labObj.ry0 = labObj.ry; PreparObjDatasForRun(); }
                    break;
                case 10:
                    labObj.rz = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation != 0) Refresh();
                    else { labObj.rz0 = labObj.rz; PreparObjDatasForRun(); }
                    break;
                case 11:
                    labObj.dLength = float.Parse(LabProgram.strValue_tmp);
                    // Clamping happens before the copy into dLength0, so a negative input stores 0
                    // as both live and start length.
                    if (labObj.dLength < 0) labObj.dLength = 0;
                    // The size change also redraws the shape and the arrows, unlike the position
                    // cases.
                    if (Lab3D.iPlayStation == 0) { labObj.dLength0 = labObj.dLength; PreparObjDatasForRun(); }
                    Refresh(); ReFreshArrow();
                    break;
                case 12:
                    labObj.dR = float.Parse(LabProgram.strValue_tmp);
                    if (labObj.dR < 0) labObj.dR = 0;
                    if (Lab3D.iPlayStation == 0) { labObj.dR0 = labObj.dR; PreparObjDatasForRun(); }
                    Refresh(); ReFreshArrow();
                    break;
                case 13:
                    labObj.dWidth = float.Parse(LabProgram.strValue_tmp);
                    if (labObj.dWidth < 0) labObj.dWidth = 0;
                    if (Lab3D.iPlayStation == 0) { labObj.dWidth0 = labObj.dWidth; PreparObjDatasForRun(); }
                    Refresh(); ReFreshArrow();
                    break;
                case 14:
                    labObj.dLeftDeg = float.Parse(LabProgram.strValue_tmp);
                    if (labObj.dLeftDeg < 0) labObj.dLeftDeg = 0;
                    // Keeps the angle in 0 to 180: "200" becomes 180, "-10" becomes 0.
                    if (labObj.dLeftDeg > 180) labObj.dLeftDeg = 180;
                    if (Lab3D.iPlayStation == 0) { labObj.dLeftDeg0 = labObj.dLeftDeg; PreparObjDatasForRun(); }
                    Refresh(); ReFreshArrow();
                    break;
                case 15:
                    labObj.dRightDeg = float.Parse(LabProgram.strValue_tmp);
                    if (labObj.dRightDeg < 0) labObj.dRightDeg = 0;
                    // Same 0 to 180 clamp as the left angle, applied before the start copy.
                    if (labObj.dRightDeg > 180) labObj.dRightDeg = 180;
                    if (Lab3D.iPlayStation == 0) { labObj.dRightDeg0 = labObj.dRightDeg; PreparObjDatasForRun(); }
                    Refresh(); ReFreshArrow();
                    break;
            }
        }
    }

    /// <summary>
    /// Overwrites each live field with its start counterpart, so any live value not yet copied to a
    /// start field is lost. It then places the transform from those values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PreparObjDatasForRun()
    {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dLength = labObj.dLength0;
        labObj.dR = labObj.dR0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dLeftDeg = labObj.dLeftDeg0;
        labObj.dRightDeg = labObj.dRightDeg0;
        // Only element 0 of the force arrays is restored.
        labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
        // Dividing by NewtonCommon.dScale is the inverse of the multiplication in the
        // DealObjDatasInUpdate methods, so a position read back and then restored lands in the
        // same place.
        base.transform.position
            = (new Vector3(
            (float)(labObj.x / NewtonCommon.dScale),
            (float)(labObj.y / NewtonCommon.dScale),
            (float)(labObj.z / NewtonCommon.dScale)));
        // Rotation values are used as degrees without scaling.
        base.transform.eulerAngles
            = (new Vector3(
                (float)labObj.rx,
                (float)labObj.ry,
                (float)labObj.rz));
    }

    /// <summary>
    /// Captures the current transform as the start position and rotation; size, angle and force
    /// fields are left unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_Stop()
    {
        labObj.x0 = base.transform.position.x * NewtonCommon.dScale;
        labObj.y0 = base.transform.position.y * NewtonCommon.dScale;
        labObj.z0 = base.transform.position.z * NewtonCommon.dScale;
        // Unity returns eulerAngles in the 0 to 360 range, so a rotation set as -90 is stored back
        // as 270.
        labObj.rx0 = base.gameObject.transform.eulerAngles.x;
        labObj.ry0 = base.gameObject.transform.eulerAngles.y;
        labObj.rz0 = base.gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Same read-back as the start-value capture but into the live fields, leaving the start values
    /// intact for a later PreparObjDatasForRun.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x = base.transform.position.x * NewtonCommon.dScale;
        labObj.y = base.transform.position.y * NewtonCommon.dScale;
        labObj.z = base.transform.position.z * NewtonCommon.dScale;
        labObj.rx = base.gameObject.transform.eulerAngles.x;
        labObj.ry = base.gameObject.transform.eulerAngles.y;
        labObj.rz = base.gameObject.transform.eulerAngles.z;
    }
    /// <summary>
    /// Maps each resolved property name to the case index used in WriteBLToObj; null until the
    /// first call fills it.
    /// </summary>
    private static Dictionary<string, int> bg;
}
