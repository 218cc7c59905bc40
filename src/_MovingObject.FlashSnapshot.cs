/*
 * Takes a snapshot of the moving object's current state: a see-through copy of its body, an
 * optional dot at its centre, the force, velocity or acceleration arrows selected for flashing,
 * and an optional 3D text note. Each created GameObject is recorded as a FlashGo in the shared
 * NewtonCommon.flashGos list, with the current Time.time as its start and a time
 * labObj.fFlashStayTime later as its end. The arrow section reads force vectors and counts held in
 * this class's other fields, so those must be up to date before CreatFlashKernel is called.
 * Nothing here destroys the created objects; they stay in the scene with only their flashGos
 * entries holding them.
 */
using UnityEngine;
using static NewtonCommon;


public partial class _MovingObject : MonoBehaviour
{

    /// <summary>
    /// Each call adds new GameObjects to the scene and new entries to NewtonCommon.flashGos, so
    /// calling it once per frame would grow both without limit. The four sections run independently
    /// in this order: body copy, centre dot, arrows, text. A section whose setting is off adds
    /// nothing to the list.
    /// </summary>
    public void CreatFlashKernel()
    {
        GameObject gmeFlashBody;
        MeshRenderer mrrFlashBody;
        Material matBodyFlash;
        Color colOldColor;
        Color colNewColor;
        FlashGo newFlashGoType;
        GameObject gmeFlashTypeDivisionF;
        FlashGo newFlashGoTypeDivisionF;

        // The body copy is made only when fFlashAlpha is above zero; a value of zero or less skips
        // it, and the other sections still run.
        if (labObj.fFlashAlpha > 0)
        {
            // Instantiate copies gmeBody with its components and children. The copy is created
            // with the identity rotation, so the next line copies the Euler angles to match the
            // live body's current orientation.
            gmeFlashBody = Instantiate(gmeBody, gmeBody.transform.position, Quaternion.identity);
            gmeFlashBody.transform.eulerAngles = gmeBody.transform.eulerAngles;
            gmeFlashBody.name = "Flash:ObjPoint:" + this.gameObject.name;
            // The copy keeps the mesh but loses the collider that matches its shape type, so it
            // does not take part in collisions. Unity's Destroy takes effect at the end of the
            // frame, not at once. Any other shape type keeps its collider.
            if (labObj.iNewtonType == NewtonCommon.objType.Sphere)
            {
                Destroy(gmeFlashBody.GetComponent<SphereCollider>());
            }
            else if (labObj.iNewtonType == NewtonCommon.objType.Cube ||
                labObj.iNewtonType == NewtonCommon.objType.Cuboid)
            {
                Destroy(gmeFlashBody.GetComponent<BoxCollider>());
            }
            else if (labObj.iNewtonType == NewtonCommon.objType.Cylinder)
            {
                Destroy(gmeFlashBody.GetComponent<MeshCollider>());
            }
            // Shadows are turned off so the copy neither casts nor receives shadows, which would
            // show through its transparency.
            mrrFlashBody = gmeFlashBody.GetComponent<MeshRenderer>();
            mrrFlashBody.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            mrrFlashBody.receiveShadows = false;
            // Renderer.material gives this renderer its own material instance, so the blend
            // changes below alter only the copy and not the live body's material.
            matBodyFlash = mrrFlashBody.material;
            // These settings switch the Standard shader material to premultiplied-alpha
            // transparency: source blended with One, destination with OneMinusSrcAlpha, depth
            // writes off, alpha test and plain alpha blend off, premultiply on. All of them are
            // needed together for the alpha set below to show.
            matBodyFlash.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
            matBodyFlash.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
            matBodyFlash.SetInt("_ZWrite", 0);
            matBodyFlash.DisableKeyword("_ALPHATEST_ON");
            matBodyFlash.DisableKeyword("_ALPHABLEND_ON");
            matBodyFlash.EnableKeyword("_ALPHAPREMULTIPLY_ON");
            // Queue 3000 is Unity's Transparent queue, so the copy is drawn after opaque geometry
            // and blends over it.
            matBodyFlash.renderQueue = 3000;
            colOldColor = matBodyFlash.color;
            // Only alpha changes; red, green and blue stay as the body's colour. For example, a
            // body colour of (1, 0.5, 0, 1) with fFlashAlpha 0.3 becomes (1, 0.5, 0, 0.3).
            colNewColor = new Color(colOldColor.r, colOldColor.g, colOldColor.b, labObj.fFlashAlpha);
            matBodyFlash.color = colNewColor;

            // The record keeps the time window and the material values read at snapshot time. With
            // Time.time = 10 and fFlashStayTime = 2, the window runs from 10 to 12.
            newFlashGoType = new FlashGo();
            newFlashGoType.gmeFlash = gmeFlashBody;
            newFlashGoType.strType = "SubBody";
            newFlashGoType.dStartTime = Time.time;
            newFlashGoType.dEndTime = Time.time + labObj.fFlashStayTime;
            newFlashGoType.color = colNewColor;
            // Metallic and smoothness are read from the copy's material; the Standard shader
            // stores smoothness under the property name _Glossiness.
            newFlashGoType.fMetallic = matBodyFlash.GetFloat("_Metallic");
            newFlashGoType.fSmoothness = matBodyFlash.GetFloat("_Glossiness");
            NewtonCommon.flashGos.Add(newFlashGoType);
        }

        #region 物体中心添加新牛顿闪光点
        if (labObj.isShowFlashDot)
        {
            // The prefab is loaded from a Resources folder by name and placed at the object's
            // centre, not its body's pivot, with no rotation.
            gmeFlashTypeDivisionF = Instantiate(Resources.Load("TypeDivisionF"), this.gameObject.transform.position, Quaternion.identity) as GameObject;
            gmeFlashTypeDivisionF.name = "Flash:TypeDivisionF:" + this.gameObject.name;
            // The dot is tinted with the object's own colour through the shader's _TintColor
            // property, and the same colour is stored in its record.
            gmeFlashTypeDivisionF.GetComponent<MeshRenderer>().material.SetColor("_TintColor", labObj.colObject);
            newFlashGoTypeDivisionF = new FlashGo();
            newFlashGoTypeDivisionF.gmeFlash = gmeFlashTypeDivisionF;
            newFlashGoTypeDivisionF.strType = "TypeDivisionF";
            newFlashGoTypeDivisionF.dStartTime = Time.time;
            newFlashGoTypeDivisionF.dEndTime = Time.time + labObj.fFlashStayTime;
            newFlashGoTypeDivisionF.color = labObj.colObject;
            NewtonCommon.flashGos.Add(newFlashGoTypeDivisionF);
        }//if
        #endregion

        // Each entry keeps two parallel lists, gmeVectors and scripts; index i in one must match
        // index i in the other, because later steps pair gmeVectors[i] with scripts[i].
        foreach (var v in labObj.vectorNewtonsFlash)
        {
            if (v.gmeVectors.Count == 0)
            {
                // First flash for this entry: both lists are empty, so slot 0 is created from the
                // "Vector" prefab and its _NewtonVector_S component is stored at the same index.
                v.gmeVectors.Add(Instantiate(Resources.Load("Vector"), this.gameObject.transform.position, Quaternion.identity) as GameObject);
                v.scripts.Add(v.gmeVectors[0].GetComponent<_NewtonVector_S>());
            }
            else
            {
                // Later flashes overwrite slot 0 with a new instance. The previous slot-0 object
                // is no longer in the list, but its FlashGo from the earlier call still refers to
                // it, so each snapshot keeps its own arrow.
                v.gmeVectors[0] = Instantiate(Resources.Load("Vector"), this.gameObject.transform.position, Quaternion.identity) as GameObject;
                v.scripts[0] = v.gmeVectors[0].GetComponent<_NewtonVector_S>();
                // Earlier sub-arrows are already queued, so they are dropped from the list and
                // fresh ones are created below when needed.
                v.gmeVectors.RemoveRange(1, v.gmeVectors.Count - 1);
                v.scripts.RemoveRange(1, v.scripts.Count - 1);
            }
            // Only slot 0 is renamed here. Sub-arrows created further down keep Unity's default
            // clone name.
            v.gmeVectors[0].name = "Flash:Vector:" + this.gameObject.name;
            // Detaching from any parent keeps the arrow fixed in world space, so it stays where
            // the snapshot was taken instead of following the object.
            v.gmeVectors[0].transform.SetParent(null);

            // Blue is the fallback colour stored in the records when no case sets an arrow colour.
            Color curColor = Color.blue;
            // The switch matches the entry's strType against both force type names and velocity or
            // acceleration type names. There is no default case, so an unmatched type leaves slot
            // 0 positioned and shaped as instantiated, and it is still queued below.
            switch (v.strType)
            {
                case NewtonCommon.sVectorFType.F_HeLi:
                    // The arrow is shown only when the force is at least dVectorDataFMin, so very
                    // small forces leave no visible arrow.
                    if (vctF_HL.magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        v.gmeVectors[0].SetActive(true);
                        v.gmeVectors[0].transform.position = this.gameObject.transform.position;
                        // Arrow length is the force magnitude times dVectorFScale. For example, a
                        // force of magnitude 4 with a scale of 0.5 gives a length of 2.
                        v.scripts[0].SetLength((float)(vctF_HL.magnitude * NewtonCommon.dVectorFScale));
                        // LookAt points the arrow's forward axis from the object's centre toward
                        // centre plus force, which is the force's direction. The length and the
                        // direction are set independently of each other.
                        v.gmeVectors[0].transform.LookAt(this.gameObject.transform.position + vctF_HL);
                        v.scripts[0].SetColor(NewtonCommon.colVectorF_HeLi);
                        curColor = NewtonCommon.colVectorF_HeLi;
                    }
                    else
                    {
                        v.gmeVectors[0].SetActive(false);
                    }
                    break;
                // This case and the single-force cases after it follow the same pattern as the one
                // above, each with its own force field, its own colour constant and the same
                // dVectorDataFMin threshold.
                case NewtonCommon.sVectorFType.F_ZhongLi:
                    if (vctF_ZL.magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        v.gmeVectors[0].SetActive(true);
                        v.gmeVectors[0].transform.position = this.gameObject.transform.position;
                        v.scripts[0].SetLength((float)(vctF_ZL.magnitude * NewtonCommon.dVectorFScale));
                        v.gmeVectors[0].transform.LookAt(this.gameObject.transform.position + vctF_ZL);
                        v.scripts[0].SetColor(NewtonCommon.colVectorF_G);
                        curColor = NewtonCommon.colVectorF_G;
                    }
                    else
                    {
                        v.gmeVectors[0].SetActive(false);
                    }
                    break;
                case NewtonCommon.sVectorFType.F_DianChangLi:
                    if (vctF_DCL.magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        v.gmeVectors[0].SetActive(true);
                        v.gmeVectors[0].transform.position = this.gameObject.transform.position;
                        v.scripts[0].SetLength((float)(vctF_DCL.magnitude * NewtonCommon.dVectorFScale));
                        v.gmeVectors[0].transform.LookAt(this.gameObject.transform.position + vctF_DCL);
                        v.scripts[0].SetColor(NewtonCommon.colVectorF_DianChang);
                        curColor = NewtonCommon.colVectorF_DianChang;
                    }
                    else
                    {
                        v.gmeVectors[0].SetActive(false);
                    }
                    break;
                case NewtonCommon.sVectorFType.F_LuoLunZiLi:
                    if (vctF_LLZ.magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        v.gmeVectors[0].SetActive(true);
                        v.gmeVectors[0].transform.position = this.gameObject.transform.position;
                        v.scripts[0].SetLength((float)(vctF_LLZ.magnitude * NewtonCommon.dVectorFScale));
                        v.gmeVectors[0].transform.LookAt(this.gameObject.transform.position + vctF_LLZ);
                        v.scripts[0].SetColor(NewtonCommon.colVectorF_LuoLunZi);
                        curColor = NewtonCommon.colVectorF_LuoLunZi;
                    }
                    else
                    {
                        v.gmeVectors[0].SetActive(false);
                    }
                    break;
                case NewtonCommon.sVectorFType.F_WaiYingYonLi:
                    if (vctF_WYYL.magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        v.gmeVectors[0].SetActive(true);
                        v.gmeVectors[0].transform.position = this.gameObject.transform.position;
                        v.scripts[0].SetLength((float)(vctF_WYYL.magnitude * NewtonCommon.dVectorFScale));
                        v.gmeVectors[0].transform.LookAt(this.gameObject.transform.position + vctF_WYYL);
                        v.scripts[0].SetColor(NewtonCommon.colVectorF_WYYL);
                        curColor = NewtonCommon.colVectorF_WYYL;
                    }
                    else
                    {
                        v.gmeVectors[0].SetActive(false);
                    }
                    break;
                case NewtonCommon.sVectorFType.F_MoCaLi:
                    if (vctF_MCL.magnitude >= NewtonCommon.dVectorDataFMin)
                    {
                        v.gmeVectors[0].SetActive(true);
                        v.gmeVectors[0].transform.position = this.gameObject.transform.position;
                        v.scripts[0].SetLength((float)(vctF_MCL.magnitude * NewtonCommon.dVectorFScale));
                        v.gmeVectors[0].transform.LookAt(this.gameObject.transform.position + vctF_MCL);
                        v.scripts[0].SetColor(NewtonCommon.colVectorF_MoCa);
                        curColor = NewtonCommon.colVectorF_MoCa;
                    }
                    else
                    {
                        v.gmeVectors[0].SetActive(false);
                    }
                    break;
                case NewtonCommon.sVectorFType.F_ZhiChiLi:
                    // Multi-contact forces hide every existing copy first.
                    foreach (var gme in v.gmeVectors)
                    {
                        if (gme != null)
                        {
                            gme.SetActive(false);
                        }

                    }
                    // A count of zero means no forces of this kind to draw. Slot 0 is already
                    // hidden by the loop above, and it is still queued with the hidden copies.
                    if (iCount_ZCL_old == 0)
                    {
                        v.gmeVectors[0].SetActive(false);
                    }
                    else
                    {
                        // The force array must hold at least iCount_ZCL_old entries, because
                        // indexes 0 to count minus 1 are read. Each arrow is checked against the
                        // threshold on its own, so one weak force hides only its own arrow.
                        if (vctF_ZCL[0].magnitude >= NewtonCommon.dVectorDataFMin)
                        {
                            // Slot 0 was just hidden by the loop above, so at this point the check
                            // always turns it back on.
                            if(v.gmeVectors[0].activeSelf == false)
                            {
                                v.gmeVectors[0].SetActive(true);
                            }
                            v.gmeVectors[0].transform.position = this.gameObject.transform.position;
                            // All contact-force arrows start at the object's centre and differ
                            // only in length and direction.
                            v.scripts[0].SetLength((float)(vctF_ZCL[0].magnitude * NewtonCommon.dVectorFScale));
                            v.gmeVectors[0].transform.LookAt(this.gameObject.transform.position + vctF_ZCL[0]);
                            v.scripts[0].SetColor(NewtonCommon.colVectorF_ZhiChi);
                            curColor = NewtonCommon.colVectorF_ZhiChi;
                        }
                        else
                        {
                            v.gmeVectors[0].SetActive(false);
                        }
                        // Only slot 0 exists in the list at this point in the call, because
                        // sub-arrows were removed earlier. Each further force gets a sub-arrow at
                        // index i, so after the loop the list holds iCount_ZCL_old entries. For
                        // example, a count of 3 ends with slot 0 plus two new sub-arrows.
                        if (iCount_ZCL_old > 1)
                        {
                            for (int i = 1; i < iCount_ZCL_old; i++)
                            {
                                // Slots 1 and up are created from the "subVector" prefab on each
                                // flash when missing. Unity's == null is also true
                                // for a destroyed object, so a slot whose object was already
                                // removed is rebuilt. gmeVectors and scripts must stay
                                // index-aligned.
                                if (v.gmeVectors.Count <= i)
                                {
                                    v.gmeVectors.Add(Instantiate(Resources.Load("subVector"), this.gameObject.transform.position, Quaternion.identity) as GameObject);
                                    v.gmeVectors[i].transform.SetParent(null);
                                    v.scripts.Add(v.gmeVectors[i].GetComponent<_NewtonVector_S>());
                                }
                                else if (v.gmeVectors[i] == null)
                                {
                                    v.gmeVectors[i] = Instantiate(Resources.Load("subVector"), this.gameObject.transform.position, Quaternion.identity) as GameObject;
                                    v.gmeVectors[i].transform.SetParent(null);
                                    v.scripts[i] = v.gmeVectors[i].GetComponent<_NewtonVector_S>();
                                }
                                if (vctF_ZCL[i].magnitude >= NewtonCommon.dVectorDataFMin)
                                {
                                    v.gmeVectors[i].SetActive(true);
                                    v.gmeVectors[i].transform.position = this.gameObject.transform.position;
                                    v.scripts[i].SetLength((float)(vctF_ZCL[i].magnitude * NewtonCommon.dVectorFScale));
                                    v.gmeVectors[i].transform.LookAt(this.gameObject.transform.position + vctF_ZCL[i]);
                                    v.scripts[i].SetColor(NewtonCommon.colVectorF_ZhiChi);
                                    curColor = NewtonCommon.colVectorF_ZhiChi;
                                }
                                else
                                {
                                    v.gmeVectors[i].SetActive(false);
                                }
                            }
                        }
                    }
                    break;
                // Spring forces use the same multi-arrow scheme as the contact forces, with
                // iCount_THTL as the count. vctF_THTL and worldPosition_THTL must each hold at
                // least that many entries.
                case NewtonCommon.sVectorFType.F_TanHuangLi:
                    foreach (var gme in v.gmeVectors)
                    {
                        if (gme != null)
                        {
                            gme.SetActive(false);
                        }

                    }
                    if (iCount_THTL == 0)
                    {
                        v.gmeVectors[0].SetActive(false);
                    }
                    else
                    {
                        if (vctF_THTL[0].magnitude >= NewtonCommon.dVectorDataFMin)
                        {
                            if (v.gmeVectors[0].activeSelf == false)
                            {
                                v.gmeVectors[0].SetActive(true);
                            }
                            // Unlike the other cases, each spring arrow starts at its own world
                            // point from worldPosition_THTL and not at the object's centre. The
                            // LookAt target is offset from that same point.
                            v.gmeVectors[0].transform.position = worldPosition_THTL[0];

                            v.scripts[0].SetLength((float)(vctF_THTL[0].magnitude * NewtonCommon.dVectorFScale));
                            v.gmeVectors[0].transform.LookAt(worldPosition_THTL[0] + vctF_THTL[0]);
                            v.scripts[0].SetColor(NewtonCommon.colVectorF_TanHuang);
                            curColor = NewtonCommon.colVectorF_TanHuang;
                        }
                        else
                        {
                            v.gmeVectors[0].SetActive(false);
                        }
                        if (iCount_THTL > 1)
                        {
                            // Sub-arrows are still created at the object's centre, and the
                            // position line below moves each visible one to its attachment point.
                            // Hidden ones stay at the centre.
                            for (int i = 1; i < iCount_THTL; i++)
                            {
                                if (v.gmeVectors.Count <= i)
                                {
                                    v.gmeVectors.Add(Instantiate(Resources.Load("subVector"), this.gameObject.transform.position, Quaternion.identity) as GameObject);
                                    v.gmeVectors[i].transform.SetParent(null);
                                    v.scripts.Add(v.gmeVectors[i].GetComponent<_NewtonVector_S>());
                                }
                                else if (v.gmeVectors[i] == null)
                                {
                                    v.gmeVectors[i] = Instantiate(Resources.Load("subVector"), this.gameObject.transform.position, Quaternion.identity) as GameObject;
                                    v.gmeVectors[i].transform.SetParent(null);
                                    v.scripts[i] = v.gmeVectors[i].GetComponent<_NewtonVector_S>();
                                }
                                if (vctF_THTL[i].magnitude >= NewtonCommon.dVectorDataFMin)
                                {
                                    v.gmeVectors[i].SetActive(true);
                                    v.gmeVectors[i].transform.position = worldPosition_THTL[i];
                                    v.scripts[i].SetLength((float)(vctF_THTL[i].magnitude * NewtonCommon.dVectorFScale));
                                    v.gmeVectors[i].transform.LookAt(worldPosition_THTL[i] + vctF_THTL[i]);
                                    v.scripts[i].SetColor(NewtonCommon.colVectorF_TanHuang);
                                    curColor = NewtonCommon.colVectorF_TanHuang;
                                }
                                else
                                {
                                    v.gmeVectors[i].SetActive(false);
                                }
                            }
                        }
                    }
                    break;
                // This case uses the same multi-arrow scheme as the contact forces, with
                // iCount_SZGGL and vctF_SZGGL. All its arrows start at the object's centre.
                case NewtonCommon.sVectorFType.F_ShuZhiGuiGuiLi:
                    foreach (var gme in v.gmeVectors)
                    {
                        if (gme != null)
                        {
                            gme.SetActive(false);
                        }

                    }
                    if (iCount_SZGGL == 0)
                    {
                        v.gmeVectors[0].SetActive(false);
                    }
                    else
                    {
                        if (vctF_SZGGL[0].magnitude >= NewtonCommon.dVectorDataFMin)
                        {
                            if (v.gmeVectors[0].activeSelf == false)
                            {
                                v.gmeVectors[0].SetActive(true);
                            }
                            v.gmeVectors[0].transform.position = this.gameObject.transform.position;
                            v.scripts[0].SetLength((float)(vctF_SZGGL[0].magnitude * NewtonCommon.dVectorFScale));
                            v.gmeVectors[0].transform.LookAt(this.gameObject.transform.position + vctF_SZGGL[0]);
                            v.scripts[0].SetColor(NewtonCommon.colVectorF_SZGG);
                            curColor = NewtonCommon.colVectorF_SZGG;
                        }
                        else
                        {
                            v.gmeVectors[0].SetActive(false);
                        }
                        if (iCount_SZGGL > 1)
                        {
                            for (int i = 1; i < iCount_SZGGL; i++)
                            {
                                if (v.gmeVectors.Count <= i)
                                {
                                    v.gmeVectors.Add(Instantiate(Resources.Load("subVector"), this.gameObject.transform.position, Quaternion.identity) as GameObject);
                                    v.gmeVectors[i].transform.SetParent(null);
                                    v.scripts.Add(v.gmeVectors[i].GetComponent<_NewtonVector_S>());
                                }
                                else if (v.gmeVectors[i] == null)
                                {
                                    v.gmeVectors[i] = Instantiate(Resources.Load("subVector"), this.gameObject.transform.position, Quaternion.identity) as GameObject;
                                    v.gmeVectors[i].transform.SetParent(null);
                                    v.scripts[i] = v.gmeVectors[i].GetComponent<_NewtonVector_S>();
                                }
                                if (vctF_SZGGL[i].magnitude >= NewtonCommon.dVectorDataFMin)
                                {
                                    v.gmeVectors[i].SetActive(true);
                                    v.gmeVectors[i].transform.position = this.gameObject.transform.position;
                                    v.scripts[i].SetLength((float)(vctF_SZGGL[i].magnitude * NewtonCommon.dVectorFScale));
                                    v.gmeVectors[i].transform.LookAt(this.gameObject.transform.position + vctF_SZGGL[i]);
                                    v.scripts[i].SetColor(NewtonCommon.colVectorF_SZGG);
                                    curColor = NewtonCommon.colVectorF_SZGG;
                                }
                                else
                                {
                                    v.gmeVectors[i].SetActive(false);
                                }
                            }
                        }
                    }
                    break;
                case NewtonCommon.sVectorType.V_All:
                    // Velocity arrows test the total speed vR against dVectorDataVMin. Length is
                    // vR times dVectorVScale divided by dScale. For example, vR = 6, a scale of
                    // 0.5 and a dScale of 3 give a length of 1. The arrow points along (vx, vy,
                    // vz).
                    if (labObj.vR >= NewtonCommon.dVectorDataVMin)
                    {
                        v.gmeVectors[0].SetActive(true);
                        v.gmeVectors[0].transform.position = this.gameObject.transform.position;
                        v.scripts[0].SetLength((float)(labObj.vR * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                        v.gmeVectors[0].transform.LookAt(this.gameObject.transform.position + new Vector3((float)labObj.vx, (float)labObj.vy, (float)labObj.vz));
                        v.scripts[0].SetColor(NewtonCommon.colVectorV);
                        curColor = NewtonCommon.colVectorV;
                    }
                    else
                    {
                        v.gmeVectors[0].SetActive(false);
                    }
                    break;
                case NewtonCommon.sVectorType.V_x:
                    // The component arrow is shown or hidden by the total speed vR, not by vx
                    // itself, so a small or zero vx still shows an arrow when the object moves
                    // fast in other directions. The direction is fixed to +x and the length comes
                    // from the signed vx value.
                    if (labObj.vR >= NewtonCommon.dVectorDataVMin)
                    {
                        v.gmeVectors[0].SetActive(true);
                        v.gmeVectors[0].transform.position = this.gameObject.transform.position;
                        v.scripts[0].SetLength((float)(labObj.vx * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                        v.gmeVectors[0].transform.LookAt(this.gameObject.transform.position + new Vector3(1, 0, 0));
                        v.scripts[0].SetColor(NewtonCommon.colVectorV);
                        curColor = NewtonCommon.colVectorV;
                    }
                    else
                    {
                        v.gmeVectors[0].SetActive(false);
                    }
                    break;
                // Same as the x component, using vy and the fixed +y direction.
                case NewtonCommon.sVectorType.V_y:
                    if (labObj.vR >= NewtonCommon.dVectorDataVMin)
                    {
                        v.gmeVectors[0].SetActive(true);
                        v.gmeVectors[0].transform.position = this.gameObject.transform.position;
                        v.scripts[0].SetLength((float)(labObj.vy * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                        v.gmeVectors[0].transform.LookAt(this.gameObject.transform.position + new Vector3(0, 1, 0));
                        v.scripts[0].SetColor(NewtonCommon.colVectorV);
                        curColor = NewtonCommon.colVectorV;
                    }
                    else
                    {
                        v.gmeVectors[0].SetActive(false);
                    }
                    break;
                // Same as the x component, using vz and the fixed +z direction.
                case NewtonCommon.sVectorType.V_z:
                    if (labObj.vR >= NewtonCommon.dVectorDataVMin)
                    {
                        v.gmeVectors[0].SetActive(true);
                        v.gmeVectors[0].transform.position = this.gameObject.transform.position;
                        v.scripts[0].SetLength((float)(labObj.vz * NewtonCommon.dVectorVScale / NewtonCommon.dScale));
                        v.gmeVectors[0].transform.LookAt(this.gameObject.transform.position + new Vector3(0, 0, 1));
                        v.scripts[0].SetColor(NewtonCommon.colVectorV);
                        curColor = NewtonCommon.colVectorV;
                    }
                    else
                    {
                        v.gmeVectors[0].SetActive(false);
                    }
                    break;
                case NewtonCommon.sVectorType.A_All:
                    // Acceleration arrows mirror the velocity ones, using aR, dVectorDataAMin,
                    // dVectorAScale and colVectorA, and point along (ax, ay, az).
                    if (labObj.aR >= NewtonCommon.dVectorDataAMin)
                    {
                        v.gmeVectors[0].SetActive(true);
                        v.gmeVectors[0].transform.position = this.gameObject.transform.position;
                        v.scripts[0].SetLength((float)(labObj.aR * NewtonCommon.dVectorAScale / NewtonCommon.dScale));
                        v.gmeVectors[0].transform.LookAt(this.gameObject.transform.position + new Vector3((float)labObj.ax, (float)labObj.ay, (float)labObj.az));
                        v.scripts[0].SetColor(NewtonCommon.colVectorA);
                        curColor = NewtonCommon.colVectorA;
                    }
                    else
                    {
                        v.gmeVectors[0].SetActive(false);
                    }
                    break;
                case NewtonCommon.sVectorType.A_x:
                    // As with velocity components, visibility depends on the total acceleration
                    // aR. The arrow is fixed to +x with a length from ax; the y and z cases below
                    // follow suit.
                    if (labObj.aR >= NewtonCommon.dVectorDataAMin)
                    {
                        v.gmeVectors[0].SetActive(true);
                        v.gmeVectors[0].transform.position = this.gameObject.transform.position;
                        v.scripts[0].SetLength((float)(labObj.ax * NewtonCommon.dVectorAScale / NewtonCommon.dScale));
                        v.gmeVectors[0].transform.LookAt(this.gameObject.transform.position + new Vector3(1, 0, 0));
                        v.scripts[0].SetColor(NewtonCommon.colVectorA);
                        curColor = NewtonCommon.colVectorA;
                    }
                    else
                    {
                        v.gmeVectors[0].SetActive(false);
                    }
                    break;
                case NewtonCommon.sVectorType.A_y:
                    if (labObj.aR >= NewtonCommon.dVectorDataAMin)
                    {
                        v.gmeVectors[0].SetActive(true);
                        v.gmeVectors[0].transform.position = this.gameObject.transform.position;
                        v.scripts[0].SetLength((float)(labObj.ay * NewtonCommon.dVectorAScale / NewtonCommon.dScale));
                        v.gmeVectors[0].transform.LookAt(this.gameObject.transform.position + new Vector3(0, 1, 0));
                        v.scripts[0].SetColor(NewtonCommon.colVectorA);
                        curColor = NewtonCommon.colVectorA;
                    }
                    else
                    {
                        v.gmeVectors[0].SetActive(false);
                    }
                    break;
                case NewtonCommon.sVectorType.A_z:
                    if (labObj.aR >= NewtonCommon.dVectorDataAMin)
                    {
                        v.gmeVectors[0].SetActive(true);
                        v.gmeVectors[0].transform.position = this.gameObject.transform.position;
                        v.scripts[0].SetLength((float)(labObj.az * NewtonCommon.dVectorAScale / NewtonCommon.dScale));
                        v.gmeVectors[0].transform.LookAt(this.gameObject.transform.position + new Vector3(0, 0, 1));
                        v.scripts[0].SetColor(NewtonCommon.colVectorA);
                        curColor = NewtonCommon.colVectorA;
                    }
                    else
                    {
                        v.gmeVectors[0].SetActive(false);
                    }
                    break;

            }
            // Every object in the list is queued, including hidden ones.
            // All of them share curColor, which is the last colour set in the switch, or blue if
            // every arrow was hidden.
            foreach (var item in v.gmeVectors)
            {
                // Vector records store only the time window, the object and the colour; unlike the
                // body record, they store no material values.
                FlashGo newFlashGo1 = new FlashGo();
                newFlashGo1.strType = "Vector";
                newFlashGo1.dStartTime = Time.time;
                newFlashGo1.dEndTime = Time.time + labObj.fFlashStayTime;
                newFlashGo1.gmeFlash = item;
                newFlashGo1.color = curColor;
                NewtonCommon.flashGos.Add(newFlashGo1);
            }
        }
        // The note is created only when its text differs from string.Empty.
        if (labObj.textNoteFlash.strText != string.Empty)
        {
            // The note's relative offset is multiplied by dScale before being added to the
            // object's position. For example, an offset of (0, 1, 0) with a dScale of 2 puts the
            // text 2 units above the object.
            float fDScale = (float)NewtonCommon.dScale;
            // gme3DText serves as a template; the copy is detached from any parent so it stays
            // where the snapshot was taken.
            var gmeFlash = Instantiate(gme3DText, gme3DText.transform.position, Quaternion.identity);
            gmeFlash.name = "Flash:3DText:" + this.gameObject.name;
            gmeFlash.transform.SetParent(null);
            gmeFlash.transform.position = this.transform.position
                + new Vector3(labObj.textNoteFlash.relatePosition.x * fDScale,
                labObj.textNoteFlash.relatePosition.y * fDScale,
                labObj.textNoteFlash.relatePosition.z * fDScale);
            // The rotation comes directly from the note's deg3 Euler angles and not from the
            // object's rotation.
            gmeFlash.transform.eulerAngles = labObj.textNoteFlash.deg3;
            var textMesh = gmeFlash.GetComponent<TextMesh>();

            textMesh.color = labObj.textNoteFlash.color;
            string str = (labObj.textNoteFlash.strText);
            // Each "${name}" placeholder for a variable in LabProgram.BLs is replaced with that
            // variable's value. For example, with a variable named v whose value is "2.5", "speed
            // ${v}" becomes "speed " followed by 2.5 formatted with strNumberRule. Placeholders
            // for unknown names stay as written.
            for (int i = 0; i < LabProgram.BLs.Count; i++)
            {
                if (str.Contains("${" + LabProgram.BLs[i].name + "}"))
                {
                    // float.Parse uses the current culture and throws a FormatException when
                    // strValue is not a number, which stops the rest of this method.
                    string strValue = float.Parse(LabProgram.BLs[i].strValue).ToString(Lab3D.strNumberRule);
                    str = str.Replace("${" + LabProgram.BLs[i].name + "}", strValue);
                }

            }
            textMesh.text = str;
            // The same fScale is applied on all three axes, so the text keeps its proportions.
            gmeFlash.transform.localScale = new Vector3(labObj.textNoteFlash.fScale, labObj.textNoteFlash.fScale, labObj.textNoteFlash.fScale);

            // The text record stores the TextMesh colour, which was set from the note's colour
            // above.
            var newFlashGo2 = new FlashGo();
            newFlashGo2.strType = "3DText";
            newFlashGo2.dStartTime = Time.time;
            newFlashGo2.dEndTime = Time.time + labObj.fFlashStayTime;
            newFlashGo2.gmeFlash = gmeFlash;
            newFlashGo2.color = textMesh.color;
            NewtonCommon.flashGos.Add(newFlashGo2);
        }
    }
}
