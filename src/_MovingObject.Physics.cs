/*
 * Once per physics step the component snapshots the transform for mouse handling, clears per-step
 * values on itself and on labObj, and runs EngineA when labObj is enabled. Compute_Physics_a_mc
 * turns velocity changes over the scaled fixed step into acceleration. It can also derive the
 * force vector vctF_MCL from mass times acceleration minus vctF_HL and the summed vctF_ZCL.
 * Acceleration is then expressed as a magnitude plus an elevation angle and an azimuth in degrees.
 * Compute_Physics_p_v applies the same magnitude-and-angle breakdown to position and velocity and
 * adds momentum and kinetic and potential energy.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void FixedUpdate()
    {
        // The loop body runs at most once; each break just leaves the step early.
        while(true)
        {
            // While time is paused, nothing is reset and EngineA is not called.
            if (Time.timeScale == 0)
                break;

            isUnityEngine = false;

            // The transform is copied into labObj only when iPlayStation is 0.
            if(Lab3D.iPlayStation==0)
            {
                labObj.vctPositionForMouse = transform.position;
                labObj.vctEularAnglesForMouse = transform.eulerAngles;
            }

            // Both vectors are zeroed every step before EngineA runs, including steps where labObj
            // is disabled.
            vctOther_a = Vector3.zero;
            vctImpulse = Vector3.zero;

            labObj.dOthersMass = 0d;
            if (labObj.isEnable)
            {
                EngineA(0);
            }

            iCount_ZCL_old = 0;

            break;
        }//while(true)
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Compute_Physics_a_mc(bool bCompute_MC)
    {
        //这两个专用于MC,Ax,Ay,Az
        double fLocal_Ax = 0d, fLocal_Ay = 0d, fLocal_Az = 0d;

        //这两个专用于MC,Fx,Fy,Fz
        float fLocal_Fx = 0f, fLocal_Fy = 0f, fLocal_Fz = 0f;

        // This is the reciprocal of the simulated step length. With fixedDeltaTime 0.02 and
        // dTimeScale 1, a is 50, so a velocity change of 0.1 gives an acceleration of 5.
        double a = 1d / (Time.fixedDeltaTime * NewtonCommon.dTimeScale);

        // This first acceleration is measured against the vx_old_mc baseline and feeds only the
        // force calculation below.
        labObj.ax = (labObj.vx - labObj.vx_old_mc) * a;
        labObj.ay = (labObj.vy - labObj.vy_old_mc) * a;
        labObj.az = (labObj.vz - labObj.vz_old_mc) * a;

        if (bCompute_MC)
        {
            fLocal_Ax = labObj.ax * labObj.dMass;
            fLocal_Ay = labObj.ay * labObj.dMass;
            fLocal_Az = labObj.az * labObj.dMass;

            Vector3 vctLocalF_ZCL = Vector3.zero;
            // Only the first iCount_ZCL entries of vctF_ZCL are summed.
            for (int i = 0; i < iCount_ZCL; i++)
            {
                vctLocalF_ZCL += vctF_ZCL[i];
            }

            fLocal_Fx = 0f;
            fLocal_Fy = 0f;
            fLocal_Fz = 0f;

            bool isMouseDragged = Lab3D.iPlayStation == 1
                && gameObject.layer == LayerMask.NameToLayer("")
                && Lab3D.mouseState == 1
                && !Lab3D.isMouseCtrlButton;

            // If the object is being dragged, or the summed vctF_ZCL is zero, vctF_MCL becomes
            // zero. Axes with translation disabled also stay zero. Example: mass 2, ax 3,
            // vctF_HL.x 1 and summed x 2 give Fx = 6 - 1 - 2 = 3.
            if (!isMouseDragged && vctLocalF_ZCL.magnitude > 0f)
            {
                if (labObj.isEnableTranslation_X)
                    fLocal_Fx = (float)fLocal_Ax - vctF_HL.x - vctLocalF_ZCL.x;
                if (labObj.isEnableTranslation_Y)
                    fLocal_Fy = (float)fLocal_Ay - vctF_HL.y - vctLocalF_ZCL.y;
                if (labObj.isEnableTranslation_Z)
                    fLocal_Fz = (float)fLocal_Az - vctF_HL.z - vctLocalF_ZCL.z;
            }

            vctF_MCL = new Vector3(fLocal_Fx, fLocal_Fy, fLocal_Fz);
        }

        Vector3 vctLocal_force = new Vector3((float)labObj.ax, (float)labObj.ay, (float)labObj.az);

        // ax, ay and az are overwritten here using the vx_old baseline, so these are the values
        // labObj holds after the method returns.
        labObj.ax = (labObj.vx - labObj.vx_old) * a;
        labObj.ay = (labObj.vy - labObj.vy_old) * a;
        labObj.az = (labObj.vz - labObj.vz_old) * a;

        // This is the acceleration's magnitude in the horizontal x-z plane.
        double dSqrtRoot_ax_az = Math.Sqrt(labObj.ax * labObj.ax + labObj.az * labObj.az);
        labObj.aR = Math.Sqrt(labObj.ax * labObj.ax + labObj.ay * labObj.ay + labObj.az * labObj.az);

        // With no horizontal component the angles cannot be taken from Atan2 and Acos. Elevation
        // is set to +90, -90 or 0 by the sign of ay, and azimuth to 0.
        if (dSqrtRoot_ax_az == 0)
        {
            if (labObj.ay > 0d)
            {
                labObj.aFYJ = 90d;
            }
            else if (labObj.ay < 0)
            {
                labObj.aFYJ = -90d;
            }
            else
            {
                labObj.aFYJ = 0d;
            }

            labObj.aFWJ = 0d;
        }
        else
        {
            //   z
            //   ^
            //   |  ball---+Z axis
            //   |  _____FWJ_____________________-> x
            //      

            //   Y
            //   ^
            //   |  ball---+Y axis
            //   |  _____FYJ_____________________-> dax_az
            //             
            labObj.aFYJ = Math.Atan2(labObj.ay, dSqrtRoot_ax_az) * 180 / Math.PI;

            // Acos gives 0 to 180 degrees. Flipping the sign when az is negative extends the range
            // to -180 through 180. Example: ax 0 and az -1 give Acos(0) = 90, which becomes -90.
            labObj.aFWJ = Math.Acos(labObj.ax / dSqrtRoot_ax_az) * 180 / Math.PI;

            if (labObj.az < 0d) labObj.aFWJ = -labObj.aFWJ;
        }//if (dSqrtRoot_ax_az == 0)

        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Compute_Physics_p_v()
    {
        // Initial-state values are only recomputed when iPlayStation is 0.
        if (Lab3D.iPlayStation == 0)
        {
            labObj.pR0 = Math.Sqrt(labObj.x0 * labObj.x0 + labObj.y0 * labObj.y0 + labObj.z0 * labObj.z0);

            double dSqrtRoot_1 = Math.Sqrt(labObj.vx0 * labObj.vx0 + labObj.vz0 * labObj.vz0);

            // When vx0 and vz0 are both zero, the same vertical-or-zero fallback is used as for
            // acceleration.
            if (dSqrtRoot_1 == 0)
            {
                if (labObj.vy0 > 0)
                {
                    labObj.vFYJ0 = 90d;
                }
                else if (labObj.vy0 < 0)
                {
                    labObj.vFYJ0 = -90d;
                }
                else
                {
                    labObj.vFYJ0 = 0d;
                }

                labObj.vFWJ0 = 0d;
            }
            else
            {

                labObj.vFYJ0 = Math.Atan2(labObj.vy0, dSqrtRoot_1) * 180 / Math.PI;
                labObj.vFWJ0 = Math.Acos(labObj.vx0 / dSqrtRoot_1) * 180 / Math.PI;

                if (labObj.vz0 < 0d) labObj.vFWJ0 = -labObj.vFWJ0;
            }//if (dSqrtRoot_1 == 0)

            // The initial position is broken down the same way, using x0 and z0 as its horizontal
            // plane.
            double dSqrtRoot_a = Math.Sqrt(labObj.x0 * labObj.x0 + labObj.z0 * labObj.z0);
            if (dSqrtRoot_a == 0)
            {
                if (labObj.y0 > 0)
                {
                    labObj.pFYJ0 = 90d;
                }
                else if (labObj.y0 < 0)
                {
                    labObj.pFYJ0 = -90d;
                }
                else
                {
                    labObj.pFYJ0 = 0d;
                }

                labObj.pFWJ0 = 0d;
            }
            else
            {
                labObj.pFYJ0 = Math.Atan2(labObj.y0, dSqrtRoot_a) * 180 / Math.PI;
                labObj.pFWJ0 = Math.Acos(labObj.x0 / dSqrtRoot_a) * 180 / Math.PI;

                if (labObj.z0 < 0d)
                {
                    labObj.pFWJ0 = -labObj.pFWJ0;
                }
            }//if (dSqrtRoot_a == 0)

            labObj.vR0 = Math.Sqrt(labObj.vx0 * labObj.vx0 + labObj.vy0 * labObj.vy0 + labObj.vz0 * labObj.vz0);
            // Initial momentum uses dMass0, while the current momentum below uses dMass.
            labObj.mvx0 = labObj.dMass0 * labObj.vx0;
            labObj.mvy0 = labObj.dMass0 * labObj.vy0;
            labObj.mvz0 = labObj.dMass0 * labObj.vz0;

            labObj.mvR0 = labObj.dMass0 * labObj.vR0;
            labObj.mvFYJ0 = labObj.vFYJ0;
            labObj.mvFWJ0 = labObj.vFWJ0;

            // Despite its name, this vector holds the initial position and is used only for
            // potential energy.
            Vector3 vctLocalForce = new Vector3((float)labObj.x0, (float)labObj.y0, (float)labObj.z0);

            // mvR0 * vR0 equals m·v², so this is ½mv². Example: m 2 and v 3 give mvR0 6 and dEk0
            // 9.
            labObj.dEk0 = 0.5 * labObj.mvR0 * labObj.vR0;
            // Potential energy is -m(g·p). If vctG were (0,-9.8,0), a mass of 1 at y 2 would give
            // 19.6.
            labObj.dEp0 = -labObj.dMass0 * Vector3.Dot(NewtonCommon.vctG, vctLocalForce);
        }

        // The current-state values below are computed on every call, whatever iPlayStation is.
        labObj.pR = Math.Sqrt(labObj.x * labObj.x + labObj.y * labObj.y + labObj.z * labObj.z);

        Vector3 vctLocalP = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);

        labObj.dEp = -labObj.dMass * Vector3.Dot(NewtonCommon.vctG, vctLocalP);

        labObj.vR = Math.Sqrt(labObj.vx * labObj.vx + labObj.vy * labObj.vy + labObj.vz * labObj.vz);
        labObj.mvx = labObj.dMass*labObj.vx;
        labObj.mvy = labObj.dMass*labObj.vy;
        labObj.mvz = labObj.dMass*labObj.vz;

        labObj.mvR = labObj.dMass*labObj.vR;

        double dSqrtRoot_3 = Math.Sqrt(labObj.vx * labObj.vx + labObj.vz * labObj.vz);

        if (dSqrtRoot_3 == 0)
        {
            if (labObj.vy > 0)
            {
                labObj.vFYJ = 90d;
            }
            else if (labObj.vy < 0)
            {
                labObj.vFYJ = -90d;
            }
            else
            {
                labObj.vFYJ = 0d;
            }

            labObj.vFWJ = 0d;
        }
        else
        {

            labObj.vFYJ = Math.Atan2(labObj.vy, dSqrtRoot_3) * 180 / Math.PI;
            labObj.vFWJ = Math.Acos(labObj.vx / dSqrtRoot_3) * 180 / Math.PI;

            if (labObj.vz < 0d) labObj.vFWJ = -labObj.vFWJ;
        }//if (dSqrtRoot_3 == 0)

        double dSqrtRoot_4 = Math.Sqrt(labObj.x * labObj.x + labObj.z * labObj.z);
        if (dSqrtRoot_4 == 0)
        {
            if (labObj.y > 0)
            {
                labObj.pFYJ = 90d;
            }
            else if (labObj.y < 0)
            {
                labObj.pFYJ = -90d;
            }
            else
            {
                labObj.pFYJ = 0d;
            }

            labObj.pFWJ = 0d;
        }
        else
        {
            labObj.pFYJ = Math.Atan2(labObj.y, dSqrtRoot_4) * 180 / Math.PI;
            labObj.pFWJ = Math.Acos(labObj.x / dSqrtRoot_4) * 180 / Math.PI;

            if (labObj.z < 0d)
            {
                labObj.pFWJ = -labObj.pFWJ;
            }
        }//if (dSqrtRoot_4 == 0)

        // The momentum angles are copied directly from the velocity angles rather than computed
        // from mvx, mvy and mvz.
        labObj.mvFYJ = labObj.vFYJ;
        labObj.mvFWJ = labObj.vFWJ;

        // This is the same ½mv² form as dEk0, using the current mass and speed.
        labObj.dEk = 0.5 * labObj.mvR * labObj.vR;

        return;


    }
}
