/*
 * Copies one simulated object's properties into a shared list of named program variables, as text.
 * Each entry in LabProgram.BLs whose name is "<showName>_<suffix>" and whose prefix equals
 * labObj.showName is given the current NewtonCommon.dNewtonTimeNow. If its suffix is one of 38
 * known keys, it also gets the matching labObj value converted to a string. Lab3D.iPlayStation
 * picks which set of fields is read. When it is 0, most keys read the fields ending in 0;
 * otherwise they read the fields without that ending. The lookup tables dx and dy are fields of
 * the class: each is built the first time it is needed and reused on later calls.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
    /// <summary>
    /// Takes no arguments and returns nothing; its only effect is writing dLabTime and strValue on
    /// matching BLs entries, so it must be called again whenever labObj changes if the variables
    /// are to follow it.
    /// </summary>
    private void RefreshBL()
    {
        // The two branches share the same name parsing and key table; they differ only in the
        // table field used (dx or dy) and in which labObj members most keys read.
        if (Lab3D.iPlayStation == 0)
        {
            // Scans the whole list on every call, so the cost grows with the number of variables,
            // not with the number of matches.
            for (int i = 0; i < LabProgram.BLs.Count; i++)
            {
                // The prefix is everything before the first underscore and must equal showName
                // exactly. For example, "ball_vx" with showName "ball" gives IndexOf = 4 and
                // Substring(0, 4) = "ball", which is a match. Names without an underscore are
                // skipped by the Contains check before IndexOf could return -1.
                if (LabProgram.BLs[i].name.Contains("_") == true && LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) == labObj.showName)
                {
                    // The suffix keeps its leading underscore, because the dictionary keys include
                    // it. For "ball_vx", the suffix is Substring(4, 7 - 4) = "_vx". A name such as
                    // "ball_x_y" yields "_x_y", which is not a key, so that entry is timestamped
                    // but its value is left unchanged.
                    string strName = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf("_"), LabProgram.BLs[i].name.Length - LabProgram.BLs[i].name.IndexOf("_"));
                    // The timestamp is written before the key lookup, so every entry with a
                    // matching prefix is stamped, including entries with unknown suffixes.
                    LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;
                    if (strName == null)
                        continue;
                    // Built lazily on first use and kept in the field for later calls. The
                    // capacity of 38 equals the number of entries, and the index numbers must stay
                    // in step with the case labels in the switch below.
                    if (dx == null)
                    {
                        dx = new Dictionary<string, int>(38)
                        {
                            { "_dMass", 0 }, { "_dR", 1 }, { "_dE", 2 }, { "_dTXXS", 3 }, { "_dJFC", 4 }, { "_dDFC", 5 },
                            { "_x", 6 }, { "_y", 7 }, { "_z", 8 }, { "_pR", 9 }, { "_pFYJ", 10 }, { "_pFWJ", 11 },
                            { "_rx", 12 }, { "_ry", 13 }, { "_rz", 14 }, { "_vx", 15 }, { "_vy", 16 }, { "_vz", 17 },
                            { "_vR", 18 }, { "_vFYJ", 19 }, { "_vFWJ", 20 }, { "_ax", 21 }, { "_ay", 22 }, { "_az", 23 },
                            { "_aR", 24 }, { "_aFYJ", 25 }, { "_aFWJ", 26 }, { "_mvx", 27 }, { "_mvy", 28 }, { "_mvz", 29 },
                            { "_mvR", 30 }, { "_mvFYJ", 31 }, { "_mvFWJ", 32 }, { "_dEk", 33 }, { "_dEp", 34 }, { "_E", 35 },
                            { "_isEnable", 36 }, { "_isVisible", 37 }
                        };
                    }
                    // The lookup uses the default comparer, so it is case-sensitive and exact:
                    // "_VX" or "_vx " finds nothing, and strValue is not touched.
                    if (dx.TryGetValue(strName, out int iAddress) == true)
                    {
                        switch (iAddress)
                        {
                            // Each case stores the field's default ToString text, so the number
                            // format is whatever that member's type produces by default.
                            case 0:
                                LabProgram.BLs[i].strValue = labObj.dMass0.ToString();
                                break;
                            case 1:
                                LabProgram.BLs[i].strValue = labObj.dR0.ToString();
                                break;
                            case 2:
                                LabProgram.BLs[i].strValue = labObj.dE0.ToString();
                                break;
                            case 3:
                                LabProgram.BLs[i].strValue = labObj.dTXXS0.ToString();
                                break;
                            case 4:
                                LabProgram.BLs[i].strValue = labObj.dJFC0.ToString();
                                break;
                            case 5:
                                LabProgram.BLs[i].strValue = labObj.dDFC0.ToString();
                                break;
                            case 6:
                                LabProgram.BLs[i].strValue = labObj.x0.ToString();
                                break;
                            case 7:
                                LabProgram.BLs[i].strValue = labObj.y0.ToString();
                                break;
                            case 8:
                                LabProgram.BLs[i].strValue = labObj.z0.ToString();
                                break;
                            case 9:
                                LabProgram.BLs[i].strValue = labObj.pR0.ToString();
                                break;
                            case 10:
                                LabProgram.BLs[i].strValue = labObj.pFYJ0.ToString();
                                break;
                            case 11:
                                LabProgram.BLs[i].strValue = labObj.pFWJ0.ToString();
                                break;
                            case 12:
                                LabProgram.BLs[i].strValue = labObj.rx0.ToString();
                                break;
                            case 13:
                                LabProgram.BLs[i].strValue = labObj.ry0.ToString();
                                break;
                            case 14:
                                LabProgram.BLs[i].strValue = labObj.rz0.ToString();
                                break;
                            case 15:
                                LabProgram.BLs[i].strValue = labObj.vx0.ToString();
                                break;
                            case 16:
                                LabProgram.BLs[i].strValue = labObj.vy0.ToString();
                                break;
                            case 17:
                                LabProgram.BLs[i].strValue = labObj.vz0.ToString();
                                break;
                            case 18:
                                LabProgram.BLs[i].strValue = labObj.vR0.ToString();
                                break;
                            case 19:
                                LabProgram.BLs[i].strValue = labObj.vFYJ0.ToString();
                                break;
                            case 20:
                                LabProgram.BLs[i].strValue = labObj.vFWJ0.ToString();
                                break;
                            // Unlike the other numeric keys, the acceleration keys read ax, ay,
                            // az, aR, aFYJ and aFWJ, which have no 0 ending, so this branch
                            // reports the same acceleration members as the other branch.
                            case 21:
                                LabProgram.BLs[i].strValue = labObj.ax.ToString();
                                break;
                            case 22:
                                LabProgram.BLs[i].strValue = labObj.ay.ToString();
                                break;
                            case 23:
                                LabProgram.BLs[i].strValue = labObj.az.ToString();
                                break;
                            case 24:
                                LabProgram.BLs[i].strValue = labObj.aR.ToString();
                                break;
                            case 25:
                                LabProgram.BLs[i].strValue = labObj.aFYJ.ToString();
                                break;
                            case 26:
                                LabProgram.BLs[i].strValue = labObj.aFWJ.ToString();
                                break;
                            case 27:
                                LabProgram.BLs[i].strValue = labObj.mvx0.ToString();
                                break;
                            case 28:
                                LabProgram.BLs[i].strValue = labObj.mvy0.ToString();
                                break;
                            case 29:
                                LabProgram.BLs[i].strValue = labObj.mvz0.ToString();
                                break;
                            case 30:
                                LabProgram.BLs[i].strValue = labObj.mvR0.ToString();
                                break;
                            case 31:
                                LabProgram.BLs[i].strValue = labObj.mvFYJ0.ToString();
                                break;
                            case 32:
                                LabProgram.BLs[i].strValue = labObj.mvFWJ0.ToString();
                                break;
                            case 33:
                                LabProgram.BLs[i].strValue = labObj.dEk0.ToString();
                                break;
                            case 34:
                                LabProgram.BLs[i].strValue = labObj.dEp0.ToString();
                                break;
                            // "_E" has no field of its own; it is derived as potential plus
                            // kinetic. For example, dEp0 = 3 and dEk0 = 2 give "5".
                            case 35:
                                LabProgram.BLs[i].strValue = (labObj.dEp0 + labObj.dEk0).ToString();
                                break;
                            // The flags are written as lowercase "true"/"false" literals rather
                            // than through bool.ToString, which would give "True"/"False". Code
                            // that reads these strings back can rely on the lowercase form.
                            case 36:
                                LabProgram.BLs[i].strValue = labObj.isEnable ? "true" : "false";
                                break;
                            case 37:
                                LabProgram.BLs[i].strValue = labObj.isVisible ? "true" : "false";
                                break;
                        }
                    }
                }
            }
        }
        else
        {
            // Same parsing and timestamping as the first branch, but it reads the fields without
            // the 0 ending, using a separate table, dy.
            for (int i = 0; i < LabProgram.BLs.Count; i++)
            {
                if (LabProgram.BLs[i].name.Contains("_") == true && LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) == labObj.showName)
                {
                    // iIndex holds the position of the first underscore and supplies the length
                    // term below. For "cart_mvx", iIndex = 4 and the suffix is "_mvx".
                    int iIndex = LabProgram.BLs[i].name.IndexOf("_");
                    string strName2 = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf("_"), LabProgram.BLs[i].name.Length - iIndex);
                    LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;
                    if (strName2 == null)
                        continue;
                    // Separate from dx but holds the same 38 keys and index numbers. Its numbers
                    // must match this branch's case labels, not the first branch's.
                    if (dy == null)
                    {
                        dy = new Dictionary<string, int>(38)
                        {
                            { "_dMass", 0 }, { "_dR", 1 }, { "_dE", 2 }, { "_dTXXS", 3 }, { "_dJFC", 4 }, { "_dDFC", 5 },
                            { "_x", 6 }, { "_y", 7 }, { "_z", 8 }, { "_pR", 9 }, { "_pFYJ", 10 }, { "_pFWJ", 11 },
                            { "_rx", 12 }, { "_ry", 13 }, { "_rz", 14 }, { "_vx", 15 }, { "_vy", 16 }, { "_vz", 17 },
                            { "_vR", 18 }, { "_vFYJ", 19 }, { "_vFWJ", 20 }, { "_ax", 21 }, { "_ay", 22 }, { "_az", 23 },
                            { "_aR", 24 }, { "_aFYJ", 25 }, { "_aFWJ", 26 }, { "_mvx", 27 }, { "_mvy", 28 }, { "_mvz", 29 },
                            { "_mvR", 30 }, { "_mvFYJ", 31 }, { "_mvFWJ", 32 }, { "_dEk", 33 }, { "_dEp", 34 }, { "_E", 35 },
                            { "_isEnable", 36 }, { "_isVisible", 37 }
                        };
                    }
                    // As in the first branch, an unknown or differently cased suffix leaves
                    // strValue as it was; only the timestamp above has changed.
                    if (dy.TryGetValue(strName2, out int ilocNum) == true)
                    {
                        switch (ilocNum)
                        {
                            // Index numbers mean the same keys as in the first branch, so a key
                            // added to one table and switch also needs adding to the other table
                            // and switch to behave the same in both modes.
                            case 0:
                                LabProgram.BLs[i].strValue = labObj.dMass.ToString();
                                break;
                            case 1:
                                LabProgram.BLs[i].strValue = labObj.dR.ToString();
                                break;
                            case 2:
                                LabProgram.BLs[i].strValue = labObj.dE.ToString();
                                break;
                            case 3:
                                LabProgram.BLs[i].strValue = labObj.dTXXS.ToString();
                                break;
                            case 4:
                                LabProgram.BLs[i].strValue = labObj.dJFC.ToString();
                                break;
                            case 5:
                                LabProgram.BLs[i].strValue = labObj.dDFC.ToString();
                                break;
                            case 6:
                                LabProgram.BLs[i].strValue = labObj.x.ToString();
                                break;
                            case 7:
                                LabProgram.BLs[i].strValue = labObj.y.ToString();
                                break;
                            case 8:
                                LabProgram.BLs[i].strValue = labObj.z.ToString();
                                break;
                            case 9:
                                LabProgram.BLs[i].strValue = labObj.pR.ToString();
                                break;
                            case 10:
                                LabProgram.BLs[i].strValue = labObj.pFYJ.ToString();
                                break;
                            case 11:
                                LabProgram.BLs[i].strValue = labObj.pFWJ.ToString();
                                break;
                            case 12:
                                LabProgram.BLs[i].strValue = labObj.rx.ToString();
                                break;
                            case 13:
                                LabProgram.BLs[i].strValue = labObj.ry.ToString();
                                break;
                            case 14:
                                LabProgram.BLs[i].strValue = labObj.rz.ToString();
                                break;
                            case 15:
                                LabProgram.BLs[i].strValue = labObj.vx.ToString();
                                break;
                            case 16:
                                LabProgram.BLs[i].strValue = labObj.vy.ToString();
                                break;
                            case 17:
                                LabProgram.BLs[i].strValue = labObj.vz.ToString();
                                break;
                            case 18:
                                LabProgram.BLs[i].strValue = labObj.vR.ToString();
                                break;
                            case 19:
                                LabProgram.BLs[i].strValue = labObj.vFYJ.ToString();
                                break;
                            case 20:
                                LabProgram.BLs[i].strValue = labObj.vFWJ.ToString();
                                break;
                            // The acceleration cases here are identical to the ones in the first
                            // branch.
                            case 21:
                                LabProgram.BLs[i].strValue = labObj.ax.ToString();
                                break;
                            case 22:
                                LabProgram.BLs[i].strValue = labObj.ay.ToString();
                                break;
                            case 23:
                                LabProgram.BLs[i].strValue = labObj.az.ToString();
                                break;
                            case 24:
                                LabProgram.BLs[i].strValue = labObj.aR.ToString();
                                break;
                            case 25:
                                LabProgram.BLs[i].strValue = labObj.aFYJ.ToString();
                                break;
                            case 26:
                                LabProgram.BLs[i].strValue = labObj.aFWJ.ToString();
                                break;
                            case 27:
                                LabProgram.BLs[i].strValue = labObj.mvx.ToString();
                                break;
                            case 28:
                                LabProgram.BLs[i].strValue = labObj.mvy.ToString();
                                break;
                            case 29:
                                LabProgram.BLs[i].strValue = labObj.mvz.ToString();
                                break;
                            case 30:
                                LabProgram.BLs[i].strValue = labObj.mvR.ToString();
                                break;
                            case 31:
                                LabProgram.BLs[i].strValue = labObj.mvFYJ.ToString();
                                break;
                            case 32:
                                LabProgram.BLs[i].strValue = labObj.mvFWJ.ToString();
                                break;
                            case 33:
                                LabProgram.BLs[i].strValue = labObj.dEk.ToString();
                                break;
                            case 34:
                                LabProgram.BLs[i].strValue = labObj.dEp.ToString();
                                break;
                            // Total energy here sums the fields without the 0 ending: dEp = 1.5
                            // and dEk = 0.5 give "2".
                            case 35:
                                LabProgram.BLs[i].strValue = (labObj.dEp + labObj.dEk).ToString();
                                break;
                            // The flags read the same isEnable and isVisible members as the first
                            // branch, again as lowercase literals.
                            case 36:
                                LabProgram.BLs[i].strValue = labObj.isEnable ? "true" : "false";
                                break;
                            case 37:
                                LabProgram.BLs[i].strValue = labObj.isVisible ? "true" : "false";
                                break;
                        }
                    }
                }
            }
        }
    }
}
