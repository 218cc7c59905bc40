/*
 * Per-frame driver for a lab object. Update picks a data handler from the global
 * Lab3D.iPlayStation state, calls Refresh, then RefreshBL copies the object's current values into
 * the shared LabProgram.BLs entries whose names start with labObj.showName. Finally it sets the
 * gmeCube MeshRenderer and the gmeSpring LineRenderer from labObj.isVisible. RefreshBL builds its
 * two lookup tables on first use and caches them in ck and cl, one for iType 1 and one for iType
 * 2. In state 0 PreparObjDatasForRun runs both before and after Refresh.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Runtime.CompilerServices;

public partial class _TanHuang_S : MonoBehaviour {

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update () {
        // State 0 goes to the _Stop handler, and states 1 and 2 share the running/paused handler.
        // Any other value skips both handlers, but Refresh, RefreshBL and the renderer toggle
        // below still run.
        if (Lab3D.iPlayStation == 0) {
            // isFisrtiPlayStation_0 is set again whenever state 1 or 2 is seen. So isNeedRefresh
            // is raised only on the first state-0 frame after leaving those states, not on every
            // stopped frame.
            if (isFisrtiPlayStation_0) {
                isNeedRefresh = true;
                isFisrtiPlayStation_0 = false;
            }
            DealObjDatasInUpdate_Stop();
            PreparObjDatasForRun();
        }
        else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2) {
            isFisrtiPlayStation_0 = true;
            DealObjDatasInUpdate_RuningAndPause();
        }
        Refresh();
        // This is the second call in state 0, after Refresh has run, so a stopped frame calls
        // PreparObjDatasForRun once on each side of Refresh.
        if (Lab3D.iPlayStation == 0) {
            PreparObjDatasForRun();
        }
        RefreshBL();
        // Both renderers follow labObj.isVisible every frame. A hidden object only stops drawing;
        // the data handling and BL publishing above still run.
        if (labObj.isVisible) {
            gmeCube.GetComponent<MeshRenderer>().enabled = true;
            gmeSpring.GetComponent<LineRenderer>().enabled = true;
        }
        else {
            gmeCube.GetComponent<MeshRenderer>().enabled = false;
            gmeSpring.GetComponent<LineRenderer>().enabled = false;
        }
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    void RefreshBL() {
        // Every BL entry is scanned each frame. An entry belongs to this object when the text
        // before its first NameSeparator equals labObj.showName, and entries without the separator
        // are skipped.
        for (int i = 0; i < LabProgram.BLs.Count; i++) {
            if (!LabProgram.BLs[i].name.Contains(NameSeparator)) {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(NameSeparator)) != labObj.showName) {
                continue;
            }
            int iSeparator = LabProgram.BLs[i].name.IndexOf(NameSeparator);
            // The key runs from the first separator to the end of the name, separator included.
            // The start is IndexOf and the length is Length minus that index, so a 10-character
            // name with the separator at index 4 gives its last 6 characters. The Key constants in
            // ck and cl are matched against this string exactly.
            string ssceneId = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf(NameSeparator), LabProgram.BLs[i].name.Length - iSeparator);
            // The timestamp is written to every matching entry before the type check, even when
            // iType is neither 1 nor 2 or the key is unknown.
            LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;
            if (iType == 1) {
                if (ssceneId == null) {
                    continue;
                }
                // The table is built once and kept in the field for later frames. Its int values
                // only select the switch case below.
                if (ck == null) {
                    ck = new Dictionary<string, int>(11) {
                        {KeyDatas0, 0},
                        {KeyDatas1, 1},
                        {KeyPosX, 2},
                        {KeyPosY, 3},
                        {KeyPosZ, 4},
                        {KeyType1Vector0X, 5},
                        {KeyType1Vector0Y, 6},
                        {KeyType1Vector0Z, 7},
                        {KeyDatas2, 8},
                        {KeyEnable, 9},
                        {KeyVisible, 10},
                    };
                }
                int uui;
                // A key that is not in the table leaves strValue unchanged.
                if (!ck.TryGetValue(ssceneId, out uui)) {
                    continue;
                }
                // For type 1, cases 0, 1 and 8 read dNewtonDatas indices 0, 1 and 2, cases 2–4
                // read the position, and cases 5–7 read dNewtonVector[0].
                switch (uui) {
                    case 0: {
                        LabProgram.BLs[i].strValue = labObj.dNewtonDatas[0].ToString();
                        break;
                    }
                    case 1: {
                        LabProgram.BLs[i].strValue = labObj.dNewtonDatas[1].ToString();
                        break;
                    }
                    case 2: {
                        LabProgram.BLs[i].strValue = labObj.x.ToString();
                        break;
                    }
                    case 3: {
                        LabProgram.BLs[i].strValue = labObj.y.ToString();
                        break;
                    }
                    case 4: {
                        LabProgram.BLs[i].strValue = labObj.z.ToString();
                        break;
                    }
                    case 5: {
                        LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].x.ToString();
                        break;
                    }
                    case 6: {
                        LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].y.ToString();
                        break;
                    }
                    case 7: {
                        LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].z.ToString();
                        break;
                    }
                    case 8: {
                        LabProgram.BLs[i].strValue = labObj.dNewtonDatas[2].ToString();
                        break;
                    }
                    case 9: {
                        // The flag is reported as TextOff or TextOn, not as a boolean string.
                        if (!labObj.isEnable) {
                            LabProgram.BLs[i].strValue = TextOff;
                            break;
                        }
                        LabProgram.BLs[i].strValue = TextOn;
                        break;
                    }
                    case 10: {
                        if (!labObj.isVisible) {
                            LabProgram.BLs[i].strValue = TextOff;
                            break;
                        }
                        LabProgram.BLs[i].strValue = TextOn;
                        break;
                    }
                }
            }
            else if (iType == 2) {
                if (ssceneId == null) {
                    continue;
                }
                // This table is cached the same way as ck but kept separately. Type 2 gives case
                // numbers 2–7 to two vectors, where type 1 uses them for the position plus one
                // vector.
                if (cl == null) {
                    cl = new Dictionary<string, int>(11) {
                        {KeyDatas0, 0},
                        {KeyDatas1, 1},
                        {KeyType2Vector0X, 2},
                        {KeyType2Vector0Y, 3},
                        {KeyType2Vector0Z, 4},
                        {KeyType2Vector1X, 5},
                        {KeyType2Vector1Y, 6},
                        {KeyType2Vector1Z, 7},
                        {KeyDatas2, 8},
                        {KeyEnable, 9},
                        {KeyVisible, 10},
                    };
                }
                int uui;
                if (!cl.TryGetValue(ssceneId, out uui)) {
                    continue;
                }
                // Type 2 has no position keys. Cases 2–4 read dNewtonVector[0] and cases 5–7 read
                // dNewtonVector[1], so those keys need the object to have at least two vectors.
                switch (uui) {
                    case 0: {
                        LabProgram.BLs[i].strValue = labObj.dNewtonDatas[0].ToString();
                        break;
                    }
                    case 1: {
                        LabProgram.BLs[i].strValue = labObj.dNewtonDatas[1].ToString();
                        break;
                    }
                    case 2: {
                        LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].x.ToString();
                        break;
                    }
                    case 3: {
                        LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].y.ToString();
                        break;
                    }
                    case 4: {
                        LabProgram.BLs[i].strValue = labObj.dNewtonVector[0].z.ToString();
                        break;
                    }
                    case 5: {
                        LabProgram.BLs[i].strValue = labObj.dNewtonVector[1].x.ToString();
                        break;
                    }
                    case 6: {
                        LabProgram.BLs[i].strValue = labObj.dNewtonVector[1].y.ToString();
                        break;
                    }
                    case 7: {
                        LabProgram.BLs[i].strValue = labObj.dNewtonVector[1].z.ToString();
                        break;
                    }
                    case 8: {
                        LabProgram.BLs[i].strValue = labObj.dNewtonDatas[2].ToString();
                        break;
                    }
                    case 9: {
                        if (!labObj.isEnable) {
                            LabProgram.BLs[i].strValue = TextOff;
                            break;
                        }
                        LabProgram.BLs[i].strValue = TextOn;
                        break;
                    }
                    case 10: {
                        if (!labObj.isVisible) {
                            LabProgram.BLs[i].strValue = TextOff;
                            break;
                        }
                        LabProgram.BLs[i].strValue = TextOn;
                        break;
                    }
                }
            }
        }
    }
}
