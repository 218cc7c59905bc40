/*
 * Adds to a moving object's running force totals the contribution of one other lab object, with
 * the case chosen by that object's iNewtonType code. Codes 801–803 and 901–903 act only while
 * labObj's scaled position lies inside the other object's area, triangle or arc component, and
 * they use that object's first dNewtonVector turned into world space. Code 1001 is an in-area drag
 * that can also zero labObj's velocity, and codes 1100, 1200 and 100–130 are inverse-square forces
 * computed from the distance between the two objects. Results that do not depend on velocity go to
 * dNewFx/dNewFy/dNewFz, and velocity-dependent results go to the _V totals of the current
 * iComputeCount pass. Several cases also add a float copy to one of the vctF_ vectors, and the
 * method only adds to these fields and never clears them.
 */
using System;
using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
    /// <summary>
    /// Handles one other object per call, and an iNewtonType that matches no branch contributes
    /// nothing. The attribute only stops the JIT from inlining this method.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Force_Area(LabObjectNewton labObjNewtonOther)
    {
        if (labObjNewtonOther.iNewtonType == 801)
        {
            // The containment test sees labObj's coordinates multiplied by __NewtonCommon_dScale
            // and cast to float, not the raw doubles that the distance-based cases below use.
            if (labObjNewtonOther.gmeObj.GetComponent<_AreaObj_DianChang_S>().IsInArea((float)(labObj.x * __NewtonCommon_dScale), (float)(labObj.y * __NewtonCommon_dScale), (float)(labObj.z * __NewtonCommon_dScale)))
            {
                // TransformVector applies the other object's rotation and scale, but not its
                // position, to the stored vector, so rotating or scaling that object changes the
                // force.
                Vector3 vctField = labObjNewtonOther.gmeObj.transform.TransformVector(labObjNewtonOther.dNewtonVector[0]);
                // The force is dE times the world-space vector on each axis. For example, dE = 2
                // and a vector of (0, -3, 0) give (0, -6, 0).
                double dFx = labObj.dE * vctField.x;
                double dFy = labObj.dE * vctField.y;
                double dFz = labObj.dE * vctField.z;
                dNewFx += dFx;
                dNewFy += dFy;
                dNewFz += dFz;
                vctF_DCL += new Vector3((float)dFx, (float)dFy, (float)dFz);
            }
        }
        else if (labObjNewtonOther.iNewtonType == 802)
        {
            // This is the same computation as the 801 branch, and only the containment test
            // differs: here it is a triangle check on the scaled position.
            if (labObjNewtonOther.gmeObj.GetComponent<_Triangle_DianChang_S>().IsInTriangle_Vector3(new Vector3((float)(labObj.x * __NewtonCommon_dScale), (float)(labObj.y * __NewtonCommon_dScale), (float)(labObj.z * __NewtonCommon_dScale))))
            {
                Vector3 vctField = labObjNewtonOther.gmeObj.transform.TransformVector(labObjNewtonOther.dNewtonVector[0]);
                double dFx = labObj.dE * vctField.x;
                double dFy = labObj.dE * vctField.y;
                double dFz = labObj.dE * vctField.z;
                dNewFx += dFx;
                dNewFy += dFy;
                dNewFz += dFz;
                vctF_DCL += new Vector3((float)dFx, (float)dFy, (float)dFz);
            }
        }
        else if (labObjNewtonOther.iNewtonType == 803)
        {
            // This is the same as 801, but with an arc containment test.
            if (labObjNewtonOther.gmeObj.GetComponent<_Arc_DianChang_S>().IsInArc_Vector3(new Vector3((float)(labObj.x * __NewtonCommon_dScale), (float)(labObj.y * __NewtonCommon_dScale), (float)(labObj.z * __NewtonCommon_dScale))))
            {
                Vector3 vctField = labObjNewtonOther.gmeObj.transform.TransformVector(labObjNewtonOther.dNewtonVector[0]);
                double dFx = labObj.dE * vctField.x;
                double dFy = labObj.dE * vctField.y;
                double dFz = labObj.dE * vctField.z;
                dNewFx += dFx;
                dNewFy += dFy;
                dNewFz += dFz;
                vctF_DCL += new Vector3((float)dFx, (float)dFy, (float)dFz);
            }
        }
        else if (labObjNewtonOther.iNewtonType == 901)
        {
            // The velocity-dependent cases gate on their own area, triangle or arc component in
            // the same way as 801–803.
            if (labObjNewtonOther.gmeObj.GetComponent<_AreaObj_CiChang_S>().IsInArea((float)(labObj.x * __NewtonCommon_dScale), (float)(labObj.y * __NewtonCommon_dScale), (float)(labObj.z * __NewtonCommon_dScale)))
            {
                Vector3 vctField = labObjNewtonOther.gmeObj.transform.TransformVector(labObjNewtonOther.dNewtonVector[0]);
                // The velocity is cast to float so it can go through Vector3.Cross, which limits
                // the precision of this force to float.
                Vector3 vctVelocity = new Vector3((float)labObj.vx, (float)labObj.vy, (float)labObj.vz);
                // The force is -dE times (velocity × vector), which is perpendicular to both. For
                // example, v = (1,0,0) and vector = (0,0,1) give a cross product of (0,-1,0), so
                // dE = 2 yields (0, 2, 0), and a zero velocity gives no force.
                Vector3 vctCross = Vector3.Cross(vctVelocity, vctField);
                // Because this force depends on velocity, it goes into per-pass totals. Pass 0
                // feeds the ..0_V fields and any later pass feeds the ..1_V fields, and pass 0
                // never touches vctF_LLZ.
                if (iComputeCount == 0)
                {
                    dNewFx0_V += -labObj.dE * vctCross.x;
                    dNewFy0_V += -labObj.dE * vctCross.y;
                    dNewFz0_V += -labObj.dE * vctCross.z;
                }
                else
                {
                    double dFx = -labObj.dE * vctCross.x;
                    double dFy = -labObj.dE * vctCross.y;
                    double dFz = -labObj.dE * vctCross.z;
                    dNewFx1_V += dFx;
                    dNewFy1_V += dFy;
                    dNewFz1_V += dFz;
                    vctF_LLZ += new Vector3((float)dFx, (float)dFy, (float)dFz);
                }
            }
        }
        else if (labObjNewtonOther.iNewtonType == 902)
        {
            // This is the same as 901, but with a triangle containment test on the scaled
            // position.
            if (labObjNewtonOther.gmeObj.GetComponent<_Triangle_CiChang_S>().IsInTriangle_Vector3(new Vector3((float)(labObj.x * __NewtonCommon_dScale), (float)(labObj.y * __NewtonCommon_dScale), (float)(labObj.z * __NewtonCommon_dScale))))
            {
                Vector3 vctField = labObjNewtonOther.gmeObj.transform.TransformVector(labObjNewtonOther.dNewtonVector[0]);
                Vector3 vctVelocity = new Vector3((float)labObj.vx, (float)labObj.vy, (float)labObj.vz);
                Vector3 vctCross = Vector3.Cross(vctVelocity, vctField);
                if (iComputeCount == 0)
                {
                    dNewFx0_V += -labObj.dE * vctCross.x;
                    dNewFy0_V += -labObj.dE * vctCross.y;
                    dNewFz0_V += -labObj.dE * vctCross.z;
                }
                else
                {
                    double dFx = -labObj.dE * vctCross.x;
                    double dFy = -labObj.dE * vctCross.y;
                    double dFz = -labObj.dE * vctCross.z;
                    dNewFx1_V += dFx;
                    dNewFy1_V += dFy;
                    dNewFz1_V += dFz;
                    vctF_LLZ += new Vector3((float)dFx, (float)dFy, (float)dFz);
                }
            }
        }
        else if (labObjNewtonOther.iNewtonType == 903)
        {
            // This is the same as 901, but with an arc containment test.
            if (labObjNewtonOther.gmeObj.GetComponent<_Arc_CiChang_S>().IsInArc_Vector3(new Vector3((float)(labObj.x * __NewtonCommon_dScale), (float)(labObj.y * __NewtonCommon_dScale), (float)(labObj.z * __NewtonCommon_dScale))))
            {
                Vector3 vctField = labObjNewtonOther.gmeObj.transform.TransformVector(labObjNewtonOther.dNewtonVector[0]);
                Vector3 vctVelocity = new Vector3((float)labObj.vx, (float)labObj.vy, (float)labObj.vz);
                Vector3 vctCross = Vector3.Cross(vctVelocity, vctField);
                if (iComputeCount == 0)
                {
                    dNewFx0_V += -labObj.dE * vctCross.x;
                    dNewFy0_V += -labObj.dE * vctCross.y;
                    dNewFz0_V += -labObj.dE * vctCross.z;
                }
                else
                {
                    double dFx = -labObj.dE * vctCross.x;
                    double dFy = -labObj.dE * vctCross.y;
                    double dFz = -labObj.dE * vctCross.z;
                    dNewFx1_V += dFx;
                    dNewFy1_V += dFy;
                    dNewFz1_V += dFz;
                    vctF_LLZ += new Vector3((float)dFx, (float)dFy, (float)dFz);
                }
            }
        }
        else if (labObjNewtonOther.iNewtonType == 1001)
        {
            if (labObjNewtonOther.gmeObj.GetComponent<_AreaObj_ZuNiJieZhi_S>().IsInArea((float)(labObj.x * __NewtonCommon_dScale), (float)(labObj.y * __NewtonCommon_dScale), (float)(labObj.z * __NewtonCommon_dScale)))
            {
                // dNewtonDatas[0] is the coefficient and dNewtonDatas[1] is the exponent, and both
                // are applied to each velocity component separately rather than to the speed.
                double dCoef = labObjNewtonOther.dNewtonDatas[0];
                double dPow = labObjNewtonOther.dNewtonDatas[1];
                double dVx = labObj.vx;
                double dVy = labObj.vy;
                double dVz = labObj.vz;
                double dFx = 0;
                double dFy = 0;
                double dFz = 0;
                // strDates[0] picks the scaling. The first match uses the coefficient alone, the
                // second also multiplies by dMass and the third by dTiJi, and any other value logs
                // an error and leaves all three components at zero.
                if (labObjNewtonOther.strDates[0] == StringDecryptor.Decrypt(28230))
                {
                    // Each axis opposes the sign of its own velocity component with a magnitude of
                    // dCoef·|v^dPow|, and a zero component gets no force. For example, dCoef =
                    // 0.5, dPow = 2 and vx = -3 give Pow = 9, so dFx = +4.5, pushing vx back
                    // toward zero.
                    if (dVx > 0)
                    {
                        dFx = -dCoef * System.Math.Abs(System.Math.Pow(dVx, dPow));
                    }
                    else if (dVx < 0)
                    {
                        dFx = dCoef * System.Math.Abs(System.Math.Pow(dVx, dPow));
                    }
                    if (dVy > 0)
                    {
                        dFy = -dCoef * System.Math.Abs(System.Math.Pow(dVy, dPow));
                    }
                    else if (dVy < 0)
                    {
                        dFy = dCoef * System.Math.Abs(System.Math.Pow(dVy, dPow));
                    }
                    if (dVz > 0)
                    {
                        dFz = -dCoef * System.Math.Abs(System.Math.Pow(dVz, dPow));
                    }
                    else if (dVz < 0)
                    {
                        dFz = dCoef * System.Math.Abs(System.Math.Pow(dVz, dPow));
                    }
                }
                else if (labObjNewtonOther.strDates[0] == StringDecryptor.Decrypt(28346))
                {
                    // This follows the same per-axis rule, with each magnitude also scaled by
                    // labObj.dMass.
                    if (dVx > 0)
                    {
                        dFx = -dCoef * labObj.dMass * System.Math.Abs(System.Math.Pow(dVx, dPow));
                    }
                    else if (dVx < 0)
                    {
                        dFx = dCoef * labObj.dMass * System.Math.Abs(System.Math.Pow(dVx, dPow));
                    }
                    if (dVy > 0)
                    {
                        dFy = -dCoef * labObj.dMass * System.Math.Abs(System.Math.Pow(dVy, dPow));
                    }
                    else if (dVy < 0)
                    {
                        dFy = dCoef * labObj.dMass * System.Math.Abs(System.Math.Pow(dVy, dPow));
                    }
                    if (dVz > 0)
                    {
                        dFz = -dCoef * labObj.dMass * System.Math.Abs(System.Math.Pow(dVz, dPow));
                    }
                    else if (dVz < 0)
                    {
                        dFz = dCoef * labObj.dMass * System.Math.Abs(System.Math.Pow(dVz, dPow));
                    }
                }
                else if (labObjNewtonOther.strDates[0] == StringDecryptor.Decrypt(28364))
                {
                    // This follows the same per-axis rule, with each magnitude also scaled by
                    // labObj.dTiJi.
                    if (dVx > 0)
                    {
                        dFx = -dCoef * labObj.dTiJi * System.Math.Abs(System.Math.Pow(dVx, dPow));
                    }
                    else if (dVx < 0)
                    {
                        dFx = dCoef * labObj.dTiJi * System.Math.Abs(System.Math.Pow(dVx, dPow));
                    }
                    if (dVy > 0)
                    {
                        dFy = -dCoef * labObj.dTiJi * System.Math.Abs(System.Math.Pow(dVy, dPow));
                    }
                    else if (dVy < 0)
                    {
                        dFy = dCoef * labObj.dTiJi * System.Math.Abs(System.Math.Pow(dVy, dPow));
                    }
                    if (dVz > 0)
                    {
                        dFz = -dCoef * labObj.dTiJi * System.Math.Abs(System.Math.Pow(dVz, dPow));
                    }
                    else if (dVz < 0)
                    {
                        dFz = dCoef * labObj.dTiJi * System.Math.Abs(System.Math.Pow(dVz, dPow));
                    }
                }
                else
                {
                    // With all forces still zero, the stop check below can only trigger on a
                    // component that is already 0.
                    UnityEngine.Debug.LogError(StringDecryptor.Decrypt(48638));
                }

                // Predicts one step of dTmpDataTimeX with acceleration F/dMass. If a component
                // would reach zero or change sign, the velocity, its _old copy and the force are
                // all zeroed rather than letting the drag reverse the motion. For example, vx = 2,
                // dFx = -10, dMass = 1 and dt = 0.5 give 2 - 5 = -3, and -3·2 ≤ 0, so vx stops. A
                // component that is already 0 always meets this test.
                if ((labObj.vx + dFx / labObj.dMass * dTmpDataTimeX) * labObj.vx <= 0)
                {
                    // This writes labObj's velocity directly, so any code that reads labObj after
                    // this call sees the stopped value.
                    labObj.vx = 0d;
                    labObj.vx_old = 0d;
                    dFx = 0;
                }
                if ((labObj.vy + dFy / labObj.dMass * dTmpDataTimeX) * labObj.vy <= 0)
                {
                    labObj.vy = 0d;
                    labObj.vy_old = 0d;
                    dFy = 0;
                }
                if ((labObj.vz + dFz / labObj.dMass * dTmpDataTimeX) * labObj.vz <= 0)
                {
                    labObj.vz = 0d;
                    labObj.vz_old = 0d;
                    dFz = 0;
                }

                // The drag depends on velocity, so like the 901–903 cases it goes into the
                // pass-specific _V totals. Unlike those cases, it adds to no vctF_ vector.
                if (iComputeCount == 0)
                {
                    dNewFx0_V += dFx;
                    dNewFy0_V += dFy;
                    dNewFz0_V += dFz;
                }
                else
                {
                    dNewFx1_V += dFx;
                    dNewFy1_V += dFy;
                    dNewFz1_V += dFz;
                }
            }
        }
        else if (labObjNewtonOther.iNewtonType == 1100)
        {
            // Treats the other object as a point at its own position and uses the raw, unscaled
            // coordinates. The squared per-axis offsets feed both the distance and each axis's
            // share of the force.
            double dDx2 = (labObj.x - labObjNewtonOther.x) * (labObj.x - labObjNewtonOther.x);
            double dDy2 = (labObj.y - labObjNewtonOther.y) * (labObj.y - labObjNewtonOther.y);
            double dDz2 = (labObj.z - labObjNewtonOther.z) * (labObj.z - labObjNewtonOther.z);
            double dDis2 = dDx2 + dDy2 + dDz2;
            double dDis = System.Math.Sqrt(dDis2);
            // The magnitude is dK·dE·dNewtonDatas[0]/r². For example, labObj at (3,4,0), the other
            // object at the origin and a product of 25 give r² = 25, r = 5 and dForce = 1, with
            // components 0.6, 0.8 and 0.
            double dForce = NewtonCommon.dK * labObj.dE * labObjNewtonOther.dNewtonDatas[0] / dDis2;
            // Taking Sqrt of a squared offset drops its sign, so each component is |offset|/r of
            // the magnitude, and the sign is set below from the relative position.
            double dFx = dForce * System.Math.Sqrt(dDx2) / dDis;
            double dFy = dForce * System.Math.Sqrt(dDy2) / dDis;
            double dFz = dForce * System.Math.Sqrt(dDz2) / dDis;
            // A positive dForce makes each component point from the other object toward labObj,
            // which is a push apart, and a negative dForce reverses that. On an axis where the
            // coordinates are equal, the component is already 0, so the else branches give it no
            // real direction.
            if (dForce > 0)
            {
                if (labObj.x > labObjNewtonOther.x)
                {
                    dFx = System.Math.Abs(dFx);
                }
                else
                {
                    dFx = -System.Math.Abs(dFx);
                }
                if (labObj.y > labObjNewtonOther.y)
                {
                    dFy = System.Math.Abs(dFy);
                }
                else
                {
                    dFy = -System.Math.Abs(dFy);
                }
                if (labObj.z > labObjNewtonOther.z)
                {
                    dFz = System.Math.Abs(dFz);
                }
                else
                {
                    dFz = -System.Math.Abs(dFz);
                }
            }
            else if (dForce < 0)
            {
                if (labObj.x > labObjNewtonOther.x)
                {
                    dFx = -System.Math.Abs(dFx);
                }
                else
                {
                    dFx = System.Math.Abs(dFx);
                }
                if (labObj.y > labObjNewtonOther.y)
                {
                    dFy = -System.Math.Abs(dFy);
                }
                else
                {
                    dFy = System.Math.Abs(dFy);
                }
                if (labObj.z > labObjNewtonOther.z)
                {
                    dFz = -System.Math.Abs(dFz);
                }
                else
                {
                    dFz = System.Math.Abs(dFz);
                }
            }
            else
            {
                // A zero product gives no force on any axis.
                dFx = 0;
                dFy = 0;
                dFz = 0;
            }
            dNewFx += dFx;
            dNewFy += dFy;
            dNewFz += dFz;
            vctF_DCL += new Vector3((float)dFx, (float)dFy, (float)dFz);
        }
        else if (labObjNewtonOther.iNewtonType == 1200)
        {
            // Uses the same geometry as 1100, but the magnitude is dG·dMass·dNewtonDatas[0]/r² and
            // the result goes to vctF_WYYL instead of vctF_DCL.
            double dDx2 = (labObj.x - labObjNewtonOther.x) * (labObj.x - labObjNewtonOther.x);
            double dDy2 = (labObj.y - labObjNewtonOther.y) * (labObj.y - labObjNewtonOther.y);
            double dDz2 = (labObj.z - labObjNewtonOther.z) * (labObj.z - labObjNewtonOther.z);
            double dDis2 = dDx2 + dDy2 + dDz2;
            double dDis = System.Math.Sqrt(dDis2);
            double dForce = NewtonCommon.dG * labObj.dMass * labObjNewtonOther.dNewtonDatas[0] / dDis2;
            double dFx = dForce * System.Math.Sqrt(dDx2) / dDis;
            double dFy = dForce * System.Math.Sqrt(dDy2) / dDis;
            double dFz = dForce * System.Math.Sqrt(dDz2) / dDis;
            // Components start with the sign of dForce and are negated on each axis where labObj
            // lies beyond the other object. A positive product therefore always pulls labObj
            // toward it, and a negative product pushes it away.
            if (labObj.x > labObjNewtonOther.x)
            {
                dFx = -dFx;
            }
            if (labObj.y > labObjNewtonOther.y)
            {
                dFy = -dFy;
            }
            if (labObj.z > labObjNewtonOther.z)
            {
                dFz = -dFz;
            }
            dNewFx += dFx;
            dNewFy += dFy;
            dNewFz += dFz;
            vctF_WYYL += new Vector3((float)dFx, (float)dFy, (float)dFz);
        }
        else if (labObjNewtonOther.iNewtonType >= 100 && labObjNewtonOther.iNewtonType <= 130)
        {
            // For codes 100–130, NewtonCommon.isE and NewtonCommon.isM switch the two pair forces
            // on independently, so both can add to the totals in one call.
            if (NewtonCommon.isE)
            {
                double dDx2 = (labObj.x - labObjNewtonOther.x) * (labObj.x - labObjNewtonOther.x);
                double dDy2 = (labObj.y - labObjNewtonOther.y) * (labObj.y - labObjNewtonOther.y);
                double dDz2 = (labObj.z - labObjNewtonOther.z) * (labObj.z - labObjNewtonOther.z);
                double dDis2 = dDx2 + dDy2 + dDz2;
                double dDis = System.Math.Sqrt(dDis2);
                // This works like 1100, but the other object's own dE replaces dNewtonDatas[0]. A
                // positive product pushes the two apart and a negative one pulls them together.
                double dForce = NewtonCommon.dK * labObj.dE * labObjNewtonOther.dE / dDis2;
                double dFx = dForce * System.Math.Sqrt(dDx2) / dDis;
                double dFy = dForce * System.Math.Sqrt(dDy2) / dDis;
                double dFz = dForce * System.Math.Sqrt(dDz2) / dDis;
                if (dForce > 0)
                {
                    if (labObj.x > labObjNewtonOther.x)
                    {
                        dFx = System.Math.Abs(dFx);
                    }
                    else
                    {
                        dFx = -System.Math.Abs(dFx);
                    }
                    if (labObj.y > labObjNewtonOther.y)
                    {
                        dFy = System.Math.Abs(dFy);
                    }
                    else
                    {
                        dFy = -System.Math.Abs(dFy);
                    }
                    if (labObj.z > labObjNewtonOther.z)
                    {
                        dFz = System.Math.Abs(dFz);
                    }
                    else
                    {
                        dFz = -System.Math.Abs(dFz);
                    }
                }
                else if (dForce < 0)
                {
                    if (labObj.x > labObjNewtonOther.x)
                    {
                        dFx = -System.Math.Abs(dFx);
                    }
                    else
                    {
                        dFx = System.Math.Abs(dFx);
                    }
                    if (labObj.y > labObjNewtonOther.y)
                    {
                        dFy = -System.Math.Abs(dFy);
                    }
                    else
                    {
                        dFy = System.Math.Abs(dFy);
                    }
                    if (labObj.z > labObjNewtonOther.z)
                    {
                        dFz = -System.Math.Abs(dFz);
                    }
                    else
                    {
                        dFz = System.Math.Abs(dFz);
                    }
                }
                else
                {
                    dFx = 0;
                    dFy = 0;
                    dFz = 0;
                }
                dNewFx += dFx;
                dNewFy += dFy;
                dNewFz += dFz;
                vctF_DCL += new Vector3((float)dFx, (float)dFy, (float)dFz);
            }
            if (NewtonCommon.isM)
            {
                double dDx2 = (labObj.x - labObjNewtonOther.x) * (labObj.x - labObjNewtonOther.x);
                double dDy2 = (labObj.y - labObjNewtonOther.y) * (labObj.y - labObjNewtonOther.y);
                double dDz2 = (labObj.z - labObjNewtonOther.z) * (labObj.z - labObjNewtonOther.z);
                double dDis2 = dDx2 + dDy2 + dDz2;
                double dDis = System.Math.Sqrt(dDis2);
                // This works like 1200, but the other object's dMass replaces dNewtonDatas[0], and
                // the result also goes to vctF_WYYL.
                double dForce = NewtonCommon.dG * labObj.dMass * labObjNewtonOther.dMass / dDis2;
                double dFx = dForce * System.Math.Sqrt(dDx2) / dDis;
                double dFy = dForce * System.Math.Sqrt(dDy2) / dDis;
                double dFz = dForce * System.Math.Sqrt(dDz2) / dDis;
                if (labObj.x > labObjNewtonOther.x)
                {
                    dFx = -dFx;
                }
                if (labObj.y > labObjNewtonOther.y)
                {
                    dFy = -dFy;
                }
                if (labObj.z > labObjNewtonOther.z)
                {
                    dFz = -dFz;
                }
                dNewFx += dFx;
                dNewFy += dFy;
                dNewFz += dFz;
                vctF_WYYL += new Vector3((float)dFx, (float)dFy, (float)dFz);
            }
        }
    }
}
