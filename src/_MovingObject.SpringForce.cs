/*
 * Computes the force that spring-type lab objects exert on this moving body and adds it to the
 * body's pending force totals dNewFx, dNewFy and dNewFz. Type 501 is a spring whose other end is
 * the spring object's own x, y, z position, and type 502 is a spring joining two named lab
 * objects, where this body may be either end. Each case compares the current length with the rest
 * length and applies Hooke's law along the line between the ends. It then stores the spring energy
 * and logs up to ten force vectors with their world points in the THTL buffers. On compute pass 1
 * with key 0 it also applies a torque to the Rigidbody.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public partial class _MovingObject : MonoBehaviour
{
    #region Built-in Methods

    /// <summary>
    /// Reads dNewtonDatas[0] as the stiffness factor and dNewtonDatas[1] as the rest length, and
    /// writes the energy into dNewtonDatas[2]. An intDates[0] of 1 drops compressive force and 2
    /// drops tensile force. iKey and the shared iComputeCount gate only the torque step, not the
    /// linear force.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Force_TanHuang(LabObjectNewton labObjNewtonOther, int iKey)
    {
        if (labObjNewtonOther == null)
        {
            return;
        }

        if (labObjNewtonOther.iNewtonType == 501)
        {
            // Energy is cleared first so that every early return below (other body, ignored side,
            // exact rest length) leaves it at zero rather than a value from an earlier pass.
            labObjNewtonOther.dNewtonDatas[2] = 0d;
            // strDates[0] names the body the spring is fixed to; any other body gets no force from
            // it.
            if (labObjNewtonOther.strDates[0] != labObj.name)
            {
                return;
            }

            Vector3 vLocal = labObjNewtonOther.dNewtonVector[0];
            // The local attachment offset is multiplied by __NewtonCommon_dScale before
            // TransformPoint, and the world result by NewtonCommon.dScale, before it is measured
            // against the spring's x, y, z.
            Vector3 pointWorld = base.gameObject.transform.TransformPoint(new Vector3((float)(vLocal.x * __NewtonCommon_dScale), (float)(vLocal.y * __NewtonCommon_dScale), (float)(vLocal.z * __NewtonCommon_dScale)));
            Vector3 pointScaled = new Vector3((float)(pointWorld.x * NewtonCommon.dScale), (float)(pointWorld.y * NewtonCommon.dScale), (float)(pointWorld.z * NewtonCommon.dScale));
            double dOtherX = labObjNewtonOther.x;
            double dOtherY = labObjNewtonOther.y;
            double dOtherZ = labObjNewtonOther.z;
            // Straight-line distance from the attachment point to the spring's free end, the
            // current length compared with dRestLength.
            double dLength = Math.Sqrt((pointScaled.x - dOtherX) * (pointScaled.x - dOtherX) + (pointScaled.y - dOtherY) * (pointScaled.y - dOtherY) + (pointScaled.z - dOtherZ) * (pointScaled.z - dOtherZ));
            double dRestLength = labObjNewtonOther.dNewtonDatas[1];

            double dForce;
            // A stretched spring gives a negative force and a compressed one a positive force.
            // Multiplied by the unit vector from the other end toward this point, tension pulls
            // this body toward the other end and compression pushes it away. Example: factor 10,
            // rest 1, length 1.5 along +x gives dForce -5 and dFx -5.
            if (dLength > dRestLength)
            {
                // Mode 2 ignores stretching, so a stretched spring of that mode adds nothing and
                // its energy stays zero.
                if (labObjNewtonOther.intDates[0] == 2)
                {
                    return;
                }
                dForce = -(dLength - dRestLength) * labObjNewtonOther.dNewtonDatas[0];
            }
            else if (dLength < dRestLength)
            {
                // Mode 1 ignores compression in the same way that mode 2 ignores stretching.
                if (labObjNewtonOther.intDates[0] == 1)
                {
                    return;
                }
                dForce = (dRestLength - dLength) * labObjNewtonOther.dNewtonDatas[0];
            }
            else
            {
                // At exactly the rest length there is no force and the energy remains zero.
                return;
            }

            // dForce / dLength scales the offset vector so its length equals the force magnitude,
            // splitting it over the three axes.
            double dFx = dForce / dLength * (pointScaled.x - dOtherX);
            double dFy = dForce / dLength * (pointScaled.y - dOtherY);
            double dFz = dForce / dLength * (pointScaled.z - dOtherZ);
            // Added rather than assigned, so several springs acting on the same body in one pass
            // sum into one net force.
            dNewFx += dFx;
            dNewFy += dFy;
            dNewFz += dFz;

            // Only ten slots are filled. Once iCount_THTL reaches 10, further forces still act on
            // the body but are not recorded.
            if (iCount_THTL < 10)
            {
                vctF_THTL[iCount_THTL] = new Vector3((float)dFx, (float)dFy, (float)dFz);
                worldPosition_THTL[iCount_THTL] = pointWorld;
                iCount_THTL++;
            }

            // Elastic energy 0.5·k·(L−L0)²: with factor 10 and 0.5 units of stretch this is 1.25.
            // The product is narrowed to float before widening back to double, so it carries float
            // precision.
            labObjNewtonOther.dNewtonDatas[2] = (double)(0.5f * (float)(labObjNewtonOther.dNewtonDatas[0] * (dLength - dRestLength) * (dLength - dRestLength)));

            // Torque is applied only on compute pass 1 with key 0. Other evaluations contribute
            // linear force only.
            if (iComputeCount != 1 || iKey != 0)
            {
                return;
            }

            // Here the raw offset is transformed without the __NewtonCommon_dScale factor, and the
            // lever arm from the body's origin is scaled afterwards instead.
            Vector3 pointTorque = base.gameObject.transform.TransformPoint(labObjNewtonOther.dNewtonVector[0]);
            Vector3 position = base.gameObject.transform.position;
            Vector3 arm = new Vector3((pointTorque.x - position.x) * (float)__NewtonCommon_dScale, (pointTorque.y - position.y) * (float)__NewtonCommon_dScale, (pointTorque.z - position.z) * (float)__NewtonCommon_dScale);
            // Force times NewtonCommon.dFDTime_TS gives an impulse. arm × impulse goes to
            // AddTorque in its default force mode.
            Vector3 impulse = new Vector3((float)(dFx * NewtonCommon.dFDTime_TS), (float)(dFy * NewtonCommon.dFDTime_TS), (float)(dFz * NewtonCommon.dFDTime_TS));
            myRigidbody.AddTorque(Vector3.Cross(arm, impulse));
        }
        else if (labObjNewtonOther.iNewtonType == 502)
        {
            // Cleared for the same reason as in the type 501 branch.
            labObjNewtonOther.dNewtonDatas[2] = 0d;

            // strDates[0] names the start body and strDates[1] the end body. A spring whose two
            // names both equal this body's name takes only this start branch.
            if (labObjNewtonOther.strDates[0] == labObj.name)
            {
                // If the named end body is not found as a LabObjectNewton, no force is applied and
                // the energy stays zero.
                LabObjectNewton labObjEnd = Lab3D.FindLabObjectByName(labObjNewtonOther.strDates[1]) as LabObjectNewton;
                if (labObjEnd == null)
                {
                    return;
                }

                // Both transforms are moved to their simulated x, y, z (times
                // __NewtonCommon_dScale), so TransformPoint gives attachment points for the
                // simulated state. The saved positions are put back right after.
                Vector3 endSavedPosition = labObjEnd.gmeObj.transform.position;
                labObjEnd.gmeObj.transform.position = new Vector3((float)(labObjEnd.x * __NewtonCommon_dScale), (float)(labObjEnd.y * __NewtonCommon_dScale), (float)(labObjEnd.z * __NewtonCommon_dScale));
                Vector3 thisSavedPosition = labObj.gmeObj.transform.position;
                base.gameObject.transform.position = new Vector3((float)(labObj.x * __NewtonCommon_dScale), (float)(labObj.y * __NewtonCommon_dScale), (float)(labObj.z * __NewtonCommon_dScale));

                Vector3 vThis = labObjNewtonOther.dNewtonVector[0];
                Vector3 pointThis = base.gameObject.transform.TransformPoint(new Vector3((float)(vThis.x * __NewtonCommon_dScale), (float)(vThis.y * __NewtonCommon_dScale), (float)(vThis.z * __NewtonCommon_dScale)));
                Vector3 pointThisScaled = new Vector3((float)(pointThis.x * NewtonCommon.dScale), (float)(pointThis.y * NewtonCommon.dScale), (float)(pointThis.z * NewtonCommon.dScale));
                Vector3 vEnd = labObjNewtonOther.dNewtonVector[1];
                Vector3 pointEnd = labObjEnd.gmeObj.transform.TransformPoint(new Vector3((float)(vEnd.x * __NewtonCommon_dScale), (float)(vEnd.y * __NewtonCommon_dScale), (float)(vEnd.z * __NewtonCommon_dScale)));
                Vector3 pointEndScaled = new Vector3((float)(pointEnd.x * NewtonCommon.dScale), (float)(pointEnd.y * NewtonCommon.dScale), (float)(pointEnd.z * NewtonCommon.dScale));
                double dEndX = pointEndScaled.x;
                double dEndY = pointEndScaled.y;
                double dEndZ = pointEndScaled.z;

                // Restored before any return below, so the scene transforms are left as they were
                // whichever case follows.
                labObjEnd.gmeObj.transform.position = endSavedPosition;
                base.gameObject.transform.position = thisSavedPosition;

                // Length between the two attachment points. The same Hooke rule as type 501
                // follows, with the end body's point in place of the fixed end.
                double dLength = Math.Sqrt((pointThisScaled.x - dEndX) * (pointThisScaled.x - dEndX) + (pointThisScaled.y - dEndY) * (pointThisScaled.y - dEndY) + (pointThisScaled.z - dEndZ) * (pointThisScaled.z - dEndZ));
                double dRestLength = labObjNewtonOther.dNewtonDatas[1];

                double dForce;
                if (dLength > dRestLength)
                {
                    if (labObjNewtonOther.intDates[0] == 2)
                    {
                        return;
                    }
                    dForce = -(dLength - dRestLength) * labObjNewtonOther.dNewtonDatas[0];
                }
                else if (dLength < dRestLength)
                {
                    if (labObjNewtonOther.intDates[0] == 1)
                    {
                        return;
                    }
                    dForce = (dRestLength - dLength) * labObjNewtonOther.dNewtonDatas[0];
                }
                else
                {
                    return;
                }

                // Direction runs from the end body's point toward this body's point, so tension
                // pulls this body toward the end body. Only this body's totals change. The
                // opposite force reaches the other body only through the strDates[1] branch below,
                // run for that body.
                double dFx = dForce / dLength * (pointThisScaled.x - dEndX);
                double dFy = dForce / dLength * (pointThisScaled.y - dEndY);
                double dFz = dForce / dLength * (pointThisScaled.z - dEndZ);
                dNewFx += dFx;
                dNewFy += dFy;
                dNewFz += dFz;

                if (iCount_THTL < 10)
                {
                    vctF_THTL[iCount_THTL] = new Vector3((float)dFx, (float)dFy, (float)dFz);
                    // Logs pointThis, the attachment point at the simulated position rather than
                    // at the restored transform.
                    worldPosition_THTL[iCount_THTL] = pointThis;
                    iCount_THTL++;
                }

                labObjNewtonOther.dNewtonDatas[2] = (double)(0.5f * (float)(labObjNewtonOther.dNewtonDatas[0] * (dLength - dRestLength) * (dLength - dRestLength)));

                // Same pass and key rule for torque as in type 501.
                if (iComputeCount != 1 || iKey != 0)
                {
                    return;
                }

                // pointTorque uses the restored transform and the unscaled offset, unlike
                // pointThis.
                Vector3 pointTorque = base.gameObject.transform.TransformPoint(labObjNewtonOther.dNewtonVector[0]);
                Vector3 position = base.gameObject.transform.position;
                Vector3 arm = new Vector3((pointTorque.x - position.x) * (float)__NewtonCommon_dScale, (pointTorque.y - position.y) * (float)__NewtonCommon_dScale, (pointTorque.z - position.z) * (float)__NewtonCommon_dScale);
                Vector3 impulse = new Vector3((float)(dFx * NewtonCommon.dFDTime_TS), (float)(dFy * NewtonCommon.dFDTime_TS), (float)(dFz * NewtonCommon.dFDTime_TS));
                myRigidbody.AddTorque(Vector3.Cross(arm, impulse));
            }
            else if (labObjNewtonOther.strDates[1] == labObj.name)
            {
                // Mirror of the start branch: this body is the end and the start body is looked up
                // from strDates[0]. The offsets swap, so dNewtonVector[1] belongs to this body and
                // dNewtonVector[0] to the start body.
                LabObjectNewton labObjStart = Lab3D.FindLabObjectByName(labObjNewtonOther.strDates[0]) as LabObjectNewton;
                if (labObjStart == null)
                {
                    return;
                }

                Vector3 startSavedPosition = labObjStart.gmeObj.transform.position;
                // Same temporary repositioning as in the start branch, restored below before the
                // length is used.
                labObjStart.gmeObj.transform.position = new Vector3((float)(labObjStart.x * __NewtonCommon_dScale), (float)(labObjStart.y * __NewtonCommon_dScale), (float)(labObjStart.z * __NewtonCommon_dScale));
                Vector3 thisSavedPosition = labObj.gmeObj.transform.position;
                base.gameObject.transform.position = new Vector3((float)(labObj.x * __NewtonCommon_dScale), (float)(labObj.y * __NewtonCommon_dScale), (float)(labObj.z * __NewtonCommon_dScale));

                Vector3 vThis = labObjNewtonOther.dNewtonVector[1];
                Vector3 pointThis = base.gameObject.transform.TransformPoint(new Vector3((float)(vThis.x * __NewtonCommon_dScale), (float)(vThis.y * __NewtonCommon_dScale), (float)(vThis.z * __NewtonCommon_dScale)));
                Vector3 pointThisScaled = new Vector3((float)(pointThis.x * NewtonCommon.dScale), (float)(pointThis.y * NewtonCommon.dScale), (float)(pointThis.z * NewtonCommon.dScale));
                Vector3 vStart = labObjNewtonOther.dNewtonVector[0];
                Vector3 pointStart = labObjStart.gmeObj.transform.TransformPoint(new Vector3((float)(vStart.x * __NewtonCommon_dScale), (float)(vStart.y * __NewtonCommon_dScale), (float)(vStart.z * __NewtonCommon_dScale)));
                Vector3 pointStartScaled = new Vector3((float)(pointStart.x * NewtonCommon.dScale), (float)(pointStart.y * NewtonCommon.dScale), (float)(pointStart.z * NewtonCommon.dScale));
                double dStartX = pointStartScaled.x;
                double dStartY = pointStartScaled.y;
                double dStartZ = pointStartScaled.z;

                labObjStart.gmeObj.transform.position = startSavedPosition;
                base.gameObject.transform.position = thisSavedPosition;

                double dLength = Math.Sqrt((pointThisScaled.x - dStartX) * (pointThisScaled.x - dStartX) + (pointThisScaled.y - dStartY) * (pointThisScaled.y - dStartY) + (pointThisScaled.z - dStartZ) * (pointThisScaled.z - dStartZ));
                double dRestLength = labObjNewtonOther.dNewtonDatas[1];

                double dForce;
                if (dLength > dRestLength)
                {
                    if (labObjNewtonOther.intDates[0] == 2)
                    {
                        return;
                    }
                    dForce = -(dLength - dRestLength) * labObjNewtonOther.dNewtonDatas[0];
                }
                else if (dLength < dRestLength)
                {
                    if (labObjNewtonOther.intDates[0] == 1)
                    {
                        return;
                    }
                    dForce = (dRestLength - dLength) * labObjNewtonOther.dNewtonDatas[0];
                }
                else
                {
                    return;
                }

                // Direction runs from the start body's point toward this body's, so a stretched
                // spring pulls this end toward the start body.
                double dFx = dForce / dLength * (pointThisScaled.x - dStartX);
                double dFy = dForce / dLength * (pointThisScaled.y - dStartY);
                double dFz = dForce / dLength * (pointThisScaled.z - dStartZ);
                dNewFx += dFx;
                dNewFy += dFy;
                dNewFz += dFz;

                if (iCount_THTL < 10)
                {
                    vctF_THTL[iCount_THTL] = new Vector3((float)dFx, (float)dFy, (float)dFz);
                    worldPosition_THTL[iCount_THTL] = pointThis;
                    iCount_THTL++;
                }

                // Energy uses the same formula as the other cases, so either end reports the same
                // value for equal geometry.
                labObjNewtonOther.dNewtonDatas[2] = (double)(0.5f * (float)(labObjNewtonOther.dNewtonDatas[0] * (dLength - dRestLength) * (dLength - dRestLength)));

                if (iComputeCount != 1 || iKey != 0)
                {
                    return;
                }

                // The torque arm uses this end's offset, dNewtonVector[1], from the restored
                // transform.
                Vector3 pointTorque = base.gameObject.transform.TransformPoint(labObjNewtonOther.dNewtonVector[1]);
                Vector3 position = base.gameObject.transform.position;
                Vector3 arm = new Vector3((pointTorque.x - position.x) * (float)__NewtonCommon_dScale, (pointTorque.y - position.y) * (float)__NewtonCommon_dScale, (pointTorque.z - position.z) * (float)__NewtonCommon_dScale);
                Vector3 impulse = new Vector3((float)(dFx * NewtonCommon.dFDTime_TS), (float)(dFy * NewtonCommon.dFDTime_TS), (float)(dFz * NewtonCommon.dFDTime_TS));
                myRigidbody.AddTorque(Vector3.Cross(arm, impulse));
            }
        }
    }
    #endregion
}
