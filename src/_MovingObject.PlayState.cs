/*
 * Moves an object's lab data between its stored initial values (the fields ending in 0), its
 * working values, and its Unity transform and rigidbody, converting lab units to scene units with
 * NewtonCommon.dScale. PreparObjDatasForRun resets the working values through
 * PreparObjDatasForRun_BaseData, then places the transform, sizes the body and creates, updates or
 * removes the trail child. DealObjDatasInUpdate_Stop goes the other way and reads the transform
 * back into the initial values. DealObjDatasInUpdate_RuningAndPause copies the transform into the
 * working values and into the lock and pause fields. Force_ManMade adds another object's force to
 * the accumulated force fields and may apply a torque.
 */
using System;
using UnityEngine;
public partial class _MovingObject : MonoBehaviour
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun()
    {
        PreparObjDatasForRun_BaseData();
        // Lab coordinates are divided by dScale to get scene units; for example, x = 200 with
        // dScale = 100 places the object at 2.
        base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        base.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        if (labObj.name.StartsWith("FY"))
        {
            // StartsWith is tested before Contains, so a name beginning with "FY" always gets this
            // uniform scale of twice dR0 over dScale; for example, dR0 = 50 with dScale = 100
            // gives scale 1.
            gmeBody.transform.localScale = new Vector3((float)labObj.dR0 / (float)NewtonCommon.dScale * 2f, (float)labObj.dR0 / (float)NewtonCommon.dScale * 2f, (float)labObj.dR0 / (float)NewtonCommon.dScale * 2f);
        }
        else if (labObj.name.Contains("FY"))
        {
            gmeBody.transform.localScale = new Vector3((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dHeight / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale));
        }
        SetPhysicalMaterial();
        // When iPlayStation is 0, the trail child is removed whatever isShowTrack says.
        if (Lab3D.iPlayStation != 0)
        {
            if (labObj.isShowTrack)
            {
                // The trail child is found by the name KeyValues.HelpName and reused if it exists,
                // so repeated runs do not stack extra trails.
                GameObject gameObject = Lab3D.GetChildGameObjectByName(base.gameObject, KeyValues.HelpName);
                if (gameObject == null)
                {
                    // fTrackTime below this threshold selects gmeTrailRenderer; any larger value
                    // selects the always-show prefab.
                    if (labObj.fTrackTime < 290000000.0)
                    {
                        gameObject = UnityEngine.Object.Instantiate<GameObject>(NewtonCommon.gmeTrailRenderer, Vector3.zero, Quaternion.identity);
                    }
                    else
                    {
                        gameObject = UnityEngine.Object.Instantiate<GameObject>(NewtonCommon.gmeTrailRendererAlwaysShow, Vector3.zero, Quaternion.identity);
                    }
                    gameObject.name = KeyValues.HelpName;
                    // The trail is parented first and then zeroed in local space, so it starts at
                    // the object's origin.
                    gameObject.transform.SetParent(base.transform);
                    gameObject.transform.localPosition = Vector3.zero;
                }
                gameObject.GetComponent<TrailRenderer>().material.SetColor(KeyValues.TintColor, labObj.colTrack);
                gameObject.GetComponent<TrailRenderer>().startWidth = labObj.fTrackWidth;
                // The trail tapers to half its start width.
                gameObject.GetComponent<TrailRenderer>().endWidth = labObj.fTrackWidth / 2f;
                gameObject.GetComponent<TrailRenderer>().time = labObj.fTrackTime;
            }
            else
            {
                UnityEngine.Object.DestroyImmediate(Lab3D.GetChildGameObjectByName(base.gameObject, KeyValues.HelpName));
            }
        }
        else
        {
            UnityEngine.Object.DestroyImmediate(Lab3D.GetChildGameObjectByName(base.gameObject, KeyValues.HelpName));
        }
        // Resets the run step time from the configured flash step time.
        labObj.dRunFlashStepTime = labObj.dFlashStepTime;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Force_ManMade(LabObjectNewton otherLabObj, int iKey)
    {
        // Only acts for another object of iNewtonType 200 whose strDates[0] names this object. It
        // must also be active, meaning the current time lies in the half-open interval from
        // dNewtonDatas[0] up to but not including dNewtonDatas[1].
        if (otherLabObj == null)
        {
            return;
        }
        if (otherLabObj.iNewtonType != 200)
        {
            return;
        }
        if (!(otherLabObj.strDates[0] == labObj.name))
        {
            return;
        }
        if (NewtonCommon.dNewtonTimeNow < otherLabObj.dNewtonDatas[0] || !(NewtonCommon.dNewtonTimeNow < otherLabObj.dNewtonDatas[1]))
        {
            return;
        }
        Vector3 vctT = new Vector3(otherLabObj.dNewtonVector[1].x, otherLabObj.dNewtonVector[1].y, otherLabObj.dNewtonVector[1].z);
        // Keeps the force's magnitude but points it along this object's velocity. For example,
        // magnitude 10 and velocity (3,4,0) with vR = 5 give (6,8,0). The vR check avoids dividing
        // by zero.
        if (otherLabObj.boolDates[1] && labObj.vR != 0.0)
        {
            double dVector0 = vctT.magnitude;
            vctT = new Vector3((float)(dVector0 / labObj.vR * labObj.vx), (float)(dVector0 / labObj.vR * labObj.vy), (float)(dVector0 / labObj.vR * labObj.vz));
        }
        // The force is summed into both dNewF components and vctF_RWHWL, so several such objects
        // acting on this one add up.
        dNewFx += vctT.x;
        dNewFy += vctT.y;
        dNewFz += vctT.z;
        vctF_RWHWL = vctF_RWHWL + new Vector3(vctT.x, vctT.y, vctT.z);
        // Torque is applied only when iComputeCount is 1 and iKey is 0.
        if (iComputeCount != 1)
        {
            return;
        }
        if (iKey != 0)
        {
            return;
        }
        // dNewtonVector[0] is taken as a local point and converted to world space. Its offset from
        // the object's position, scaled by __NewtonCommon_dScale, is the lever arm.
        Vector3 dVector = base.gameObject.transform.TransformPoint(otherLabObj.dNewtonVector[0]);
        Vector3 vctF_RWZ = new Vector3((dVector.x - base.gameObject.transform.position.x) * (float)__NewtonCommon_dScale, (dVector.y - base.gameObject.transform.position.y) * (float)__NewtonCommon_dScale, (dVector.z - base.gameObject.transform.position.z) * (float)__NewtonCommon_dScale);
        // The force is scaled by dFDTime_TS before the cross product of lever arm and force gives
        // the torque.
        vctT = new Vector3(vctT.x * (float)NewtonCommon.dFDTime_TS, vctT.y * (float)NewtonCommon.dFDTime_TS, vctT.z * (float)NewtonCommon.dFDTime_TS);
        Vector3 vctD = Vector3.Cross(vctF_RWZ, vctT);
        myRigidbody.AddTorque(vctD);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PreparObjDatasForPause_BaseData()
    {
        // Working values are restored from the _pause snapshot. Setting the _old positions and
        // velocities equal to them means the next step starts with no difference from the previous
        // one.
        labObj.x = labObj.x_pause;
        labObj.y = labObj.y_pause;
        labObj.z = labObj.z_pause;
        labObj.x_old = labObj.x;
        labObj.y_old = labObj.y;
        labObj.z_old = labObj.z;
        labObj.rx = labObj.rx_pause;
        labObj.ry = labObj.ry_pause;
        labObj.rz = labObj.rz_pause;
        labObj.vx = labObj.vx_pause;
        labObj.vy = labObj.vy_pause;
        labObj.vz = labObj.vz_pause;
        labObj.vx_old = labObj.vx;
        labObj.vy_old = labObj.vy;
        labObj.vz_old = labObj.vz;
        labObj.wx = labObj.wx_pause;
        labObj.wy = labObj.wy_pause;
        labObj.wz = labObj.wz_pause;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PreparObjDatasForRun_BaseData()
    {
        // Mass is reset from dMass0 and pushed to the rigidbody so the physics body uses it.
        labObj.dMass = labObj.dMass0;
        myRigidbody.mass = (float)labObj.dMass;
        labObj.dE = labObj.dE0;
        labObj.dTXXS = labObj.dTXXS0;
        labObj.dJFC = labObj.dJFC0;
        labObj.dDFC = labObj.dDFC0;
        labObj.dR = labObj.dR0;
        if (labObj.name.StartsWith("FY"))
        {
            // Only names starting with "FY" get a sphere volume; for example, radius 1 gives about
            // 4.19. Other objects keep their previous dTiJi.
            labObj.dTiJi = 4.0 / 3.0 * Math.PI * Math.Pow(labObj.dR, 3.0);
        }
        // Positions and velocities return to their initial values, with the _old copies matched to
        // them.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.x_old = labObj.x;
        labObj.y_old = labObj.y;
        labObj.z_old = labObj.z;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.vx = labObj.vx0;
        labObj.vy = labObj.vy0;
        labObj.vz = labObj.vz0;
        labObj.vx_old = labObj.vx;
        labObj.vy_old = labObj.vy;
        labObj.vz_old = labObj.vz;
        labObj.wx = labObj.wx0;
        labObj.wy = labObj.wy0;
        labObj.wz = labObj.wz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dLeftDeg = labObj.dLeftDeg0;
        labObj.dRightDeg = labObj.dRightDeg0;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_Stop(int iKey = 0)
    {
        // The radius is derived from the body scale, reversing the sizing in PreparObjDatasForRun.
        // Every other name gets dR0 = 0.
        if (labObj.name.StartsWith("FY"))
        {
            labObj.dR0 = gmeBody.transform.localScale.x * NewtonCommon.dScale * 0.5;
        }
        else
        {
            labObj.dR0 = 0.0;
        }
        // With iKey 0 the working values are also reset. Any other iKey updates only the initial
        // values and the lock position.
        if (iKey == 0)
        {
            labObj.dMass = labObj.dMass0;
            myRigidbody.mass = (float)labObj.dMass;
        }
        labObj.x0 = base.transform.position.x * NewtonCommon.dScale;
        labObj.y0 = base.transform.position.y * NewtonCommon.dScale;
        labObj.z0 = base.transform.position.z * NewtonCommon.dScale;
        if (iKey == 0)
        {
            labObj.x = labObj.x0;
            labObj.y = labObj.y0;
            labObj.z = labObj.z0;
        }
        // The lock position follows x0 regardless of iKey.
        dx_lock = labObj.x0;
        dy_lock = labObj.y0;
        dz_lock = labObj.z0;
        labObj.rx0 = base.transform.eulerAngles.x;
        labObj.ry0 = base.transform.eulerAngles.y;
        labObj.rz0 = base.transform.eulerAngles.z;
        if (iKey == 0)
        {
            labObj.rx = labObj.rx0;
            labObj.ry = labObj.ry0;
            labObj.rz = labObj.rz0;
        }
        if (iKey == 0)
        {
            labObj.vx = labObj.vx0;
            labObj.vy = labObj.vy0;
            labObj.vz = labObj.vz0;
            labObj.wx = labObj.wx0;
            labObj.wy = labObj.wy0;
            labObj.wz = labObj.wz0;
        }
        // Unlike the sizing in PreparObjDatasForRun, this is not an else branch, so names starting
        // with "FY" also get box dimensions from the body scale.
        if (labObj.name.Contains("FY"))
        {
            labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
            labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
            labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;
        }
        labObj.dRunFlashStepTime = labObj.dFlashStepTime;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // The rigidbody is moved to the transform's position, so moving the transform directly
        // also moves the physics body.
        myRigidbody.position = base.transform.position;
        labObj.x = base.transform.position.x * NewtonCommon.dScale;
        labObj.y = base.transform.position.y * NewtonCommon.dScale;
        labObj.z = base.transform.position.z * NewtonCommon.dScale;
        dx_lock = labObj.x;
        dy_lock = labObj.y;
        dz_lock = labObj.z;
        dx_pause = dx_lock;
        dy_pause = dy_lock;
        dz_pause = dz_lock;
        // When iPlayStation is 2, velocities are restored from the dv_pause fields.
        if (Lab3D.iPlayStation == 2)
        {
            labObj.vx = dvx_pause;
            labObj.vy = dvy_pause;
            labObj.vz = dvz_pause;
        }
        labObj.rx = base.transform.eulerAngles.x;
        labObj.ry = base.transform.eulerAngles.y;
        labObj.rz = base.transform.eulerAngles.z;
        // Size is read back from the body scale with the same prefix rules used when sizing for a
        // run.
        if (labObj.name.StartsWith("FY"))
        {
            labObj.dR = gmeBody.transform.localScale.x * NewtonCommon.dScale * 0.5;
        }
        else if (labObj.name.Contains("FY"))
        {
            labObj.dLength = gmeBody.transform.localScale.x * NewtonCommon.dScale;
            labObj.dHeight = gmeBody.transform.localScale.y * NewtonCommon.dScale;
            labObj.dWidth = gmeBody.transform.localScale.z * NewtonCommon.dScale;
        }
    }
}
