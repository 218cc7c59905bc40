/*
 * Draws a 512×512 stripe texture on a flat object. For each pixel it sums NewtonCommon.dK times
 * each source value divided by the distance, over the NewtonCommon.labObjNewtons entries of type
 * 1100 and of types 100 to 130, and turns that sum, taken modulo this object's frequency, into
 * colour intensity. Awake registers the object in Lab3D.labObjs, Start publishes eleven named
 * state variables in LabProgram.BLs and makes a first coarse draw, and Update keeps labObj's
 * values and the transform in step according to Lab3D.iPlayStation. A change of position, scale,
 * angle or colour raises NewtonCommon.isNeedRefreshDSM, which LateUpdate turns into one coarse
 * pass followed by seven passes that fill in the remaining pixels. WriteBLToObj applies values
 * written to the state variables, and SetPropertyPanel and ApplyPropertyPanel fill
 * Lab3D.propertySets and read it back in one fixed order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class _DengShiMian_S : _CubeArea2D_S
{
    //==========================================
    public GameObject gmeQuad;
    public GameObject gmeQuadBack;
    //
    Texture2D texture2D;
    //
    public LabObjectNewton labObj;
    /// <summary>
    /// Snapshot from the last change check in Update, and any difference triggers a redraw.
    /// WriteBLToObj and ApplyPropertyPanel zero vctOldLocalScale to force one.
    /// </summary>
    Vector3 vctOldPosition, vctOldEulerAngles, vctOldLocalScale;   //
    Color vctOldColor;                                     //
    /// <summary>
    /// Number of the next refresh pass, 0 to 7. In LateUpdate, 0 means no pass is pending until the
    /// next change.
    /// </summary>
    int iStep = 0;                                         //
    //
    private static Dictionary<string, int> dicRefreshBL;   //状态量读出用
    /// <summary>
    /// Built lazily like dicRefreshBL, but with different case numbers, so the two tables are not
    /// interchangeable.
    /// </summary>
    private static Dictionary<string, int> dicWriteBL;     //状态量写入用
    //==========================================
    //菜单、状态量和属性面板的文字
    const string String_Awake_MenuItem1 = "Setting";
    const string String_Start_MaterialPropertyName = "_MainTex";
    /// <summary>
    /// Every BLname suffix starts with "_". Start appends it to showName to form the state-variable
    /// name, RefreshBL splits names at the first underscore, and WriteBLToObj prepends "_" before
    /// the lookup, so a suffix without the leading underscore would never match.
    /// </summary>
    const string String_Start_BLname_frequency = "_frequency", String_Start_BLnote_frequency = "Frequency (Hz)";
    const string String_Start_BLname_displacement_X = "_X", String_Start_BLnote_displacement_X = "Displacement X (m)";
    const string String_Start_BLname_displacement_Y = "_Y", String_Start_BLnote_displacement_Y = "Displacement Y (m)";
    const string String_Start_BLname_displacement_Z = "_Z", String_Start_BLnote_displacement_Z = "Displacement Z (m)";
    const string String_Start_BLname_rotation_X = "_RX", String_Start_BLnote_rotation_X = "Rotation X (°)";
    const string String_Start_BLname_rotation_Y = "_RY", String_Start_BLnote_rotation_Y = "Rotation Y (°)";
    const string String_Start_BLname_rotation_Z = "_RZ", String_Start_BLnote_rotation_Z = "Rotation Z (°)";
    const string String_Start_BLname_size_X = "_length", String_Start_BLnote_size_X = "Length (m)";
    const string String_Start_BLname_size_Y = "_width", String_Start_BLnote_size_Y = "Width (m)";
    const string String_Start_BLname_enable = "_enable", String_Start_BLnote_enable = "Enable";
    const string String_Start_BLname_visible = "_visible", String_Start_BLnote_visible = "Visible";
    /// <summary>
    /// Type strings for property panel entries: titles carry no value, and the other two come from
    /// Lab3D's defaults for number and colour fields.
    /// </summary>
    const string String_SPP_TypeTitle = "title", String_SPP_TypeDouble = Lab3D.strPropertyDefaultType_Double, String_SPP_TypeColor = Lab3D.strPropertyDefaultType_Color;
    const string String_SPP_TitleName = "Display", String_SPP_ShowName = "panelName";
    const string String_SPP_Frequency = "Frequency", String_SPP_UnitFrequency = "Hz";
    const string String_SPP_TitleColor = "Color", String_SPP_Color = "Color";
    const string String_SPP_TitleSize = "Size", String_SPP_LengthX = "Length", String_SPP_WidthY = "Width", String_SPP_UnitLength = "m";
    const string String_SPP_TitleDisplacement = "Position", String_SPP_DisplacementX = "X", String_SPP_DisplacementY = "Y", String_SPP_DisplacementZ = "Z", String_SPP_UnitDisplacement = "m";
    const string String_SPP_TitleRotation = "Rotation", String_SPP_RotationX = "RX", String_SPP_RotationY = "RY", String_SPP_RotationZ = "RZ", String_SPP_UnitAngle = "°";

    public override void Awake()
    {
        base.Awake();                                      //
        labObj = new LabObjectNewton();
        labObj.gmeObj = gameObject;                        //对方即自己
        // ObjNameNO is post-incremented, so the GameObject name uses the counter before the
        // increment, and showName below, built from ObjNameNO - 1, starts from that same number.
        gameObject.name = "_DengShiMian_S" + Lab3D.ObjNameNO++;   //
        labObj.name = gameObject.name;                     //
        //
        int iST = 0;
        labObj.showName = "等时面" + (Lab3D.ObjNameNO - 1 + iST);
        // Keeps showName unique among Lab3D.labObjs. On a clash iST grows by one and i = -1
        // restarts the scan, so every object is checked again against the new name. Example: if
        // the counter gives 4 and another object already has the prefix followed by 4, the name
        // becomes the prefix followed by 5 and the whole list is rescanned.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj) continue;
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                iST++;
                labObj.showName = "等时面" + (Lab3D.ObjNameNO - 1 + iST);
                i = -1;
            }
        }
        //
        labObj.parentName = "";                            //
        labObj.prefabName = "_DengShiMian_S";              //
        labObj.type = "_DengShiMian_S";                    //因为名字会改
        labObj.iNewtonType = 1190;                         //
        labObj.iSelectOrder = 1;
        //
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;       //
        labObj.scale0 = transform.localScale;
        //
        labObj.isCastShadows = true;                       //是否允许投射影子
        labObj.isRigidbody = false;                        //
        labObj.isSeparateXZ = false;                       //
        labObj.limitPXType = 0;                            //
        labObj.limitPYType = 0;                            //
        labObj.limitPZType = 0;                            //
        labObj.limitEXType = 0;                            //
        labObj.limitEYType = 0;                            //水平方向不受约束
        labObj.limitEZType = 0;                            //
        labObj.limitVXType = 0;                            //
        labObj.limitVYType = 0;                            //y
        labObj.limitVZType = 0;                            //
        //===
        labObj.colObject = new Color(1, 1, 1, 1);          //
        labObj.fMetallic = 0;                              //不反射
        labObj.fSmoothness = 0;                            //
        labObj.strAlbedo = "_ProgressBar_Dashed_Normal";   //
        labObj.strNormalMap = "";                          //
        labObj.strHeightMap = "";                          //
        labObj.fHeightMapLevel = 0;                        //
        labObj.colEmission = new Color(0, 0, 0);           //
        labObj.fEmissionLevel = 0;                         //
        //
        labObj.InitNewtonObject(gameObject);
        //
        labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dWidth0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        //
        labObj.dNewtonDatas0.Add(5);                       //
        labObj.dNewtonDatas.Add(5);                        //
        //
        labObj.isMenuEnable = true;                        //
        labObj.labMenu = new LabMenu();                    //
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);//菜单位置偏移
        // Two entries; both arrays are sized to match iCount.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];            //
        labObj.labMenu.iMenuState = new int[2];            //
        labObj.labMenu.isShowing = false;                  //
        labObj.labMenu.strMenu[0] = "[-]删除";               //
        labObj.labMenu.iMenuState[0] = 2;                  //
        labObj.labMenu.strMenu[1] = String_Awake_MenuItem1; //
        labObj.labMenu.iMenuState[1] = 2;                  //仿真时候可移动位置
        labObj.settingDialogName = "UIMenu3DObjSetting_T360";//
        //
        Lab3D.labObjs.Add(labObj);                         //加入Lab3D.labObjs
    }


    public override void Start()
    {
        base.Start();
        //
        PreparObjDatasForRun();
        //=====建立状态量LabProgram.BLs
        LabProgram.BL bl;
        //
        bl = new LabProgram.BL(); LabProgram.BLs.Add(bl);
        bl.name = labObj.showName + String_Start_BLname_frequency;         //
        bl.strType = ""; bl.strInitValue = labObj.dNewtonDatas[0].ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = String_Start_BLnote_frequency;
        //
        bl = new LabProgram.BL(); LabProgram.BLs.Add(bl);
        bl.name = labObj.showName + String_Start_BLname_displacement_X;         //
        bl.strType = ""; bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = String_Start_BLnote_displacement_X;
        //
        bl = new LabProgram.BL(); LabProgram.BLs.Add(bl);
        bl.name = labObj.showName + String_Start_BLname_displacement_Y;         //
        bl.strType = ""; bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = String_Start_BLnote_displacement_Y;
        //
        bl = new LabProgram.BL(); LabProgram.BLs.Add(bl);
        bl.name = labObj.showName + String_Start_BLname_displacement_Z;         //
        bl.strType = ""; bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = String_Start_BLnote_displacement_Z;
        //
        bl = new LabProgram.BL(); LabProgram.BLs.Add(bl);
        bl.name = labObj.showName + String_Start_BLname_rotation_X;         //
        bl.strType = ""; bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = String_Start_BLnote_rotation_X;
        //
        bl = new LabProgram.BL(); LabProgram.BLs.Add(bl);
        bl.name = labObj.showName + String_Start_BLname_rotation_Y;         //
        bl.strType = ""; bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = String_Start_BLnote_rotation_Y;
        //
        bl = new LabProgram.BL(); LabProgram.BLs.Add(bl);
        bl.name = labObj.showName + String_Start_BLname_rotation_Z;         //
        bl.strType = ""; bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = String_Start_BLnote_rotation_Z;
        //
        //
        bl = new LabProgram.BL(); LabProgram.BLs.Add(bl);
        bl.name = labObj.showName + String_Start_BLname_size_X;         //
        bl.strType = ""; bl.strInitValue = labObj.dLength.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = String_Start_BLnote_size_X;
        //
        bl = new LabProgram.BL(); LabProgram.BLs.Add(bl);
        bl.name = labObj.showName + String_Start_BLname_size_Y;         //
        bl.strType = ""; bl.strInitValue = labObj.dWidth.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = String_Start_BLnote_size_Y;
        //
        bl = new LabProgram.BL(); LabProgram.BLs.Add(bl);
        bl.name = labObj.showName + String_Start_BLname_enable;         //
        bl.strType = ""; bl.strInitValue = labObj.isEnable ? "1" : "0";
        bl.strValue = bl.strInitValue;
        bl.strNote = String_Start_BLnote_enable;
        //
        bl = new LabProgram.BL(); LabProgram.BLs.Add(bl);
        bl.name = labObj.showName + String_Start_BLname_visible;         //
        bl.strType = ""; bl.strInitValue = labObj.isVisible ? "1" : "0";
        bl.strValue = bl.strInitValue;
        bl.strNote = String_Start_BLnote_visible;
        //===
        texture2D = new Texture2D(512, 512);               //
        gmeQuadBack.GetComponent<MeshRenderer>().material.SetTexture(String_Start_MaterialPropertyName, texture2D);
        texture2D.filterMode = FilterMode.Trilinear;       //
        gmeQuad.GetComponent<MeshRenderer>().material.SetTexture(String_Start_MaterialPropertyName, texture2D);
        //
        if (!labObj.isVisible) { gmeBody.GetComponent<MeshRenderer>().enabled = false; }
        else { gmeBody.GetComponent<MeshRenderer>().enabled = true; }
        //===首次粗略显示
        iStep = 0;
        Refresh();
        iStep++;
    }

    
    public override void Update()// Update is called once per frame
    {
        //位置、缩放、角度或颜色改变时需重新计算
        if (vctOldPosition != this.gameObject.transform.position || vctOldLocalScale != gmeQuad.transform.localScale
            || vctOldEulerAngles != gameObject.transform.eulerAngles || vctOldColor != labObj.colObject)
        {
            // The flag is static in NewtonCommon, so a change on any one of these objects makes
            // every instance restart from pass 0 in LateUpdate. This code does not clear it, so
            // while it stays set each frame redoes only the coarse pass.
            NewtonCommon.isNeedRefreshDSM = true;
            vctOldPosition = gameObject.transform.position;
            vctOldLocalScale = gmeQuad.transform.localScale;
            vctOldEulerAngles = gameObject.transform.eulerAngles;
            vctOldColor = labObj.colObject;
        }
        //
        base.Update();
        //硬控具备位置和角度<运行过程中被手动改变的物体>
        if (Lab3D.iPlayStation == 0)
        {
            //截断位置和角度
            DealObjDatasInUpdate_Stop();
            PreparObjDatasForRun();
        }
        else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
        {
            // States 1 and 2 only read the transform into the live values and leave the initial
            // values untouched.
            DealObjDatasInUpdate_RuningAndPause();
        }
        //状态量刷新
        RefreshBL();
        //
        if (!labObj.isVisible)
        {
            gmeBody.GetComponent<MeshRenderer>().enabled = false;   //
        }
        else
        {
            gmeBody.GetComponent<MeshRenderer>().enabled = true;    //
        }
        //
        if (!labObj.isEnable)
        {
            // A disabled object keeps its collider, but as a trigger, so other bodies pass through
            // it.
            gmeBody.GetComponent<BoxCollider>().isTrigger = true;    //可穿过
        }
        else
        {
            gmeBody.GetComponent<BoxCollider>().isTrigger = false;   //不可穿过
        }
    }

    /// <summary>
    /// Converts the current transform into stored initial values. Position and the body's x/y scale
    /// are multiplied by NewtonCommon.dScale, and angles are copied in degrees from eulerAngles,
    /// which Unity reports in the range 0 to 360.
    /// </summary>
    public virtual void DealObjDatasInUpdate_Stop()
    {
        labObj.x0 = transform.position.x * NewtonCommon.dScale;
        labObj.y0 = transform.position.y * NewtonCommon.dScale;
        labObj.z0 = transform.position.z * NewtonCommon.dScale;
        //
        labObj.dLength0 = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dWidth0 = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        //
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    //
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        //运行时外界改变
        labObj.dLength = gmeBody.transform.localScale.x * NewtonCommon.dScale;
        labObj.dWidth = gmeBody.transform.localScale.y * NewtonCommon.dScale;
        //
        labObj.x = transform.position.x * NewtonCommon.dScale;
        labObj.y = transform.position.y * NewtonCommon.dScale;
        labObj.z = transform.position.z * NewtonCommon.dScale;
        //
        labObj.rx = gameObject.transform.eulerAngles.x;
        labObj.ry = gameObject.transform.eulerAngles.y;
        labObj.rz = gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Restores every live value from its initial value, then rebuilds the transform by dividing by
    /// NewtonCommon.dScale, which reverses the two readers above. In the stopped state Update calls
    /// it every frame, so any live value not also stored as an initial value is lost on the next
    /// frame.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        //使用默认值
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        //
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        //
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        //刷新位置和角度
        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        //
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength / NewtonCommon.dScale), (float)(labObj.dWidth / NewtonCommon.dScale), 0.0001f);
        //
        transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
    }

    private void RefreshBL()
    {
        Dictionary<string, int> d;               //
        // 11 is the exact number of entries added below.
        if (dicRefreshBL == null)   //只需进行一次
        {
            d = new Dictionary<string, int>(11);

            d.Add(String_Start_BLname_frequency, 0);
            //
            d.Add(String_Start_BLname_displacement_X, 1);
            d.Add(String_Start_BLname_displacement_Y, 2);
            d.Add(String_Start_BLname_displacement_Z, 3);
            //
            d.Add(String_Start_BLname_rotation_X, 4);
            d.Add(String_Start_BLname_rotation_Y, 5);
            d.Add(String_Start_BLname_rotation_Z, 6);
            //
            d.Add(String_Start_BLname_size_X, 7);
            d.Add(String_Start_BLname_size_Y, 8);
            //
            d.Add(String_Start_BLname_enable, 9);
            //
            d.Add(String_Start_BLname_visible, 10);
            //===
            dicRefreshBL = d;
        }
        // LabProgram.BLs holds the state variables of every object. The inner loop moves i to the
        // next name that contains an underscore, and when none remain the outer loop ends.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            for (; i < LabProgram.BLs.Count; i++)
            {
                if (LabProgram.BLs[i].name.Contains("_"))
                {
                    break;
                }
            }
            if (i >= LabProgram.BLs.Count) break;
            //
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf('_')) != labObj.showName) continue;
            //
            int iIndex = LabProgram.BLs[i].name.IndexOf('_');
            // The suffix keeps its leading underscore so that it matches the dictionary keys.
            // Length - iIndex takes the rest of the name.
            var strSubBL = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf('_'), LabProgram.BLs[i].name.Length - iIndex);
            //
            LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;
            //
            int iKey;
            if (!dicRefreshBL.TryGetValue(strSubBL, out iKey))
            {
                continue;
            }
            //
            switch (iKey)
            {
                case 0:
                    //频率
                    LabProgram.BLs[i].strValue = labObj.dNewtonDatas[0].ToString();
                    break;
                case 1:
                    //位置.x
                    LabProgram.BLs[i].strValue = labObj.x.ToString();
                    break;
                case 2:
                    //位置.y
                    LabProgram.BLs[i].strValue = labObj.y.ToString();
                    break;
                case 3:
                    //位置.z
                    LabProgram.BLs[i].strValue = labObj.z.ToString();
                    break;
                case 4:
                    //角度.x
                    LabProgram.BLs[i].strValue = labObj.rx.ToString();
                    break;
                case 5:
                    //角度.y
                    LabProgram.BLs[i].strValue = labObj.ry.ToString();
                    break;
                case 6:
                    //角度.z
                    LabProgram.BLs[i].strValue = labObj.rz.ToString();
                    break;
                case 7:
                    //长度.X
                    LabProgram.BLs[i].strValue = labObj.dLength.ToString();
                    break;
                case 8:
                    //宽度.Y
                    LabProgram.BLs[i].strValue = labObj.dWidth.ToString();
                    break;
                case 9:
                    //可用
                    if (labObj.isEnable) { LabProgram.BLs[i].strValue = "1"; }
                    else { LabProgram.BLs[i].strValue = "0"; }
                    break;
                case 10:
                    //可见
                    if (labObj.isVisible) { LabProgram.BLs[i].strValue = "1"; }
                    else { LabProgram.BLs[i].strValue = "0"; }
                    break;
            }
        }
    }
    /// <summary>
    /// Applies the text in LabProgram.strValue_tmp to the field named by strSubBL, which is passed
    /// without its leading underscore, for example "length".
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        Dictionary<string, int> d;               //
        strSubBL = "_" + strSubBL;
        // Zeroing the cached scale makes the next Update detect a change and raise
        // NewtonCommon.isNeedRefreshDSM, so a full eight-pass redraw follows. This happens even
        // when the name turns out to be unknown.
        vctOldLocalScale = Vector3.zero;         //促使重新计算
        //
        if (dicWriteBL == null)
        {
            d = new Dictionary<string, int>(11);
            d.Add(String_Start_BLname_enable, 0);
            d.Add(String_Start_BLname_visible, 1);
            //
            d.Add(String_Start_BLname_frequency, 2);
            //
            d.Add(String_Start_BLname_displacement_X, 3);
            d.Add(String_Start_BLname_displacement_Y, 4);
            d.Add(String_Start_BLname_displacement_Z, 5);
            //
            d.Add(String_Start_BLname_rotation_X, 6);
            d.Add(String_Start_BLname_rotation_Y, 7);
            d.Add(String_Start_BLname_rotation_Z, 8);
            //
            d.Add(String_Start_BLname_size_X, 9);
            d.Add(String_Start_BLname_size_Y, 10);
            //===
            dicWriteBL = d;
        }
        //
        int iKey;
        // An unknown suffix returns with no field changed.
        if (!dicWriteBL.TryGetValue(strSubBL, out iKey))
        {
            return;
        }
        //
        switch (iKey)
        {
            case 0:
                //可用
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f) { labObj.isEnable = true; } else { labObj.isEnable = false; }
                break;
            case 1:
                //可见
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f) { labObj.isVisible = true; } else { labObj.isVisible = false; }
                break;
            case 2:
                //频率
                labObj.dNewtonDatas[0] = float.Parse(LabProgram.strValue_tmp);
                // Outside the stopped state the live value changes and Refresh redraws at once the
                // pass numbered by the current iStep. While stopped, the value must also become
                // the initial value, because every stopped Update copies initial values over live
                // ones. Cases 3 to 10 follow the same pattern.
                if (Lab3D.iPlayStation != 0) { Refresh(); }
                else
                {
                    labObj.dNewtonDatas0[0] = labObj.dNewtonDatas[0];
                    PreparObjDatasForRun();
                }
                break;
            case 3:
                //位置.x
                labObj.x = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation != 0) { Refresh(); }
                else
                {
                    labObj.x0 = labObj.x;
                    PreparObjDatasForRun();
                }
                break;
            case 4:
                //位置.y
                labObj.y = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation != 0) { Refresh(); }
                else
                {
                    labObj.y0 = labObj.y;
                    PreparObjDatasForRun();
                }
                break;
            case 5:
                //位置.z
                labObj.z = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation != 0) { Refresh(); }
                else
                {
                    labObj.z0 = labObj.z;
                    PreparObjDatasForRun();
                }
                break;
            case 6:
                //角度.x
                labObj.rx = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation != 0) { Refresh(); }
                else
                {
                    labObj.rx0 = labObj.rx;
                    PreparObjDatasForRun();
                }
                break;
            case 7:
                //角度.y
                labObj.ry = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation != 0) { Refresh(); }
                else
                {
                    labObj.ry0 = labObj.ry;
                    PreparObjDatasForRun();
                }
                break;
            case 8:
                //角度.z
                labObj.rz = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation != 0) { Refresh(); }
                else
                {
                    labObj.rz0 = labObj.rz;
                    PreparObjDatasForRun();
                }
                break;
            case 9:
                //长度.X
                labObj.dLength = float.Parse(LabProgram.strValue_tmp);
                // Negative lengths are clamped, so "-1" stores 0; case 10 does the same for width.
                if (labObj.dLength < 0) { labObj.dLength = 0; }
                if (Lab3D.iPlayStation != 0) { Refresh(); }
                else
                {
                    labObj.dLength0 = labObj.dLength;
                    PreparObjDatasForRun();
                }
                break;
            case 10:
                //宽度.Y
                labObj.dWidth = float.Parse(LabProgram.strValue_tmp);
                if (labObj.dWidth < 0) { labObj.dWidth = 0; }
                if (Lab3D.iPlayStation != 0) { Refresh(); }
                else
                {
                    labObj.dWidth0 = labObj.dWidth;
                    PreparObjDatasForRun();
                }
                break;
        }
    }

    /// <summary>
    /// Spreads a redraw over frames. When the flag is set, pass 0 computes two pixels per 4×4 block
    /// and fills the whole block, then iStep becomes 1. Each later frame runs the next pass; after
    /// pass 7, iStep reaches 8 and drops back to 0, so the full image is complete eight frames
    /// after the last change.
    /// </summary>
    public void LateUpdate()
    {
        //需要重新计算时先粗略显示，之后分批补全
        if (NewtonCommon.isNeedRefreshDSM)
        {
            iStep = 0;
            Refresh();
            iStep++;
        }
        else if (iStep != 0)
        {
            Refresh();
            iStep++;
            if (iStep == 8)
            {
                iStep = 0;
            }
        }
    }

    private void Refresh()
    {
        // The 512 pixels span one local unit, so a pixel maps to (px - 256) / 512, centred on
        // gmeQuad's local origin. Pixel 0 gives -0.5, 256 gives 0, and 511 gives about 0.498.
        float d_pixelSpacing = 1f / 512;                    //像素对应的局部坐标间距
        int x, y, x2, y2;                                   //
        Vector3 normalizedLocalPR, normalizedWorldPR;       //
        double nSumBeats = 0;                               //
        Color colPixel;                                     //
        //每4x4像素为一块，每步计算块内两个像素
        for (int j = 0; j < 128; j++)
        {
            for (int i = 0; i < 128; i++)
            {
                // With an iStep outside 0 to 7, all four coordinates stay 0.
                x = 0; y = 0; x2 = 0; y2 = 0;
                switch (iStep)
                {
                    case 0: x = i * 4; y = j * 4; x2 = i * 4 + 2; y2 = j * 4 + 2; break;
                    case 1: x = i * 4; y = j * 4 + 2; x2 = i * 4 + 2; y2 = j * 4; break;
                    case 2: x = i * 4 + 1; y = j * 4 + 1; x2 = i * 4 + 3; y2 = j * 4 + 3; break;
                    case 3: x = i * 4 + 1; y = j * 4 + 3; x2 = i * 4 + 3; y2 = j * 4 + 1; break;
                    case 4: x = i * 4; y = j * 4 + 1; x2 = i * 4 + 2; y2 = j * 4 + 3; break;
                    case 5: x = i * 4; y = j * 4 + 3; x2 = i * 4 + 2; y2 = j * 4 + 1; break;
                    case 6: x = i * 4 + 1; y = j * 4 + 2; x2 = i * 4 + 3; y2 = j * 4; break;
                    case 7: x = i * 4 + 1; y = j * 4; x2 = i * 4 + 3; y2 = j * 4 + 2; break;
                }
                //
                for (int k = 0; k < 2; k++)
                {
                    int px = (k == 0) ? x : x2;
                    int py = (k == 0) ? y : y2;
                    normalizedLocalPR = new Vector3((px - 256f) * d_pixelSpacing, (py - 256f) * d_pixelSpacing, 0f);
                    // Because the point goes through gmeQuad's transform, the pattern follows the
                    // quad's position, rotation and scale. Distances below are measured between
                    // world positions in scene units.
                    normalizedWorldPR = gmeQuad.transform.TransformPoint(normalizedLocalPR);
                    nSumBeats = 0;
                    //
                    foreach (var labObjNewton in NewtonCommon.labObjNewtons)
                    {
                        if (labObjNewton.iNewtonType == 1100)
                        {
                            if (labObjNewton.dNewtonDatas[0] == 0) continue;
                            nSumBeats += NewtonCommon.dK * labObjNewton.dNewtonDatas[0] / Vector3.Distance(normalizedWorldPR, labObjNewton.gmeObj.transform.position);
                        }
                        else if (labObjNewton.iNewtonType >= 100 && labObjNewton.iNewtonType <= 130)
                        {
                            if (labObjNewton.dE == 0) continue;
                            nSumBeats += NewtonCommon.dK * labObjNewton.dE / Vector3.Distance(normalizedWorldPR, labObjNewton.gmeObj.transform.position);
                        }
                    }
                    //
                    nSumBeats = Math.Abs(nSumBeats % labObj.dNewtonDatas[0] / labObj.dNewtonDatas[0]);
                    //条纹显示
                    colPixel = new Color((float)nSumBeats * labObj.colObject.r, (float)nSumBeats * labObj.colObject.g, (float)nSumBeats * labObj.colObject.b, (float)nSumBeats);
                    texture2D.SetPixel(px, py, colPixel);
                    //首次粗略显示，填满半块
                    if (iStep == 0)
                    {
                        for (int dy = k * 2; dy < k * 2 + 2; dy++)
                        {
                            for (int dx = 0; dx < 4; dx++)
                            {
                                texture2D.SetPixel(i * 4 + dx, j * 4 + dy, colPixel);
                            }
                        }
                    }
                }
            }
        }
        //
        texture2D.Apply();    //
    }

    /// <summary>
    /// Rebuilds Lab3D.propertySets as 16 entries in a fixed order: title, name, frequency, title,
    /// colour, title, length, width, title, X, Y, Z, title, RX, RY, RZ. ApplyPropertyPanel reads
    /// them back by position, so any entry added or moved here needs the same change there.
    /// </summary>
    private void SetPropertyPanel()
    {
        //属性设定基本信息
        Lab3D.propertySets.Clear();
        PropertySet propertySet;
        //标题
        propertySet = new PropertySet(); Lab3D.propertySets.Add(propertySet);
        propertySet.strName = ""; propertySet.strType = String_SPP_TypeTitle;
        propertySet.strCenter = String_SPP_TitleName;
        //名，值属性
        propertySet = new PropertySet(); Lab3D.propertySets.Add(propertySet);
        propertySet.strName = String_SPP_ShowName;
        propertySet.strType = "_DengShiMian_S";			//因为名字可能会改
        propertySet.strEnd = ""; propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        //名，值属性
        propertySet = new PropertySet(); Lab3D.propertySets.Add(propertySet);
        propertySet.strName = String_SPP_Frequency; propertySet.strType = String_SPP_TypeDouble;
        propertySet.strEnd = String_SPP_UnitFrequency; propertySet.strPlaceholder = "";
        // Formatting with Lab3D.strNumberRule and parsing again means the panel shows the value
        // rounded to that format; double.Parse uses the current culture.
        propertySet.dProperty = double.Parse(labObj.dNewtonDatas0[0].ToString(Lab3D.strNumberRule));
        // The frequency range excludes 0 and includes the maximum, so a frequency of zero is not
        // accepted here.
        propertySet.isStrCannotEmpty = true; propertySet.dmin = 0; propertySet.dmax = float.MaxValue;
        propertySet.isdMinMax = true; propertySet.isdminInclude = false; propertySet.isdmaxInclude = true;
        //标题
        propertySet = new PropertySet(); Lab3D.propertySets.Add(propertySet);
        propertySet.strName = ""; propertySet.strType = String_SPP_TypeTitle;
        propertySet.strCenter = String_SPP_TitleColor;
        //
        propertySet = new PropertySet(); Lab3D.propertySets.Add(propertySet);
        propertySet.strName = String_SPP_Color; propertySet.strType = String_SPP_TypeColor;
        propertySet.strEnd = "";
        propertySet.colProperty = labObj.colObject;
        //标题
        propertySet = new PropertySet(); Lab3D.propertySets.Add(propertySet);
        propertySet.strName = ""; propertySet.strType = String_SPP_TypeTitle;
        propertySet.strCenter = String_SPP_TitleSize;
        //名，值属性
        propertySet = new PropertySet(); Lab3D.propertySets.Add(propertySet);
        propertySet.strName = String_SPP_LengthX; propertySet.strType = String_SPP_TypeDouble;
        propertySet.strEnd = String_SPP_UnitLength; propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule));
        // Length and width may take any float value, with both ends included.
        propertySet.isStrCannotEmpty = true; propertySet.dmin = float.MinValue; propertySet.dmax = float.MaxValue;
        propertySet.isdMinMax = true; propertySet.isdminInclude = true; propertySet.isdmaxInclude = true;
        //名，值属性
        propertySet = new PropertySet(); Lab3D.propertySets.Add(propertySet);
        propertySet.strName = String_SPP_WidthY; propertySet.strType = String_SPP_TypeDouble;
        propertySet.strEnd = String_SPP_UnitLength; propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true; propertySet.dmin = float.MinValue; propertySet.dmax = float.MaxValue; 
        propertySet.isdMinMax = true; propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        //标题
        propertySet = new PropertySet(); Lab3D.propertySets.Add(propertySet);
        propertySet.strName = ""; propertySet.strType = String_SPP_TypeTitle;
        propertySet.strCenter = String_SPP_TitleDisplacement;
        //名，值属性
        propertySet = new PropertySet(); Lab3D.propertySets.Add(propertySet);
        propertySet.strName = String_SPP_DisplacementX; propertySet.strType = String_SPP_TypeDouble;
        propertySet.strEnd = String_SPP_UnitDisplacement; propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true; propertySet.dmin = float.MinValue; propertySet.dmax = float.MaxValue;
        propertySet.isdMinMax = true; propertySet.isdminInclude = true; propertySet.isdmaxInclude = true;
        //名，值属性
        propertySet = new PropertySet(); Lab3D.propertySets.Add(propertySet);
        propertySet.strName = String_SPP_DisplacementY; propertySet.strType = String_SPP_TypeDouble;
        propertySet.strEnd = String_SPP_UnitDisplacement; propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true; propertySet.dmin = float.MinValue; propertySet.dmax = float.MaxValue;
        propertySet.isdMinMax = true; propertySet.isdminInclude = true; propertySet.isdmaxInclude = true;
        //名，值属性
        propertySet = new PropertySet(); Lab3D.propertySets.Add(propertySet);
        propertySet.strName = String_SPP_DisplacementZ; propertySet.strType = String_SPP_TypeDouble;
        propertySet.strEnd = String_SPP_UnitDisplacement; propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true; propertySet.dmin = float.MinValue; propertySet.dmax = float.MaxValue;
        propertySet.isdMinMax = true; propertySet.isdminInclude = true; propertySet.isdmaxInclude = true;
        //标题
        propertySet = new PropertySet(); Lab3D.propertySets.Add(propertySet);
        propertySet.strName = ""; propertySet.strType = String_SPP_TypeTitle;
        propertySet.strCenter = String_SPP_TitleRotation;
        //名，值属性
        propertySet = new PropertySet(); Lab3D.propertySets.Add(propertySet);
        propertySet.strName = String_SPP_RotationX; propertySet.strType = String_SPP_TypeDouble;
        propertySet.strEnd = String_SPP_UnitAngle; propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        // Each rotation is limited to -360 to 360 degrees, both ends included.
        propertySet.isStrCannotEmpty = true; propertySet.dmin = -360; propertySet.dmax = 360;
        propertySet.isdMinMax = true; propertySet.isdminInclude = true; 
        propertySet.isdmaxInclude = true;
        //名，值属性
        propertySet = new PropertySet(); Lab3D.propertySets.Add(propertySet);
        propertySet.strName = String_SPP_RotationY; propertySet.strType = String_SPP_TypeDouble;
        propertySet.strEnd = String_SPP_UnitAngle; propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true; propertySet.dmin = -360; propertySet.dmax = 360;
        propertySet.isdMinMax = true; propertySet.isdminInclude = true; 
        propertySet.isdmaxInclude = true;
        //名，值属性
        propertySet = new PropertySet(); Lab3D.propertySets.Add(propertySet);
        propertySet.strName = String_SPP_RotationZ; propertySet.strType = String_SPP_TypeDouble;
        propertySet.strEnd = String_SPP_UnitAngle; propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true; propertySet.dmin = -360; propertySet.dmax = 360;
        propertySet.isdMinMax = true; propertySet.isdminInclude = true; 
        propertySet.isdmaxInclude = true;
        //
        Lab3D.isPropertySetsFormHasBLButton = true;
        //
        Lab3D.isPropertySetsFormHasVisible = true;
        //
        Lab3D.isPropertySetsFormHasEnable = true;
        //
        Lab3D.isPropertySetsFormHasLockPosition = true;
        //
        Lab3D.PropertyContentHeight = 40 * 5;
        //
        Lab3D.rectPropertyRect = new Rect(0, 0, 430, 256);
    }

    /// <summary>
    /// Reads the entries back by position. Each bare i++ skips a title, so indices 0, 3, 5, 8 and
    /// 12 are never read. Only the initial values, colour, name and transform are written; the live
    /// values follow at the next stopped Update through PreparObjDatasForRun.
    /// </summary>
    private void ApplyPropertyPanel()
    {
        int i = 0;
        i++;                                                           //标题
        labObj.showName = Lab3D.propertySets[i++].strProperty;         //[i++]
        labObj.dNewtonDatas0[0] = Lab3D.propertySets[i++].dProperty;
        //
        i++;                                                           //标题
        labObj.colObject = Lab3D.propertySets[i++].colProperty;
        //
        i++;                                                           //标题
        labObj.dLength0 = Lab3D.propertySets[i++].dProperty;
        labObj.dWidth0 = Lab3D.propertySets[i++].dProperty;
        //
        i++;                                                           //标题
        labObj.x0 = Lab3D.propertySets[i++].dProperty;              //[i++]               
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        //
        i++;                                                           //标题
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;        //[i++]             
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;
        //
        this.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
        //
        this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx0, (float)labObj.ry0, (float)labObj.rz0);
        //
        gmeBody.transform.localScale = new Vector3((float)(labObj.dLength0 / NewtonCommon.dScale), (float)(labObj.dWidth0 / NewtonCommon.dScale), 0f);
        //
        vctOldLocalScale = Vector3.zero;
        //
    }
}
