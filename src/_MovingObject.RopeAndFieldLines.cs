/*
 * Applies one-way rope or rod limits to this object's velocity and manages the field-line child
 * objects drawn around it. The velocity method takes another Newton object. When that object's
 * type code matches and its first string names this object, the method reduces the velocity
 * component along the line to an anchor point. RefreshDLX compares the shared NewtonCommon colour
 * and step values with copies cached on this class. When they differ it rebuilds the objects in
 * gmeDCXs, and then it calls Refresh on each one. OnDestroy raises two NewtonCommon flags so that
 * pending refreshes are requested once this object is gone.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
    /// <summary>
    /// Damps labObj's velocity along the line toward an anchor, but only when the other object's
    /// iNewtonType is 601 or 701; a null argument or any other code leaves the velocity unchanged.
    /// Type 601 acts only when the rope is taut and the motion stretches it, while type 701 acts on
    /// every call.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void Velocity_Position_ShengZiGangXingGan_Type1(LabObjectNewton labObjNewtonOther)
    {
        if (labObjNewtonOther == null)
        {
            return;
        }

        // 0 means no constraint, so neither branch below runs.
        int intType = 0;
        if (labObjNewtonOther.iNewtonType == 601)
        {
            intType = 1;
        }
        else if (labObjNewtonOther.iNewtonType == 701)
        {
            intType = 2;
        }

        if (intType == 1)
        {
            // Only the object whose name is stored as the other object's first string is
            // constrained; every other moving object returns here unchanged.
            if (labObjNewtonOther.strDates[0] != labObj.name)
            {
                return;
            }

            double pXGang = 0;
            double pYGang = 0;
            double pZGang = 0;
            double jvLi = 0;
            // Free rope length; without pulleys it stays the full length from dNewtonDatas[0].
            double shengChang = labObjNewtonOther.dNewtonDatas[0];
            // Half of the outward projected velocity is removed on each call.
            double bili = 0.5;

            double dqX = 0;
            double dqY = 0;
            double dqZ = 0;

            // The anchor is the pulley nearest this end of the rope: HuaLun2 when both pulleys
            // exist, else whichever one is present, else the other object itself.
            if (labObjNewtonOther.labObjHuaLun1 != null && labObjNewtonOther.labObjHuaLun2 != null)
            {
                jvLi = System.Math.Sqrt((labObj.x - labObjNewtonOther.labObjHuaLun2.x) * (labObj.x - labObjNewtonOther.labObjHuaLun2.x)
                                    + (labObj.y - labObjNewtonOther.labObjHuaLun2.y) * (labObj.y - labObjNewtonOther.labObjHuaLun2.y)
                                    + (labObj.z - labObjNewtonOther.labObjHuaLun2.z) * (labObj.z - labObjNewtonOther.labObjHuaLun2.z));
                double jvLiHuaLun = System.Math.Sqrt((labObjNewtonOther.labObjHuaLun1.x - labObjNewtonOther.labObjHuaLun2.x) * (labObjNewtonOther.labObjHuaLun1.x - labObjNewtonOther.labObjHuaLun2.x)
                                    + (labObjNewtonOther.labObjHuaLun1.y - labObjNewtonOther.labObjHuaLun2.y) * (labObjNewtonOther.labObjHuaLun1.y - labObjNewtonOther.labObjHuaLun2.y)
                                    + (labObjNewtonOther.labObjHuaLun1.z - labObjNewtonOther.labObjHuaLun2.z) * (labObjNewtonOther.labObjHuaLun1.z - labObjNewtonOther.labObjHuaLun2.z));
                double jvLiOther = System.Math.Sqrt((labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun1.x) * (labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun1.x)
                                    + (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun1.y) * (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun1.y)
                                    + (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun1.z) * (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun1.z));

                // Rope already used between the other object and the pulleys is subtracted. For
                // example, length 10 with a pulley gap of 3 and an other-to-pulley distance of 2
                // leaves 5 for this side. A negative result makes any distance count as taut.
                shengChang = labObjNewtonOther.dNewtonDatas[0] - jvLiHuaLun - jvLiOther;

                // Vector from this object to the anchor; the velocity is projected along it below.
                pXGang = labObjNewtonOther.labObjHuaLun2.x - labObj.x;
                pYGang = labObjNewtonOther.labObjHuaLun2.y - labObj.y;
                pZGang = labObjNewtonOther.labObjHuaLun2.z - labObj.z;

                dqX = labObjNewtonOther.labObjHuaLun2.x;
                dqY = labObjNewtonOther.labObjHuaLun2.y;
                dqZ = labObjNewtonOther.labObjHuaLun2.z;
            }
            else if (labObjNewtonOther.labObjHuaLun1 != null)
            {
                jvLi = System.Math.Sqrt((labObj.x - labObjNewtonOther.labObjHuaLun1.x) * (labObj.x - labObjNewtonOther.labObjHuaLun1.x)
                                    + (labObj.y - labObjNewtonOther.labObjHuaLun1.y) * (labObj.y - labObjNewtonOther.labObjHuaLun1.y)
                                    + (labObj.z - labObjNewtonOther.labObjHuaLun1.z) * (labObj.z - labObjNewtonOther.labObjHuaLun1.z));
                double jvLiOther = System.Math.Sqrt((labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun1.x) * (labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun1.x)
                                    + (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun1.y) * (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun1.y)
                                    + (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun1.z) * (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun1.z));

                shengChang = labObjNewtonOther.dNewtonDatas[0] - jvLiOther;

                pXGang = labObjNewtonOther.labObjHuaLun1.x - labObj.x;
                pYGang = labObjNewtonOther.labObjHuaLun1.y - labObj.y;
                pZGang = labObjNewtonOther.labObjHuaLun1.z - labObj.z;

                dqX = labObjNewtonOther.labObjHuaLun1.x;
                dqY = labObjNewtonOther.labObjHuaLun1.y;
                dqZ = labObjNewtonOther.labObjHuaLun1.z;
            }
            else if (labObjNewtonOther.labObjHuaLun2 != null)
            {
                jvLi = System.Math.Sqrt((labObj.x - labObjNewtonOther.labObjHuaLun2.x) * (labObj.x - labObjNewtonOther.labObjHuaLun2.x)
                                    + (labObj.y - labObjNewtonOther.labObjHuaLun2.y) * (labObj.y - labObjNewtonOther.labObjHuaLun2.y)
                                    + (labObj.z - labObjNewtonOther.labObjHuaLun2.z) * (labObj.z - labObjNewtonOther.labObjHuaLun2.z));
                double jvLiOther = System.Math.Sqrt((labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun2.x) * (labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun2.x)
                                    + (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun2.y) * (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun2.y)
                                    + (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun2.z) * (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun2.z));

                shengChang = labObjNewtonOther.dNewtonDatas[0] - jvLiOther;

                pXGang = labObjNewtonOther.labObjHuaLun2.x - labObj.x;
                pYGang = labObjNewtonOther.labObjHuaLun2.y - labObj.y;
                pZGang = labObjNewtonOther.labObjHuaLun2.z - labObj.z;

                dqX = labObjNewtonOther.labObjHuaLun2.x;
                dqY = labObjNewtonOther.labObjHuaLun2.y;
                dqZ = labObjNewtonOther.labObjHuaLun2.z;
            }
            else
            {
                // With no pulleys the rope runs straight to the other object, and the full length
                // applies.
                jvLi = System.Math.Sqrt((labObj.x - labObjNewtonOther.x) * (labObj.x - labObjNewtonOther.x)
                                    + (labObj.y - labObjNewtonOther.y) * (labObj.y - labObjNewtonOther.y)
                                    + (labObj.z - labObjNewtonOther.z) * (labObj.z - labObjNewtonOther.z));

                pXGang = labObjNewtonOther.x - labObj.x;
                pYGang = labObjNewtonOther.y - labObj.y;
                pZGang = labObjNewtonOther.z - labObj.z;

                dqX = labObjNewtonOther.x;
                dqY = labObjNewtonOther.y;
                dqZ = labObjNewtonOther.z;
            }

            // A slack rope, with distance at or below the free length, leaves the velocity
            // untouched.
            if (jvLi > shengChang)
            {
                double pjX;
                double pjY;
                double pjZ;
                // pj receives what Math3D.ProjectionAinB computes from the velocity and the anchor
                // direction.
                Math3D.ProjectionAinB(out pjX, out pjY, out pjZ, labObj.vx, labObj.vy, labObj.vz, pXGang, pYGang, pZGang);

                Vector3 v3Pj = new Vector3((float)pjX, (float)pjY, (float)pjZ);
                Vector3 v3Gang = new Vector3((float)pXGang, (float)pYGang, (float)pZGang);

                // An angle over 90 degrees means the projected velocity points away from the
                // anchor. For example, a result of (0,-4,0) against a direction of (0,1,0) is 180
                // degrees off, so vy rises by 2. Motion toward the anchor is kept.
                if (Vector3.Angle(v3Pj, v3Gang) > 90f)
                {
                    labObj.vx -= pjX * bili;
                    labObj.vy -= pjY * bili;
                    labObj.vz -= pjZ * bili;
                }
            }
        }
        else if (intType == 2)
        {
            if (labObjNewtonOther.strDates[0] != labObj.name)
            {
                return;
            }

            // Rod case: there is no length check and no angle test, so half the projected
            // component is removed whether the object moves toward or away from the other object.
            double pXGang = labObjNewtonOther.x - labObj.x;
            double pYGang = labObjNewtonOther.y - labObj.y;
            double pZGang = labObjNewtonOther.z - labObj.z;

            double bili = 0.5;

            double pjX;
            double pjY;
            double pjZ;
            Math3D.ProjectionAinB(out pjX, out pjY, out pjZ, labObj.vx, labObj.vy, labObj.vz, pXGang, pYGang, pZGang);

            labObj.vx -= pjX * bili;
            labObj.vy -= pjY * bili;
            labObj.vz -= pjZ * bili;
        }
    }

    /// <summary>
    /// Creates, refreshes or removes the field-line child objects, depending on labObj.boolDates[0]
    /// and the shared NewtonCommon colour and step settings.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void RefreshDLX()
    {
        //按世界座标轴确定方向后存储  后面用localpoint指定位置，即可适应父物体的坐标系
        if (labObj.boolDates[0] == true)
        {
            // A rebuild happens only when the colour or a step differs from the values cached at
            // the last rebuild, or when no lines exist. Otherwise the existing lines are only refreshed below.
            if (gmeDCXs.Count == 0 || colDCX != NewtonCommon.colDCX || NewtonCommon.fFangWei_Step != fFangWei_Step || NewtonCommon.fFuYang_Step != fFuYang_Step)
            {
                // The cache is stored before building, so the next call sees no change and only
                // refreshes.
                colDCX = NewtonCommon.colDCX;

                fFangWei_Step = NewtonCommon.fFangWei_Step;
                fFuYang_Step = NewtonCommon.fFuYang_Step;

                foreach (var gmeTemp in gmeDCXs)
                {
                    // DestroyImmediate removes the old lines at once, before new ones go into the
                    // same list during this call.
                    GameObject.DestroyImmediate(gmeTemp);
                }

                gmeDCXs.Clear();

                float fWLimit;
                float fMLimit;

                // Cleared when either step is a full turn or more; the loops below then break
                // after their first pass and create a single line.
                bool isTushe = true;

                if (fFuYang_Step >= 2f* Mathf.PI)
                {
                    fMLimit = 0f;
                    isTushe = false;
                }
                else
                {
                    // Half a step of margin lets the loop still reach its end value despite float
                    // rounding.
                    fMLimit = fFuYang_Step / 2f;
                }

                if (fFangWei_Step >= 2f * Mathf.PI)
                {
                    // Only a loop bound: with isTushe false, the break below stops after one pass
                    // anyway.
                    fWLimit = 1f*Mathf.PI + 0.0001f;

                    isTushe = false;
                }
                else
                {
                    fWLimit = fFangWei_Step / 2f;
                }


                // Worked example with both steps at π/2: fMLimit is π/4, so fM takes 0, π/2, π,
                // 3π/2 and 2π. For each fM, fW runs from fM up to 2π, giving 5+4+3+2+1 = 15 lines.
                float fM = 0f;
                while (fM < 2f * Mathf.PI + fMLimit - 0.0001f)
                {
                    float fW = fM;
                    while (fW < 2f * Mathf.PI + fWLimit - 0.0001f)
                    {
                        // A point at angle fW on a circle of radius 0.25 is rotated about the
                        // local z axis by fM, so every line starts on a sphere of radius 0.25
                        // around the object's local origin.
                        float x = 0.25f * Mathf.Cos(fW);
                        float y = 0.25f*Mathf.Sin(fW);

                        float xTemp = x * Mathf.Cos(fM);
                        float yTemp = x * Mathf.Sin(fM);
                        float zTemp = y;

                        // TransformPoint turns the local offset into a world position, so the
                        // sphere follows the object's position, rotation and scale.
                        Vector3 v3Pos = this.gameObject.transform.TransformPoint(new Vector3(xTemp, yTemp, zTemp));

                        var gmeDCX = GameObject.Instantiate(Resources.Load("Objects/DianChangXian_S"), v3Pos, Quaternion.identity) as GameObject;
                        // Parenting keeps each line attached to the object as it moves.
                        gmeDCX.transform.SetParent(this.gameObject.transform);

                        gmeDCXs.Add(gmeDCX);

                        // The steps are read live from NewtonCommon; they equal the cached values
                        // stored just above.
                        fW += NewtonCommon.fFuYang_Step;
                        if (isTushe == false)
                        {
                            break;
                        }
                    }

                    fM += NewtonCommon.fFangWei_Step;
                    if (isTushe == false)
                    {
                        break;
                    }
                }
            }

            {
                // Runs on every call while the flag is set, whether or not a rebuild happened.
                foreach (GameObject gmeTemp in gmeDCXs)
                {
                    gmeTemp.GetComponent<_DianChangXian_S>().Refresh();
                }
            }
        }
        else
        {
            // Flag off: existing lines are destroyed and the cache follows the shared values. When
            // the flag is set again, the empty list forces a rebuild.
            if (gmeDCXs.Count > 0 || colDCX != NewtonCommon.colDCX || NewtonCommon.fFangWei_Step != fFangWei_Step || NewtonCommon.fFuYang_Step != fFuYang_Step)
            {
                colDCX = NewtonCommon.colDCX;
                fFangWei_Step = NewtonCommon.fFangWei_Step;
                fFuYang_Step = NewtonCommon.fFuYang_Step;

                foreach (var gmeTemp in gmeDCXs)
                {
                    GameObject.DestroyImmediate(gmeTemp);
                }

                gmeDCXs.Clear();
            }
        }
    }

    /// <summary>
    /// Unity calls this when the component is destroyed. It sets both shared refresh flags so that
    /// a refresh is marked as pending once this object no longer exists.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void OnDestroy()
    {
        NewtonCommon.isNeedRefreshDCX = true;
        NewtonCommon.isNeedRefreshDSM = true;
    }
}
