/*
 * Runs one wall object in a 3D lab scene and keeps its Unity transform, collider, renderer and a
 * shared LabObjectNewton record in step. Awake fills the record with defaults, gives it a unique
 * show name and adds it to Lab3D.labObjs. Start publishes its values as named string entries in
 * LabProgram.BLs. Each Update then copies data between the transform and the record in a direction
 * set by Lab3D.iPlayStation, and WriteBLToObj, SetPropertyPanel and ApplyPropertyPanel carry
 * outside edits back in. Record values are transform units multiplied by NewtonCommon.dScale, and
 * the fields ending in 0 hold the values restored whenever the lab is in state 0.
 */
using System.Collections.Generic;
using UnityEngine;

///<summary>Class that stands for Wall behaviour</summary>
public class _Wall_S : _CubeArea_S
{
    /// <summary>
    /// Record for this wall, created in Awake and read or written by every other method here, so
    /// nothing may run against it before Awake.
    /// </summary>
    public LabObjectNewton labObj;
    /// <summary>
    /// Built on first use in RefreshBL and static, so one table is shared by every wall. It maps an
    /// entry suffix (dot included) to a switch case.
    /// </summary>
    static Dictionary<string, int> ca;
    /// <summary>
    /// Table for WriteBLToObj, also static and built once. Its codes differ from those in ca for
    /// the same suffix, so the two tables cannot be swapped.
    /// </summary>
    static Dictionary<string, int> cb;
    /// <summary>
    /// Table for SetMaterial mapping an albedo name to a switch case. Its keys are exactly the
    /// dropdown options offered in SetPropertyPanel.
    /// </summary>
    static Dictionary<string, int> cd;
    //Awake is called when the script instance is being loaded
    public override void Awake()
    {
        // The base set-up runs before anything else here, and gmeBody, which the code below reads,
        // comes from the base class.
        base.Awake();
        labObj = new LabObjectNewton();
        labObj.gmeObj = gameObject;
        labObj.gmeBody = gmeBody;
        // The post-increment names the GameObject with the counter's old value and leaves the
        // shared counter one higher. Example: counter 5 gives "Wall_S_5" and leaves 6.
        gameObject.name = "Wall_S_" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        //Make the show name unique in the lab
        int iRepeat = 0;
        // Repeats until no other record has the same show name. Each clash raises iRepeat and
        // restarts the scan from index 0. Example: if "Wall_S5" is taken, the next pass tries
        // "Wall_S6".
        bool isRepeated = true;
        while (isRepeated)
        {
            isRepeated = false;
            // Subtracts 1 because the counter was already incremented when the GameObject was
            // named, so the first try uses the same number as the GameObject name.
            labObj.showName = "Wall_S" + (Lab3D.ObjNameNO - 1 + iRepeat);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj) continue;
                if (labObj.showName != Lab3D.labObjs[i].showName) continue;
                iRepeat++;
                isRepeated = true;
                break;
            }
        }

        labObj.parentName = string.Empty;
        // Fixed descriptor values shared by every wall. The numeric codes are kept exactly as they
        // are.
        labObj.prefabName = "Model022_wall_0101 S";
        labObj.type = "Wall";
        labObj.iNewtonType = 302;
        labObj.iSelectOrder = 2;
        // Records the transform as placed in the scene before any later step changes it.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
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
        // The three-argument Color has alpha 1, so SetMaterial picks the Opaque rendering mode for
        // the default wall.
        labObj.colObject = new Color(0.7411765f, 0.7411765f, 0.7411765f);
        labObj.fMetallic = 0f;
        labObj.fSmoothness = 0.5f;
        // "tile21_06" is case 1 in SetMaterial, which clears the main texture, so a new wall shows
        // only its flat colour.
        labObj.strAlbedo = "tile21_06";
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;
        labObj.fHeightMapLevel = 0f;
        labObj.colEmission = new Color(0f, 0f, 0f);
        labObj.fEmissionLevel = 0f;
        labObj.InitNewtonObject(gameObject);
        // Size comes from gmeBody's local scale times dScale: X becomes length, Y height and Z
        // width. PreparObjDatasForRun, Refresh and ApplyPropertyPanel divide by dScale using the
        // same axis mapping. Example: scale x 2 with a dScale of 100 gives dLength0 200.
        labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;
        // Starting surface values. Through SetPhysicalMaterial, dTXXS 1 becomes collider
        // bounciness 1, and both friction values start at 0.
        labObj.dTXXS0 = 1;
        labObj.dJFC0 = 0;
        labObj.dDFC0 = 0;
        labObj.isMenuEnable = true;
        // Two-item menu. strMenu and iMenuState are sized to iCount and are read in parallel by
        // index.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "Name:";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "Setting";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "WallDlg";

        //Add to lab
        Lab3D.labObjs.Add(labObj);
    }

    //Start is called just before any of the Update methods is called the first time
    public override void Start()
    {
        // The material is applied from the Awake defaults, then PreparObjDatasForRun copies the
        // fields ending in 0 into the live fields and moves the transform. The entries published
        // below therefore hold the restored values.
        base.Start();
        SetMaterial();
        PreparObjDatasForRun();

        // Each entry is named showName plus a dotted suffix. The suffixes match the keys of ca,
        // which is how RefreshBL finds and updates these entries every frame. strValue and
        // strInitValue both start as the current value.
        LabProgram.BL BLtmp;
        BLtmp = new LabProgram.BL();
        BLtmp.name = labObj.showName + ".dTXXS";
        BLtmp.strType = string.Empty;
        BLtmp.strNote = "Surface material's restitution 0~1";
        BLtmp.strValue = BLtmp.strInitValue = labObj.dTXXS.ToString();
        LabProgram.BLs.Add(BLtmp);

        BLtmp = new LabProgram.BL();
        BLtmp.name = labObj.showName + ".dJFC";
        BLtmp.strType = string.Empty;
        BLtmp.strNote = "Static friction 0~1";
        BLtmp.strValue = BLtmp.strInitValue = labObj.dJFC.ToString();
        LabProgram.BLs.Add(BLtmp);

        BLtmp = new LabProgram.BL();
        BLtmp.name = labObj.showName + ".dDFC";
        BLtmp.strType = string.Empty;
        BLtmp.strNote = "Dynamic friction 0~1";
        BLtmp.strValue = BLtmp.strInitValue = labObj.dDFC.ToString();
        LabProgram.BLs.Add(BLtmp);

        BLtmp = new LabProgram.BL();
        BLtmp.name = labObj.showName + ".x";
        BLtmp.strType = string.Empty;
        BLtmp.strNote = "Position in world space";
        BLtmp.strValue = BLtmp.strInitValue = labObj.x.ToString();
        LabProgram.BLs.Add(BLtmp);

        BLtmp = new LabProgram.BL();
        BLtmp.name = labObj.showName + ".y";
        BLtmp.strType = string.Empty;
        BLtmp.strNote = "Position in world space";
        BLtmp.strValue = BLtmp.strInitValue = labObj.y.ToString();
        LabProgram.BLs.Add(BLtmp);

        BLtmp = new LabProgram.BL();
        BLtmp.name = labObj.showName + ".z";
        BLtmp.strType = string.Empty;
        BLtmp.strNote = "Position in world space";
        BLtmp.strValue = BLtmp.strInitValue = labObj.z.ToString();
        LabProgram.BLs.Add(BLtmp);

        BLtmp = new LabProgram.BL();
        BLtmp.name = labObj.showName + ".rx";
        BLtmp.strType = string.Empty;
        BLtmp.strNote = "Rotation as Euler angles in degrees relative to the parent transform's rotation";
        BLtmp.strValue = BLtmp.strInitValue = labObj.rx.ToString();
        LabProgram.BLs.Add(BLtmp);

        BLtmp = new LabProgram.BL();
        BLtmp.name = labObj.showName + ".ry";
        BLtmp.strType = string.Empty;
        BLtmp.strNote = "Rotation as Euler angles in degrees relative to the parent transform's rotation";
        BLtmp.strValue = BLtmp.strInitValue = labObj.ry.ToString();
        LabProgram.BLs.Add(BLtmp);

        BLtmp = new LabProgram.BL();
        BLtmp.name = labObj.showName + ".rz";
        BLtmp.strType = string.Empty;
        BLtmp.strNote = "Rotation as Euler angles in degrees relative to the parent transform's rotation";
        BLtmp.strValue = BLtmp.strInitValue = labObj.rz.ToString();
        LabProgram.BLs.Add(BLtmp);

        BLtmp = new LabProgram.BL();
        BLtmp.name = labObj.showName + ".dWidth";
        BLtmp.strType = string.Empty;
        BLtmp.strNote = "Width";
        BLtmp.strValue = BLtmp.strInitValue = labObj.dWidth.ToString();
        LabProgram.BLs.Add(BLtmp);

        BLtmp = new LabProgram.BL();
        BLtmp.name = labObj.showName + ".dHeight";
        BLtmp.strType = string.Empty;
        BLtmp.strNote = "Height";
        BLtmp.strValue = BLtmp.strInitValue = labObj.dHeight.ToString();
        LabProgram.BLs.Add(BLtmp);

        BLtmp = new LabProgram.BL();
        BLtmp.name = labObj.showName + ".dLength";
        BLtmp.strType = string.Empty;
        BLtmp.strNote = "Length";
        BLtmp.strValue = BLtmp.strInitValue = labObj.dLength.ToString();
        LabProgram.BLs.Add(BLtmp);

        BLtmp = new LabProgram.BL();
        BLtmp.name = labObj.showName + ".Enable";
        BLtmp.strType = string.Empty;
        BLtmp.strNote = "Set false means disable in game";
        // Enable and Visible are published as the text "true" or "false". WriteBLToObj reads these
        // two members as numbers, where a value below 0.5 means false.
        if (labObj.isEnable)
        {
            BLtmp.strValue = BLtmp.strInitValue = "true";
        }
        else
        {
            BLtmp.strValue = BLtmp.strInitValue = "false";
        }
        LabProgram.BLs.Add(BLtmp);

        BLtmp = new LabProgram.BL();
        BLtmp.name = labObj.showName + ".Visible";
        BLtmp.strType = string.Empty;
        BLtmp.strNote = "Set false means will not visible in game";
        if (labObj.isVisible)
        {
            BLtmp.strValue = BLtmp.strInitValue = "true";
        }
        else
        {
            BLtmp.strValue = BLtmp.strInitValue = "false";
        }
        LabProgram.BLs.Add(BLtmp);

        // Applies visibility now, so a hidden wall is already hidden before its first Update.
        if (labObj.isVisible)
        {
            gmeBody.GetComponent<MeshRenderer>().enabled = true;
        }
        else
        {
            gmeBody.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    /// <summary>Update is called every frame, if the MonoBehaviour is enabled</summary>
    public override void Update()
    {
        // Order per frame: sync the transform and the record, restore the state-0 values, publish
        // the values as strings, then apply visibility and collision.
        base.Update();

        // State 0 copies the transform into the fields ending in 0. States 1 and 2 copy it into
        // the live fields. Any other state leaves the record as it is for this frame.
        if (Lab3D.iPlayStation == 0)
        {
            DealObjDatasInUpdate_Stop();
        }
        else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
        {
            DealObjDatasInUpdate_RuningAndPause();
        }

        // Runs after the state-0 capture above, so the live fields, physic material and transform
        // are rebuilt from what was just captured. While stopped, the live values therefore follow
        // edits made to the transform. Example: x 0.5 becomes x0 50 with a dScale of 100, then
        // goes back to 0.5.
        if (Lab3D.iPlayStation == 0)
        {
            PreparObjDatasForRun();
        }

        // Runs after the sync so the published strings carry this frame's values.
        RefreshBL();

        if (labObj.isVisible)
        {
            gmeBody.GetComponent<MeshRenderer>().enabled = true;
        }
        else
        {
            gmeBody.GetComponent<MeshRenderer>().enabled = false;
        }

        // A disabled wall keeps its collider but turns it into a trigger. Unity then reports
        // overlaps but stops the collider from blocking other bodies.
        if (labObj.isEnable)
        {
            gmeBody.GetComponent<BoxCollider>().isTrigger = false;
        }
        else
        {
            gmeBody.GetComponent<BoxCollider>().isTrigger = true;
        }
    }

    /// <summary>Refresh BLs from the instance parameters</summary>
    void RefreshBL()
    {
        // Scans every entry in the shared LabProgram.BLs each frame, including entries that belong
        // to other objects, so the cost grows with the size of the whole list.
        string BLtmp;
        int iIndex;
        for (var i = 0; i < LabProgram.BLs.Count; i++)
        {
            //Select the BLs of this object
            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }

            // The text before the first dot must equal showName exactly. Example: "Wall_S5.dJFC"
            // has prefix "Wall_S5", so an entry named "Wall_S50.x" is not taken as this wall's.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName)
            {
                continue;
            }

            //Refresh BLs
            BLtmp = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf("."), LabProgram.BLs[i].name.Length - LabProgram.BLs[i].name.IndexOf("."));
            // The suffix cut just before this keeps its dot, e.g. ".dJFC". Every entry with a
            // matching prefix gets the current NewtonCommon.dNewtonTimeNow stamp, even when its
            // suffix is not in the table.
            LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;
            if (BLtmp == null)
            {
                continue;
            }

            // Built once and static, so every wall uses the same table. The 14 keys cover every
            // suffix published in Start.
            if (ca == null)
            {
                //ca is dictionary<string, int> , stand for member's string and int
                ca = new Dictionary<string, int>(14)
                {
                    {".dTXXS", 0},
                    {".dJFC", 1},
                    {".dDFC", 2},
                    {".x", 3},
                    {".y", 4},
                    {".z", 5},
                    {".rx", 6},
                    {".ry", 7},
                    {".rz", 8},
                    {".dLength", 9},
                    {".dWidth", 10},
                    {".dHeight", 11},
                    {".Enable", 12},
                    {".Visible", 13}
                };
            }

            // Suffixes not in the table are skipped. Example: "Wall_S5.a.b" yields ".a.b", which
            // has no key.
            if (!ca.TryGetValue(BLtmp, out iIndex))
            {
                continue;
            }

            // Each case writes one record field as text. The numbers use default ToString, and the
            // booleans become "true" or "false".
            switch (iIndex)
            {
                case 0:
                    LabProgram.BLs[i].strValue = labObj.dTXXS.ToString();
                    break;

                case 1:
                    LabProgram.BLs[i].strValue = labObj.dJFC.ToString();
                    break;

                case 2:
                    LabProgram.BLs[i].strValue = labObj.dDFC.ToString();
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
                    LabProgram.BLs[i].strValue = labObj.dWidth.ToString();
                    break;

                case 11:
                    LabProgram.BLs[i].strValue = labObj.dHeight.ToString();
                    break;

                case 12:
                    LabProgram.BLs[i].strValue = labObj.isEnable ? "true" : "false";
                    break;

                case 13:
                    LabProgram.BLs[i].strValue = labObj.isVisible ? "true" : "false";
                    break;
            }
        }
    }

    /// <summary>Write BL value to instance parameters</summary>
    /// <param name="strSubBL">Write BL value to instance parameters</param>
    public void WriteBLToObj(string strSubBL)
    {
        // strSubBL is the suffix without its dot. The value itself is read from
        // LabProgram.strValue_tmp, which the caller must set first. Example: "x" with strValue_tmp
        // "120" sets labObj.x to 120.
        if (strSubBL == null) return;
        Dictionary<string, int> d;
        int iIndex;

        strSubBL = "." + strSubBL;
        // Filled through the local d and then stored in the static field, so the table is built
        // once for all walls.
        if (cb == null)
        {
            //cb is Dictionary<string, int>, string is member's name, int is member's code
            d = new Dictionary<string, int>(14)
            {
            {".Enable", 0},
            {".Visible", 1},
            {".dTXXS", 2},
            {".dJFC", 3},
            {".dDFC", 4},
            {".x", 5},
            {".y", 6},
            {".z", 7},
            {".rx", 8},
            {".ry", 9},
            {".rz", 10},
            {".dLength", 11},
            {".dWidth", 12},
            {".dHeight", 13}
            };
            cb = d;
        }

        // An unknown suffix returns without changing anything.
        if (!cb.TryGetValue(strSubBL, out iIndex))
        {
            return;
        }

        switch (iIndex)
        {
            case 0:
                // float.Parse throws on text that is not a number, and nothing here catches it.
                // Example: "0" disables the wall and "0.5" or "1" enables it, while "true" throws.
                if (float.Parse(LabProgram.strValue_tmp) < 0.5f)
                {
                    labObj.isEnable = false;
                }
                else
                {
                    labObj.isEnable = true;
                }

                break;

            case 1:
                if (float.Parse(LabProgram.strValue_tmp) < 0.5f)
                {
                    labObj.isVisible = false;
                }
                else
                {
                    labObj.isVisible = true;
                }

                break;

            case 2:
                // The live value always changes, but the reset copy changes only in state 0.
                // SetPhysicalMaterial is not called here; Update applies it on the next frame in
                // states 0, 1 and 2.
                labObj.dTXXS = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dTXXS0 = labObj.dTXXS;
                }

                break;

            case 3:
                labObj.dJFC = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dJFC0 = labObj.dJFC;
                }

                break;

            case 4:
                labObj.dDFC = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dDFC0 = labObj.dDFC;
                }

                break;

            case 5:
                // When the state is not 0, Refresh moves the transform now, and the running branch
                // of Update reads it back on the next frame. In state 0 the reset copy is updated
                // and PreparObjDatasForRun re-applies the whole record.
                labObj.x = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation != 0)
                {
                    Refresh();
                }
                else
                {
                    labObj.x0 = labObj.x;
                    PreparObjDatasForRun();
                }

                break;

            case 6:
                labObj.y = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation != 0)
                {
                    Refresh();
                }
                else
                {
                    labObj.y0 = labObj.y;
                    PreparObjDatasForRun();
                }

                break;

            case 7:
                labObj.z = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation != 0)
                {
                    Refresh();
                }
                else
                {
                    labObj.z0 = labObj.z;
                    PreparObjDatasForRun();
                }

                break;

            case 8:
                labObj.rx = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation != 0)
                {
                    Refresh();
                }
                else
                {
                    labObj.rx0 = labObj.rx;
                    PreparObjDatasForRun();
                }

                break;

            case 9:
                labObj.ry = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation != 0)
                {
                    Refresh();
                }
                else
                {
                    labObj.ry0 = labObj.ry;
                    PreparObjDatasForRun();
                }

                break;

            case 10:
                labObj.rz = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation != 0)
                {
                    Refresh();
                }
                else
                {
                    labObj.rz0 = labObj.rz;
                    PreparObjDatasForRun();
                }

                break;

            case 11:
                // Negative sizes are clamped to 0, so "-3" gives a zero local scale on that axis.
                // The text is parsed as float even though the field is stored as a double.
                labObj.dLength = float.Parse(LabProgram.strValue_tmp);
                if (labObj.dLength < 0)
                {
                    labObj.dLength = 0;
                }

                if (Lab3D.iPlayStation != 0)
                {
                    Refresh();
                }
                else
                {
                    labObj.dLength0 = labObj.dLength;
                    PreparObjDatasForRun();
                }

                break;

            case 12:
                labObj.dWidth = float.Parse(LabProgram.strValue_tmp);
                if (labObj.dWidth < 0)
                {
                    labObj.dWidth = 0;
                }

                if (Lab3D.iPlayStation != 0)
                {
                    Refresh();
                }
                else
                {
                    labObj.dWidth0 = labObj.dWidth;
                    PreparObjDatasForRun();
                }

                break;

            case 13:
                labObj.dHeight = float.Parse(LabProgram.strValue_tmp);
                if (labObj.dHeight < 0)
                {
                    labObj.dHeight = 0;
                }

                if (Lab3D.iPlayStation != 0)
                {
                    Refresh();
                }
                else
                {
                    labObj.dHeight0 = labObj.dHeight;
                    PreparObjDatasForRun();
                }

                break;
        }//switch
    }

    /// <summary>Set the physical material</summary>
    public void SetPhysicalMaterial()
    {
        PhysicMaterial myPM;
        myPM = gmeBody.GetComponent<BoxCollider>().material;
        // dTXXS becomes the collider bounciness, cast from double to float.
        gmeBody.GetComponent<BoxCollider>().material.bounciness = (float)labObj.dTXXS;
        // Bounciness of zero or less is replaced by NewtonCommon.fTXXS_Min. Example: dTXXS 0 or
        // -0.2 both end as fTXXS_Min. Values above 1 are passed on as they are.
        if (gmeBody.GetComponent<BoxCollider>().material.bounciness <= 0f)
        {
            //The value of bounciness cannot less than fTXXS_Min
            gmeBody.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
        }

        // The friction values are cast to float and are not clamped here.
        myPM.staticFriction = (float)labObj.dJFC;
        myPM.dynamicFriction = (float)labObj.dDFC;
    }

    /// <summary>Deal labObj data on preparation for running</summary>
    public virtual void PreparObjDatasForRun()
    {
        //From the cache get back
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
        // Runs after the surface values are restored, so the collider gets the reset values and
        // not the ones left by a run.
        SetPhysicalMaterial();

        // Dividing by dScale converts record units back to Unity units, the reverse of the
        // multiply in the two DealObjDatas methods. Rotation is passed through unscaled.
        transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dHeight / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale));
    }

    /// <summary>Refresh this object</summary>
    public void Refresh()
    {
        // Pushes the live fields to the transform without touching the fields ending in 0 or the
        // physic material. WriteBLToObj uses it when the state is not 0.
        transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dHeight / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale));
    }

    /// <summary>Stop, copy parameters to labObj, in fact for reset camera when edit</summary>
    public virtual void DealObjDatasInUpdate_Stop()
    {
        // While stopped, the transform is the source for position, rotation and size, so moving or
        // scaling the wall in the scene updates the values restored later. Example: position x 0.5
        // with a dScale of 100 gives x0 50.
        labObj.x0 = transform.position.x * NewtonCommon.dScale;
        labObj.y0 = transform.position.y * NewtonCommon.dScale;
        labObj.z0 = transform.position.z * NewtonCommon.dScale;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dHeight0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dWidth0 = gmeBody.transform.localScale.z * NewtonCommon.dScale;
        // Surface values cannot be read from the transform, so here they flow the other way, from
        // the reset copies into the live fields.
        labObj.dTXXS = labObj.dTXXS0;
        labObj.dJFC = labObj.dJFC0;
        labObj.dDFC = labObj.dDFC0;
        SetPhysicalMaterial();
    }

    /// <summary>Copy labObj parameters to this instance</summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // During a run or pause, the transform is copied into the live fields and the fields
        // ending in 0 are left alone, so PreparObjDatasForRun can restore the pre-run state. Unity
        // reports eulerAngles in 0 to 360, so a rotation of -30 reads back as 330.
        labObj.x = transform.position.x * NewtonCommon.dScale;
        labObj.y = transform.position.y * NewtonCommon.dScale;
        labObj.z = transform.position.z * NewtonCommon.dScale;
        labObj.rx = gameObject.transform.eulerAngles.x;
        labObj.ry = gameObject.transform.eulerAngles.y;
        labObj.rz = gameObject.transform.eulerAngles.z;
        labObj.dLength = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dHeight = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        labObj.dWidth = gmeBody.transform.localScale.z * NewtonCommon.dScale;
        SetPhysicalMaterial();
    }

    /// <summary>Set parameterSetsForm's property set</summary>
    void SetPropertyPanel()
    {
        // Clears and rebuilds the shared Lab3D.propertySets list. ApplyPropertyPanel reads it back
        // by position, so the order below (24 entries, index 0 to 23) must match that method step
        // for step.
        PropertySet ps;
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 430f, 356f);
        Lab3D.PropertyContentHeight = 300f;
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;

        // Index 0 is a title label. The editable entries follow at 1 (name) and 2 to 4 (dJFC,
        // dDFC, dTXXS).
        ps = new PropertySet
        {
            strName = string.Empty,
            strCenter = "Wall",
            strType = "Label"
        };
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strName = "Name",
            strEnd = string.Empty,
            strType = "InputName",
            strPlaceholder = string.Empty,
            strProperty = labObj.showName,
            isStrCannotEmpty = true,
            isNameOrder = true
        };
        Lab3D.propertySets.Add(ps);

        // The panel shows the reset copies, the fields ending in 0, and not the live values, so
        // edits here change what is restored in state 0.
        ps = new PropertySet
        {
            strName = "dJFC",
            strEnd = string.Empty,
            strType = "Input",
            strPlaceholder = string.Empty,
            dProperty = labObj.dJFC0,
            isStrCannotEmpty = true,
            isdMinMax = true,
            dmin = float.MinValue,
            isdminInclude = true,
            dmax = float.MaxValue,
            isdmaxInclude = true
        };
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strName = "dFC",
            strEnd = string.Empty,
            strType = "Input",
            strPlaceholder = string.Empty,
            dProperty = labObj.dDFC0,
            isStrCannotEmpty = true,
            isdMinMax = true,
            dmin = float.MinValue,
            isdminInclude = true,
            dmax = float.MaxValue,
            isdmaxInclude = true
        };
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strName = "dTXXS (restitution)",
            strEnd = string.Empty,
            strType = "Input",
            strPlaceholder = string.Empty,
            dProperty = labObj.dTXXS0,
            isStrCannotEmpty = true,
            isdMinMax = true,
            dmin = float.MinValue,
            isdminInclude = true,
            dmax = float.MaxValue,
            isdmaxInclude = true
        };
        Lab3D.propertySets.Add(ps);

        // Separator at index 5. Labels sit at 6, 12, 16 and 20, and ApplyPropertyPanel skips these
        // indices.
        ps = new PropertySet
        {
            strType = "Line"
        };
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strName = string.Empty,
            strCenter = "Colour",
            strType = "Label"
        };
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strName = "colObject",
            strEnd = string.Empty,
            strType = "Colour",
            colProperty = labObj.colObject
        };
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strName = "Metallic",
            strEnd = string.Empty,
            strType = "Slider",
            fProperty = labObj.fMetallic,
            dmin = 0,
            dmax = 1
        };
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strName = "Smoothness",
            strEnd = string.Empty,
            strType = "Slider",
            fProperty = labObj.fSmoothness,
            dmin = 0,
            dmax = 1
        };
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strName = "Albedo",
            strEnd = string.Empty,
            strType = "DropdownList",
            strPlaceholder = string.Empty
        };
        // The options are exactly the keys of cd, so any choice maps to a texture case in
        // SetMaterial.
        ps.dropdownLists.Add("Fence_4L");
        ps.dropdownLists.Add("tile21_06");
        ps.dropdownLists.Add("tile34_04");
        ps.dropdownLists.Add("Panel_46_02");
        ps.dropdownLists.Add("Explosion_fbx-image");
        ps.dropdownLists.Add("texture_01 s");
        ps.dropdownLists.Add("tile34_04 s");
        ps.dropdownLists.Add("Panel_46_02 s");
        ps.dropdownLists.Add("Fence_4L s");
        ps.dropdownLists.Add("Explosion_fbx-image s");
        ps.strProperty = labObj.strAlbedo;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strType = "Line"
        };
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strName = string.Empty,
            strCenter = "Size",
            strType = "Label"
        };
        Lab3D.propertySets.Add(ps);

        // Each size, position and rotation value goes through ToString with Lab3D.strNumberRule
        // and back through double.Parse, which rounds it to that format. Example: with a
        // two-decimal format, 12.3456 becomes 12.35.
        ps = new PropertySet
        {
            strName = "dWidth",
            strEnd = "cm",
            strType = "Input",
            strPlaceholder = string.Empty,
            dProperty = double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule)),
            isStrCannotEmpty = true,
            isdMinMax = true,
            dmin = float.MinValue,
            isdminInclude = true,
            dmax = float.MaxValue,
            isdmaxInclude = true
        };
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strName = "dHeight",
            strEnd = "cm",
            strType = "Input",
            strPlaceholder = string.Empty,
            dProperty = double.Parse(labObj.dHeight0.ToString(Lab3D.strNumberRule)),
            isStrCannotEmpty = true,
            isdMinMax = true,
            dmin = float.MinValue,
            isdminInclude = true,
            dmax = float.MaxValue,
            isdmaxInclude = true
        };
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strName = "dLength",
            strEnd = "cm",
            strType = "Input",
            strPlaceholder = string.Empty,
            dProperty = double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule)),
            isStrCannotEmpty = true,
            isdMinMax = true,
            dmin = float.MinValue,
            isdminInclude = true,
            dmax = float.MaxValue,
            isdmaxInclude = true
        };
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strName = string.Empty,
            strCenter = "Position",
            strType = "Label"
        };
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strName = "x",
            strEnd = "cm",
            strType = "Input",
            strPlaceholder = string.Empty,
            dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule)),
            isStrCannotEmpty = true,
            isdMinMax = true,
            dmin = float.MinValue,
            isdminInclude = true,
            dmax = float.MaxValue,
            isdmaxInclude = true
        };
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strName = "y",
            strEnd = "cm",
            strType = "Input",
            strPlaceholder = string.Empty,
            dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule)),
            isStrCannotEmpty = true,
            isdMinMax = true,
            dmin = float.MinValue,
            isdminInclude = true,
            dmax = float.MaxValue,
            isdmaxInclude = true
        };
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strName = "z",
            strEnd = "cm",
            strType = "Input",
            strPlaceholder = string.Empty,
            dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule)),
            isStrCannotEmpty = true,
            isdMinMax = true,
            dmin = float.MinValue,
            isdminInclude = true,
            dmax = float.MaxValue,
            isdmaxInclude = true
        };
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strName = string.Empty,
            strCenter = "Rotation",
            strType = "Label"
        };
        Lab3D.propertySets.Add(ps);

        // Rotation inputs are limited to -360 to 360. The 0 to 360 values captured from
        // eulerAngles always fall inside this range.
        ps = new PropertySet
        {
            strName = "rx",
            strEnd = "degree",
            strType = "Input",
            strPlaceholder = string.Empty,
            dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule)),
            isStrCannotEmpty = true,
            isdMinMax = true,
            dmin = -360,
            isdminInclude = true,
            dmax = 360,
            isdmaxInclude = true
        };
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strName = "ry",
            strEnd = "degree",
            strType = "Input",
            strPlaceholder = string.Empty,
            dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule)),
            isStrCannotEmpty = true,
            isdMinMax = true,
            dmin = -360,
            isdminInclude = true,
            dmax = 360,
            isdmaxInclude = true
        };
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet
        {
            strName = "rz",
            strEnd = "degree",
            strType = "Input",
            strPlaceholder = string.Empty,
            dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule)),
            isStrCannotEmpty = true,
            isdMinMax = true,
            dmin = -360,
            isdminInclude = true,
            dmax = 360,
            isdmaxInclude = true
        };
        Lab3D.propertySets.Add(ps);
    }

    ///<summary>Effect to PropertySet</summary>
    void ApplyPropertyPanel()
    {
        // Reads the panel by fixed index: 1 to 4, 7 to 10, 13 to 15, 17 to 19 and 21 to 23. The
        // bare increments step over the labels and separators.
        int iIndex = 0;

        iIndex++;   //Ignore title PropertySet
        labObj.showName = Lab3D.propertySets[iIndex++].strProperty;
        labObj.dJFC0 = Lab3D.propertySets[iIndex++].dProperty;
        labObj.dDFC0 = Lab3D.propertySets[iIndex++].dProperty;
        labObj.dTXXS0 = Lab3D.propertySets[iIndex++].dProperty;
        iIndex++;
        iIndex++;
        labObj.colObject = Lab3D.propertySets[iIndex++].colProperty;
        labObj.fMetallic = Lab3D.propertySets[iIndex++].fProperty;
        labObj.fSmoothness = Lab3D.propertySets[iIndex++].fProperty;
        labObj.strAlbedo = Lab3D.propertySets[iIndex++].strProperty;
        iIndex++;
        iIndex++;
        labObj.dWidth0 = Lab3D.propertySets[iIndex++].dProperty;
        labObj.dHeight0 = Lab3D.propertySets[iIndex++].dProperty;
        labObj.dLength0 = Lab3D.propertySets[iIndex++].dProperty;
        iIndex++;
        labObj.x0 = Lab3D.propertySets[iIndex++].dProperty;
        labObj.y0 = Lab3D.propertySets[iIndex++].dProperty;
        labObj.z0 = Lab3D.propertySets[iIndex++].dProperty;
        iIndex++;
        labObj.rx0 = Lab3D.propertySets[iIndex++].dProperty;
        labObj.ry0 = Lab3D.propertySets[iIndex++].dProperty;
        labObj.rz0 = Lab3D.propertySets[iIndex++].dProperty;

        // Moves the transform from the new reset values only and leaves the live fields as they
        // are. In state 0 the next Update captures this transform and restores the live fields
        // from it.
        gameObject.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx0, (float)labObj.ry0, (float)labObj.rz0);
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength0 / NewtonCommon.dScale), (float)(labObj.dHeight0 / NewtonCommon.dScale), (float)(labObj.dWidth0 / NewtonCommon.dScale));
        // Applies the new colour, metallic, smoothness and albedo. The collider gets the new
        // surface values later, from SetPhysicalMaterial in Update.
        SetMaterial();
    }

    ///<summary>Set obj material with albedo, normal map, metallic, smoothness and emission</summary>
    public void SetMaterial()
    {
        // A null albedo skips the texture swap but still applies colour, metallic, smoothness,
        // emission and rendering mode. A name not in cd leaves the current textures unchanged.
        string strTexturd;
        Material material;
        int iIndex;

        strTexturd = labObj.strAlbedo;
        if (strTexturd != null)
        {
            // Built once and static. The ten keys match the dropdown options in SetPropertyPanel.
            if (cd == null)
            {
                //cd is dictionary<string, int> , stand for texture's name and code
                cd = new Dictionary<string, int>(10)
                {
                    {"Fence_4L", 0},
                    {"tile21_06", 1},
                    {"tile34_04", 2},
                    {"Panel_46_02", 3},
                    {"Explosion_fbx-image", 4},
                    {"texture_01 s", 5},
                    {"tile34_04 s", 6},
                    {"Panel_46_02 s", 7},
                    {"Fence_4L s", 8},
                    {"Explosion_fbx-image s", 9}
                };
            }

            // The resource loaded is not always the key: "Panel_46_02" loads
            // "Panel_46_02-preview", and "texture_01 s" loads "texture_01".
            if (cd.TryGetValue(strTexturd, out iIndex))
            {
                switch (iIndex)
                {
                    case 0:
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Fence_4L") as Texture);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", null);
                        break;

                    case 1:
                        // The default albedo clears all three texture slots, leaving only the
                        // material colour.
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", null);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", null);
                        break;

                    case 2:
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("tile34_04") as Texture);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", null);
                        break;

                    case 3:
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Panel_46_02-preview") as Texture);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", null);
                        break;

                    case 4:
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Explosion_fbx-image") as Texture);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", null);
                        break;

                    case 5:
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("texture_01") as Texture);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", null);
                        break;

                    case 6:
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("tile34_04 s") as Texture);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", Resources.Load("tile34_04 s normal") as Texture);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", null);
                        break;

                    case 7:
                        // Cases 7 and 8 load the same normal texture into both _BumpMap and
                        // _ParallaxMap. Case 6 sets only the bump map.
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Panel_46_02-preview s") as Texture);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", Resources.Load("Panel_46_02 s normal") as Texture);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", Resources.Load("Panel_46_02 s normal") as Texture);
                        break;

                    case 8:
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Fence_4L s") as Texture);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", Resources.Load("Fence_4L s normal") as Texture);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", Resources.Load("Fence_4L s normal") as Texture);
                        break;

                    case 9:
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", Resources.Load("Explosion_fbx-image s") as Texture);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_BumpMap", null);
                        gmeBody.GetComponent<MeshRenderer>().material.SetTexture("_ParallaxMap", null);
                        break;
                }//switch
            }
        }

        // These properties are set on every call, whether or not a texture was changed above.
        material = gmeBody.GetComponent<MeshRenderer>().material;
        material.color = labObj.colObject;
        // _Glossiness is the Standard shader property that holds smoothness, so fSmoothness is
        // written there.
        material.SetFloat("_Metallic", labObj.fMetallic);
        material.SetFloat("_Glossiness", labObj.fSmoothness);
        material.SetColor("_EmissionColor", labObj.colEmission);

        // Only an alpha of exactly 1 keeps the material Opaque. Any other alpha, such as 0.99,
        // switches it to Transparent, and the early return ensures only one mode is applied.
        if (labObj.colObject.a != 1f)
        {
            Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Transparent);
            return;
        }

        Lab3D.SetMaterialRenderingMode(gmeBody.GetComponent<MeshRenderer>().material, Lab3D.RenderingMode.Opaque);
    }
}/*public class _Wall_S : _CubeArea_S*/
