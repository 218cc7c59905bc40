/*
 * Links this _ShengZi_S component to its companion lab objects, then keeps a set of named program
 * variables and its renderers in step with its lab object every frame. Start finds the other
 * objects by the names held in labObj.strDates, using an index layout chosen by iType. It then
 * registers variables in the shared LabProgram.BLs list under labObj.showName plus a suffix.
 * Update dispatches on Lab3D.iPlayStation to the stopped or running/paused handling, calls
 * Refresh, prepares the data again while stopped, and rewrites the registered variables through
 * RefreshBL. In both Start and Update, rendering of gmeLine, and for iType 1 of gmeCube, follows
 * labObj.isVisible.
 */
using JLSGUbWRWlHBPFk832;
using UnityEngine;

public partial class _ShengZi_S : MonoBehaviour
{
    private void Start()
    {
        LabProgram.BL bL = default(LabProgram.BL);
        labObj.iSelectOrder = 1;
        PreparObjDatasForRun();
        // strDates[0] names the first companion for every type; the as cast gives null when the
        // object found is not a LabObjectNewton.
        labObjOther1 = Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton;
        if (iType == 2)
        {
            labObjOther2 = Lab3D.FindLabObjectByName(labObj.strDates[1]) as LabObjectNewton;
        }
        // With iType 1 the two HuaLun names sit at strDates[1] and [2]; iType 2 shifts them to [2]
        // and [3] because [1] holds labObjOther2. Other iType values leave both unset here, and
        // each reference found is also copied onto labObj.
        if (iType == 1)
        {
            labObjHuaLun1 = Lab3D.FindLabObjectByName(labObj.strDates[1]) as LabObjectNewton;
            labObj.labObjHuaLun1 = labObjHuaLun1;
            labObjHuaLun2 = Lab3D.FindLabObjectByName(labObj.strDates[2]) as LabObjectNewton;
            labObj.labObjHuaLun2 = labObjHuaLun2;
        }
        if (iType == 2)
        {
            labObjHuaLun1 = Lab3D.FindLabObjectByName(labObj.strDates[2]) as LabObjectNewton;
            labObj.labObjHuaLun1 = labObjHuaLun1;
            labObjHuaLun2 = Lab3D.FindLabObjectByName(labObj.strDates[3]) as LabObjectNewton;
            labObj.labObjHuaLun2 = labObjHuaLun2;
        }
        // Refresh runs only once all the references above have been assigned.
        Refresh();
        bL = new LabProgram.BL();
        // iType 1 registers five variables (x, y, z, then the enable and visible flags), iType 2
        // registers only the two flags, and other types register none. Each name is showName plus
        // a fixed suffix, which RefreshBL later splits off to find the entry again, and strValue
        // starts equal to strInitValue.
        if (iType == 1)
        {
            bL = new LabProgram.BL();
            bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26104);
            bL.strType = string.Empty;
            bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30476);
            bL.strInitValue = labObj.x.ToString();
            bL.strValue = bL.strInitValue;
            LabProgram.BLs.Add(bL);
            bL = new LabProgram.BL();
            bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26126);
            bL.strType = string.Empty;
            bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30492);
            bL.strInitValue = labObj.y.ToString();
            bL.strValue = bL.strInitValue;
            LabProgram.BLs.Add(bL);
            bL = new LabProgram.BL();
            bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26148);
            bL.strType = string.Empty;
            bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30508);
            bL.strInitValue = labObj.z.ToString();
            bL.strValue = bL.strInitValue;
            LabProgram.BLs.Add(bL);
            bL = new LabProgram.BL();
            bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26394);
            bL.strType = string.Empty;
            bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26412);
            // Flags are written as one of two fixed strings, the first for true and the second for
            // false; RefreshBL uses the same pair, so later updates match the initial value.
            if (labObj.isEnable)
            {
                bL.strInitValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
            }
            else
            {
                bL.strInitValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
            }
            bL.strValue = bL.strInitValue;
            LabProgram.BLs.Add(bL);
            bL = new LabProgram.BL();
            bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26422);
            bL.strType = string.Empty;
            bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26442);
            if (labObj.isVisible)
            {
                bL.strInitValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
            }
            else
            {
                bL.strInitValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
            }
            bL.strValue = bL.strInitValue;
            LabProgram.BLs.Add(bL);
        }
        if (iType == 2)
        {
            bL = new LabProgram.BL();
            bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26394);
            bL.strType = string.Empty;
            bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26412);
            if (labObj.isEnable)
            {
                bL.strInitValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
            }
            else
            {
                bL.strInitValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
            }
            bL.strValue = bL.strInitValue;
            LabProgram.BLs.Add(bL);
            bL = new LabProgram.BL();
            bL.name = labObj.showName + sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26422);
            bL.strType = string.Empty;
            bL.strNote = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26442);
            if (labObj.isVisible)
            {
                bL.strInitValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
            }
            else
            {
                bL.strInitValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
            }
            bL.strValue = bL.strInitValue;
            LabProgram.BLs.Add(bL);
        }
        // Only iType 1 has its cube mesh shown or hidden, while the line renderer follows
        // isVisible for every type; Update repeats this block each frame.
        if (labObj.isVisible)
        {
            if (iType == 1)
            {
                gmeCube.GetComponent<MeshRenderer>().enabled = true;
            }
            gmeLine.GetComponent<LineRenderer>().enabled = true;
        }
        else
        {
            if (iType == 1)
            {
                gmeCube.GetComponent<MeshRenderer>().enabled = false;
            }
            gmeLine.GetComponent<LineRenderer>().enabled = false;
        }
    }

    private void Update()
    {
        // State 0 is handled as stopped, and 1 and 2 as running or paused; any other value skips
        // both handlers but still reaches Refresh and the steps after it.
        switch (Lab3D.iPlayStation)
        {
            case 0:
                // isFisrtiPlayStation_0 is set again on every running or paused frame, so the
                // first stopped frame after a run raises isNeedRefresh once and later stopped
                // frames do not.
                if (isFisrtiPlayStation_0)
                {
                    isNeedRefresh = true;
                    isFisrtiPlayStation_0 = false;
                }
                DealObjDatasInUpdate_Stop();
                break;
            case 1:
            case 2:
                isFisrtiPlayStation_0 = true;
                DealObjDatasInUpdate_RuningAndPause();
                break;
        }
        Refresh();
        // While stopped, PreparObjDatasForRun is repeated every frame after Refresh, the same call
        // Start makes before its first Refresh.
        if (Lab3D.iPlayStation == 0)
        {
            PreparObjDatasForRun();
        }
        RefreshBL();
        if (labObj.isVisible)
        {
            if (iType == 1)
            {
                gmeCube.GetComponent<MeshRenderer>().enabled = true;
            }
            gmeLine.GetComponent<LineRenderer>().enabled = true;
        }
        else
        {
            if (iType == 1)
            {
                gmeCube.GetComponent<MeshRenderer>().enabled = false;
            }
            gmeLine.GetComponent<LineRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Finds each entry in LabProgram.BLs whose name is this object's showName followed by the
    /// separator string, stamps it with the current Newton time, and rewrites its strValue from
    /// labObj according to its suffix; entries of other objects are skipped.
    /// </summary>
    private void RefreshBL()
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Names without the separator are skipped before any Substring call, so IndexOf never
            // returns -1 below.
            if (!LabProgram.BLs[i].name.Contains(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354)))
            {
                continue;
            }
            // The part before the first separator must equal showName exactly, so a showName that
            // itself contains the separator never matches.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354))) == labObj.showName)
            {
                int num = LabProgram.BLs[i].name.IndexOf(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354));
                // text runs from the separator to the end of the name, separator included. For
                // example, a 12-character name with the separator at index 5 gives Substring(5,
                // 7), covering indices 5 to 11, which is exactly the suffix appended in Start.
                string text = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf(sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354)), LabProgram.BLs[i].name.Length - num);
                // The time stamp is set on every matching entry, even when none of the suffix
                // branches below applies.
                LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;
                if (iType == 1)
                {
                    if (text == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26104))
                    {
                        LabProgram.BLs[i].strValue = labObj.x.ToString();
                    }
                    else if (text == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26126))
                    {
                        LabProgram.BLs[i].strValue = labObj.y.ToString();
                    }
                    else if (text == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26148))
                    {
                        LabProgram.BLs[i].strValue = labObj.z.ToString();
                    }
                    else if (text == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26394))
                    {
                        if (labObj.isEnable)
                        {
                            LabProgram.BLs[i].strValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
                        }
                        else
                        {
                            LabProgram.BLs[i].strValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
                        }
                    }
                    else if (text == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26422))
                    {
                        if (labObj.isVisible)
                        {
                            LabProgram.BLs[i].strValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
                        }
                        else
                        {
                            LabProgram.BLs[i].strValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
                        }
                    }
                }
                else if (iType == 2)
                {
                    if (text == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26394))
                    {
                        if (labObj.isEnable)
                        {
                            LabProgram.BLs[i].strValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
                        }
                        else
                        {
                            LabProgram.BLs[i].strValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
                        }
                    }
                    else if (text == sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26422))
                    {
                        if (labObj.isVisible)
                        {
                            LabProgram.BLs[i].strValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
                        }
                        else
                        {
                            LabProgram.BLs[i].strValue = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
                        }
                    }
                }
            }
        }
    }
}
