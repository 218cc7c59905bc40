/*
 * Keeps a rope object's data in step with the objects it is attached to, once per update. For
 * iType 1 the rope starts at this object's own transform and runs to labObjOther1. For iType 2 the
 * rope spans labObjOther1 and labObjOther2, and the transform is moved to follow them. In both
 * modes up to two labObjHuaLun objects are inserted as intermediate points, and the rope length is
 * the sum of straight segments along that path, written to dNewtonDatas0[0] and copied to
 * dNewtonDatas[0]. References to destroyed objects are cleared, their strDates slots are blanked,
 * and isNeedRefresh is raised when those slots differ from the values saved on the previous call.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Valve.VR;

public partial class _ShengZi_S : MonoBehaviour
{
    /// <summary>
    /// 获得参数后计算部分
    /// </summary>
    public void DealObjDatasInUpdate_Stop()//计算
    {
        // Mode 1 uses strDates slots 0 to 2 for labObjOther1, labObjHuaLun1 and labObjHuaLun2.
        // Mode 2 shifts the pulleys to slots 2 and 3 to make room for labObjOther2. Any other
        // iType leaves every field untouched.
        if (iType == 1)
        {
            //依附物体已被删除时，清除引用
            if (labObjOther1 != null)
            {
                // A destroyed Unity object compares equal to null, so a null gmeObj means the
                // attached object is gone. The reference is dropped here, before any coordinates
                // are read from it below.
                if (labObjOther1.gmeObj == null)
                {
                    labObjOther1 = null;
                    labObj.strDates[0] = "";
                }
            }
            else
            {
                // With no reference at all, the slot is blanked on every call, so a stale name
                // cannot remain once the reference is null.
                labObj.strDates[0] = "";
            }

            if (labObjHuaLun1 != null)
            {
                if (labObjHuaLun1.gmeObj == null)
                {
                    labObjHuaLun1 = null;
                    labObj.strDates[1] = "";
                }
            }
            else
            {
                labObj.strDates[1] = "";
            }

            if (labObjHuaLun2 != null)
            {
                if (labObjHuaLun2.gmeObj == null)
                {
                    labObjHuaLun2 = null;
                    labObj.strDates[2] = "";
                }
            }
            else
            {
                labObj.strDates[2] = "";
            }

            // Comparing against the copies saved on the previous call detects any change to slots
            // 0 to 2 since then. This method only ever sets isNeedRefresh to true and never resets
            // it.
            if (stringOld0 != labObj.strDates[0] || stringOld1 != labObj.strDates[1] || stringOld2 != labObj.strDates[2])
            {
                isNeedRefresh = true;//将缚绳依附物体改变了，则需要提醒刷新
            }
            // The copies are refreshed after the comparison, not before. Otherwise each change
            // would be compared against itself and never flagged.
            stringOld0 = labObj.strDates[0];
            stringOld1 = labObj.strDates[1];
            stringOld2 = labObj.strDates[2];

            //点坐标
            labObj.x0 = transform.position.x * NewtonCommon.dScale;
            labObj.y0 = transform.position.y * NewtonCommon.dScale;
            labObj.z0 = transform.position.z * NewtonCommon.dScale;
            // In mode 1 the point follows the transform. Position is multiplied by
            // NewtonCommon.dScale into the units used by labObj, while the Euler angles are stored
            // in degrees as Unity reports them, without scaling.
            labObj.rx0 = gameObject.transform.eulerAngles.x;
            labObj.ry0 = gameObject.transform.eulerAngles.y;
            labObj.rz0 = gameObject.transform.eulerAngles.z;

            //绳的长度
            if (labObjOther1 != null)
            {
                // With both pulleys, the path runs from this point to labObjHuaLun1, then
                // labObjHuaLun2, then labObjOther1, summing three Euclidean distances. The pulleys
                // are always visited in index order, whichever is nearer.
                if (labObjHuaLun1 != null && labObjHuaLun2 != null)
                {
                    labObj.dNewtonDatas0[0] = Math.Sqrt((labObj.x0 - labObjHuaLun1.x0) * (labObj.x0 - labObjHuaLun1.x0) +
                                                         (labObj.y0 - labObjHuaLun1.y0) * (labObj.y0 - labObjHuaLun1.y0) +
                                                         (labObj.z0 - labObjHuaLun1.z0) * (labObj.z0 - labObjHuaLun1.z0))
                                            + Math.Sqrt((labObjHuaLun1.x0 - labObjHuaLun2.x0) * (labObjHuaLun1.x0 - labObjHuaLun2.x0) +
                                                         (labObjHuaLun1.y0 - labObjHuaLun2.y0) * (labObjHuaLun1.y0 - labObjHuaLun2.y0) +
                                                         (labObjHuaLun1.z0 - labObjHuaLun2.z0) * (labObjHuaLun1.z0 - labObjHuaLun2.z0))
                                            + Math.Sqrt((labObjOther1.x0 - labObjHuaLun2.x0) * (labObjOther1.x0 - labObjHuaLun2.x0) +
                                                         (labObjOther1.y0 - labObjHuaLun2.y0) * (labObjOther1.y0 - labObjHuaLun2.y0) +
                                                         (labObjOther1.z0 - labObjHuaLun2.z0) * (labObjOther1.z0 - labObjHuaLun2.z0));
                }
                else if (labObjHuaLun1 != null)
                {
                    // Only labObjHuaLun1 present: two segments through it. Example: this point at
                    // (0,0,0), labObjHuaLun1 at (0,3,0) and labObjOther1 at (4,3,0) give 3 + 4 =
                    // 7.
                    labObj.dNewtonDatas0[0] = Math.Sqrt((labObj.x0 - labObjHuaLun1.x0) * (labObj.x0 - labObjHuaLun1.x0) +
                                                         (labObj.y0 - labObjHuaLun1.y0) * (labObj.y0 - labObjHuaLun1.y0) +
                                                         (labObj.z0 - labObjHuaLun1.z0) * (labObj.z0 - labObjHuaLun1.z0))
                                            + Math.Sqrt((labObjOther1.x0 - labObjHuaLun1.x0) * (labObjOther1.x0 - labObjHuaLun1.x0) +
                                                         (labObjOther1.y0 - labObjHuaLun1.y0) * (labObjOther1.y0 - labObjHuaLun1.y0) +
                                                         (labObjOther1.z0 - labObjHuaLun1.z0) * (labObjOther1.z0 - labObjHuaLun1.z0));
                }
                else if (labObjHuaLun2 != null)
                {
                    // Only labObjHuaLun2 present: the same two-segment path, routed through that
                    // pulley instead.
                    labObj.dNewtonDatas0[0] = Math.Sqrt((labObj.x0 - labObjHuaLun2.x0) * (labObj.x0 - labObjHuaLun2.x0) +
                                                         (labObj.y0 - labObjHuaLun2.y0) * (labObj.y0 - labObjHuaLun2.y0) +
                                                         (labObj.z0 - labObjHuaLun2.z0) * (labObj.z0 - labObjHuaLun2.z0))
                                            + Math.Sqrt((labObjOther1.x0 - labObjHuaLun2.x0) * (labObjOther1.x0 - labObjHuaLun2.x0) +
                                                         (labObjOther1.y0 - labObjHuaLun2.y0) * (labObjOther1.y0 - labObjHuaLun2.y0) +
                                                         (labObjOther1.z0 - labObjHuaLun2.z0) * (labObjOther1.z0 - labObjHuaLun2.z0));
                }
                else
                {
                    // No pulleys: the length is the straight distance between this point and
                    // labObjOther1.
                    labObj.dNewtonDatas0[0] = Math.Sqrt((labObj.x0 - labObjOther1.x0) * (labObj.x0 - labObjOther1.x0) +
                                                         (labObj.y0 - labObjOther1.y0) * (labObj.y0 - labObjOther1.y0) +
                                                         (labObj.z0 - labObjOther1.z0) * (labObj.z0 - labObjOther1.z0));
                }
            }
            else
            {
                // Without labObjOther1, the length falls back to a fixed 2 × dScale, which is two
                // Unity units once divided by dScale.
                labObj.dNewtonDatas0[0] = NewtonCommon.dScale * 2;
            }

            // dNewtonDatas[0] is overwritten from dNewtonDatas0[0] on every mode-1 call, so a
            // value written there between updates does not last past this method.
            labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        }
        else if (iType == 2)
        {
            //依附物体已被删除时，清除引用
            if (labObjOther1 != null)
            {
                // Mode 2 applies the same drop-and-blank rule to four references, with
                // labObjOther2 in slot 1.
                if (labObjOther1.gmeObj == null)
                {
                    labObjOther1 = null;
                    labObj.strDates[0] = "";
                }
            }
            else
            {
                labObj.strDates[0] = "";
            }

            if (labObjOther2 != null)
            {
                if (labObjOther2.gmeObj == null)
                {
                    labObjOther2 = null;
                    labObj.strDates[1] = "";
                }
            }
            else
            {
                labObj.strDates[1] = "";
            }

            if (labObjHuaLun1 != null)
            {
                if (labObjHuaLun1.gmeObj == null)
                {
                    labObjHuaLun1 = null;
                    labObj.strDates[2] = "";
                }
            }
            else
            {
                labObj.strDates[2] = "";
            }

            if (labObjHuaLun2 != null)
            {
                if (labObjHuaLun2.gmeObj == null)
                {
                    labObjHuaLun2 = null;
                    labObj.strDates[3] = "";
                }
            }
            else
            {
                labObj.strDates[3] = "";
            }

            // Four saved copies are compared here; stringOld3 is only tracked in mode 2.
            if (stringOld0 != labObj.strDates[0] || stringOld1 != labObj.strDates[1] ||
                stringOld2 != labObj.strDates[2] || stringOld3 != labObj.strDates[3])
            {
                isNeedRefresh = true;//将缚绳依附物体改变了，则需要提醒刷新
            }
            stringOld0 = labObj.strDates[0];
            stringOld1 = labObj.strDates[1];
            stringOld2 = labObj.strDates[2];
            stringOld3 = labObj.strDates[3];

            // With both ends attached, the point is their midpoint; for example, x0 values of 0
            // and 10 give 5. The transform is then moved to that position divided by dScale, so
            // rendering follows the computed data.
            if (labObjOther1 != null && labObjOther2 != null)
            {
                //点坐标
                labObj.x0 = (labObjOther1.x0 + labObjOther2.x0) / 2;
                labObj.y0 = (labObjOther1.y0 + labObjOther2.y0) / 2;
                labObj.z0 = (labObjOther1.z0 + labObjOther2.z0) / 2;

                //点，用于渲染的数据更新
                transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));

                //绳的长度
                if (labObjHuaLun1 != null && labObjHuaLun2 != null)
                {
                    // Path: labObjOther1, labObjHuaLun1, labObjHuaLun2, labObjOther2, with three
                    // segments summed in that fixed order.
                    labObj.dNewtonDatas0[0] = Math.Sqrt((labObjOther1.x0 - labObjHuaLun1.x0) * (labObjOther1.x0 - labObjHuaLun1.x0) +
                                                         (labObjOther1.y0 - labObjHuaLun1.y0) * (labObjOther1.y0 - labObjHuaLun1.y0) +
                                                         (labObjOther1.z0 - labObjHuaLun1.z0) * (labObjOther1.z0 - labObjHuaLun1.z0))
                                            + Math.Sqrt((labObjHuaLun1.x0 - labObjHuaLun2.x0) * (labObjHuaLun1.x0 - labObjHuaLun2.x0) +
                                                         (labObjHuaLun1.y0 - labObjHuaLun2.y0) * (labObjHuaLun1.y0 - labObjHuaLun2.y0) +
                                                         (labObjHuaLun1.z0 - labObjHuaLun2.z0) * (labObjHuaLun1.z0 - labObjHuaLun2.z0))
                                            + Math.Sqrt((labObjOther2.x0 - labObjHuaLun2.x0) * (labObjOther2.x0 - labObjHuaLun2.x0) +
                                                         (labObjOther2.y0 - labObjHuaLun2.y0) * (labObjOther2.y0 - labObjHuaLun2.y0) +
                                                         (labObjOther2.z0 - labObjHuaLun2.z0) * (labObjOther2.z0 - labObjHuaLun2.z0));
                }
                else if (labObjHuaLun1 != null)
                {
                    // Only labObjHuaLun1 present: two segments, from labObjOther1 through it to
                    // labObjOther2.
                    labObj.dNewtonDatas0[0] = Math.Sqrt((labObjOther1.x0 - labObjHuaLun1.x0) * (labObjOther1.x0 - labObjHuaLun1.x0) +
                                                         (labObjOther1.y0 - labObjHuaLun1.y0) * (labObjOther1.y0 - labObjHuaLun1.y0) +
                                                         (labObjOther1.z0 - labObjHuaLun1.z0) * (labObjOther1.z0 - labObjHuaLun1.z0))
                                            + Math.Sqrt((labObjOther2.x0 - labObjHuaLun1.x0) * (labObjOther2.x0 - labObjHuaLun1.x0) +
                                                         (labObjOther2.y0 - labObjHuaLun1.y0) * (labObjOther2.y0 - labObjHuaLun1.y0) +
                                                         (labObjOther2.z0 - labObjHuaLun1.z0) * (labObjOther2.z0 - labObjHuaLun1.z0));
                }
                else if (labObjHuaLun2 != null)
                {
                    // Only labObjHuaLun2 present: the same two-segment path, through that pulley
                    // instead.
                    labObj.dNewtonDatas0[0] = Math.Sqrt((labObjOther1.x0 - labObjHuaLun2.x0) * (labObjOther1.x0 - labObjHuaLun2.x0) +
                                                         (labObjOther1.y0 - labObjHuaLun2.y0) * (labObjOther1.y0 - labObjHuaLun2.y0) +
                                                         (labObjOther1.z0 - labObjHuaLun2.z0) * (labObjOther1.z0 - labObjHuaLun2.z0))
                                            + Math.Sqrt((labObjOther2.x0 - labObjHuaLun2.x0) * (labObjOther2.x0 - labObjHuaLun2.x0) +
                                                         (labObjOther2.y0 - labObjHuaLun2.y0) * (labObjOther2.y0 - labObjHuaLun2.y0) +
                                                         (labObjOther2.z0 - labObjHuaLun2.z0) * (labObjOther2.z0 - labObjHuaLun2.z0));
                }
                else
                {
                    // No pulleys: the length is the straight distance between the two ends.
                    labObj.dNewtonDatas0[0] = Math.Sqrt((labObjOther2.x0 - labObjOther1.x0) * (labObjOther2.x0 - labObjOther1.x0) +
                                                         (labObjOther2.y0 - labObjOther1.y0) * (labObjOther2.y0 - labObjOther1.y0) +
                                                         (labObjOther2.z0 - labObjOther1.z0) * (labObjOther2.z0 - labObjOther1.z0));
                }
            }
            else if (labObjOther1 != null)
            {
                // Only labObjOther1 attached: the point hangs exactly one Unity unit (dScale in
                // labObj units) below that end. The rope length is not recomputed on this branch,
                // so dNewtonDatas0[0] keeps whatever value it held before.
                labObj.x0 = labObjOther1.x0;
                labObj.y0 = labObjOther1.y0 - 1 * NewtonCommon.dScale;
                labObj.z0 = labObjOther1.z0;

                //点，用于渲染的数据更新
                transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
            }
            else if (labObjOther2 != null)
            {
                // The same rule applies when labObjOther2 is the only end attached.
                labObj.x0 = labObjOther2.x0;
                labObj.y0 = labObjOther2.y0 - 1 * NewtonCommon.dScale;
                labObj.z0 = labObjOther2.z0;

                //点，用于渲染的数据更新
                transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
            }
            else
            {
                // No ends attached: as in mode 1, the data is read from the transform instead of
                // written to it, so the object can be placed freely. The length again keeps its
                // previous value.
                labObj.x0 = transform.position.x * NewtonCommon.dScale;
                labObj.y0 = transform.position.y * NewtonCommon.dScale;
                labObj.z0 = transform.position.z * NewtonCommon.dScale;
                labObj.rx0 = gameObject.transform.eulerAngles.x;
                labObj.ry0 = gameObject.transform.eulerAngles.y;
                labObj.rz0 = gameObject.transform.eulerAngles.z;
            }

            // This copy runs after every mode-2 branch, including those that left dNewtonDatas0[0]
            // unchanged.
            labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        }
    }
}
