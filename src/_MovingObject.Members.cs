/*
 * Drives one moving object's mechanics and ties it to other objects by ropes and rods. Start makes
 * room for up to ten recorded support and rope/rod forces and prepares the run state. Update picks
 * stop or run handling by Lab3D.iPlayStation, re-prepares while stopped, then steps the physics,
 * refreshes variables and draws arrows. A collision swaps the stepped velocity for the engine's
 * and records the change as a force. For a rope (602) or rod (702) between two moving objects, one
 * method adds a spring force and another removes relative velocity along the line.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

// Members of _MovingObject that its pieces and subclasses call and no piece declares.
public partial class _MovingObject : MonoBehaviour
{
    static class KeyValues
    {
        public const string HelpName = "_TrailRenderer";   //轨迹子物体名
        public const string TintColor = "_TintColor";
    }

    private Dictionary<string, int> dw;    //WriteBLToObj 的关键词表
    private Dictionary<string, int> dx;    //RefreshBL 的关键词表
    private Dictionary<string, int> dy;

    public virtual void Start()
    {
        // Recomputed every Update so it follows NewtonCommon.dScale.
        __NewtonCommon_dScale = 1d / NewtonCommon.dScale;
        // Each kind records at most ten entries. The counters stop at 10, so later forces still
        // act but are not recorded.
        vctF_ZCL = new Vector3[10];
        worldPosition_ZCL = new Vector3[10];
        vctF_THTL = new Vector3[10];
        worldPosition_THTL = new Vector3[10];
        vctF_SZGGL = new Vector3[10];
        vctDirect_SZGGL = new Vector3[10];
        iType_F_SZGGL = new int[10];
        strName_F_SZGGL = new string[10];
        gmeDCXs = new List<GameObject>();
        PreparObjDatasForRun();
    }

    private void Update()
    {
        __NewtonCommon_dScale = 1d / NewtonCommon.dScale;
        switch (Lab3D.iPlayStation)
        {
            case 0:
                DealObjDatasInUpdate_Stop();
                break;
            case 1:
            case 2:
                DealObjDatasInUpdate_RuningAndPause();
                break;
        }
        if (Lab3D.iPlayStation == 0)
        {
            PreparObjDatasForRun();
        }
        Compute_Physics_p_v();
        RefreshBL();
        ShowVectors();
    }

    // RunNewton_S.PerparForRun 发给每个运动物体：回到开始状态
    private void OnMouseDownSimNe()
    {
        PreparObjDatasForRun();
    }

    /// <summary>
    /// The engine has resolved a contact: its velocity replaces the stepped one, and the change,
    /// as m·Δv/Δt, is kept as a support force.
    /// </summary>
    public virtual void OnCollisionEnter(Collision collision)
    {
        // Ignored while stopped, without a lab object, or before Start has made the arrays.
        if (labObj == null || vctF_ZCL == null || Lab3D.iPlayStation == 0)
        {
            return;
        }
        isUnityEngine = true;
        // d converts engine velocity to lab units. With dScale 0.5 and time scale 2, d = 4, so an
        // engine speed of 8 becomes 2.
        double d = __NewtonCommon_dScale * NewtonCommon.dTimeScale;
        Vector3 v = myRigidbody.velocity;
        Vector3 vctDv = new Vector3((float)(v.x / d - labObj.vx), (float)(v.y / d - labObj.vy), (float)(v.z / d - labObj.vz));
        labObj.vx = v.x / d;
        labObj.vy = v.y / d;
        labObj.vz = v.z / d;
        if (iCount_ZCL < 10)
        {
            // Force = m·Δv/Δt, with Δt the fixed step times the time scale. With m = 2, Δv = 3, a
            // step of 0.02 and a scale of 1, the force is 300.
            vctF_ZCL[iCount_ZCL] = vctDv * (float)(labObj.dMass / (NewtonCommon.dFixedDeltaTime * NewtonCommon.dTimeScale));
            worldPosition_ZCL[iCount_ZCL] = base.transform.position;
            iCount_ZCL++;
        }
    }

    // 602 绳子、702 钢性杆：两端都是运动物体，strDates[0]、strDates[1] 为两端，绳子可经过滑轮 labObjHuaLun1、labObjHuaLun2
    private bool GetSZGGL_Type2(LabObjectNewton other, out LabObjectNewton labObjEnd, out Vector3 vctAnchor, out double dRestLength)
    {
        labObjEnd = null;
        vctAnchor = Vector3.zero;
        dRestLength = 0;
        // Only a rope or rod whose strDates names this object at either end qualifies, and the
        // other end must resolve to a LabObjectNewton.
        if (other == null || (other.iNewtonType != 602 && other.iNewtonType != 702))
        {
            return false;
        }
        bool isStart = other.strDates[0] == labObj.name;
        if (!isStart && other.strDates[1] != labObj.name)
        {
            return false;
        }
        labObjEnd = Lab3D.FindLabObjectByName(other.strDates[isStart ? 1 : 0]) as LabObjectNewton;
        if (labObjEnd == null)
        {
            return false;
        }
        // 两端都取本步开始时的位置（x_old），两端算出的绳/杆长度相同，受力才大小相等
        List<Vector3> path = new List<Vector3>();
        path.Add(new Vector3((float)labObj.x_old, (float)labObj.y_old, (float)labObj.z_old));
        // The pulley order depends on which end this object is, so the path runs from this object
        // towards the far end.
        LabObjectNewton[] hls = isStart ? new[] { other.labObjHuaLun1, other.labObjHuaLun2 } : new[] { other.labObjHuaLun2, other.labObjHuaLun1 };
        foreach (LabObjectNewton hl in hls)
        {
            // Pulleys count only for ropes; a rod runs straight between its ends.
            if (hl != null && other.iNewtonType == 602)
            {
                path.Add(new Vector3((float)hl.x, (float)hl.y, (float)hl.z));
            }
        }
        path.Add(new Vector3((float)labObjEnd.x_old, (float)labObjEnd.y_old, (float)labObjEnd.z_old));
        // What remains is the length for the first segment: the total minus each later segment. A
        // total of 10 with 3 from pulley to far end leaves 7. With no pulley there is no later
        // segment, so it stays 10.
        dRestLength = other.dNewtonDatas[0];
        for (int i = 1; i < path.Count - 1; i++)
        {
            dRestLength -= Vector3.Distance(path[i], path[i + 1]);
        }
        // The anchor is the point after this object: a pulley, or the far end when there is none.
        vctAnchor = path[1];
        return true;
    }

    private void Force_ShengZiGangXingGan_Type2(LabObjectNewton labObjNewtonOther)
    {
        if (!GetSZGGL_Type2(labObjNewtonOther, out LabObjectNewton labObjEnd, out Vector3 vctAnchor, out double dRestLength))
        {
            return;
        }
        double dDirX = vctAnchor.x - (float)labObj.x_old;
        double dDirY = vctAnchor.y - (float)labObj.y_old;
        double dDirZ = vctAnchor.z - (float)labObj.z_old;
        double dLength = Math.Sqrt(dDirX * dDirX + dDirY * dDirY + dDirZ * dDirZ);
        // 绳子只在拉长时有拉力，杆伸长拉、缩短推
        if (dLength == 0 || (labObjNewtonOther.iNewtonType == 602 && !(dLength > dRestLength)))
        {
            return;
        }
        Math3D.ProjectionAinB(out double dProjX, out double dProjY, out double dProjZ, dNewFx, dNewFy, dNewFz, dDirX, dDirY, dDirZ);
        // Stiffness grows with the square root of the applied force along the line, at least 10. A
        // projected force of 400 gives 20; one of 16 gives 4, raised to 10.
        double dScale = Math.Sqrt(Math.Sqrt(dProjX * dProjX + dProjY * dProjY + dProjZ * dProjZ));
        if (dScale < 10.0)
        {
            dScale = 10.0;
        }
        // With dScale 10, time scale 1 and m = 2, k = 100000. A stretch of 0.001 then pulls 100
        // towards the anchor, and a compressed rod gets a negative force that pushes away.
        double dStiffness = dScale * 5000.0 / (NewtonCommon.dTimeScale * NewtonCommon.dTimeScale) * labObj.dMass;
        double dForce = (dLength - dRestLength) * dStiffness;
        double dFx = dForce / dLength * dDirX;
        double dFy = dForce / dLength * dDirY;
        double dFz = dForce / dLength * dDirZ;
        dNewFx += dFx;
        dNewFy += dFy;
        dNewFz += dFz;
        if (iCount_SZGGL < 10)
        {
            vctF_SZGGL[iCount_SZGGL] = new Vector3((float)dFx, (float)dFy, (float)dFz);
            vctDirect_SZGGL[iCount_SZGGL] = new Vector3((float)dDirX, (float)dDirY, (float)dDirZ).normalized;
            iType_F_SZGGL[iCount_SZGGL] = labObjNewtonOther.iNewtonType;
            strName_F_SZGGL[iCount_SZGGL] = labObjNewtonOther.name;
            iCount_SZGGL++;
        }
    }

    private void Velocity_Position_ShengZiGangXingGan_Type2(LabObjectNewton labObjNewtonOther)
    {
        if (!GetSZGGL_Type2(labObjNewtonOther, out LabObjectNewton labObjEnd, out Vector3 vctAnchor, out double dRestLength))
        {
            return;
        }
        double pXGang = vctAnchor.x - (float)labObj.x_old;
        double pYGang = vctAnchor.y - (float)labObj.y_old;
        double pZGang = vctAnchor.z - (float)labObj.z_old;
        if (labObjNewtonOther.iNewtonType == 602 && !(Math.Sqrt(pXGang * pXGang + pYGang * pYGang + pZGang * pZGang) > dRestLength))
        {
            return;
        }
        // 相对速度（对方取本步开始时的速度）沿绳/杆方向的分量按质量分给两端；绳子只减离开的分量
        double dVx = labObj.vx, dVy = labObj.vy, dVz = labObj.vz;
        double bili = 1.0;
        // Only when the anchor is the far end itself is the other end's velocity subtracted and
        // the correction split by mass. Masses 1 and 3 give bili 0.75, so this object loses 75% of
        // the component. With a pulley, bili stays 1 and the object's own velocity is used.
        if (vctAnchor == new Vector3((float)labObjEnd.x_old, (float)labObjEnd.y_old, (float)labObjEnd.z_old))
        {
            dVx -= labObjEnd.vx_old;
            dVy -= labObjEnd.vy_old;
            dVz -= labObjEnd.vz_old;
            bili = labObjEnd.dMass / (labObj.dMass + labObjEnd.dMass);
        }
        Math3D.ProjectionAinB(out double pjX, out double pjY, out double pjZ, dVx, dVy, dVz, pXGang, pYGang, pZGang);
        if (labObjNewtonOther.iNewtonType == 602 && pjX * pXGang + pjY * pYGang + pjZ * pZGang >= 0)
        {
            return;
        }
        labObj.vx -= pjX * bili;
        labObj.vy -= pjY * bili;
        labObj.vz -= pjZ * bili;
    }
}
