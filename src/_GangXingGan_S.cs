/*
 * Drives a scene object in one of two variants, chosen from its GameObject name prefix: type 1
 * ties itself to one partner object, and type 2 sits between two partners or below a single one.
 * Awake builds and registers a LabObjectNewton describing it. Start resolves partners from the
 * names kept in labObj.strDates and publishes entries into LabProgram.BLs, and Update then works
 * every frame from the shared Lab3D.iPlayStation state. While stopped (0), edits to the transform
 * or the property panel are folded into the initial values x0, y0, z0 and the length
 * dNewtonDatas0[0]; while running or paused (1 or 2), working values follow the transform or the
 * partners. Refresh redraws the line only when an endpoint moved or isNeedRefresh is set, and
 * SetPropertyPanel and ApplyPropertyPanel share the global Lab3D.propertySets list by position.
 */
using System;
using UnityEngine;

public class _GangXingGan_S : MonoBehaviour
{
    /// <summary>
    /// None of these is assigned in this class, so they must already be set when Start runs.
    /// gmeLine is turned and scaled by Refresh for both types, but its LineRenderer is only
    /// switched on and off for type 2.
    /// </summary>
    public GameObject gmeCube, gmeLine, gmeLineCylinder;
    /// <summary>
    /// labObj is this object's own record, created in Awake and added to Lab3D.labObjs.
    /// labObjOther1 and labObjOther2 are partner records looked up by the unique names in
    /// labObj.strDates[0] and [1]. Each is reset to null once its partner's GameObject is gone.
    /// </summary>
    public LabObjectNewton labObj, labObjOther1, labObjOther2;
    /// <summary>
    /// Dirty flag read and cleared by Refresh; setting it forces the next Refresh to redraw even
    /// when neither endpoint moved.
    /// </summary>
    public bool isNeedRefresh;
    /// <summary>
    /// Partner names seen on the previous stopped frame, so that a change of partner triggers one
    /// redraw.
    /// </summary>
    private string stringOld0, stringOld1;
    /// <summary>
    /// 1 or 2, set in Awake from the GameObject name prefix; it stays 0 when neither prefix
    /// matches, and then every type-specific branch in this class is skipped.
    /// </summary>
    private int iType;
    /// <summary>
    /// Set on every running or paused frame and cleared on the first stopped frame after, so going
    /// back to the stopped state forces exactly one redraw.
    /// </summary>
    private bool isFisrtiPlayStation_0;
    /// <summary>
    /// Endpoints used by the last redraw; Refresh compares the new endpoints against them component
    /// by component to decide whether to redraw again.
    /// </summary>
    private Vector3 oldPosition1, oldPosition2;

    //=========================================
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Awake()
    {
        // Builds the LabObjectNewton for this GameObject and fills in every default the rest of
        // the class indexes into: one partner slot for type 1 and two for type 2, plus the length,
        // thickness and colors. It then adds the record to Lab3D.labObjs. Only when CameraMain_S
        // reports isGloabCreating does it go on to fill the property list and open a setting panel
        // for the new object.
        int i, iObj;
        bool isNameUsed;
        string strSettingDialogName;
        GameObject gmeCanvasParent, gmeSettingPanel;

        labObj = new LabObjectNewton();
        labObj.gmeObj = gameObject;

        // The prefix picks the variant, and the GameObject is then renamed to a fixed prefix plus
        // the global counter. Because the counter is post-incremented, a counter of 5 yields a
        // name ending in 5 and leaves the counter at 6.
        if (gameObject.name.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30060)))
        {
            iType = 1;
            gameObject.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30090) + Lab3D.ObjNameNO++;
        }
        else if (gameObject.name.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30122)))
        {
            iType = 2;
            gameObject.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30152) + Lab3D.ObjNameNO++;
        }

        // labObj.name mirrors the renamed GameObject; partners store this unique name in strDates,
        // not the shown name.
        labObj.name = gameObject.name;

        // Searches for a shown name that no other registered object uses, starting from the number
        // just put into the GameObject name. Example: with the counter now 6, the first try ends
        // in 5; if another record already shows that name, i becomes 1 and the next try ends in 6,
        // and so on until nothing clashes.
        i = 0;
        do
        {
            if (iType == 1)
            {
                labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30184) + (Lab3D.ObjNameNO - 1 + i);
            }
            else if (iType == 2)
            {
                labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30198) + (Lab3D.ObjNameNO - 1 + i);
            }

            isNameUsed = false;
            for (iObj = 0; iObj < Lab3D.labObjs.Count; iObj++)
            {
                // Skips this object's own record so that it never clashes with itself.
                if (object.ReferenceEquals(Lab3D.labObjs[iObj], labObj))
                {
                    continue;
                }

                if (labObj.showName == Lab3D.labObjs[iObj].showName)
                {
                    i++;
                    isNameUsed = true;
                    break;
                }
            }
        } while (isNameUsed);

        labObj.parentName = string.Empty;

        if (iType == 1)
        {
            labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30212);
            labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30316);
            labObj.iNewtonType = 701;
        }
        else if (iType == 2)
        {
            labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30344);
            labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30448);
            labObj.iNewtonType = 702;
        }

        // Captures the transform as placed, before any method of this class moves it.
        labObj.position0 = base.transform.position;
        labObj.eulerAngles0 = base.transform.eulerAngles;
        labObj.scale0 = base.transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        labObj.isSeparateXZ = false;

        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        labObj.limitVXType = 0;
        labObj.limitVYType = 0;
        labObj.limitVZType = 0;

        if (iType == 1)
        {
            labObj.colObject = new Color(0.8f, 0.8f, 0.8f);
        }
        else if (iType == 2)
        {
            labObj.colObject = new Color(0.85f, 0.85f, 0.85f);
        }

        labObj.fMetallic = 0.0f;
        labObj.fSmoothness = 0.5f;
        labObj.strAlbedo = string.Empty;
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;
        labObj.fHeightMapLevel = 0.0f;
        labObj.colEmission = new Color(0.0f, 0.0f, 0.0f);
        labObj.fEmissionLevel = 0.0f;

        labObj.InitNewtonObject(this.gameObject);

        // strDates holds partner names, one slot per partner, with an empty string meaning no
        // partner. Start, SetPropertyPanel and DealObjDatasInUpdate_Stop index slot [0], and slot
        // [1] for type 2, so these slots must exist before Start runs.
        if (iType == 1)
        {
            labObj.strDates.Add(string.Empty);
        }
        else if (iType == 2)
        {
            labObj.strDates.Add(string.Empty);
            labObj.strDates.Add(string.Empty);
        }

        // One initial/working vector pair per partner slot; PreparObjDatasForRun copies only the
        // first pair back, and only for type 1.
        if (iType == 1)
        {
            labObj.dNewtonVector0.Add(new Vector3(0.0f, 0.0f, 0.0f));
            labObj.dNewtonVector.Add(new Vector3(0.0f, 0.0f, 0.0f));
        }
        else if (iType == 2)
        {
            labObj.dNewtonVector0.Add(new Vector3(0.0f, 0.0f, 0.0f));
            labObj.dNewtonVector.Add(new Vector3(0.0f, 0.0f, 0.0f));
            labObj.dNewtonVector0.Add(new Vector3(0.0f, 0.0f, 0.0f));
            labObj.dNewtonVector.Add(new Vector3(0.0f, 0.0f, 0.0f));
        }

        labObj.dNewtonDatas0.Add(NewtonCommon.dScale * 2.0);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[0]);
        labObj.boolDates.Add(true);

        // Only type 1 gets a colorDates entry. Refresh and both panel methods read colorDates[0]
        // only in their type 1 branches, so type 2 code must not touch it.
        if (iType == 1)
        {
            labObj.colorDates.Add(new Color(1.0f, 1.0f, 0.0f));
        }

        // Thickness is stored scaled by dScale, and Refresh divides it back out. The default
        // therefore gives a line cross-section scale of 0.1 + 0.03 × 25 = 0.85.
        labObj.floatDates.Add(0.03f * (float)NewtonCommon.dScale);
        labObj.isMenuEnable = true;

        // A two-entry menu whose strMenu and iMenuState arrays are sized to match iCount; both
        // entries start in state 2.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30.0f, 30.0f, 0.0f);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9130);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9220);
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25890);

        // Registered before the early return below, so the object is in Lab3D.labObjs even when no
        // setting panel is created.
        Lab3D.labObjs.Add(labObj);


        // Creation without isGloabCreating stops here, with the object registered but with no
        // property list and no panel.
        if (Camera.main.gameObject.GetComponent<CameraMain_S>().isGloabCreating == false)
        {
            return;
        }

        Lab3D.lastSelectedGmeObjName = string.Empty;

        // Fills Lab3D.propertySets for this object before the panel that edits it is created.
        SetPropertyPanel();

        strSettingDialogName = labObj.settingDialogName;
        gmeCanvasParent = GameObject.Find(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4186));
        // Resources.Load returns null for a path it cannot find, so settingDialogName must name a
        // prefab under a Resources folder for Instantiate to succeed.
        gmeSettingPanel = Instantiate(Resources.Load(strSettingDialogName), Vector3.zero, Quaternion.identity) as GameObject;
        gmeSettingPanel.transform.SetParent(gmeCanvasParent.transform);
        // Scales the panel by the base UI scale over the current one. For example, a base of 1 and
        // a current scale of 2 give 0.5 on each axis.
        gmeSettingPanel.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        RectTransform trt = gmeSettingPanel.GetComponent<RectTransform>();
        Rect canvasRect = gmeCanvasParent.GetComponent<RectTransform>().rect;
        // Moves the panel left by half the canvas width; for example, a canvas 1920 wide puts it
        // at x = -960 from its anchor.
        trt.anchoredPosition = new Vector2(-canvasRect.width / 2.0f, 0.0f);

        // Hands this record to the panel so that its edits land on this object.
        gmeSettingPanel.GetComponent<_CommonPropertySetting_S>().labObj = labObj;

        // In 3D or VR mode the local z is zeroed so the panel lies in the canvas plane.
        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            gmeSettingPanel.transform.localPosition = new Vector3(gmeSettingPanel.transform.localPosition.x, gmeSettingPanel.transform.localPosition.y, 0.0f);
        }
    }


    //=========================================
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Start()
    {
        // Runs after Awake, so partners that registered in their own Awake can be found by name.
        // Start resets the working values from the initial ones, resolves the partners and draws
        // once. It then publishes LabProgram.BLs entries named showName plus a suffix: x, y, z,
        // enable and visible for type 1, and only enable and visible for type 2. RefreshBL and
        // WriteBLToObj later match these same names.
        LabProgram.BL bl;

        labObj.iSelectOrder = 1;

        PreparObjDatasForRun();

        // A null result means no partner; the as-cast also gives null when the record found is not
        // a LabObjectNewton.
        labObjOther1 = Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton;
        if (iType == 2)
        {
            labObjOther2 = Lab3D.FindLabObjectByName(labObj.strDates[1]) as LabObjectNewton;
        }

        // The first draw. oldPosition1 and oldPosition2 start at zero, so any endpoint away from
        // the origin counts as a change and triggers the redraw.
        Refresh();


        if (iType == 1)
        {
            bl = new LabProgram.BL();
            bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26104);
            bl.strType = string.Empty;
            bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30476);
            // Values are published as text through the default ToString, which follows the current
            // culture; WriteBLToObj parses them back with float.Parse under the same culture.
            bl.strInitValue = labObj.x.ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);

            bl = new LabProgram.BL();
            bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26126);
            bl.strType = string.Empty;
            bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30492);
            bl.strInitValue = labObj.y.ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);

            bl = new LabProgram.BL();
            bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26148);
            bl.strType = string.Empty;
            bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30508);
            bl.strInitValue = labObj.z.ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);

            bl = new LabProgram.BL();
            bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26394);
            bl.strType = string.Empty;
            bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26412);
            // isEnable true publishes the string from AiVF0Wc6T(3472) and false the one from
            // AiVF0Wc6T(4032); RefreshBL keeps using the same pair.
            if (labObj.isEnable == true)
            {
                bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
            }
            else
            {
                bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
            }
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);

            bl = new LabProgram.BL();
            bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26422);
            bl.strType = string.Empty;
            bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26442);
            if (labObj.isVisible == true)
            {
                bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
            }
            else
            {
                bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
            }
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
        }
        else if (iType == 2)
        {
            // Type 2 publishes only its enable and visible flags; its coordinates are not exposed
            // through LabProgram.BLs.
            bl = new LabProgram.BL();
            bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26394);
            bl.strType = string.Empty;
            bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26412);
            if (labObj.isEnable == true)
            {
                bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
            }
            else
            {
                bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
            }
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);

            bl = new LabProgram.BL();
            bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26422);
            bl.strType = string.Empty;
            bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26442);
            if (labObj.isVisible == true)
            {
                bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
            }
            else
            {
                bl.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
            }
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
        }


        // Applies isVisible to the renderers once at start; Update repeats this every frame, so
        // later changes also take effect.
        if (labObj.isVisible == true)
        {
            gmeCube.GetComponent<MeshRenderer>().enabled = true;
            gmeLineCylinder.GetComponent<MeshRenderer>().enabled = true;

            if (iType == 2)
            {
                gmeLine.GetComponent<LineRenderer>().enabled = true;
            }
        }
        else
        {
            gmeCube.GetComponent<MeshRenderer>().enabled = false;
            gmeLineCylinder.GetComponent<MeshRenderer>().enabled = false;

            if (iType == 2)
            {
                gmeLine.GetComponent<LineRenderer>().enabled = false;
            }
        }
    }


    //=========================================
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Update()
    {
        // The order of each frame matters. In the stopped state, DealObjDatasInUpdate_Stop first
        // writes x0, y0, z0 from the transform or the partners, and only afterwards does
        // PreparObjDatasForRun copy them into the working values. As a result, dragging the object
        // makes its new position the start value instead of being snapped back.
        if (Lab3D.iPlayStation == 0)
        {
            // The first stopped frame after running or pausing forces a redraw, since the working
            // positions are about to return to their initial values.
            if (isFisrtiPlayStation_0)
            {
                isNeedRefresh = true;
                isFisrtiPlayStation_0 = false;
            }

            DealObjDatasInUpdate_Stop();
        }
        else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
        {
            isFisrtiPlayStation_0 = true;

            DealObjDatasInUpdate_RuningAndPause();
        }

        //显示
        Refresh();

        if (Lab3D.iPlayStation == 0)
        {
            // Runs after Refresh has drawn this frame, and it leaves working x, y, z equal to x0,
            // y0, z0 for RefreshBL below.
            PreparObjDatasForRun();
        }

        // Publishes only after all of this frame's position updates are done.
        RefreshBL();


        // Visibility is applied every frame, so a change through WriteBLToObj or the panel shows
        // up without any further call.
        if (labObj.isVisible == true)
        {
            gmeCube.GetComponent<MeshRenderer>().enabled = true;

            //圆柱
            gmeLineCylinder.GetComponent<MeshRenderer>().enabled = true;

            //线
            if (iType == 2)
            {
                gmeLine.GetComponent<LineRenderer>().enabled = true;
            }
        }
        else
        {
            gmeCube.GetComponent<MeshRenderer>().enabled = false;

            //圆柱
            gmeLineCylinder.GetComponent<MeshRenderer>().enabled = false;

            //线
            if (iType == 2)
            {
                gmeLine.GetComponent<LineRenderer>().enabled = false;
            }
        }
    }


    //=========================================
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void RefreshBL()
    {
        // Walks the whole of LabProgram.BLs and updates only the entries whose name is this
        // object's showName followed by the separator string from AiVF0Wc6T(8354). Each match gets
        // the current Newton time and the matching working coordinate or flag.
        int iNO;
        string strSubBL;

        for (iNO = 0; iNO < LabProgram.BLs.Count; iNO++)
        {
            // Entries without the separator are skipped first; for them IndexOf returns -1, and
            // Substring(0, -1) would throw.
            if (LabProgram.BLs[iNO].name.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354)) == false)
            {
                continue;
            }

            // The part before the first separator must equal showName exactly, so entries of
            // another object whose shown name merely starts with the same text are skipped.
            if (LabProgram.BLs[iNO].name.Substring(0, LabProgram.BLs[iNO].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354))) != labObj.showName)
            {
                continue;
            }

            // strSubBL keeps the separator. For a name 7 characters long with the separator at
            // index 4, Substring(4, 3) returns the last three characters, separator included, so
            // the suffix strings compared below only match if they start with it too.
            int indexend = LabProgram.BLs[iNO].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354));
            strSubBL = LabProgram.BLs[iNO].name.Substring(LabProgram.BLs[iNO].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354)), LabProgram.BLs[iNO].name.Length - indexend);

            // Every matching entry is time-stamped, even when its value did not change.
            LabProgram.BLs[iNO].dLabTime = NewtonCommon.dNewtonTimeNow;

            // Type 2 matches only the enable and visible entries, the same two that Start created
            // for it.
            if (iType == 1)
            {
                if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26104))
                {
                    LabProgram.BLs[iNO].strValue = labObj.x.ToString();
                }
                else if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26126))
                {
                    LabProgram.BLs[iNO].strValue = labObj.y.ToString();
                }
                else if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26148))
                {
                    LabProgram.BLs[iNO].strValue = labObj.z.ToString();
                }
                else if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26394))
                {
                    if (labObj.isEnable == true)
                    {
                        LabProgram.BLs[iNO].strValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
                    }
                    else
                    {
                        LabProgram.BLs[iNO].strValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
                    }
                }
                else if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26422))
                {
                    if (labObj.isVisible == true)
                    {
                        LabProgram.BLs[iNO].strValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
                    }
                    else
                    {
                        LabProgram.BLs[iNO].strValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
                    }
                }
            }
            else if (iType == 2)
            {
                if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26394))
                {
                    if (labObj.isEnable == true)
                    {
                        LabProgram.BLs[iNO].strValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
                    }
                    else
                    {
                        LabProgram.BLs[iNO].strValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
                    }
                }
                else if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26422))
                {
                    if (labObj.isVisible == true)
                    {
                        LabProgram.BLs[iNO].strValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
                    }
                    else
                    {
                        LabProgram.BLs[iNO].strValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
                    }
                }
            }
        }
    }



    //=========================================
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        // The caller passes the suffix without the separator, and prefixing it here lets the same
        // suffix strings as RefreshBL be compared. The new value comes from
        // LabProgram.strValue_tmp through float.Parse, which throws on text that is not a number
        // in the current culture. Suffixes that match nothing are ignored.
        strSubBL = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354) + strSubBL;

        if (iType == 1)
        {
            if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26394))
            {
                // Flags use 0.5 as the cut-off: 1 or 0.7 sets true, while 0.3 or 0 sets false.
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                {
                    labObj.isEnable = true;
                }
                else
                {
                    labObj.isEnable = false;
                }
            }
            else if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26422))
            {
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                {
                    labObj.isVisible = true;
                }
                else
                {
                    labObj.isVisible = false;
                }
            }
            else if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26104))
            {
                // The coordinate is in scaled units. While stopped it also becomes the initial
                // value, and the object is then reset and re-constrained so the edit survives the
                // next stopped frame. While running or paused only the transform moves: x = 250
                // with dScale 100 places the object at 2.5.
                labObj.x = float.Parse(LabProgram.strValue_tmp);

                if (Lab3D.iPlayStation == 0)
                {
                    labObj.x0 = labObj.x;

                    PreparObjDatasForRun();

                    DealObjDatasInUpdate_Stop();
                }
                else
                {
                    base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                }

                // Forces a redraw now instead of waiting for the next Update; y and z below follow
                // the same steps.
                isNeedRefresh = true;
                Refresh();
            }
            else if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26126))
            {
                labObj.y = float.Parse(LabProgram.strValue_tmp);

                if (Lab3D.iPlayStation == 0)
                {
                    labObj.y0 = labObj.y;

                    PreparObjDatasForRun();

                    DealObjDatasInUpdate_Stop();
                }
                else
                {
                    base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                }

                isNeedRefresh = true;
                Refresh();
            }
            else if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26148))
            {
                labObj.z = float.Parse(LabProgram.strValue_tmp);

                if (Lab3D.iPlayStation == 0)
                {
                    labObj.z0 = labObj.z;

                    PreparObjDatasForRun();

                    DealObjDatasInUpdate_Stop();
                }
                else
                {
                    base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                }

                isNeedRefresh = true;
                Refresh();
            }
        }
        else if (iType == 2)
        {
            // Type 2 accepts only the two flags; its position comes from its partners or its
            // transform.
            if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26394))
            {
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                {
                    labObj.isEnable = true;
                }
                else
                {
                    labObj.isEnable = false;
                }
            }
            else if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26422))
            {
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                {
                    labObj.isVisible = true;
                }
                else
                {
                    labObj.isVisible = false;
                }
            }
        }
    }


    //=========================================
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PreparObjDatasForRun()
    {
        // Copies the initial values into the working ones and moves the transform to match. It
        // runs at Start, after each stopped frame's Refresh and after stopped-state coordinate
        // writes, so the working values equal the initial ones after each of these.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        if (iType == 1)
        {
            // Only type 1 copies its vector back; for type 2 only the length below is reset.
            labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
        }
        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];

        // Scaled units are divided back into world units; for example, x0 = 300 with dScale 100
        // places the object at x = 3.
        base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
    }


    //=========================================
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_Stop()
    {
        // Handles the stopped state: it checks that partners still exist, notes partner changes
        // and recomputes the initial position and length. Type 1 takes its start from its own
        // transform, while type 2 takes it from its partners when it has any.
        if (iType == 1)
        {
            // A missing partner clears the stored name. A partner whose GameObject was destroyed
            // compares equal to null under Unity's equality, so it is dropped here as well.
            if (labObjOther1 == null)
            {
                labObj.strDates[0] = string.Empty;
            }
            else if (labObjOther1.gmeObj == null)
            {
                labObjOther1 = null;
                labObj.strDates[0] = string.Empty;
            }

            // A changed partner name forces one redraw, and stringOld0 then remembers the new
            // name.
            if (stringOld0 != labObj.strDates[0])
            {
                isNeedRefresh = true;
            }
            stringOld0 = labObj.strDates[0];


            //对象坐标和旋转角矫正
            labObj.x0 = base.transform.position.x * NewtonCommon.dScale;
            // Together with the line above, turns the transform position into scaled initial
            // coordinates and keeps the current angles as the initial rotation.
            labObj.y0 = base.transform.position.y * NewtonCommon.dScale;
            labObj.z0 = base.transform.position.z * NewtonCommon.dScale;
            labObj.rx0 = this.gameObject.transform.eulerAngles.x;
            labObj.ry0 = this.gameObject.transform.eulerAngles.y;
            labObj.rz0 = this.gameObject.transform.eulerAngles.z;


            // The length is the straight distance between this object's initial position and the
            // partner's. At scaled (3, 4, 0) and (0, 0, 0) it is 5. Without a partner the previous
            // length stays, for example a value typed into the panel.
            if (labObjOther1 != null)
            {
                labObj.dNewtonDatas0[0] = Math.Sqrt((labObj.x0 - labObjOther1.x0) * (labObj.x0 - labObjOther1.x0) + (labObj.y0 - labObjOther1.y0) * (labObj.y0 - labObjOther1.y0) + (labObj.z0 - labObjOther1.z0) * (labObj.z0 - labObjOther1.z0));
            }

            // While stopped, the working length always follows the initial one.
            labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        }
        else if (iType == 2)
        {
            // Both partner slots are checked the same way as for type 1, one after the other.
            if (labObjOther1 == null)
            {
                labObj.strDates[0] = string.Empty;
            }
            else if (labObjOther1.gmeObj == null)
            {
                labObjOther1 = null;
                labObj.strDates[0] = string.Empty;
            }

            if (labObjOther2 == null)
            {
                labObj.strDates[1] = string.Empty;
            }
            else if (labObjOther2.gmeObj == null)
            {
                labObjOther2 = null;
                labObj.strDates[1] = string.Empty;
            }

            // A change of either partner name forces one redraw.
            if (stringOld0 != labObj.strDates[0] || stringOld1 != labObj.strDates[1])
            {
                isNeedRefresh = true;
            }
            stringOld0 = labObj.strDates[0];
            stringOld1 = labObj.strDates[1];


            // With no partner, the object stays where it was placed and its transform becomes the
            // initial position, as for type 1.
            if (labObjOther1 == null && labObjOther2 == null)
            {
                //对象坐标和旋转角矫正
                labObj.x0 = base.transform.position.x * NewtonCommon.dScale;
                labObj.y0 = base.transform.position.y * NewtonCommon.dScale;
                labObj.z0 = base.transform.position.z * NewtonCommon.dScale;
                labObj.rx0 = this.gameObject.transform.eulerAngles.x;
                labObj.ry0 = this.gameObject.transform.eulerAngles.y;
                labObj.rz0 = this.gameObject.transform.eulerAngles.z;
            }
            else if (labObjOther1 != null && labObjOther2 != null)
            {
                //约束矫正
                labObj.x0 = (labObjOther1.x0 + labObjOther2.x0) / 2.0;
                // With both partners, the initial position is their midpoint, and the transform is
                // moved there. Partners at (0, 0, 0) and (200, 400, 0) give (100, 200, 0), and the
                // length becomes their distance, √(200² + 400²) ≈ 447.2.
                labObj.y0 = (labObjOther1.y0 + labObjOther2.y0) / 2.0;
                labObj.z0 = (labObjOther1.z0 + labObjOther2.z0) / 2.0;

                base.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));

                labObj.dNewtonDatas0[0] = Math.Sqrt((labObjOther2.x0 - labObjOther1.x0) * (labObjOther2.x0 - labObjOther1.x0) + (labObjOther2.y0 - labObjOther1.y0) * (labObjOther2.y0 - labObjOther1.y0) + (labObjOther2.z0 - labObjOther1.z0) * (labObjOther2.z0 - labObjOther1.z0));
            }
            else if (labObjOther1 == null)
            {
                // With only the second partner, the object starts directly below it by 1 × dScale
                // scaled units, which is one world unit, and the length is left unchanged.
                labObj.x0 = labObjOther2.x0;
                labObj.y0 = labObjOther2.y0 - 1.0 * NewtonCommon.dScale;
                labObj.z0 = labObjOther2.z0;

                base.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
            }
            else
            {
                // With only the first partner, the same one-unit-below rule applies to that
                // partner.
                labObj.x0 = labObjOther1.x0;
                labObj.y0 = labObjOther1.y0 - 1.0 * NewtonCommon.dScale;
                labObj.z0 = labObjOther1.z0;

                base.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
            }

            // The working length copies the initial one in every type 2 case.
            labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        }
    }


    //=========================================
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        // While running or paused, type 1 and a type 2 with no partners read their working
        // position and angles back from the transform in scaled units, so any movement of the
        // transform shows up in x, y, z. A type 2 with partners instead follows the partners'
        // working values and moves its own transform to match.
        if (iType == 1)
        {
            //物理赋值
            labObj.x = base.transform.position.x * NewtonCommon.dScale;
            labObj.y = base.transform.position.y * NewtonCommon.dScale;
            labObj.z = base.transform.position.z * NewtonCommon.dScale;
            labObj.rx = this.gameObject.transform.eulerAngles.x;
            labObj.ry = this.gameObject.transform.eulerAngles.y;
            labObj.rz = this.gameObject.transform.eulerAngles.z;
        }
        else if (iType == 2)
        {
            // The same midpoint and one-unit-below rules as the stopped state apply, but to the
            // partners' working coordinates instead of their initial ones.
            if (labObjOther1 == null && labObjOther2 == null)
            {
                //物理赋值
                labObj.x = base.transform.position.x * NewtonCommon.dScale;
                labObj.y = base.transform.position.y * NewtonCommon.dScale;
                labObj.z = base.transform.position.z * NewtonCommon.dScale;
                labObj.rx = this.gameObject.transform.eulerAngles.x;
                labObj.ry = this.gameObject.transform.eulerAngles.y;
                labObj.rz = this.gameObject.transform.eulerAngles.z;
            }
            else if (labObjOther1 != null && labObjOther2 != null)
            {
                //约束赋值
                labObj.x = (labObjOther1.x + labObjOther2.x) / 2.0;
                labObj.y = (labObjOther1.y + labObjOther2.y) / 2.0;
                labObj.z = (labObjOther1.z + labObjOther2.z) / 2.0;

                base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
            }
            else if (labObjOther1 == null)
            {
                labObj.x = labObjOther2.x;
                labObj.y = labObjOther2.y - 1.0 * NewtonCommon.dScale;
                labObj.z = labObjOther2.z;

                base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
            }
            else
            {
                labObj.x = labObjOther1.x;
                labObj.y = labObjOther1.y - 1.0 * NewtonCommon.dScale;
                labObj.z = labObjOther1.z;

                base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
            }
        }
    }





    //=========================================
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetPropertyPanel()
    {
        // Rebuilds the shared Lab3D.propertySets list for this object's type and sets the form
        // size and which standard switches it shows. For type 1 the entries are fixed: 0 header, 1
        // name, 2 partner, 3 length, 4 an entry with only a type, 5 header, 6 cube color, 7 object
        // color, 8 thickness, 9 header, and 10 to 12 x, y, z. ApplyPropertyPanel reads them back
        // by these indices, so any entry inserted or moved here must be matched there.
        PropertySet ps;

        if (iType == 1)
        {
            // Cleared first, so the list holds only this object's entries.
            Lab3D.propertySets.Clear();

            Lab3D.rectPropertyRect = new Rect(0.0f, 0.0f, 450.0f, 281.0f);
            Lab3D.PropertyContentHeight = 225.0f;

            Lab3D.isPropertySetsFormHasBLButton = true;
            Lab3D.isPropertySetsFormHasEnable = true;
            Lab3D.isPropertySetsFormHasVisible = true;
            Lab3D.isPropertySetsFormHasLockPosition = true;


            ps = new PropertySet();
            ps.strName = string.Empty;
            ps.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26616);
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6760);
            Lab3D.propertySets.Add(ps);

            ps = new PropertySet();
            ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26636);
            ps.strEnd = string.Empty;
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6772);
            ps.strPlaceholder = string.Empty;
            // The name field starts with the current showName and may not be left empty.
            ps.strProperty = labObj.showName;
            ps.isStrCannotEmpty = true;
            ps.isNameOrder = true;
            Lab3D.propertySets.Add(ps);

            ps = new PropertySet();
            ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30524);
            ps.strEnd = string.Empty;
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6840);
            ps.strPlaceholder = string.Empty;
            // The dropdown's first entry is the fixed string from AiVF0Wc6T(11738). It is followed
            // by the shown names of every registered object whose name starts with
            // "_MovingObject". The entry whose unique name equals strDates[0] is preselected; if
            // none matches, strProperty is left as it was.
            ps.dropdownLists.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11738));
            foreach (LabObject labObject in Lab3D.labObjs)
            {
                if (!labObject.name.StartsWith("_MovingObject"))
                {
                    continue;
                }
                ps.dropdownLists.Add(labObject.showName);
                if (labObject.name == labObj.strDates[0])
                {
                    ps.strProperty = labObject.showName;
                }
            }
            Lab3D.propertySets.Add(ps);

            ps = new PropertySet();
            ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30538);
            ps.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26864);
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
            ps.strPlaceholder = string.Empty;
            // The length is in scaled units and is accepted from 0 up to 3.4028234663852886E+38,
            // which is float.MaxValue, with both ends inclusive.
            ps.dProperty = labObj.dNewtonDatas0[0];
            ps.isStrCannotEmpty = true;
            ps.isdMinMax = true;
            ps.dmin = 0.0;
            ps.isdminInclude = true;
            ps.dmax = 3.4028234663852886E+38;
            ps.isdmaxInclude = true;
            Lab3D.propertySets.Add(ps);

            ps = new PropertySet();
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6734);
            Lab3D.propertySets.Add(ps);


            //color
            ps = new PropertySet();
            ps.strName = string.Empty;
            ps.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26716);
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6760);
            Lab3D.propertySets.Add(ps);

            ps = new PropertySet();
            ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30554);
            ps.strEnd = string.Empty;
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6902);
            ps.colProperty = labObj.colorDates[0];
            Lab3D.propertySets.Add(ps);

            ps = new PropertySet();
            ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30570);
            ps.strEnd = string.Empty;
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6902);
            ps.colProperty = labObj.colObject;
            Lab3D.propertySets.Add(ps);

            ps = new PropertySet();
            ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30586);
            ps.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30602);
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6860);
            ps.fProperty = labObj.floatDates[0];
            ps.dmin = 0.001;
            ps.dmax = 0.1;
            Lab3D.propertySets.Add(ps);


            //location
            ps = new PropertySet();
            ps.strName = string.Empty;
            ps.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30616);
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6760);
            Lab3D.propertySets.Add(ps);

            ps = new PropertySet();
            ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26848);
            ps.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26864);
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
            ps.strPlaceholder = string.Empty;
            // Formatting with Lab3D.strNumberRule and parsing back means the panel starts from the
            // value rounded to that format, not at full precision.
            ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
            ps.isStrCannotEmpty = true;
            ps.isdMinMax = true;
            ps.dmin = -3.4028234663852886E+38;
            ps.isdminInclude = true;
            ps.dmax = 3.4028234663852886E+38;
            ps.isdmaxInclude = true;
            Lab3D.propertySets.Add(ps);

            ps = new PropertySet();
            ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26870);
            ps.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26864);
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
            ps.strPlaceholder = string.Empty;
            ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
            ps.isStrCannotEmpty = true;
            ps.isdMinMax = true;
            ps.dmin = -3.4028234663852886E+38;
            ps.isdminInclude = true;
            ps.dmax = 3.4028234663852886E+38;
            ps.isdmaxInclude = true;
            Lab3D.propertySets.Add(ps);

            ps = new PropertySet();
            ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26886);
            ps.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26864);
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
            ps.strPlaceholder = string.Empty;
            ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
            ps.isStrCannotEmpty = true;
            ps.isdMinMax = true;
            ps.dmin = -3.4028234663852886E+38;
            ps.isdminInclude = true;
            ps.dmax = 3.4028234663852886E+38;
            ps.isdmaxInclude = true;
            Lab3D.propertySets.Add(ps);
        }
        else if (iType == 2)
        {
            // The type 2 layout is: 0 header, 1 name, 2 first partner, 3 second partner, 4
            // type-only entry, 5 header, 6 object color, 7 thickness. It has no position fields.
            Lab3D.propertySets.Clear();

            Lab3D.rectPropertyRect = new Rect(0.0f, 0.0f, 330.0f, 256.0f);
            Lab3D.PropertyContentHeight = 200.0f;

            Lab3D.isPropertySetsFormHasEnable = true;
            Lab3D.isPropertySetsFormHasVisible = true;


            ps = new PropertySet();
            ps.strName = string.Empty;
            ps.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26616);
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6760);
            Lab3D.propertySets.Add(ps);

            ps = new PropertySet();
            ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26636);
            ps.strEnd = string.Empty;
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6772);
            ps.strPlaceholder = string.Empty;
            ps.strProperty = labObj.showName;
            ps.isStrCannotEmpty = true;
            ps.isNameOrder = true;
            Lab3D.propertySets.Add(ps);

            ps = new PropertySet();
            ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30638);
            ps.strEnd = string.Empty;
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6840);
            ps.strPlaceholder = string.Empty;
            ps.dropdownLists.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11738));
            foreach (LabObject labObject in Lab3D.labObjs)
            {
                if (!labObject.name.StartsWith("_MovingObject"))
                {
                    continue;
                }
                ps.dropdownLists.Add(labObject.showName);
                if (labObject.name == labObj.strDates[0])
                {
                    ps.strProperty = labObject.showName;
                }
            }
            Lab3D.propertySets.Add(ps);

            // The second partner dropdown is built the same way and preselects the entry matching
            // strDates[1].
            ps = new PropertySet();
            ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30654);
            ps.strEnd = string.Empty;
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6840);
            ps.strPlaceholder = string.Empty;
            ps.dropdownLists.Add(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11738));
            foreach (LabObject labObject in Lab3D.labObjs)
            {
                if (!labObject.name.StartsWith("_MovingObject"))
                {
                    continue;
                }
                ps.dropdownLists.Add(labObject.showName);
                if (labObject.name == labObj.strDates[1])
                {
                    ps.strProperty = labObject.showName;
                }
            }
            Lab3D.propertySets.Add(ps);

            ps = new PropertySet();
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6734);
            Lab3D.propertySets.Add(ps);


            //color
            ps = new PropertySet();
            ps.strName = string.Empty;
            ps.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26716);
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6760);
            Lab3D.propertySets.Add(ps);

            ps = new PropertySet();
            ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30570);
            ps.strEnd = string.Empty;
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6902);
            ps.colProperty = labObj.colObject;
            Lab3D.propertySets.Add(ps);

            ps = new PropertySet();
            ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30586);
            ps.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(30602);
            ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6860);
            ps.fProperty = labObj.floatDates[0];
            ps.dmin = 0.001;
            ps.dmax = 0.1;
            Lab3D.propertySets.Add(ps);
        }
    }


    //=========================================
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ApplyPropertyPanel()
    {
        // Reads the panel back by position, starting at index 1 to skip the first header, with the
        // bare iNO++ steps passing over headers and type-only entries. It always marks a redraw
        // and then runs DealObjDatasInUpdate_Stop, which recomputes partners, constraints and
        // length from the new values. Refresh then draws the result.
        int iNO;
        string strShowName;

        isNeedRefresh = true;

        if (iType == 1)
        {
            iNO = 0;

            iNO++;

            labObj.showName = Lab3D.propertySets[iNO++].strProperty;//NAME

            // The dropdown holds a shown name, which is mapped back to the partner's unique name
            // for strDates. If no record has that shown name, the partner is cleared.
            strShowName = Lab3D.propertySets[iNO++].strProperty;
            if (Lab3D.FindLabObjectByShowName(strShowName) != null)
            {
                labObj.strDates[0] = Lab3D.FindLabObjectByShowName(strShowName).name;
            }
            else
            {
                labObj.strDates[0] = string.Empty;
            }
            labObjOther1 = Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton;

            // The typed length becomes both the initial and the working length. When a partner is
            // set, DealObjDatasInUpdate_Stop below replaces it with the actual distance.
            labObj.dNewtonDatas0[0] = Lab3D.propertySets[iNO++].dProperty;
            labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
            // Skips entry 4; the next increment skips the header at 5, so colorDates[0] reads
            // entry 6.
            iNO++;


            //COLOR
            iNO++;
            labObj.colorDates[0] = Lab3D.propertySets[iNO++].colProperty;
            labObj.colObject = Lab3D.propertySets[iNO++].colProperty;
            labObj.floatDates[0] = Lab3D.propertySets[iNO++].fProperty;


            //LOCATION
            iNO++;
            // Entries 10 to 12 hold the scaled initial coordinates.
            labObj.x0 = Lab3D.propertySets[iNO++].dProperty;
            labObj.y0 = Lab3D.propertySets[iNO++].dProperty;
            labObj.z0 = Lab3D.propertySets[iNO++].dProperty;

            // The transform must move before DealObjDatasInUpdate_Stop, which reads x0, y0, z0
            // back from the transform; otherwise the typed position would be overwritten by the
            // old one.
            base.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));

            DealObjDatasInUpdate_Stop();
        }
        else if (iType == 2)
        {
            iNO = 0;

            iNO++;

            labObj.showName = Lab3D.propertySets[iNO++].strProperty;//NAME

            strShowName = Lab3D.propertySets[iNO++].strProperty;
            if (Lab3D.FindLabObjectByShowName(strShowName) != null)
            {
                labObj.strDates[0] = Lab3D.FindLabObjectByShowName(strShowName).name;
            }
            else
            {
                labObj.strDates[0] = string.Empty;
            }
            labObjOther1 = Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton;

            strShowName = Lab3D.propertySets[iNO++].strProperty;
            if (Lab3D.FindLabObjectByShowName(strShowName) != null)
            {
                labObj.strDates[1] = Lab3D.FindLabObjectByShowName(strShowName).name;
            }
            else
            {
                labObj.strDates[1] = string.Empty;
            }
            labObjOther2 = Lab3D.FindLabObjectByName(labObj.strDates[1]) as LabObjectNewton;

            // One object cannot fill both slots, so when both choices resolve to the same record
            // the second slot is cleared. Two empty choices also count as the same, which leaves
            // the second slot empty as before.
            if (object.ReferenceEquals(labObjOther1, labObjOther2))
            {
                labObj.strDates[1] = string.Empty;
                labObjOther2 = null;
            }
            iNO++;


            //COLOR
            iNO++;
            labObj.colObject = Lab3D.propertySets[iNO++].colProperty;
            labObj.floatDates[0] = Lab3D.propertySets[iNO++].fProperty;

            DealObjDatasInUpdate_Stop();
        }


        //UPDATE LAB3D
        Refresh();
    }









    //=========================================
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Refresh()
    {
        // Works out the line's two endpoints and compares them with the last drawn pair. Only on a
        // change, or when isNeedRefresh is set, does it turn gmeLine with LookAt, stretch it along
        // its local z by half the distance and recolor it. On the x and y axes it uses 0.1 +
        // thickness ÷ dScale × 25, which is 0.85 for the default thickness.
        Vector3 v1, v2;
        float floatDistance;


        if (iType == 1)
        {
            // v1 is this object. v2 is the partner's current transform position, or without a
            // partner a point one length above; the default length of dScale × 2 puts it 2 units
            // up.
            v1 = base.transform.position;
            v2 = v1 + new Vector3(0.0f, (float)labObj.dNewtonDatas[0] / (float)NewtonCommon.dScale, 0.0f);
            if (labObjOther1 != null)
            {
                v2 = labObjOther1.gmeObj.transform.position;
            }

            // Exact float comparison: any movement, however small, triggers a redraw, and an
            // unchanged pair skips all drawing work.
            if (v1.x != oldPosition1.x || v1.y != oldPosition1.y || v1.z != oldPosition1.z || v2.x != oldPosition2.x || v2.y != oldPosition2.y || v2.z != oldPosition2.z)
            {
                isNeedRefresh = true;
            }

            if (isNeedRefresh)
            {
                oldPosition1 = v1;
                oldPosition2 = v2;

                // Cleared here, so one set of the flag causes exactly one redraw.
                isNeedRefresh = false;

                //线
                floatDistance = Vector3.Distance(v1, v2);
                // Without a partner, the line is aimed one unit straight down from the object
                // rather than at v2. In both cases Vector3.forward serves as the up hint for
                // LookAt.
                if (labObjOther1 != null)
                {
                    gmeLine.transform.LookAt(v2, Vector3.forward);
                }
                else
                {
                    gmeLine.transform.LookAt(base.transform.position + new Vector3(0.0f, -1.0f, 0.0f), Vector3.forward);
                }
                // The length scale is half the distance, so a distance of 2 gives a z scale of 1.
                gmeLine.transform.localScale = new Vector3(0.1f + labObj.floatDates[0] / (float)NewtonCommon.dScale * 25.0f, 0.1f + labObj.floatDates[0] / (float)NewtonCommon.dScale * 25.0f, floatDistance * 0.5f);

                //圆柱
                gmeLineCylinder.GetComponent<MeshRenderer>().material.color = labObj.colObject;

                // The cube takes colorDates[0], which defaults to (1, 1, 0) from Awake.
                gmeCube.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
            }
        }
        else if (iType == 2)
        {
            // With no partner, v1 is half a length below the object and v2 a full length below v1;
            // with length 2 and the object at y = 5, v1.y = 4 and v2.y = 2. With one partner, the
            // line starts at that partner and runs one length straight down. With both partners,
            // it runs from the first partner to the second.
            if (labObjOther1 == null && labObjOther2 == null)
            {
                v1 = base.transform.position - new Vector3(0.0f, (float)labObj.dNewtonDatas[0] / (float)NewtonCommon.dScale * 0.5f, 0.0f);
                v2 = v1 + new Vector3(0.0f, -(float)labObj.dNewtonDatas[0] / (float)NewtonCommon.dScale, 0.0f);
            }
            else if (labObjOther1 != null && labObjOther2 == null)
            {
                v1 = labObjOther1.gmeObj.transform.position;
                v2 = v1 + new Vector3(0.0f, -(float)labObj.dNewtonDatas[0] / (float)NewtonCommon.dScale, 0.0f);
            }
            else if (labObjOther1 != null)
            {
                v1 = labObjOther1.gmeObj.transform.position;
                v2 = labObjOther2.gmeObj.transform.position;
            }
            else
            {
                v1 = labObjOther2.gmeObj.transform.position;
                v2 = v1 + new Vector3(0.0f, -(float)labObj.dNewtonDatas[0] / (float)NewtonCommon.dScale, 0.0f);
            }

            if (v1.x != oldPosition1.x || v1.y != oldPosition1.y || v1.z != oldPosition1.z || v2.x != oldPosition2.x || v2.y != oldPosition2.y || v2.z != oldPosition2.z)
            {
                isNeedRefresh = true;
            }

            // The redraw is the same as for type 1, but it always aims at v2 and never touches a
            // cube color, since type 2 has no colorDates entry.
            if (isNeedRefresh)
            {
                oldPosition1 = v1;
                oldPosition2 = v2;

                isNeedRefresh = false;

                //线
                floatDistance = Vector3.Distance(v1, v2);
                // Unlike type 1, v2 is always a real endpoint here, so the line points straight at
                // it.
                gmeLine.transform.LookAt(v2, Vector3.forward);
                gmeLine.transform.localScale = new Vector3(0.1f + labObj.floatDates[0] / (float)NewtonCommon.dScale * 25.0f, 0.1f + labObj.floatDates[0] / (float)NewtonCommon.dScale * 25.0f, floatDistance * 0.5f);

                //圆柱
                gmeLineCylinder.GetComponent<MeshRenderer>().material.color = labObj.colObject;
            }
        }
    }

    //=========================================
}
