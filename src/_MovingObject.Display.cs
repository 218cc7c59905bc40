/*
 * Draws a moving lab object's display: timed flash copies, a floating text note, and arrows for
 * forces, velocity and acceleration. CreatFlash checks the shared Newton clock against a schedule
 * kept in labObj and calls CreatFlashKernel once for each due step. ShowTextNotes places the
 * object's 3D text relative to the object and fills in values from LabProgram.BLs. ShowVectors
 * walks labObj.vectorNewtons and creates arrow prefabs on demand into each entry's gmeVectors
 * list, with a matching scripts list. It reads force fields such as vctF_HL and counts such as
 * iCount_ZCL, so those must be updated before it runs for the arrows to match the current state.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _MovingObject : MonoBehaviour
{
    /// <summary>
    /// Fires a flash when the scheduled time in labObj.dRunFlashStepTime is reached, then moves the
    /// schedule forward by one labObj.dFlashStepTime.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void CreatFlash()
    {
        // While flashing is off, the schedule does not advance. When flashing is turned back on,
        // the old scheduled time is already in the past, so the next call fires at once.
        if (labObj.isFlashEnable)
        {
            // A flash is due when the clock is within half a scaled fixed step of the scheduled
            // time, or past it. Example: dFixedDeltaTime 0.02 and dTimeScale 1 give a tolerance of
            // 0.01. With the schedule at 1.0, a time of 0.995 fires early (difference 0.005), 1.01
            // fires because it is past, and 0.98 waits.
            if (Math.Abs(NewtonCommon.dNewtonTimeNow - labObj.dRunFlashStepTime) < NewtonCommon.dFixedDeltaTime * NewtonCommon.dTimeScale / 2
                || NewtonCommon.dNewtonTimeNow > labObj.dRunFlashStepTime)
            {
                // The schedule moves by exactly one step per call, not to the first step after
                // now. Example: step 0.5, schedule 1.0 and a clock held at 2.2 give flashes on
                // three calls in a row (schedule 1.5, 2.0, 2.5). The fourth call waits because 2.2
                // is neither past 2.5 nor within tolerance of it.
                labObj.dRunFlashStepTime += labObj.dFlashStepTime;
                // The schedule is moved before the kernel runs, so inside the kernel
                // dRunFlashStepTime already holds the next due time.
                CreatFlashKernel();
            }
        }
    }

    /// <summary>
    /// Repositions, orients, scales and colours the 3D text note, then sets its text with each
    /// variable placeholder replaced by the variable's current value. Every property is rewritten
    /// on each call, whether or not it changed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void ShowTextNotes()
    {
        float fScale;
        string strText;
        int i;
        string strReplace;
        float fValue;

        // The offset in textNoteShow.relatePosition is multiplied by the scene scale, so the note
        // keeps its place relative to the object when the scale changes. Example: relatePosition
        // (0, 1, 0) with a scale of 2 puts the note 2 units above the object.
        fScale = (float)__NewtonCommon_dScale;
        gme3DText.transform.position = base.transform.position +
            new Vector3(labObj.textNoteShow.relatePosition.x * fScale,
            labObj.textNoteShow.relatePosition.y * fScale,
            labObj.textNoteShow.relatePosition.z * fScale);
        // eulerAngles is world-space, so the note keeps the rotation in deg3 and does not turn
        // with the object.
        gme3DText.transform.eulerAngles = labObj.textNoteShow.deg3;
        // Text size comes only from textNoteShow.fScale. It does not depend on the scene scale
        // used for the offset above.
        gme3DText.transform.localScale = new Vector3(labObj.textNoteShow.fScale, labObj.textNoteShow.fScale, labObj.textNoteShow.fScale);
        textMesh.color = labObj.textNoteShow.color;
        strText = labObj.textNoteShow.strText;
        // For each variable in LabProgram.BLs, the text is searched for the variable's name
        // wrapped between the two marker strings returned by AiVF0Wc6T(8372) and AiVF0Wc6T(8152).
        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
            // The Contains check skips variables that the text does not mention. Only variables
            // that appear in the note need a strValue that parses as a number.
            if (strText.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8372) + LabProgram.BLs[i].name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8152)))
            {
                // strValue must parse as a float under the current culture. Otherwise float.Parse
                // throws, and textMesh.text keeps its old string even though position, rotation,
                // scale and colour were already updated above.
                fValue = float.Parse(LabProgram.BLs[i].strValue);
                // Every note uses the shared Lab3D.strNumberRule as its number format. With a rule
                // such as "0.00", a value of 2.5 shows as 2.50.
                strReplace = fValue.ToString(Lab3D.strNumberRule);
                // Replace swaps every occurrence of the wrapped name, so one variable can appear
                // several times in a note.
                strText = strText.Replace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8372) + LabProgram.BLs[i].name + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8152), strReplace);
            }

        }
        // The text is assigned once, after all substitutions, so the TextMesh only ever receives
        // the finished string.
        textMesh.text = strText;
    }

    /// <summary>
    /// Updates one arrow set per entry in labObj.vectorNewtons, choosing the data source by the
    /// entry's strType. Each entry keeps gmeVectors and scripts as parallel lists: scripts[i] is
    /// the _NewtonVector_S of the arrow at gmeVectors[i]. If strType matches no case, only the slot
    /// 0 arrow is ensured and nothing is moved or hidden.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void ShowVectors()
    {
        foreach (var vectorNewton in labObj.vectorNewtons)
        {
            // Slot 0 must exist before the switch, because every case below reads or hides
            // gmeVectors[0]. An empty list gets a new prefab appended. A slot whose object was
            // destroyed counts as null under Unity's equality, and it is rebuilt in place so its
            // index still pairs with scripts.
            if (vectorNewton.gmeVectors.Count == 0)
            {
                vectorNewton.gmeVectors.Add(Instantiate(Resources.Load("AAA_Prefabs/PrefabVector")
                    , base.gameObject.transform.position, Quaternion.identity) as GameObject);
                // The arrow stays at the scene root, so its world position and rotation are set
                // directly each call and do not follow the object's transform.
                vectorNewton.gmeVectors[0].transform.SetParent(null);
                // The prefab must carry a _NewtonVector_S, because SetLength and SetColor are
                // called on the entry stored here.
                vectorNewton.scripts.Add(vectorNewton.gmeVectors[0].GetComponent<_NewtonVector_S>());
            }
            else if (vectorNewton.gmeVectors[0] == null)
            {
                // Rebuilding in place, rather than appending, keeps slot 0 of gmeVectors and slot
                // 0 of scripts referring to the same arrow.
                vectorNewton.gmeVectors[0] = Instantiate(Resources.Load("AAA_Prefabs/PrefabVector")
                    , base.gameObject.transform.position, Quaternion.identity) as GameObject;
                vectorNewton.gmeVectors[0].transform.SetParent(null);
                vectorNewton.scripts[0] = vectorNewton.gmeVectors[0].GetComponent<_NewtonVector_S>();
            }

            // Each single-force case follows one pattern. If the force magnitude is below
            // dVectorDataFMin, the arrow is hidden. Otherwise the arrow is placed at the object,
            // given length magnitude × dVectorFScale and aimed along the force. Example: a force
            // of magnitude 10 with dVectorFScale 0.1 draws an arrow of length 1.
            switch (vectorNewton.strType)
            {
                case Lab3D.USER_VECTOR_HL_TYPE://恒力
                    // The threshold is inclusive, so a magnitude exactly equal to dVectorDataFMin
                    // still shows.
                    if (vctF_HL.magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        vectorNewton.gmeVectors[0].SetActive(true);
                        vectorNewton.gmeVectors[0].transform.position = base.gameObject.transform.position;
                        vectorNewton.scripts[0].SetLength((float)(vctF_HL.magnitude * NewtonCommon.dVectorFScale));
                        // LookAt turns the arrow's forward axis toward the point one force vector
                        // away from the object. Only the force's direction matters here; its size
                        // is carried by SetLength.
                        vectorNewton.gmeVectors[0].transform.LookAt(base.gameObject.transform.position + vctF_HL);
                        vectorNewton.scripts[0].SetColor(NewtonCommon.colVectorF_HeLi);

                    }
                    else
                    {vectorNewton.gmeVectors[0].SetActive(false); }
                    break;
                // This case follows the same pattern, fed by vctF_ZL and coloured colVectorF_G.
                case Lab3D.USER_VECTOR_ZL_TYPE://重力
                    if (vctF_ZL.magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        vectorNewton.gmeVectors[0].SetActive(true);
                        vectorNewton.gmeVectors[0].transform.position = base.gameObject.transform.position;
                        vectorNewton.scripts[0].SetLength((float)(vctF_ZL.magnitude * NewtonCommon.dVectorFScale));
                        vectorNewton.gmeVectors[0].transform.LookAt(base.gameObject.transform.position + vctF_ZL);
                        vectorNewton.scripts[0].SetColor(NewtonCommon.colVectorF_G);

                    }
                    else
                    { vectorNewton.gmeVectors[0].SetActive(false); }
                    break;
                // This case follows the same pattern, fed by vctF_DCL and coloured
                // colVectorF_DianChang.
                case Lab3D.USER_VECTOR_DCL_TYPE://电场力
                    if (vctF_DCL.magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        vectorNewton.gmeVectors[0].SetActive(true);
                        vectorNewton.gmeVectors[0].transform.position = base.gameObject.transform.position;
                        vectorNewton.scripts[0].SetLength((float)(vctF_DCL.magnitude * NewtonCommon.dVectorFScale));
                        vectorNewton.gmeVectors[0].transform.LookAt(base.gameObject.transform.position + vctF_DCL);
                        vectorNewton.scripts[0].SetColor(NewtonCommon.colVectorF_DianChang);
                    }
                    else
                    { vectorNewton.gmeVectors[0].SetActive(false); }
                    break;
                // This case follows the same pattern, fed by vctF_LLZ and coloured
                // colVectorF_LuoLunZi.
                case Lab3D.USER_VECTOR_LLZ_TYPE://洛伦兹力
                    if (vctF_LLZ.magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        vectorNewton.gmeVectors[0].SetActive(true);
                        vectorNewton.gmeVectors[0].transform.position = base.gameObject.transform.position;
                        vectorNewton.scripts[0].SetLength((float)(vctF_LLZ.magnitude * NewtonCommon.dVectorFScale));
                        vectorNewton.gmeVectors[0].transform.LookAt(base.gameObject.transform.position + vctF_LLZ);
                        vectorNewton.scripts[0].SetColor(NewtonCommon.colVectorF_LuoLunZi);
                    }
                    else
                    {vectorNewton.gmeVectors[0].SetActive(false); }
                    break;
                case Lab3D.USER_VECTOR_WYYL_TYPE://物体阻力
                    if (vctF_WYYL.magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        vectorNewton.gmeVectors[0].SetActive(true);
                        vectorNewton.gmeVectors[0].transform.position = base.gameObject.transform.position;
                        vectorNewton.scripts[0].SetLength((float)(vctF_WYYL.magnitude * NewtonCommon.dVectorFScale));
                        vectorNewton.gmeVectors[0].transform.LookAt(base.gameObject.transform.position + vctF_WYYL);
                        vectorNewton.scripts[0].SetColor(NewtonCommon.colVectorF_WYYL);
                    }
                    else
                    { vectorNewton.gmeVectors[0].SetActive(false);}
                    break;
                // This case follows the same pattern, fed by vctF_MCL and coloured
                // colVectorF_MoCa.
                case Lab3D.USER_VECTOR_MCL_TYPE://摩擦力
                    if (vctF_MCL.magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        vectorNewton.gmeVectors[0].SetActive(true);
                        vectorNewton.gmeVectors[0].transform.position = base.gameObject.transform.position;
                        vectorNewton.scripts[0].SetLength((float)(vctF_MCL.magnitude * NewtonCommon.dVectorFScale));
                        vectorNewton.gmeVectors[0].transform.LookAt(base.gameObject.transform.position + vctF_MCL);
                        vectorNewton.scripts[0].SetColor(NewtonCommon.colVectorF_MoCa);
                    }
                    else
                    { vectorNewton.gmeVectors[0].SetActive(false); }
                    break;
                // Several support forces can act at once, and each gets its own arrow from
                // vctF_ZCL up to iCount_ZCL. All arrows are hidden first, so arrows left over from
                // a call with a higher count stay hidden. The lists grow as needed but are never
                // trimmed.
                case Lab3D.USER_VECTOR_ZCL_TYPE://支持力
                    foreach (var gme in vectorNewton.gmeVectors)
                    {
                        // Destroyed arrows are skipped here. Slot 0 was already rebuilt above, and
                        // later slots are rebuilt in the loop below when needed.
                        if(gme != null)
                            gme.SetActive(false);
                    }
                    // With no support forces, the case ends early; every arrow is already hidden
                    // by the loop above.
                    if (iCount_ZCL == 0)
                    {
                        vectorNewton.gmeVectors[0].SetActive(false);
                        break;
                    }
                    // vctF_ZCL must hold at least iCount_ZCL entries, because indexes 0 through
                    // iCount_ZCL−1 are read.
                    if (vctF_ZCL[0].magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        // After the hide loop above, slot 0 is inactive, so when the force is
                        // large enough this branch turns it on.
                        if (!vectorNewton.gmeVectors[0].activeSelf)
                        {
                            vectorNewton.gmeVectors[0].SetActive(true);
                        }
                        vectorNewton.gmeVectors[0].transform.position = base.gameObject.transform.position;
                        vectorNewton.scripts[0].SetLength((float)(vctF_ZCL[0].magnitude * NewtonCommon.dVectorFScale));
                        vectorNewton.gmeVectors[0].transform.LookAt(base.gameObject.transform.position + vctF_ZCL[0]);
                        vectorNewton.scripts[0].SetColor(NewtonCommon.colVectorF_ZhiChi);

                    }
                    else
                    { vectorNewton.gmeVectors[0].SetActive(false); }
                    // Extra slots are created on demand in the same way as slot 0: appended when
                    // the list has no index i yet, rebuilt in place when destroyed. Example:
                    // iCount_ZCL 3 with two arrows in the list appends one arrow for index 2, then
                    // draws indexes 1 and 2.
                    if (iCount_ZCL > 1)
                    {
                        int i;
                        for (i = 1; i < iCount_ZCL; i++)
                        {
                            if(vectorNewton.gmeVectors.Count <= i)
                            {
                                vectorNewton.gmeVectors.Add(Instantiate(Resources.Load("AAA_Prefabs/PrefabVector")
                                    , base.gameObject.transform.position, Quaternion.identity) as GameObject);
                                vectorNewton.gmeVectors[i].transform.SetParent(null);
                                vectorNewton.scripts.Add(vectorNewton.gmeVectors[i].GetComponent<_NewtonVector_S>());
                            }
                            else if(vectorNewton.gmeVectors[i] == null)
                            {
                                vectorNewton.gmeVectors[i] = Instantiate(Resources.Load("AAA_Prefabs/PrefabVector")
                                    , base.gameObject.transform.position, Quaternion.identity) as GameObject;
                                vectorNewton.gmeVectors[i].transform.SetParent(null);
                                vectorNewton.scripts[i] = vectorNewton.gmeVectors[i].GetComponent<_NewtonVector_S>();
                            }
                            // Each extra arrow uses the same threshold, scale and colour as slot
                            // 0.
                            if (vctF_ZCL[i].magnitude >= NewtonCommon.dVectorDataFMin)
                            {
                                vectorNewton.gmeVectors[i].SetActive(true);
                                vectorNewton.gmeVectors[i].transform.position = base.gameObject.transform.position;
                                vectorNewton.scripts[i].SetLength((float)(vctF_ZCL[i].magnitude * NewtonCommon.dVectorFScale));
                                vectorNewton.gmeVectors[i].transform.LookAt(base.gameObject.transform.position + vctF_ZCL[i]);
                                vectorNewton.scripts[i].SetColor(NewtonCommon.colVectorF_ZhiChi);
                            }
                            else
                            { vectorNewton.gmeVectors[i].SetActive(false); }
                        }
                    }
                    break;
                // Spring forces use the same multi-arrow scheme as the support forces. The
                // difference is that each arrow starts at its own point worldPosition_THTL[i]
                // instead of the object's centre. worldPosition_THTL therefore needs at least
                // iCount_THTL entries, alongside vctF_THTL.
                case Lab3D.USER_VECTOR_THTL_TYPE://弹簧弹力(多个)
                    foreach (var gme in vectorNewton.gmeVectors)
                    {
                        if (gme != null)
                            gme.SetActive(false);
                    }
                    if (iCount_THTL == 0)
                    {
                        vectorNewton.gmeVectors[0].SetActive(false);
                        break;
                    }
                    if (vctF_THTL[0].magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        if (!vectorNewton.gmeVectors[0].activeSelf)
                        {
                            vectorNewton.gmeVectors[0].SetActive(true);
                        }
                        // The aim point is measured from the attachment point, so the arrow runs
                        // along vctF_THTL[0] from where the spring acts.
                        vectorNewton.gmeVectors[0].transform.position = worldPosition_THTL[0];
                        vectorNewton.scripts[0].SetLength((float)(vctF_THTL[0].magnitude * NewtonCommon.dVectorFScale));
                        vectorNewton.gmeVectors[0].transform.LookAt(worldPosition_THTL[0] + vctF_THTL[0]);
                        vectorNewton.scripts[0].SetColor(NewtonCommon.colVectorF_TanHuang);

                    }
                    else
                    { vectorNewton.gmeVectors[0].SetActive(false); }
                    if (iCount_THTL > 1)
                    {
                        int i;
                        for (i = 1; i < iCount_THTL; i++)
                        {
                            if (vectorNewton.gmeVectors.Count <= i)
                            {
                                vectorNewton.gmeVectors.Add(Instantiate(Resources.Load("AAA_Prefabs/PrefabVector")
                                    , base.gameObject.transform.position, Quaternion.identity) as GameObject);
                                vectorNewton.gmeVectors[i].transform.SetParent(null);
                                vectorNewton.scripts.Add(vectorNewton.gmeVectors[i].GetComponent<_NewtonVector_S>());
                            }
                            else if (vectorNewton.gmeVectors[i] == null)
                            {
                                vectorNewton.gmeVectors[i] = Instantiate(Resources.Load("AAA_Prefabs/PrefabVector")
                                    , base.gameObject.transform.position, Quaternion.identity) as GameObject;
                                vectorNewton.gmeVectors[i].transform.SetParent(null);
                                vectorNewton.scripts[i] = vectorNewton.gmeVectors[i].GetComponent<_NewtonVector_S>();
                            }

                            if (vctF_THTL[i].magnitude >= NewtonCommon.dVectorDataFMin)
                            {
                                vectorNewton.gmeVectors[i].SetActive(true);
                                // Extra spring arrows are also anchored at their own attachment
                                // points, matching slot 0.
                                vectorNewton.gmeVectors[i].transform.position = worldPosition_THTL[i];
                                vectorNewton.scripts[i].SetLength((float)(vctF_THTL[i].magnitude * NewtonCommon.dVectorFScale));
                                vectorNewton.gmeVectors[i].transform.LookAt(worldPosition_THTL[i] + vctF_THTL[i]);
                                vectorNewton.scripts[i].SetColor(NewtonCommon.colVectorF_TanHuang);
                            }
                            else
                            { vectorNewton.gmeVectors[i].SetActive(false); }
                        }
                    }
                    break;
                // This case uses the same multi-arrow scheme again, drawn at the object's centre
                // from vctF_SZGGL and iCount_SZGGL and coloured colVectorF_SZGG.
                case Lab3D.USER_VECTOR_SZGGL_TYPE:
                    foreach (var gme in vectorNewton.gmeVectors)
                    {
                        if (gme != null)
                            gme.SetActive(false);
                    }
                    if (iCount_SZGGL == 0)
                    {
                        vectorNewton.gmeVectors[0].SetActive(false);
                        break;
                    }
                    if (vctF_SZGGL[0].magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        if (!vectorNewton.gmeVectors[0].activeSelf)
                        {
                            vectorNewton.gmeVectors[0].SetActive(true);
                        }
                        vectorNewton.gmeVectors[0].transform.position = base.gameObject.transform.position;
                        vectorNewton.scripts[0].SetLength((float)(vctF_SZGGL[0].magnitude * NewtonCommon.dVectorFScale));
                        vectorNewton.gmeVectors[0].transform.LookAt(base.gameObject.transform.position + vctF_SZGGL[0]);
                        vectorNewton.scripts[0].SetColor(NewtonCommon.colVectorF_SZGG);

                    }
                    else
                    { vectorNewton.gmeVectors[0].SetActive(false); }
                    if (iCount_SZGGL > 1)
                    {
                        int i;
                        for (i = 1; i < iCount_SZGGL; i++)
                        {
                            if (vectorNewton.gmeVectors.Count <= i)
                            {
                                vectorNewton.gmeVectors.Add(Instantiate(Resources.Load("AAA_Prefabs/PrefabVector")
                                    , base.gameObject.transform.position, Quaternion.identity) as GameObject);
                                vectorNewton.gmeVectors[i].transform.SetParent(null);
                                vectorNewton.scripts.Add(vectorNewton.gmeVectors[i].GetComponent<_NewtonVector_S>());
                            }
                            else if (vectorNewton.gmeVectors[i] == null)
                            {
                                vectorNewton.gmeVectors[i] = Instantiate(Resources.Load("AAA_Prefabs/PrefabVector")
                                    , base.gameObject.transform.position, Quaternion.identity) as GameObject;
                                vectorNewton.gmeVectors[i].transform.SetParent(null);
                                vectorNewton.scripts[i] = vectorNewton.gmeVectors[i].GetComponent<_NewtonVector_S>();
                            }

                            if (vctF_SZGGL[i].magnitude >= NewtonCommon.dVectorDataFMin)
                            {
                                vectorNewton.gmeVectors[i].SetActive(true);
                                vectorNewton.gmeVectors[i].transform.position = base.gameObject.transform.position;
                                vectorNewton.scripts[i].SetLength((float)(vctF_SZGGL[i].magnitude * NewtonCommon.dVectorFScale));
                                vectorNewton.gmeVectors[i].transform.LookAt(base.gameObject.transform.position + vctF_SZGGL[i]);
                                vectorNewton.scripts[i].SetColor(NewtonCommon.colVectorF_SZGG);
                            }
                            else
                            { vectorNewton.gmeVectors[i].SetActive(false); }
                        }
                    }
                    break;
                // Velocity lengths are divided by NewtonCommon.dScale, while force lengths are
                // not. When Lab3D.iPlayStation is 0, the initial velocity (vR0 and vx0, vy0, vz0)
                // is drawn; otherwise the current velocity (vR and vx, vy, vz) is drawn.
                case Lab3D.USER_VECTOR_V_TYPE://速度
                    // Visibility depends on the current speed vR in both play states, including
                    // when vR0 is the value drawn.
                    if (labObj.vR >= NewtonCommon.dVectorDataVMin)
                    {
                        vectorNewton.gmeVectors[0].SetActive(true);

                        vectorNewton.gmeVectors[0].transform.position = base.gameObject.transform.position;
                        if (Lab3D.iPlayStation == 0)
                        {
                            // Example: vR0 4, dVectorVScale 0.5 and dScale 2 give an arrow of
                            // length 1.
                            vectorNewton.scripts[0].SetLength((float)(labObj.vR0 * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                            vectorNewton.gmeVectors[0].transform.LookAt(base.gameObject.transform.position + new Vector3((float)labObj.vx0, (float)labObj.vy0, (float)labObj.vz0));
                        }
                        else
                        {
                            vectorNewton.scripts[0].SetLength((float)(labObj.vR * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                            vectorNewton.gmeVectors[0].transform.LookAt(base.gameObject.transform.position + new Vector3((float)labObj.vx, (float)labObj.vy, (float)labObj.vz));
                        }
                        vectorNewton.scripts[0].SetColor(NewtonCommon.colVectorV);

                    }
                    else
                    { vectorNewton.gmeVectors[0].SetActive(false); }
                    break;
                // Component arrows point along a fixed world axis and take the signed component as
                // their length. Whether they show depends on the total speed vR, not on the
                // component, so a zero vx still gets an arrow whenever vR passes the threshold.
                case Lab3D.USER_VECTOR_VX_TYPE://x方向速度
                    if (labObj.vR >= NewtonCommon.dVectorDataVMin)
                    {
                        vectorNewton.gmeVectors[0].SetActive(true);
                        vectorNewton.gmeVectors[0].transform.position = base.gameObject.transform.position;
                        if (Lab3D.iPlayStation == 0)
                        {
                            vectorNewton.scripts[0].SetLength((float)(labObj.vx0 * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                        }
                        else
                        {
                            vectorNewton.scripts[0].SetLength((float)(labObj.vx * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                        }
                        // The arrow always aims along +x; the sign of the component reaches only
                        // SetLength.
                        vectorNewton.gmeVectors[0].transform.LookAt(base.gameObject.transform.position + new Vector3(1, 0, 0));
                        vectorNewton.scripts[0].SetColor(NewtonCommon.colVectorV);

                    }
                    else
                    { vectorNewton.gmeVectors[0].SetActive(false); }
                    break;
                // This case follows the same scheme as the x component, using vy0 or vy along
                // world +y.
                case Lab3D.USER_VECTOR_VY_TYPE://y方向速度
                    if (labObj.vR >= NewtonCommon.dVectorDataVMin)
                    {
                        vectorNewton.gmeVectors[0].SetActive(true);
                        vectorNewton.gmeVectors[0].transform.position = base.gameObject.transform.position;
                        if (Lab3D.iPlayStation == 0)
                        {
                            vectorNewton.scripts[0].SetLength((float)(labObj.vy0 * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                        }
                        else
                        {
                            vectorNewton.scripts[0].SetLength((float)(labObj.vy * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                        }
                        vectorNewton.gmeVectors[0].transform.LookAt(base.gameObject.transform.position + new Vector3(0, 1, 0));
                        vectorNewton.scripts[0].SetColor(NewtonCommon.colVectorV);

                    }
                    else
                    { vectorNewton.gmeVectors[0].SetActive(false); }
                    break;
                // This case follows the same scheme as the x component, using vz0 or vz along
                // world +z.
                case Lab3D.USER_VECTOR_VZ_TYPE://z方向速度
                    if (labObj.vR >= NewtonCommon.dVectorDataVMin)
                    {
                        vectorNewton.gmeVectors[0].SetActive(true);

                        vectorNewton.gmeVectors[0].transform.position = base.gameObject.transform.position;
                        if (Lab3D.iPlayStation == 0)
                        {
                            vectorNewton.scripts[0].SetLength((float)(labObj.vz0 * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                        }
                        else
                        {
                            vectorNewton.scripts[0].SetLength((float)(labObj.vz * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                        }
                        vectorNewton.gmeVectors[0].transform.LookAt(base.gameObject.transform.position + new Vector3(0, 0, 1));
                        vectorNewton.scripts[0].SetColor(NewtonCommon.colVectorV);

                    }
                    else
                    { vectorNewton.gmeVectors[0].SetActive(false); }
                    break;
                // Acceleration has no initial-value branch. The current aR and ax, ay, az are used
                // whatever iPlayStation is, scaled by dVectorAScale and divided by dScale.
                case Lab3D.USER_VECTOR_A_TYPE://加速度
                    // The threshold is inclusive: an aR exactly equal to dVectorDataAMin still
                    // shows.
                    if (labObj.aR >= NewtonCommon.dVectorDataAMin)
                    {
                        vectorNewton.gmeVectors[0].SetActive(true);

                        vectorNewton.gmeVectors[0].transform.position = base.gameObject.transform.position;
                        // Example: aR 9.8, dVectorAScale 0.1 and dScale 1 give an arrow of length
                        // 0.98.
                        vectorNewton.scripts[0].SetLength((float)(labObj.aR * NewtonCommon.dVectorAScale / NewtonCommon.dScale));
                        vectorNewton.gmeVectors[0].transform.LookAt(base.gameObject.transform.position + new Vector3((float)labObj.ax, (float)labObj.ay, (float)labObj.az));
                        vectorNewton.scripts[0].SetColor(NewtonCommon.colVectorA);

                    }
                    else
                    { vectorNewton.gmeVectors[0].SetActive(false); }
                    break;
                // As with the velocity components, the arrow is fixed to world +x, takes the
                // signed ax as its length, and shows based on the total aR.
                case Lab3D.USER_VECTOR_AX_TYPE://x方向加速度
                    if (labObj.aR >= NewtonCommon.dVectorDataAMin)
                    {
                        vectorNewton.gmeVectors[0].SetActive(true);

                        vectorNewton.gmeVectors[0].transform.position = base.gameObject.transform.position;
                        vectorNewton.scripts[0].SetLength((float)(labObj.ax * NewtonCommon.dVectorAScale / NewtonCommon.dScale));
                        vectorNewton.gmeVectors[0].transform.LookAt(base.gameObject.transform.position + new Vector3(1, 0, 0));
                        vectorNewton.scripts[0].SetColor(NewtonCommon.colVectorA);

                    }
                    else
                    { vectorNewton.gmeVectors[0].SetActive(false); }
                    break;
                // This case follows the same scheme, using ay along world +y.
                case Lab3D.USER_VECTOR_AY_TYPE://y方向加速度
                    if (labObj.aR >= NewtonCommon.dVectorDataAMin)
                    {
                        vectorNewton.gmeVectors[0].SetActive(true);

                        vectorNewton.gmeVectors[0].transform.position = base.gameObject.transform.position;
                        vectorNewton.scripts[0].SetLength((float)(labObj.ay * NewtonCommon.dVectorAScale / NewtonCommon.dScale));
                        vectorNewton.gmeVectors[0].transform.LookAt(base.gameObject.transform.position + new Vector3(0, 1, 0));
                        vectorNewton.scripts[0].SetColor(NewtonCommon.colVectorA);

                    }
                    else
                    { vectorNewton.gmeVectors[0].SetActive(false); }
                    break;
                // This case follows the same scheme, using az along world +z.
                case Lab3D.USER_VECTOR_AZ_TYPE://z方向加速度
                    if (labObj.aR >= NewtonCommon.dVectorDataAMin)
                    {
                        vectorNewton.gmeVectors[0].SetActive(true);

                        vectorNewton.gmeVectors[0].transform.position = base.gameObject.transform.position;
                        vectorNewton.scripts[0].SetLength((float)(labObj.az * NewtonCommon.dVectorAScale / NewtonCommon.dScale));
                        vectorNewton.gmeVectors[0].transform.LookAt(base.gameObject.transform.position + new Vector3(0, 0, 1));
                        vectorNewton.scripts[0].SetColor(NewtonCommon.colVectorA);

                    }
                    else
                    { vectorNewton.gmeVectors[0].SetActive(false); }
                    break;
            }
        }
    }
}
