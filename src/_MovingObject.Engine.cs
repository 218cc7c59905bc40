/*
 * Advances one lab object by one physics step and mirrors the result into a Unity Rigidbody.
 * EngineA first copies the object's stored position and velocities onto the transform and
 * rigidbody. It then runs a two-pass predictor-corrector: it sums gravity and the forces from
 * every other enabled object, integrates a trial state, sums the forces again at that state, and
 * uses the averaged force for the final velocity and position. Spring and rope or rod passes then
 * adjust that result, and locked axes are pinned last. Contact that persists goes to the same
 * handler as a first contact.
 */
using UnityEngine;

public partial class _MovingObject : MonoBehaviour {

    /// <summary>
    /// The step length is fixed delta times time scale, so 0.02 and 2 give 0.04. Every force
    /// accumulator and the pass counter are zeroed first, so nothing from the previous step carries
    /// into this one.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void EngineA(int iKey = 0)
    {
        dTmpDataTimeX = NewtonCommon.dFixedDeltaTime * NewtonCommon.dTimeScale;

        vctF_HL = Vector3.zero;
        vctF_ZL = Vector3.zero;
        vctF_DCL = Vector3.zero;
        vctF_LLZ = Vector3.zero;
        vctF_WYYL = Vector3.zero;
        iCount_ZCL = 0;
        iCount_THTL = 0;
        iCount_SZGGL = 0;
        vctF_RWHWL = Vector3.zero;

        dNewFx_all_0 = 0;
        dNewFy_all_0 = 0;
        dNewFz_all_0 = 0;

        dNewFx0 = 0;
        dNewFy0 = 0;
        dNewFz0 = 0;

        dNewFx0_V = 0;
        dNewFy0_V = 0;
        dNewFz0_V = 0;

        dNewFx1 = 0;
        dNewFy1 = 0;
        dNewFz1 = 0;

        dNewFx1_V = 0;
        dNewFy1_V = 0;
        dNewFz1_V = 0;

        iComputeCount = 0;

        // Lab coordinates are multiplied by the scale before they reach Unity. Linear velocity
        // also gets the time scale, while angular velocity gets only the time scale because it has
        // no length unit.
        this.transform.position = new Vector3((float)(labObj.x * __NewtonCommon_dScale), (float)(labObj.y * __NewtonCommon_dScale), (float)(labObj.z * __NewtonCommon_dScale));
        myRigidbody.position = this.transform.position;
        myRigidbody.rotation = this.transform.rotation;
        //速度属性
        myRigidbody.velocity = new Vector3((float)(labObj.vx * __NewtonCommon_dScale * NewtonCommon.dTimeScale), (float)(labObj.vy * __NewtonCommon_dScale * NewtonCommon.dTimeScale), (float)(labObj.vz * __NewtonCommon_dScale * NewtonCommon.dTimeScale));
        //旋转
        myRigidbody.angularVelocity = new Vector3((float)(labObj.wx * NewtonCommon.dTimeScale), (float)(labObj.wy * NewtonCommon.dTimeScale), (float)(labObj.wz * NewtonCommon.dTimeScale));

        labObj.vx_old_mc = labObj.vx;
        labObj.vy_old_mc = labObj.vy;
        labObj.vz_old_mc = labObj.vz;

        // The loop always runs exactly two passes: iComputeCount is 0 on the first pass, which
        // predicts, and 1 on the second, which corrects and then breaks.
        while (true)
        {
            // The per-pass accumulators reset here so the second pass sums forces afresh at the
            // predicted state.
            vctF_HL = Vector3.zero;
            vctF_ZL = Vector3.zero;
            vctF_DCL = Vector3.zero;
            vctF_LLZ = Vector3.zero;
            iCount_ZCL = 0;
            iCount_THTL = 0;
            iCount_SZGGL = 0;
            vctF_RWHWL = Vector3.zero;

            dNewFx = 0;
            dNewFy = 0;
            dNewFz = 0;

            /*********重力************* */
            if (NewtonCommon.isG)
            {
                dNewFx += NewtonCommon.vctG.x * labObj.dMass;
                dNewFy += NewtonCommon.vctG.y * labObj.dMass;
                dNewFz += NewtonCommon.vctG.z * labObj.dMass;
                vctF_ZL = new Vector3((float)dNewFx, (float)dNewFy, (float)dNewFz);
            }

            //************************************周围环境影响********************************* 
            foreach (LabObjectNewton lon in NewtonCommon.labObjNewtons)
            {
                // An object never acts on itself, and disabled objects exert nothing.
                if (lon == labObj)
                    continue;
                if (lon.isEnable == false)
                    continue;
                Force_ManMade(lon, iKey);
                Force_Area(lon);
                Force_TanHuang(lon, iKey);//弹簧
                Force_ShengZiGangXingGan_Type1(lon);//绳子 钢性杆
                Force_ShengZiGangXingGan_Type2(lon);//弹簧
            }

            // The predictor uses explicit Euler on velocity, then moves position by the mean of
            // the old and new velocity. With mass 2, force 10 and step 0.02, vx grows by 0.1, and
            // from vx_old 1 that moves x by (1+1.1)*0.5*0.02 = 0.021.
            if (iComputeCount == 0)
            {
                iComputeCount = 1;

                ////作用力
                dNewFx0 = dNewFx;
                dNewFy0 = dNewFy;
                dNewFz0 = dNewFz;

                dNewFx_all_0 = dNewFx0 + dNewFx0_V;
                dNewFy_all_0 = dNewFy0 + dNewFy0_V;
                dNewFz_all_0 = dNewFz0 + dNewFz0_V;

                //速度叠加
                labObj.vx += dNewFx_all_0 / labObj.dMass * dTmpDataTimeX;
                labObj.vy += dNewFy_all_0 / labObj.dMass * dTmpDataTimeX;
                labObj.vz += dNewFz_all_0 / labObj.dMass * dTmpDataTimeX;

                ////位置叠加
                labObj.x += (labObj.vx_old + labObj.vx) * 0.5 * dTmpDataTimeX;
                labObj.y += (labObj.vy_old + labObj.vy) * 0.5 * dTmpDataTimeX;
                labObj.z += (labObj.vz_old + labObj.vz) * 0.5 * dTmpDataTimeX;
                continue;
            }

            // In the corrector, forces have just been re-evaluated at the predicted state, so the
            // applied force is the mean of both passes: 10 and 14 give 12.
            dNewFx1 = dNewFx;
            dNewFy1 = dNewFy;
            dNewFz1 = dNewFz;

            labObj.fx = (dNewFx0 + dNewFx1 + dNewFx0_V + dNewFx1_V) * 0.5;
            labObj.fy = (dNewFy0 + dNewFy1 + dNewFy0_V + dNewFy1_V) * 0.5;
            labObj.fz = (dNewFz0 + dNewFz1 + dNewFz0_V + dNewFz1_V) * 0.5;

            vctF_HL = new Vector3((float)labObj.fx, (float)labObj.fy, (float)labObj.fz);

            // Velocity and position restart from the old state so the predictor's trial step is
            // discarded rather than added twice.
            labObj.vx = labObj.vx_old;
            labObj.vy = labObj.vy_old;
            labObj.vz = labObj.vz_old;

            //速度叠加
            labObj.vx += labObj.fx / labObj.dMass * dTmpDataTimeX;
            labObj.vy += labObj.fy / labObj.dMass * dTmpDataTimeX;
            labObj.vz += labObj.fz / labObj.dMass * dTmpDataTimeX;

            labObj.x = labObj.x_old;
            labObj.y = labObj.y_old;
            labObj.z = labObj.z_old;

            ////位置叠加
            labObj.x += (labObj.vx_old + labObj.vx) * 0.5 * dTmpDataTimeX;
            labObj.y += (labObj.vy_old + labObj.vy) * 0.5 * dTmpDataTimeX;
            labObj.z += (labObj.vz_old + labObj.vz) * 0.5 * dTmpDataTimeX;

            //施加力属性
            myRigidbody.AddForce(new Vector3((float)labObj.fx * (float)NewtonCommon.dFDTime_TS, (float)labObj.fy * (float)NewtonCommon.dFDTime_TS, (float)labObj.fz * (float)NewtonCommon.dFDTime_TS));
            // Breaking here limits the corrector to one run per step, after the averaged force has
            // also gone to the rigidbody scaled by dFDTime_TS.
            break;
        }

        //*************速度与位移迭代计算 （速度控制位移）***********************
        foreach (LabObjectNewton lon in NewtonCommon.labObjNewtons)
        {
            // These passes run after integration, so spring and rope or rod constraints adjust the
            // final velocity and position directly rather than adding force.
            if (lon == labObj)
                continue;
            if (lon.isEnable == false)
                continue;
            Velocity_TanHuang(lon);
            Velocity_Position_ShengZiGangXingGan_Type2(lon);
            Velocity_Position_ShengZiGangXingGan_Type1(lon);
        }

        // Locked axes are set to their stored lock coordinate with zero speed at the very end,
        // overriding whatever the integration and constraint passes produced.
        if (labObj.isEnableTranslation_X == false)
        {
            labObj.x = dx_lock;
            labObj.vx = 0;
        }
        if (labObj.isEnableTranslation_Y == false)
        {
            labObj.y = dy_lock;
            labObj.vy = 0;
        }
        if (labObj.isEnableTranslation_Z == false)
        {
            labObj.z = dz_lock;
            labObj.vz = 0;
        }
    }

    /// <summary>
    /// Ongoing contact is handled exactly as a new contact, so the enter logic repeats on every
    /// physics step while the bodies touch.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void OnCollisionStay(Collision collision) { OnCollisionEnter(collision); }
}
