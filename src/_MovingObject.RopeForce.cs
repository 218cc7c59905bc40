/*
 * Adds the pull of a connector to this object's accumulated force (dNewFx/dNewFy/dNewFz) when that
 * connector is another LabObjectNewton whose first string entry names this object. Type 601 acts
 * only when stretched past its rest length, and it can run over up to two pulleys. Type 701 acts
 * both when stretched and when compressed, along the straight line to the other object. The
 * stiffness grows with the force already accumulated along the connector, so the order in which
 * force contributions are added to dNewFx/dNewFy/dNewFz changes the result. Each applied force is
 * also logged in the SZGGL arrays, up to ten entries.
 */
using System;
using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
    /// <summary>
    /// Nothing changes for null input, for types other than 601 and 701, or when strDates[0] does
    /// not equal this object's name.
    /// </summary>
    private void Force_ShengZiGangXingGan_Type1(LabObjectNewton labObjNewtonOther)
    {
        if (labObjNewtonOther == null)
        {
            return;
        }
        if (labObjNewtonOther.iNewtonType == 601)
        {
            // The connector acts only on the object named in its first string entry; every other
            // object skips it.
            if (!(labObjNewtonOther.strDates[0] == labObj.name))
            {
                return;
            }
            Vector3 vctPos = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
            double dLength;
            double dRestLength;
            double dDirX;
            double dDirY;
            double dDirZ;
            double dAnchorX;
            double dAnchorY;
            double dAnchorZ;
            // With both pulleys, the free length on this side is the total length in
            // dNewtonDatas[0] minus the other-end-to-HuaLun1 span and the HuaLun1-to-HuaLun2 span,
            // and the pull points at HuaLun2. Example: a total of 5 with spans of 1.5 and 1 gives
            // a rest length of 2.5, so at distance 3 from HuaLun2 the stretch is 0.5.
            if (labObjNewtonOther.labObjHuaLun1 != null && labObjNewtonOther.labObjHuaLun2 != null)
            {
                dLength = Math.Sqrt((labObj.x - labObjNewtonOther.labObjHuaLun2.x) * (labObj.x - labObjNewtonOther.labObjHuaLun2.x) + (labObj.y - labObjNewtonOther.labObjHuaLun2.y) * (labObj.y - labObjNewtonOther.labObjHuaLun2.y) + (labObj.z - labObjNewtonOther.labObjHuaLun2.z) * (labObj.z - labObjNewtonOther.labObjHuaLun2.z));
                double dPulleyToPulley = Math.Sqrt((labObjNewtonOther.labObjHuaLun1.x - labObjNewtonOther.labObjHuaLun2.x) * (labObjNewtonOther.labObjHuaLun1.x - labObjNewtonOther.labObjHuaLun2.x) + (labObjNewtonOther.labObjHuaLun1.y - labObjNewtonOther.labObjHuaLun2.y) * (labObjNewtonOther.labObjHuaLun1.y - labObjNewtonOther.labObjHuaLun2.y) + (labObjNewtonOther.labObjHuaLun1.z - labObjNewtonOther.labObjHuaLun2.z) * (labObjNewtonOther.labObjHuaLun1.z - labObjNewtonOther.labObjHuaLun2.z));
                double dOtherToPulley = Math.Sqrt((labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun1.x) * (labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun1.x) + (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun1.y) * (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun1.y) + (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun1.z) * (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun1.z));
                dRestLength = labObjNewtonOther.dNewtonDatas[0] - dPulleyToPulley - dOtherToPulley;
                dDirX = labObjNewtonOther.labObjHuaLun2.x - labObj.x;
                dDirY = labObjNewtonOther.labObjHuaLun2.y - labObj.y;
                dDirZ = labObjNewtonOther.labObjHuaLun2.z - labObj.z;
                dAnchorX = labObjNewtonOther.labObjHuaLun2.x;
                dAnchorY = labObjNewtonOther.labObjHuaLun2.y;
                dAnchorZ = labObjNewtonOther.labObjHuaLun2.z;
            }
            else if (labObjNewtonOther.labObjHuaLun1 != null)
            {
                // With a single pulley, only the span from the other end to that pulley is
                // subtracted, and the pull points at that pulley.
                dLength = Math.Sqrt((labObj.x - labObjNewtonOther.labObjHuaLun1.x) * (labObj.x - labObjNewtonOther.labObjHuaLun1.x) + (labObj.y - labObjNewtonOther.labObjHuaLun1.y) * (labObj.y - labObjNewtonOther.labObjHuaLun1.y) + (labObj.z - labObjNewtonOther.labObjHuaLun1.z) * (labObj.z - labObjNewtonOther.labObjHuaLun1.z));
                double dOtherToPulley = Math.Sqrt((labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun1.x) * (labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun1.x) + (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun1.y) * (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun1.y) + (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun1.z) * (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun1.z));
                dRestLength = labObjNewtonOther.dNewtonDatas[0] - dOtherToPulley;
                dDirX = labObjNewtonOther.labObjHuaLun1.x - labObj.x;
                dDirY = labObjNewtonOther.labObjHuaLun1.y - labObj.y;
                dDirZ = labObjNewtonOther.labObjHuaLun1.z - labObj.z;
                dAnchorX = labObjNewtonOther.labObjHuaLun1.x;
                dAnchorY = labObjNewtonOther.labObjHuaLun1.y;
                dAnchorZ = labObjNewtonOther.labObjHuaLun1.z;
            }
            else if (labObjNewtonOther.labObjHuaLun2 != null)
            {
                dLength = Math.Sqrt((labObj.x - labObjNewtonOther.labObjHuaLun2.x) * (labObj.x - labObjNewtonOther.labObjHuaLun2.x) + (labObj.y - labObjNewtonOther.labObjHuaLun2.y) * (labObj.y - labObjNewtonOther.labObjHuaLun2.y) + (labObj.z - labObjNewtonOther.labObjHuaLun2.z) * (labObj.z - labObjNewtonOther.labObjHuaLun2.z));
                double dOtherToPulley = Math.Sqrt((labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun2.x) * (labObjNewtonOther.x - labObjNewtonOther.labObjHuaLun2.x) + (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun2.y) * (labObjNewtonOther.y - labObjNewtonOther.labObjHuaLun2.y) + (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun2.z) * (labObjNewtonOther.z - labObjNewtonOther.labObjHuaLun2.z));
                dRestLength = labObjNewtonOther.dNewtonDatas[0] - dOtherToPulley;
                dDirX = labObjNewtonOther.labObjHuaLun2.x - labObj.x;
                dDirY = labObjNewtonOther.labObjHuaLun2.y - labObj.y;
                dDirZ = labObjNewtonOther.labObjHuaLun2.z - labObj.z;
                dAnchorX = labObjNewtonOther.labObjHuaLun2.x;
                dAnchorY = labObjNewtonOther.labObjHuaLun2.y;
                dAnchorZ = labObjNewtonOther.labObjHuaLun2.z;
            }
            else
            {
                // With no pulley, the rope runs straight to the other object, which is also the
                // anchor.
                dLength = Math.Sqrt((labObj.x - labObjNewtonOther.x) * (labObj.x - labObjNewtonOther.x) + (labObj.y - labObjNewtonOther.y) * (labObj.y - labObjNewtonOther.y) + (labObj.z - labObjNewtonOther.z) * (labObj.z - labObjNewtonOther.z));
                dRestLength = labObjNewtonOther.dNewtonDatas[0];
                dDirX = labObjNewtonOther.x - labObj.x;
                dDirY = labObjNewtonOther.y - labObj.y;
                dDirZ = labObjNewtonOther.z - labObj.z;
                dAnchorX = labObjNewtonOther.x;
                dAnchorY = labObjNewtonOther.y;
                dAnchorZ = labObjNewtonOther.z;
            }
            // A slack rope, at or below its rest length, exerts no force and logs nothing.
            if (!(dLength > dRestLength))
            {
                return;
            }
            // The accumulated force is projected onto the rope direction. The square root of that
            // projection's magnitude, floored at 10, scales the stiffness. Example: a projected
            // magnitude of 400 gives 20, while 50 gives about 7.07, which is raised to 10.
            Math3D.ProjectionAinB(out double dProjX, out double dProjY, out double dProjZ, dNewFx, dNewFy, dNewFz, dDirX, dDirY, dDirZ);
            double dScale = Math.Sqrt(dProjX * dProjX + dProjY * dProjY + dProjZ * dProjZ);
            dScale = Math.Sqrt(dScale);
            if (dScale < 10.0)
            {
                dScale = 10.0;
            }
            // The stiffness is divided by dTimeScale squared and multiplied by this object's mass.
            // Example: scale 10, time scale 1 and mass 2 give 100000, so a stretch of 0.01 yields
            // a force of 1000.
            double dStiffness = dScale * 5000.0 / (NewtonCommon.dTimeScale * NewtonCommon.dTimeScale) * labObj.dMass;
            // The negative sign, together with position minus anchor below, makes the force vector
            // point from this object toward the anchor, with magnitude equal to stretch times
            // stiffness.
            double dForce = (0.0 - (dLength - dRestLength)) * dStiffness;
            double dFx = dForce / dLength * (vctPos.x - dAnchorX);
            double dFy = dForce / dLength * (vctPos.y - dAnchorY);
            double dFz = dForce / dLength * (vctPos.z - dAnchorZ);
            dNewFx += dFx;
            dNewFy += dFy;
            dNewFz += dFz;
            // Only the first ten contributions are logged. Later ones still change the force but
            // leave the arrays as they are, and iCount_SZGGL is not reset here.
            if (iCount_SZGGL < 10)
            {
                vctF_SZGGL[iCount_SZGGL] = new Vector3((float)dFx, (float)dFy, (float)dFz);
                iType_F_SZGGL[iCount_SZGGL] = 601;
                strName_F_SZGGL[iCount_SZGGL] = labObjNewtonOther.name;
                iCount_SZGGL++;
            }
        }
        else if (labObjNewtonOther.iNewtonType == 701)
        {
            // Same rule as for type 601: only the object named in strDates[0] is affected.
            if (!(labObjNewtonOther.strDates[0] == labObj.name))
            {
                return;
            }
            // The direction runs from this object to the other object; this type considers no
            // pulleys.
            double dDirX = labObjNewtonOther.x - labObj.x;
            double dDirY = labObjNewtonOther.y - labObj.y;
            double dDirZ = labObjNewtonOther.z - labObj.z;
            double dLength = Math.Sqrt(dDirX * dDirX + dDirY * dDirY + dDirZ * dDirZ);
            double dRestLength = labObjNewtonOther.dNewtonDatas[0];
            Math3D.ProjectionAinB(out double dProjX, out double dProjY, out double dProjZ, dNewFx, dNewFy, dNewFz, dDirX, dDirY, dDirZ);
            double dScale = Math.Sqrt(dProjX * dProjX + dProjY * dProjY + dProjZ * dProjZ);
            dScale = Math.Sqrt(dScale);
            if (dScale < 10.0)
            {
                dScale = 10.0;
            }
            double dStiffness = dScale * 5000.0 / (NewtonCommon.dTimeScale * NewtonCommon.dTimeScale) * labObj.dMass;
            // There is no slack check. A positive stretch pulls toward the other object, and a
            // length below rest gives a negative force that pushes away, holding the distance near
            // dNewtonDatas[0].
            double dForce = (dLength - dRestLength) * dStiffness;
            double dFx = dForce / dLength * dDirX;
            double dFy = dForce / dLength * dDirY;
            double dFz = dForce / dLength * dDirZ;
            dNewFx += dFx;
            dNewFy += dFy;
            dNewFz += dFz;
            // Logged with type 701 so these entries can be told apart from 601 rope forces.
            if (iCount_SZGGL < 10)
            {
                vctF_SZGGL[iCount_SZGGL] = new Vector3((float)dFx, (float)dFy, (float)dFz);
                iType_F_SZGGL[iCount_SZGGL] = 701;
                strName_F_SZGGL[iCount_SZGGL] = labObjNewtonOther.name;
                iCount_SZGGL++;
            }
        }
    }
}
