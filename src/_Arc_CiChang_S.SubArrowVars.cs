/*
 * Spawns arrow objects spanning the gaps found along a line, and writes this object's current
 * values into matching named entries of LabProgram.BLs. Creat_Sub_Arrow walks from a start point
 * in both directions along a given direction in 0.1 steps until IsInArc_Vector3 accepts a point.
 * It then casts rays both ways from there and, if both rays hit, places an arrow from one hit
 * point to the other. RefreshBL fills a static name-to-field table on its first call. It then
 * copies the field each entry name selects from labObj into that entry's strValue.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class _Arc_CiChang_S : MonoBehaviour
{
    /// <summary>
    /// Creates up to two arrows, one from the forward walk and one from the backward walk, and adds
    /// each one to gmeArrows. Each walk ends either at the first point IsInArc_Vector3 accepts or
    /// when IsInArc_OnlyWith_Z_R_Vector3 rejects a point, and only the first case can create an
    /// arrow.
    /// </summary>
    void Creat_Sub_Arrow(Vector3 worldPosition, Vector3 worldDirection)
    {
        Vector3 vector3Tmp = worldPosition;
        Vector3 vector3TmpP;
        Vector3 vector3TmpN;
        RaycastHit raycastHit;

        int layer;

        GameObject gNewtonVector;
        GameObject gNewtonVectorInvert;

        float fLength;

        // The raycasts below only test colliders on the layer named "RayCast".
        layer = 1 << LayerMask.NameToLayer("RayCast");

        while (true)
        {
            // The step uses the normalized direction, so its length is 0.1 world units whatever
            // the input length; for a direction of (0,0,5) each pass moves z by 0.1.
            vector3Tmp += worldDirection.normalized * 0.1f;
            if (IsInArc_Vector3(vector3Tmp))
            {
                // Both hit points start at this far-off sentinel, and the check below compares
                // against it to tell whether the raycast hit anything.
                vector3TmpP = new Vector3(9000000000f, 9000000000f, 9000000000f);
                vector3TmpN = new Vector3(9000000000f, 9000000000f, 9000000000f);
                // The ray origin is nudged a further 0.00123 along the walk, and both casts reach
                // at most 10000 units; P is the hit along worldDirection and N the hit against it.
                if (Physics.Raycast(vector3Tmp + worldDirection.normalized * 0.00123f, worldDirection, out raycastHit, 10000, layer))
                {
                    vector3TmpP = raycastHit.point;
                }
                if (Physics.Raycast(vector3Tmp + worldDirection.normalized * 0.00123f, -worldDirection, out raycastHit, 10000, layer))
                {
                    vector3TmpN = raycastHit.point;
                }//求出P与N遇到物体得交点

                // An arrow is made only when both rays hit; if either missed, the walk still ends
                // without an arrow.
                if (vector3TmpN != new Vector3(9000000000f, 9000000000f, 9000000000f) && vector3TmpP != new Vector3(9000000000f, 9000000000f, 9000000000f))//判断P与N是否都撞击到物体，存在则生成箭头
                {
                    // The arrow sits at the N hit point, is parented to this object, and faces P
                    // so its forward axis runs from N to P.
                    gNewtonVector = Instantiate(Resources.Load(FaFactory.faFactory.StringEncryption(26512)), vector3TmpN, Quaternion.identity) as GameObject;
                    gNewtonVector.transform.SetParent(gameObject.transform);
                    gNewtonVector.transform.LookAt(vector3TmpP);

                    // The length passed on is the N-to-P distance, e.g. hits at z=1 and z=3.5 give
                    // 2.5.
                    fLength = Vector3.Distance(vector3TmpN, vector3TmpP);

                    gNewtonVector.GetComponent<_NewtonVector_S>().SetLength(fLength);
                    gNewtonVector.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);

                    // Adding to gmeArrows keeps a handle on every spawned arrow beyond this call.
                    gmeArrows.Add(gNewtonVector);
                }
                // The walk stops at the first point inside the arc, whether or not an arrow was
                // made.
                break;
            }
            // Leaving the region checked by IsInArc_OnlyWith_Z_R_Vector3 ends the walk without any
            // raycast.
            if (!IsInArc_OnlyWith_Z_R_Vector3(vector3Tmp))
            {
                break;
            }
        }

        // The second walk restarts from the original point, not from where the first walk stopped.
        vector3Tmp = worldPosition;

        while (true)
        {
            // Same procedure as the first walk with the step reversed, so the two walks cover both
            // sides of worldPosition.
            vector3Tmp -= worldDirection.normalized * 0.1f;
            if (IsInArc_Vector3(vector3Tmp))
            {
                vector3TmpP = new Vector3(9000000000f, 9000000000f, 9000000000f);
                vector3TmpN = new Vector3(9000000000f, 9000000000f, 9000000000f);
                // Here the origin nudge also follows the backward walk, while the rays still point
                // along and against worldDirection, so P and N keep the same meaning as above.
                if (Physics.Raycast(vector3Tmp - worldDirection.normalized * 0.00123f, worldDirection, out raycastHit, 10000, layer))
                {
                    vector3TmpP = raycastHit.point;
                }
                if (Physics.Raycast(vector3Tmp - worldDirection.normalized * 0.00123f, -worldDirection, out raycastHit, 10000, layer))
                {
                    vector3TmpN = raycastHit.point;
                }//求出P与N遇到物体得交点

                if (vector3TmpN != new Vector3(9000000000f, 9000000000f, 9000000000f) && vector3TmpP != new Vector3(9000000000f, 9000000000f, 9000000000f))//判断P与N是否都撞击到物体，存在则生成箭头
                {
                    gNewtonVectorInvert = Instantiate(Resources.Load(FaFactory.faFactory.StringEncryption(26512)), vector3TmpN, Quaternion.identity) as GameObject;
                    gNewtonVectorInvert.transform.SetParent(gameObject.transform);
                    gNewtonVectorInvert.transform.LookAt(vector3TmpP);

                    fLength = Vector3.Distance(vector3TmpN, vector3TmpP);

                    gNewtonVectorInvert.GetComponent<_NewtonVector_S>().SetLength(fLength);
                    gNewtonVectorInvert.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);

                    gmeArrows.Add(gNewtonVectorInvert);
                }
                break;
            }
            if (!IsInArc_OnlyWith_Z_R_Vector3(vector3Tmp))
            {
                break;
            }
        }
    }

    /// <summary>
    /// Updates only the entries whose name prefix equals labObj.showName and whose suffix is a key
    /// in bf, and stamps them with the current Newton time.
    /// </summary>
    void RefreshBL()
    {
        int index;
        int nClass;

        // bf is static, so every instance shares the table and it is filled only on the first
        // call.
        if (bf == null)
        {
            // Capacity 16 matches the sixteen entries added; Dictionary.Add throws if two of the
            // returned keys are equal.
            bf = new Dictionary<string, int>(16);
            bf.Add(FaFactory.faFactory.StringEncryption(26020), (int)EumDataType.x_value);
            bf.Add(FaFactory.faFactory.StringEncryption(26048), (int)EumDataType.y_value);
            bf.Add(FaFactory.faFactory.StringEncryption(26076), (int)EumDataType.z_value);
            bf.Add(FaFactory.faFactory.StringEncryption(26104), (int)EumDataType.x);
            bf.Add(FaFactory.faFactory.StringEncryption(26126), (int)EumDataType.y);
            bf.Add(FaFactory.faFactory.StringEncryption(26148), (int)EumDataType.z);
            bf.Add(FaFactory.faFactory.StringEncryption(26170), (int)EumDataType.rx_value);
            bf.Add(FaFactory.faFactory.StringEncryption(26202), (int)EumDataType.ry_value);
            bf.Add(FaFactory.faFactory.StringEncryption(26234), (int)EumDataType.rz_value);
            bf.Add(FaFactory.faFactory.StringEncryption(26266), (int)EumDataType.length);
            bf.Add(FaFactory.faFactory.StringEncryption(26282), (int)EumDataType.R);
            bf.Add(FaFactory.faFactory.StringEncryption(26298), (int)EumDataType.width);
            bf.Add(FaFactory.faFactory.StringEncryption(26326), (int)EumDataType.leftDeg);
            bf.Add(FaFactory.faFactory.StringEncryption(26362), (int)EumDataType.rightDeg);
            bf.Add(FaFactory.faFactory.StringEncryption(26394), (int)EumDataType.pedal);
            bf.Add(FaFactory.faFactory.StringEncryption(26422), (int)EumDataType.visible);
        }

        for (index = 0; index < LabProgram.BLs.Count; index++)
        {
            string s;
            int nPosOfUnderLine;

            // Names without the separator string are skipped entirely.
            if (LabProgram.BLs[index].name.Contains(FaFactory.faFactory.StringEncryption(8354)) == false) continue;
            s = LabProgram.BLs[index].name.Substring(0, LabProgram.BLs[index].name.IndexOf(FaFactory.faFactory.StringEncryption(8354)));
            // The part before the first separator must match this object's showName exactly.
            if (s != labObj.showName) continue;
            nPosOfUnderLine = LabProgram.BLs[index].name.IndexOf(FaFactory.faFactory.StringEncryption(8354));
            // The key is the rest of the name starting at the separator, with the separator
            // included; for a 10-character name with the separator at index 4, s is the 6
            // characters from index 4.
            s = LabProgram.BLs[index].name.Substring(LabProgram.BLs[index].name.IndexOf(FaFactory.faFactory.StringEncryption(8354)), LabProgram.BLs[index].name.Length - nPosOfUnderLine);

            // The time stamp is written before the key lookup, so matching entries with an unknown
            // suffix are stamped but keep their old strValue.
            LabProgram.BLs[index].dLabTime = NewtonCommon.dNewtonTimeNow;

            // A suffix missing from bf leaves strValue unchanged.
            if (false == bf.TryGetValue(s, out nClass))
            {
                continue;
            }

            switch (nClass)
            {

                case (int)EumDataType.x_value:
                    {
                        // The three component cases read the first element of
                        // labObj.dNewtonVector.
                        Vector3 v3p = labObj.dNewtonVector[0];
                        LabProgram.BLs[index].strValue = v3p.x.ToString();
                    }
                    break;
                case (int)EumDataType.y_value:
                    {
                        Vector3 v3p = labObj.dNewtonVector[0];
                        LabProgram.BLs[index].strValue = v3p.y.ToString();
                    }
                    break;
                case (int)EumDataType.z_value:
                    {
                        Vector3 v3p = labObj.dNewtonVector[0];
                        LabProgram.BLs[index].strValue = v3p.z.ToString();
                    }
                    break;
                case (int)EumDataType.x:
                    LabProgram.BLs[index].strValue = labObj.x.ToString();
                    break;
                case (int)EumDataType.y:
                    LabProgram.BLs[index].strValue = labObj.y.ToString();
                    break;
                case (int)EumDataType.z:
                    LabProgram.BLs[index].strValue = labObj.z.ToString();
                    break;
                case (int)EumDataType.rx_value:
                    LabProgram.BLs[index].strValue = labObj.rx.ToString();
                    break;
                case (int)EumDataType.ry_value:
                    LabProgram.BLs[index].strValue = labObj.ry.ToString();
                    break;
                case (int)EumDataType.rz_value:
                    LabProgram.BLs[index].strValue = labObj.rz.ToString();
                    break;
                case (int)EumDataType.length:
                    LabProgram.BLs[index].strValue = labObj.dLength.ToString();
                    break;
                case (int)EumDataType.R:
                    LabProgram.BLs[index].strValue = labObj.dR.ToString();
                    break;
                case (int)EumDataType.width:
                    LabProgram.BLs[index].strValue = labObj.dWidth.ToString();
                    break;
                case (int)EumDataType.rightDeg:
                    LabProgram.BLs[index].strValue = labObj.dRightDeg.ToString();
                    break;
                case (int)EumDataType.leftDeg:
                    LabProgram.BLs[index].strValue = labObj.dLeftDeg.ToString();
                    break;
                case (int)EumDataType.pedal:
                    // The pedal and visible cases turn a bool into one of the same two strings,
                    // 3472 for true and 4032 for false.
                    if (labObj.isEnable)
                    {
                        LabProgram.BLs[index].strValue = FaFactory.faFactory.StringEncryption(3472);
                    }
                    else
                    {
                        LabProgram.BLs[index].strValue = FaFactory.faFactory.StringEncryption(4032);
                    }
                    break;
                case (int)EumDataType.visible:
                    if (labObj.isVisible)
                    {
                        LabProgram.BLs[index].strValue = FaFactory.faFactory.StringEncryption(3472);
                    }
                    else
                    {
                        LabProgram.BLs[index].strValue = FaFactory.faFactory.StringEncryption(4032);
                    }
                    break;
            }
        }
        return;
    }
    /// <summary>
    /// Maps each suffix string to an EumDataType value cast to int, and is the lookup RefreshBL
    /// switches on.
    /// </summary>
    private static Dictionary<string, int> bf;
}
