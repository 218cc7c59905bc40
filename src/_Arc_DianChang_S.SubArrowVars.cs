/*
 * Places ring-shaped arrow objects between pairs of field-line surfaces along a line, and copies
 * the properties of labObj into matching string variables in LabProgram.BLs. Creat_Sub_Arrow walks
 * from a point in 0.1-unit steps, first along the direction and then against it. At the first
 * sample that IsInArc_Vector3 accepts, it casts rays both ways against the FieldLine layer and
 * spans one ring between the two hits. RefreshBL picks variables by a "showName_suffix" naming
 * scheme and uses the shared static table bi to choose which labObj field to write.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public partial class _Arc_DianChang_S : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Creat_Sub_Arrow(Vector3 worldPosition, Vector3 worldDirection)
    {
        int dian_layer = 0;
        RaycastHit hit;

        Vector3 startPos = worldPosition;
        // Bit mask holding only the FieldLine layer, so both raycasts ignore every other collider.
        dian_layer = 1 << LayerMask.NameToLayer("FieldLine");

        // Each loop ends only on the first sample inside the arc region or the first sample
        // outside the region tested by IsInArc_OnlyWith_Z_R_Vector3. At most one ring is made per
        // direction.
        while (true)
        {
            // After n passes the sample sits n × 0.1 units from worldPosition, e.g. the 5th sample
            // is 0.5 units along the normalized direction.
            startPos += worldDirection.normalized * 0.1f;
            if (IsInArc_Vector3(startPos))
            {
                // Sentinel meaning "no hit". It is kept unless a raycast overwrites it and is
                // compared again below.
                Vector3 dian0 = new Vector3(9E+09f, 9E+09f, 9E+09f);
                Vector3 dian1 = new Vector3(9E+09f, 9E+09f, 9E+09f);

                // The origin is nudged 0.00123 units further along the stepping direction. One ray
                // searches forward and the other backward, each up to 10000 units.
                if (Physics.Raycast(startPos + worldDirection.normalized * 0.00123f, worldDirection, out hit, 10000, dian_layer))
                {
                    dian0 = hit.point;
                }
                if (Physics.Raycast(startPos + worldDirection.normalized * 0.00123f, -worldDirection, out hit, 10000, dian_layer))
                {
                    dian1 = hit.point;
                }

                // A ring is built only when both rays found a field-line surface.
                if (dian1 != new Vector3(9E+09f, 9E+09f, 9E+09f) && dian0 != new Vector3(9E+09f, 9E+09f, 9E+09f))
                {
                    // The ring sits at the backward hit, faces the forward hit and is stretched to
                    // the gap between them. For hits at z = 2 and z = 5 on the same line, its
                    // length is 3.
                    GameObject newArrow = Instantiate(Resources.Load("New_RING"), dian1, Quaternion.identity) as GameObject;
                    newArrow.transform.SetParent(gameObject.transform);
                    newArrow.transform.LookAt(dian0);
                    float distance = Vector3.Distance(dian1, dian0);
                    newArrow.GetComponent<_NewtonVector_S>().SetLength(distance);
                    newArrow.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                    gmeArrows.Add(newArrow);
                }
                // Leaves only the forward walk, so the backward walk below still runs.
                break;
            }

            // Leaving this wider region ends the search with no ring when the arc region was never
            // reached.
            if (!IsInArc_OnlyWith_Z_R_Vector3(startPos))
            {
                break;
            }
        }

        // The backward walk restarts from the original point, not from where the forward walk
        // stopped.
        startPos = worldPosition;
        while (true)
        {
            startPos -= worldDirection.normalized * 0.1f;
            if (IsInArc_Vector3(startPos))
            {
                Vector3 dian2 = new Vector3(9E+09f, 9E+09f, 9E+09f);
                Vector3 dian3 = new Vector3(9E+09f, 9E+09f, 9E+09f);

                // Here the origin is nudged against the direction, matching this walk's stepping
                // sense. The ray directions are the same as in the first walk.
                if (Physics.Raycast(startPos - worldDirection.normalized * 0.00123f, worldDirection, out hit, 10000, dian_layer))
                {
                    dian2 = hit.point;
                }
                if (Physics.Raycast(startPos - worldDirection.normalized * 0.00123f, -worldDirection, out hit, 10000, dian_layer))
                {
                    dian3 = hit.point;
                }

                if (dian3 != new Vector3(9E+09f, 9E+09f, 9E+09f) && dian2 != new Vector3(9E+09f, 9E+09f, 9E+09f))
                {
                    GameObject newArrow01 = Instantiate(Resources.Load("New_RING"), dian3, Quaternion.identity) as GameObject;
                    newArrow01.transform.SetParent(gameObject.transform);
                    newArrow01.transform.LookAt(dian2);
                    float distance01 = Vector3.Distance(dian3, dian2);
                    newArrow01.GetComponent<_NewtonVector_S>().SetLength(distance01);
                    newArrow01.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                    gmeArrows.Add(newArrow01);
                }
                // Unlike the forward walk, this ends the whole method.
                return;
            }

            if (!IsInArc_OnlyWith_Z_R_Vector3(startPos))
            {
                return;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void RefreshBL()
    {
        // Names without an underscore, or whose text before the first underscore differs from
        // labObj.showName, are skipped.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("_"))
                continue;

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) != labObj.showName)
                continue;

            int underlineIndex = LabProgram.BLs[i].name.IndexOf("_");
            // The suffix keeps its leading underscore. For example, "Arc_R" gives "_R", which
            // matches the keys in bi.
            string underlineIndexAfter = LabProgram.BLs[i].name.Substring(underlineIndex, LabProgram.BLs[i].name.Length - underlineIndex);
            // The time stamp is written for every variable of this object, even when the suffix is
            // not in the table.
            LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;
            if (underlineIndexAfter == null)
                continue;

            // The table is built once, on first use, and is shared by all instances because bi is
            // static.
            if (bi == null)
            {
                Dictionary<string, int> tmpBi = new Dictionary<string, int>(16);
                tmpBi.Add("_VectorX", 0);
                tmpBi.Add("_VectorY", 1);
                tmpBi.Add("_VectorZ", 2);
                tmpBi.Add("_X", 3);
                tmpBi.Add("_Y", 4);
                tmpBi.Add("_Z", 5);
                tmpBi.Add("_rx", 6);
                tmpBi.Add("_ry", 7);
                tmpBi.Add("_rz", 8);
                tmpBi.Add("_Length", 9);
                tmpBi.Add("_R", 10);
                tmpBi.Add("_rWidth", 11);
                tmpBi.Add("_LeftDeg", 12);
                tmpBi.Add("_RightDeg", 13);
                tmpBi.Add("_改变方向", 14);
                tmpBi.Add("_显隐", 15);
                bi = tmpBi;
            }

            int step;
            // Unknown suffixes leave strValue unchanged.
            if (!bi.TryGetValue(underlineIndexAfter, out step))
                continue;


            // Cases 0–13 write the chosen numeric field with its default ToString(). Cases 14 and
            // 15 write one of two fixed strings.
            switch (step)
            {
                case 0:
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].x.ToString();
                    break;
                case 1:
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].y.ToString();
                    break;
                case 2:
                    LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].z.ToString();
                    break;
                case 3:
                    LabProgram.BLs[i].strValue = labObj.x.ToString();
                    break;
                case 4:
                    LabProgram.BLs[i].strValue = labObj.y.ToString();
                    break;
                case 5:
                    LabProgram.BLs[i].strValue = labObj.z.ToString();
                    break;
                case 6:
                    LabProgram.BLs[i].strValue = labObj.rx.ToString();
                    break;
                case 7:
                    LabProgram.BLs[i].strValue = labObj.ry.ToString();
                    break;
                case 8:
                    LabProgram.BLs[i].strValue = labObj.rz.ToString();
                    break;
                case 9:
                    LabProgram.BLs[i].strValue = labObj.dLength.ToString();
                    break;
                case 10:
                    LabProgram.BLs[i].strValue = labObj.dR.ToString();
                    break;
                case 11:
                    LabProgram.BLs[i].strValue = labObj.dWidth.ToString();
                    break;
                case 12:
                    LabProgram.BLs[i].strValue = labObj.dLeftDeg.ToString();
                    break;
                case 13:
                    LabProgram.BLs[i].strValue = labObj.dRightDeg.ToString();
                    break;
                // Chooses the string from labObj.isEnable.
                case 14:
                    if (labObj.isEnable)
                        LabProgram.BLs[i].strValue = "显";
                    else
                        LabProgram.BLs[i].strValue = "隐";
                    break;
                case 15:
                    if (labObj.isVisible)
                        LabProgram.BLs[i].strValue = "显";
                    else
                        LabProgram.BLs[i].strValue = "隐";
                    break;
            }

        }
    }
    /// <summary>
    /// Maps a name suffix to a case number in RefreshBL. It stays null until the first matching
    /// variable is seen.
    /// </summary>
    private static Dictionary<string, int> bi;
}
