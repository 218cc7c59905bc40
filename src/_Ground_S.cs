/*
 * Keeps a box-shaped ground object in a physics lab scene: it registers a LabObjectNewton record
 * holding position, rotation, size, surface look and friction settings, and keeps that record in
 * step with the Unity transform, box collider and mesh renderer. Awake builds the record with a
 * unique display name and adds it to the shared Lab3D.labObjs list; Start applies the material and
 * publishes the object's values as named entries in LabProgram.BLs. Each frame Update picks a path
 * by Lab3D.iPlayStation: when stopped (0) the transform is captured into the baselines (fields
 * ending in 0) and copied back into the live values, while running or paused (1 or 2) the live
 * values are read from the transform. BL entries are rewritten from the live values every frame,
 * and WriteBLToObj goes the other way, parsing LabProgram.strValue_tmp into one field.
 * SetPropertyPanel and ApplyPropertyPanel fill and read back the shared Lab3D.propertySets rows by
 * position, so their row order must stay identical.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _Ground_S : _CubeArea_S
{
    /// <summary>
    /// Record of this ground's settings; values ending in 0 are baselines that PreparObjDatasForRun
    /// copies into the live values, the others are the live values read and written while the scene
    /// runs.
    /// </summary>
    public LabObjectNewton labObj;

    /// <summary>
    /// All setup is done in Awake and Start; the constructor leaves every field at its default.
    /// </summary>
    public _Ground_S()
    {
    }

    public override void Awake()
    {
        // base.Awake runs first; gmeBody is read below for the record and for the starting size,
        // so it must be set by then.
        base.Awake();
        // A new record is made on every Awake and keeps references to the GameObject and its body.
        labObj = new LabObjectNewton();
        labObj.gmeObj = gameObject;
        labObj.gmeBody = gmeBody;
        // The object number is used and then advanced, so the GameObject gets the current value
        // and the next object gets one more; with ObjNameNO at 3 the name is Ground3 and ObjNameNO
        // becomes 4.
        gameObject.name = "Ground" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;
        // The display name starts from the same number; iNameOffset counts how many steps past it
        // are needed to avoid a clash.
        int iNameOffset = 0;
        labObj.showName = "Ground" + (Lab3D.ObjNameNO - 1 + iNameOffset);
        // On a clash with another object's display name the offset grows and the scan restarts
        // from the first entry (i = -1 becomes 0 after the loop increment), so the loop ends only
        // once no entry matches; if Ground3 and Ground4 are both taken, the name goes Ground3,
        // Ground4, Ground5.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj || !(labObj.showName == Lab3D.labObjs[i].showName))
            {
                continue;
            }
            iNameOffset++;
            labObj.showName = "Ground" + (Lab3D.ObjNameNO - 1 + iNameOffset);
            i = -1;
        }
        labObj.parentName = string.Empty;
        labObj.prefabName = "MyGround";
        labObj.type = "Ground";
        labObj.iNewtonType = 0x12d;
        labObj.iSelectOrder = 2;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        // The velocity fields are filled in PreparObjDatasForRun, but no method here moves the
        // transform from them; while running or paused the position is read back from the
        // transform.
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
        // Mid grey with alpha 1, since the three-argument Color constructor sets alpha to 1, so
        // SetMaterial picks the opaque rendering mode.
        labObj.colObject = new Color(0.627451f, 0.627451f, 0.627451f);
        labObj.fMetallic = 0f;
        labObj.fSmoothness = 0.5f;
        labObj.strAlbedo = "None";
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;
        labObj.fHeightMapLevel = 0f;
        labObj.colEmission = new Color(0f, 0f, 0f);
        labObj.fEmissionLevel = 0f;
        // InitNewtonObject gets the GameObject after all the defaults above are set; the baseline
        // size is then taken from the body's local scale.
        labObj.InitNewtonObject(gameObject);
        // Size in lab units is the body scale times NewtonCommon.dScale; x is length, y is height
        // and z is width, the same mapping PreparObjDatasForRun and Refresh use in reverse. With a
        // dScale of 100, a scale of 2 on x gives a length of 200.
        labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;
        // Baselines for the value published as AngularVelocity, which SetPhysicalMaterial uses as
        // bounciness, and for static and dynamic friction.
        labObj.dTXXS0 = 1.0;
        labObj.dJFC0 = 0.0;
        labObj.dDFC0 = 0.0;
        labObj.isMenuEnable = true;
        // Context menu with two entries, Property and Delete, both given state 2.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "Property";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "Delete";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "SettingGround";
        // Registered only after the name search, so the search never compares the record with
        // itself.
        Lab3D.labObjs.Add(labObj);
    }

    public override void Start()
    {
        // Runs after Awake: applies textures and colour, sets the live values and transform from
        // the baselines, then publishes one LabProgram.BLs entry per writable value. The suffixes
        // must match the cases in RefreshBL and WriteBLToObj, because those methods find entries
        // and fields only by that text.
        base.Start();
        SetMaterial();
        // Called before the entries are made so that their initial values are the live values
        // copied from the baselines.
        PreparObjDatasForRun();
        LabProgram.BL bL;
        bL = new LabProgram.BL();
        // Entry names are the display name plus a suffix; with display name Ground3 this one is
        // Ground3_AngularVelocity.
        bL.name = labObj.showName + "_AngularVelocity";
        bL.strType = string.Empty;
        bL.strNote = "寫入angularVelocity";
        // ToString follows the current culture, and WriteBLToObj parses with the current culture
        // as well.
        bL.strInitValue = labObj.dTXXS.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_StaticFriction";
        bL.strType = string.Empty;
        bL.strNote = "寫入staticFriction";
        bL.strInitValue = labObj.dJFC.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_DynamicFriction";
        bL.strType = string.Empty;
        bL.strNote = "寫入dynamicFriction";
        bL.strInitValue = labObj.dDFC.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_x";
        bL.strType = string.Empty;
        bL.strNote = "寫入x";
        bL.strInitValue = labObj.x.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_y";
        bL.strType = string.Empty;
        bL.strNote = "寫入y";
        bL.strInitValue = labObj.y.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_z";
        bL.strType = string.Empty;
        bL.strNote = "寫入z";
        bL.strInitValue = labObj.z.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_rx";
        bL.strType = string.Empty;
        bL.strNote = "寫入rx";
        bL.strInitValue = labObj.rx.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_ry";
        bL.strType = string.Empty;
        bL.strNote = "寫入ry";
        bL.strInitValue = labObj.ry.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_rz";
        bL.strType = string.Empty;
        bL.strNote = "寫入rz";
        bL.strInitValue = labObj.rz.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_Length";
        bL.strType = string.Empty;
        bL.strNote = "寫入Length";
        bL.strInitValue = labObj.dLength.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_Width";
        bL.strType = string.Empty;
        bL.strNote = "寫入Width";
        bL.strInitValue = labObj.dWidth.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_Height";
        bL.strType = string.Empty;
        bL.strNote = "寫入Height";
        bL.strInitValue = labObj.dHeight.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_IsEnable";
        bL.strType = string.Empty;
        bL.strNote = "判斷Enable";
        // Booleans are published as the text True or False.
        if (labObj.isEnable)
        {
            bL.strInitValue = "True";
        }
        else
        {
            bL.strInitValue = "False";
        }
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + "_IsVisible";
        bL.strType = string.Empty;
        bL.strNote = "判斷Visible";
        if (labObj.isVisible)
        {
            bL.strInitValue = "True";
        }
        else
        {
            bL.strInitValue = "False";
        }
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        // The renderer follows the visibility flag right away, before the first Update.
        if (!labObj.isVisible)
        {
            gmeBody.GetComponent<MeshRenderer>().enabled = false;
        }
        else
        {
            gmeBody.GetComponent<MeshRenderer>().enabled = true;
        }
    }

    public override void Update()
    {
        // Order matters: first the transform and record are brought in line for the play state,
        // then the BL entries are refreshed from the resulting live values, then renderer and
        // collider follow the flags.
        base.Update();
        // States 1 and 2 share one path; any other value skips both handlers, but the rest of
        // Update still runs.
        switch (Lab3D.iPlayStation)
        {
            case 0:
                DealObjDatasInUpdate_Stop();
                break;
            case 1:
                DealObjDatasInUpdate_RuningAndPause();
                break;
            case 2:
                DealObjDatasInUpdate_RuningAndPause();
                break;
        }
        // In the stopped state the transform just captured as the baseline is copied back into the
        // live values and the transform, so live values equal baselines whenever the scene is
        // stopped; a live change not also written to a baseline is undone here.
        if (Lab3D.iPlayStation == 0)
        {
            PreparObjDatasForRun();
        }
        RefreshBL();
        // Visibility and enable flags are reapplied every frame, so a change made through
        // WriteBLToObj takes effect on the next Update.
        if (labObj.isVisible)
        {
            gmeBody.GetComponent<MeshRenderer>().enabled = true;
        }
        else
        {
            gmeBody.GetComponent<MeshRenderer>().enabled = false;
        }
        // A disabled ground keeps its box collider but as a trigger, so bodies pass through it
        // instead of colliding.
        if (labObj.isEnable)
        {
            gmeBody.GetComponent<BoxCollider>().isTrigger = false;
        }
        else
        {
            gmeBody.GetComponent<BoxCollider>().isTrigger = true;
        }
    }

    /// <summary>
    /// Updates only the entries whose name, up to its first underscore, equals the current display
    /// name. Entries made under an earlier display name, or under a display name that itself
    /// contains an underscore, never match, since only the text before the first underscore is
    /// compared. Each match gets dLabTime set to NewtonCommon.dNewtonTimeNow, even when its suffix
    /// matches none of the cases.
    /// </summary>
    private void RefreshBL()
    {
        int iBL;
        string str;
        for (iBL = 0; iBL < LabProgram.BLs.Count; iBL++)
        {
            // Names without an underscore are skipped; IndexOf would return -1 for them and
            // Substring(0, -1) would throw.
            if (!LabProgram.BLs[iBL].name.Contains("_"))
            {
                continue;
            }
            if (LabProgram.BLs[iBL].name.Substring(0, LabProgram.BLs[iBL].name.IndexOf("_")) != labObj.showName)
            {
                continue;
            }
            int iUnderscore = LabProgram.BLs[iBL].name.IndexOf("_");
            // Suffix from the first underscore to the end, underscore included; for Ground3_x the
            // underscore is at index 7 and the length is 9, giving Substring(7, 2), which is _x.
            str = LabProgram.BLs[iBL].name.Substring(LabProgram.BLs[iBL].name.IndexOf("_"), LabProgram.BLs[iBL].name.Length - iUnderscore);
            LabProgram.BLs[iBL].dLabTime = NewtonCommon.dNewtonTimeNow;
            switch (str)
            {
                case "_AngularVelocity":
                    LabProgram.BLs[iBL].strValue = labObj.dTXXS.ToString();
                    break;
                case "_StaticFriction":
                    LabProgram.BLs[iBL].strValue = labObj.dJFC.ToString();
                    break;
                case "_DynamicFriction":
                    LabProgram.BLs[iBL].strValue = labObj.dDFC.ToString();
                    break;
                case "_x":
                    LabProgram.BLs[iBL].strValue = labObj.x.ToString();
                    break;
                case "_y":
                    LabProgram.BLs[iBL].strValue = labObj.y.ToString();
                    break;
                case "_z":
                    LabProgram.BLs[iBL].strValue = labObj.z.ToString();
                    break;
                case "_rx":
                    LabProgram.BLs[iBL].strValue = labObj.rx.ToString();
                    break;
                case "_ry":
                    LabProgram.BLs[iBL].strValue = labObj.ry.ToString();
                    break;
                case "_rz":
                    LabProgram.BLs[iBL].strValue = labObj.rz.ToString();
                    break;
                case "_Length":
                    LabProgram.BLs[iBL].strValue = labObj.dLength.ToString();
                    break;
                case "_Width":
                    LabProgram.BLs[iBL].strValue = labObj.dWidth.ToString();
                    break;
                case "_Height":
                    LabProgram.BLs[iBL].strValue = labObj.dHeight.ToString();
                    break;
                case "_IsEnable":
                    // Written back as True or False, the same text Start used for the initial
                    // value.
                    if (!labObj.isEnable)
                    {
                        LabProgram.BLs[iBL].strValue = "False";
                    }
                    else
                    {
                        LabProgram.BLs[iBL].strValue = "True";
                    }
                    break;
                case "_IsVisible":
                    if (!labObj.isVisible)
                    {
                        LabProgram.BLs[iBL].strValue = "False";
                    }
                    else
                    {
                        LabProgram.BLs[iBL].strValue = "True";
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Applies the shared LabProgram.strValue_tmp to the field named by strSubBL, the suffix
    /// without its leading underscore (for example x or Length); an unknown name changes nothing.
    /// When stopped (iPlayStation 0) the baseline is written too, because every stopped Update
    /// copies baselines over the live values and would otherwise undo the change within a frame.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        strSubBL = "_" + strSubBL;
        switch (strSubBL)
        {
            case "_IsEnable":
                {
                    // Booleans come in as numbers: 0.5 or more means true, so 1 enables and 0 or
                    // 0.4 disables. float.Parse throws FormatException on text that is not a
                    // number in the current culture.
                    if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                    {
                        labObj.isEnable = true;
                    }
                    else
                    {
                        labObj.isEnable = false;
                    }
                    break;
                }
            case "_IsVisible":
                {
                    if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                    {
                        labObj.isVisible = true;
                    }
                    else
                    {
                        labObj.isVisible = false;
                    }
                    break;
                }
            case "_AngularVelocity":
                {
                    // Parsed as double into the live value; while running or paused,
                    // SetPhysicalMaterial applies it on the next Update through
                    // DealObjDatasInUpdate_RuningAndPause.
                    labObj.dTXXS = double.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dTXXS0 = labObj.dTXXS;
                    }
                    break;
                }
            case "_StaticFriction":
                {
                    labObj.dJFC = double.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dJFC0 = labObj.dJFC;
                    }
                    break;
                }
            case "_DynamicFriction":
                {
                    labObj.dDFC = double.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dDFC0 = labObj.dDFC;
                    }
                    break;
                }
            case "_x":
                {
                    // Position must reach the transform at once: while running or paused, Update
                    // reads the live values back from the transform, so without Refresh the new
                    // value would be replaced on the next frame. When stopped,
                    // PreparObjDatasForRun copies the new baseline into the live values and moves
                    // the transform.
                    labObj.x = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.x0 = labObj.x;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                    }
                    break;
                }
            case "_y":
                {
                    labObj.y = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.y0 = labObj.y;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                    }
                    break;
                }
            case "_z":
                {
                    labObj.z = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.z0 = labObj.z;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                    }
                    break;
                }
            case "_rx":
                {
                    // Same pattern as the position cases; the angle in degrees goes straight into
                    // eulerAngles.
                    labObj.rx = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.rx0 = labObj.rx;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                    }
                    break;
                }
            case "_ry":
                {
                    labObj.ry = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.ry0 = labObj.ry;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                    }
                    break;
                }
            case "_rz":
                {
                    labObj.rz = float.Parse(LabProgram.strValue_tmp);
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.rz0 = labObj.rz;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                    }
                    break;
                }
            case "_Length":
                {
                    // Negative sizes are clamped to 0, so -5 becomes 0 and the body's scale on
                    // that axis becomes 0; the parsed float is widened into the double field.
                    labObj.dLength = float.Parse(LabProgram.strValue_tmp);
                    if (labObj.dLength < 0)
                    {
                        labObj.dLength = 0;
                    }
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dLength0 = labObj.dLength;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                    }
                    break;
                }
            case "_Width":
                {
                    labObj.dWidth = float.Parse(LabProgram.strValue_tmp);
                    if (labObj.dWidth < 0)
                    {
                        labObj.dWidth = 0;
                    }
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dWidth0 = labObj.dWidth;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                    }
                    break;
                }
            case "_Height":
                {
                    labObj.dHeight = float.Parse(LabProgram.strValue_tmp);
                    if (labObj.dHeight < 0)
                    {
                        labObj.dHeight = 0;
                    }
                    if (Lab3D.iPlayStation == 0)
                    {
                        labObj.dHeight0 = labObj.dHeight;
                        PreparObjDatasForRun();
                    }
                    else
                    {
                        Refresh();
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Pushes the live dTXXS, dJFC and dDFC onto the box collider's physic material: dTXXS becomes
    /// bounciness, dJFC static friction and dDFC dynamic friction, each cast to float.
    /// </summary>
    public void SetPhysicalMaterial()
    {
        PhysicMaterial material = gmeBody.GetComponent<BoxCollider>().material;
        gmeBody.GetComponent<BoxCollider>().material.bounciness = (float)labObj.dTXXS;
        // A bounciness of 0 or below is replaced by NewtonCommon.fTXXS_Min, so with dTXXS at 0 the
        // collider gets that minimum.
        if (gmeBody.GetComponent<BoxCollider>().material.bounciness <= 0f)
        {
            gmeBody.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
        }
        material.staticFriction = (float)labObj.dJFC;
        material.dynamicFriction = (float)labObj.dDFC;
    }

    /// <summary>
    /// Resets the live state from the baselines and applies it: physics values go to the collider,
    /// start velocities are scaled by NewtonCommon.dTimeScale, and position, rotation and size go
    /// to the transforms. Update calls it on every stopped frame, and WriteBLToObj calls it after a
    /// stopped-state write.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dTXXS = labObj.dTXXS0;
        labObj.dJFC = labObj.dJFC0;
        labObj.dDFC = labObj.dDFC0;
        SetPhysicalMaterial();
        // Velocities are the start values times dTimeScale; vR0 is the length of the resulting
        // vector, so with vx 3, vy 4, vz 0 and a time scale of 1 it is 5.
        labObj.vx = labObj.vx0 * NewtonCommon.dTimeScale;
        labObj.vy = labObj.vy0 * NewtonCommon.dTimeScale;
        labObj.vz = labObj.vz0 * NewtonCommon.dTimeScale;
        labObj.vR0 = (new Vector3((float)labObj.vx, (float)labObj.vy, (float)labObj.vz)).magnitude;
        labObj.vR = labObj.vR0;
        labObj.wx = labObj.wx0;
        labObj.wy = labObj.wy0;
        labObj.wz = labObj.wz0;
        // Lab units go back to Unity units by dividing by dScale; with a dScale of 100, an x of
        // 250 places the object at 2.5. The size uses length for x, height for y and width for z.
        base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        base.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dHeight / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale));
    }

    /// <summary>
    /// Pushes the live position, size and rotation to the transforms without touching baselines,
    /// physics values or velocities; WriteBLToObj uses it while running or paused.
    /// </summary>
    public void Refresh()
    {
        base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dHeight / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale));
        base.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
    }

    /// <summary>
    /// In the stopped state the transform drives the data: its position, rotation and body scale
    /// become the baselines, so moving or resizing the object in the scene is kept. Physics values
    /// have no transform counterpart, so the live ones are reset from their baselines and applied
    /// to the collider.
    /// </summary>
    public virtual void DealObjDatasInUpdate_Stop()
    {
        labObj.x0 = transform.position.x * NewtonCommon.dScale;
        labObj.y0 = transform.position.y * NewtonCommon.dScale;
        labObj.z0 = transform.position.z * NewtonCommon.dScale;
        labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;
        // Unity reports eulerAngles in the 0 to 360 range, so a rotation entered as -90 is read
        // back here as 270.
        labObj.rx0 = transform.eulerAngles.x;
        labObj.ry0 = transform.eulerAngles.y;
        labObj.rz0 = transform.eulerAngles.z;
        labObj.dTXXS = labObj.dTXXS0;
        labObj.dDFC = labObj.dDFC0;
        labObj.dJFC = labObj.dJFC0;
        SetPhysicalMaterial();
    }

    /// <summary>
    /// While running or paused the transform drives the live values: position, size and rotation
    /// are read back each frame, and the live physics values, which WriteBLToObj may have changed,
    /// are applied to the collider. Baselines are not changed here.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x = base.transform.position.x * NewtonCommon.dScale;
        labObj.y = base.transform.position.y * NewtonCommon.dScale;
        labObj.z = base.transform.position.z * NewtonCommon.dScale;
        labObj.dLength = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dHeight = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dWidth = gmeBody.transform.localScale.z * NewtonCommon.dScale;
        labObj.rx = base.gameObject.transform.eulerAngles.x;
        labObj.ry = base.gameObject.transform.eulerAngles.y;
        labObj.rz = base.gameObject.transform.eulerAngles.z;
        SetPhysicalMaterial();
    }

    /// <summary>
    /// Rebuilds the shared Lab3D.propertySets list as 24 rows in fixed order: a title, the name,
    /// three physics values, a spacer, the material section, a spacer, then the size, position and
    /// rotation sections. ApplyPropertyPanel reads rows back by index, so inserting, removing or
    /// moving a row here needs the same change there.
    /// </summary>
    private void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 430f, 356f);
        Lab3D.PropertyContentHeight = 300f;
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;
        PropertySet propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = Lab3D.str_AreaProperty;
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "Name";
        propertySet.strEnd = string.Empty;
        propertySet.strType = Lab3D.str_Type_Cannot_Empty;
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        // Physics rows show the baselines, so the panel edits the values restored when stopped.
        // Bounds from float.MinValue to float.MaxValue, both included, set no practical limit.
        propertySet.strName = "StaticFriction";
        propertySet.strEnd = string.Empty;
        propertySet.strType = Lab3D.str_Type_Real;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = labObj.dJFC0;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "DynamicFriction";
        propertySet.strEnd = string.Empty;
        propertySet.strType = Lab3D.str_Type_Real;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = labObj.dDFC0;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "AngularVelocity";
        propertySet.strEnd = string.Empty;
        propertySet.strType = Lab3D.str_Type_Real;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = labObj.dTXXS0;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strType = "Space";
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "Material";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "Color";
        propertySet.strEnd = string.Empty;
        propertySet.strType = Lab3D.str_Type_Color;
        propertySet.colProperty = labObj.colObject;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "Metallic";
        propertySet.strEnd = string.Empty;
        propertySet.strType = Lab3D.str_Type_0_1;
        propertySet.fProperty = labObj.fMetallic;
        propertySet.dmin = 0;
        propertySet.dmax = 1;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "Smoothness";
        propertySet.strEnd = string.Empty;
        propertySet.strType = Lab3D.str_Type_0_1;
        propertySet.fProperty = labObj.fSmoothness;
        propertySet.dmin = 0;
        propertySet.dmax = 1;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "Albedo";
        // The choices are the same ten names SetMaterial handles; a name added here without a case
        // there leaves the previous textures on the body.
        propertySet.strEnd = string.Empty;
        propertySet.strType = Lab3D.str_Type_Selection;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dropdownLists.Add("108Rock");
        propertySet.dropdownLists.Add("None");
        propertySet.dropdownLists.Add("Glass");
        propertySet.dropdownLists.Add("Rock");
        propertySet.dropdownLists.Add("Wood");
        propertySet.dropdownLists.Add("Water");
        propertySet.dropdownLists.Add("Soil");
        propertySet.dropdownLists.Add("Grass");
        propertySet.dropdownLists.Add("Plastic");
        propertySet.dropdownLists.Add("Metal");
        propertySet.strProperty = labObj.strAlbedo;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strType = "Space";
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "Size";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "Length";
        propertySet.strEnd = Lab3D.str_cm;
        propertySet.strType = Lab3D.str_Type_Real;
        propertySet.strPlaceholder = string.Empty;
        // Rounded for display by formatting with Lab3D.strNumberRule and parsing back, so an
        // unchanged field is saved back rounded by ApplyPropertyPanel.
        propertySet.dProperty = double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "Width";
        propertySet.strEnd = Lab3D.str_cm;
        propertySet.strType = Lab3D.str_Type_Real;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "Height";
        propertySet.strEnd = Lab3D.str_cm;
        propertySet.strType = Lab3D.str_Type_Real;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.dHeight0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "Position";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "PositionX";
        propertySet.strEnd = Lab3D.str_cm;
        propertySet.strType = Lab3D.str_Type_Real;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "PositionY";
        propertySet.strEnd = Lab3D.str_cm;
        propertySet.strType = Lab3D.str_Type_Real;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "PositionZ";
        propertySet.strEnd = Lab3D.str_cm;
        propertySet.strType = Lab3D.str_Type_Real;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = float.MinValue;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = "Rotation";
        propertySet.strType = "Title";
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "RotationX";
        propertySet.strEnd = Lab3D.str_degree;
        propertySet.strType = Lab3D.str_Type_Real;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // Rotations are limited to -360 through 360 degrees, both included.
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "RotationY";
        propertySet.strEnd = Lab3D.str_degree;
        propertySet.strType = Lab3D.str_Type_Real;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "RotationZ";
        propertySet.strEnd = Lab3D.str_degree;
        propertySet.strType = Lab3D.str_Type_Real;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
    }

    /// <summary>
    /// Reads rows back by position into the baselines, skipping title and spacer rows: row 1 is the
    /// name, rows 2 to 4 the physics values, 7 to 10 colour, metallic, smoothness and albedo, 13 to
    /// 15 length, width and height, 17 to 19 position and 21 to 23 rotation; rows 0, 5, 6, 11, 12,
    /// 16 and 20 are skipped.
    /// </summary>
    private void ApplyPropertyPanel()
    {
        int iRow = 0;
        iRow++;
        // BL entries created in Start under the old display name stop matching in RefreshBL once
        // the name changes.
        labObj.showName = Lab3D.propertySets[iRow++].strProperty;
        labObj.dJFC0 = Lab3D.propertySets[iRow++].dProperty;
        labObj.dDFC0 = Lab3D.propertySets[iRow++].dProperty;
        labObj.dTXXS0 = Lab3D.propertySets[iRow++].dProperty;
        iRow++;
        iRow++;
        labObj.colObject = Lab3D.propertySets[iRow++].colProperty;
        labObj.fMetallic = Lab3D.propertySets[iRow++].fProperty;
        labObj.fSmoothness = Lab3D.propertySets[iRow++].fProperty;
        labObj.strAlbedo = Lab3D.propertySets[iRow++].strProperty;
        iRow++;
        iRow++;
        labObj.dLength0 = Lab3D.propertySets[iRow++].dProperty;
        labObj.dWidth0 = Lab3D.propertySets[iRow++].dProperty;
        labObj.dHeight0 = Lab3D.propertySets[iRow++].dProperty;
        iRow++;
        labObj.x0 = Lab3D.propertySets[iRow++].dProperty;
        labObj.y0 = Lab3D.propertySets[iRow++].dProperty;
        labObj.z0 = Lab3D.propertySets[iRow++].dProperty;
        iRow++;
        labObj.rx0 = Lab3D.propertySets[iRow++].dProperty;
        labObj.ry0 = Lab3D.propertySets[iRow++].dProperty;
        labObj.rz0 = Lab3D.propertySets[iRow++].dProperty;
        // The transform is set straight from the new baselines so the change shows at once;
        // physics values reach the collider on the next stopped Update through
        // DealObjDatasInUpdate_Stop.
        gameObject.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx0, (float)labObj.ry0, (float)labObj.rz0);
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength0 / NewtonCommon.dScale), (float)(labObj.dHeight0 / NewtonCommon.dScale), (float)(labObj.dWidth0 / NewtonCommon.dScale));
        SetMaterial();
    }

    /// <summary>
    /// Loads the textures for strAlbedo into the standard shader slots (_MainTex albedo, _BumpMap
    /// normals, _ParallaxMap height) and clears slots a choice does not use, then applies colour,
    /// metallic, smoothness and emission. An unknown strAlbedo matches no case and leaves the
    /// current textures. Resources.Load gives null for a missing path, and as Texture turns a
    /// non-texture result into null, so a missing asset clears the slot.
    /// </summary>
    public void SetMaterial()
    {
        Material material;
        switch (labObj.strAlbedo)
        {
            case "108Rock":
                {
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Album/Rock/108Rock1") as Texture);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", null);
                    break;
                }
            case "None":
                {
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", null);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", null);
                    break;
                }
            case "Glass":
                {
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Album/Plastic/PLastic_Transparent1") as Texture);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", null);
                    break;
                }
            case "Rock":
                {
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Album/Rock/Rock1") as Texture);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", null);
                    break;
                }
            case "Wood":
                {
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Album/Wood/Wood") as Texture);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", null);
                    break;
                }
            case "Water":
                {
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Album/Water/SimpleWater_001_AlbedoTransparency") as Texture);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", null);
                    break;
                }
            case "Soil":
                {
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Album/Soil/DirtyTerrain07_4x4M_CC0_AlbedoTransparency") as Texture);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", Resources.Load("Album/Soil/DirtyTerrain07_4x4M_CC0_NormalHeight") as Texture);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", null);
                    break;
                }
            case "Grass":
                {
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Album/Grass/Grass1") as Texture);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", Resources.Load("Album/Grass/Grass2") as Texture);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", Resources.Load("Album/Grass/Grass2") as Texture);
                    break;
                }
            case "Plastic":
                {
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Album/Plastic/PLastic1") as Texture);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", Resources.Load("Album/Plastic/PLastic2") as Texture);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", Resources.Load("Album/Plastic/PLastic2") as Texture);
                    break;
                }
            case "Metal":
                {
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Album/Metal/Metal1") as Texture);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
                    gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", null);
                    break;
                }
        }
        // Colour, metallic, glossiness and emission are applied on every call, whatever the albedo
        // choice.
        material = gmeBody.GetComponent<MeshRenderer>().material;
        material.color = labObj.colObject;
        material.SetFloat("_Metallic", labObj.fMetallic);
        material.SetFloat("_Glossiness", labObj.fSmoothness);
        material.SetColor("_EmissionColor", labObj.colEmission);
        // Alpha exactly 1 selects opaque mode; anything lower, such as 0.5, switches to
        // transparent, so the alpha chosen in the colour row decides the mode.
        if (labObj.colObject.a == 1f)
        {
            Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
        }
        else
        {
            Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
        }
    }
}
