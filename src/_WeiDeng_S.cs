/*
 * Sets up one lab scene object and keeps a LabObjectOptics record in sync with its Unity
 * transform. Awake finds two child objects, fills the record (unique display name, movement
 * limits, initial transform, a two-item menu) and appends it to Lab3D.labObjs. Start writes the
 * stored initial transform back to the object and adds six position and rotation entries to
 * LabProgram.BLs. Each Update copies the live transform into the x0..rz0 fields, switches
 * translation limits when the camera projection changes, and calls Lab3D.FixPosition and
 * FixVelocity. SetPropertyPanel and ApplyPropertyPanel share one fixed index layout of
 * Lab3D.propertySets, and boolDates[0] chooses which child is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class _WeiDeng_S : MonoBehaviour {

    /// <summary>
    /// Shown when boolDates[0] is false, hidden when it is true.
    /// </summary>
    private GameObject WeiDeng;
    /// <summary>
    /// The counterpart of WeiDeng: shown only when boolDates[0] is true.
    /// </summary>
    private GameObject JuBu;
    /// <summary>
    /// Is2D and Is3D record which set of translation limits is applied. Awake sets exactly one of
    /// them, and Update swaps them when the projection changes.
    /// </summary>
    private bool Is2D = false;
    private bool Is3D = false;

    /// <summary>
    /// The record shared by every method here, which Lab3D reads through labObjs.
    /// </summary>
    private LabObjectOptics labObj;
    void Awake()
    {
        WeiDeng = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Object_WeiDeng_S");
        JuBu = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Object_FangDaJingTouMingDeLiuKouLuo_ArcLight");
        // Hidden at once; PreparObjDatasForRun later sets both children's visibility from
        // boolDates[0].
        JuBu.SetActive(false);

        labObj = new LabObjectOptics();

        labObj.gmeObj = gameObject;

        // Post-increment: if ObjNameNO is 5, the object is named ..._5 and the counter becomes 6.
        gameObject.name = "Object_WeiDeng_S_" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        int iNameNO = 0;
        // Uses the already incremented counter, so with the example above the display name ends in
        // 6. On any clash the suffix goes up and i = -1 restarts the scan at 0. If 6 and 7 are
        // taken, the name ends in 8 and matches no listed entry.
        labObj.showName = "灯光灯(弧光灯)" + (Lab3D.ObjNameNO + iNameNO);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNameNO++;
                labObj.showName = "灯光灯(弧光灯)" + (Lab3D.ObjNameNO + iNameNO);
                i = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = "_WeiDeng_S";
        labObj.type = "灯光灯(弧光灯)";
        labObj.iSelectOrder = 0;

        // Snapshot of the placed transform, taken before any limits or resets apply.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        //限制项-----------------------------------------------------
        //正交相机下
        if (Camera.main.orthographic==true)
        {
            labObj.limitPXType = 0;//平移动时，x被限制不让动
            labObj.limitPYType = 0;//平移动时，y被限制不让动
            labObj.limitPZType = 0;//平移动时，z被限制不让动
            labObj.limitEXType = 0;//旋转时，x方向角度被限制角度变化
            labObj.limitEYType = 0;//旋转时，y方向角度被限制角度变化
            labObj.limitEZType = 0;//旋转时，z方向角度被限制角度变化
            Is3D = true;
        }
        else {
            labObj.limitPXType = 2;//平移动时，x方向可以移动
            labObj.limitPYType = 2;//平移动时，y方向可以移动
            labObj.limitPZType = 2;//平移动时，z方向可以移动
            labObj.limitEXType = 0;//旋转时，x方向角度被限制欧拉角变化
            labObj.limitEYType = 0;//旋转时，y方向角度被限制欧拉角变化
            labObj.limitEZType = 0;//旋转时，z方向角度被限制欧拉角变化
            Is2D = true;
        }
        // Movement box inset from the desktop bounds: x by 1 on each side, y from min+2.09 up to
        // max-1, z by 1.25 on each side.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2 + 0.09f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        //限制项---------------------------------------------------

        labObj.boolDates.Add(false);

        // Scale axes map x to dLength, y to dWidth and z to dHeight. PreparObjDatasForRun rebuilds
        // localScale in the same order.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        labObj.dLength0= gameObject.transform.localScale.x;
        labObj.dWidth0= gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;

        //单个物体层级菜单--------------------------------------------
        labObj.isMenuEnable = true;
        // Both arrays are sized to iCount (2), and each entry is filled by index.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "开关灯";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "灯光属性查看器";
        labObj.labMenu.iMenuState[1] = 2;
        //--------------------------------------------单个物体层菜单

        labObj.settingDialogName = "_WeiDengSetting";

        // Added last, so labObj was not yet in the list during the name scan above.
        Lab3D.labObjs.Add(labObj);
    }


    void Start()
    {
        // Runs first, so labObj.x..rz hold the initial values that are read below as strInitValue.
        PreparObjDatasForRun();

        //写入单个脚本属性note描述*************************************************
        LabProgram.BL a = new LabProgram.BL();
        // Each entry's key is the display name plus a fixed suffix. It is built once here, so a
        // later rename in the property panel does not change these keys.
        a.name = labObj.showName + "rJq5q2VPi5tNiqQ8Px3q";
        a.strType = string.Empty;
        a.strNote = "物体位于全局之下时输入物体x坐标，控制物体位于x方向的具体位置";
        // Formatted with the default ToString of the current culture, with no format rule.
        a.strInitValue = labObj.x.ToString();
        a.strValue = a.strInitValue;
        LabProgram.BLs.Add(a);


        a = new LabProgram.BL();
        a.name = labObj.showName + "LuvP1stucCVdEfop675C";
        a.strType = string.Empty;
        a.strNote = "物体位于全局之下时输入物体y坐标，控制物体位于y方向的具体位置";
        a.strInitValue = labObj.y.ToString();
        a.strValue = a.strInitValue;
        LabProgram.BLs.Add(a);


        a = new LabProgram.BL();
        a.name = labObj.showName + "xiCxK3lOfrhGNia9btg0";
        a.strType = string.Empty;
        a.strNote = "物体位于全局之下时输入物体z坐标，控制物体位于z方向的具体位置";
        a.strInitValue = labObj.z.ToString();
        a.strValue = a.strInitValue;
        LabProgram.BLs.Add(a);


        a = new LabProgram.BL();
        a.name = labObj.showName + "xcJl2Cbpvb4GTqk5WT7v";
        a.strType = string.Empty;
        a.strNote = "物体位于全局之下时输入物体x角度，控制物体自身绕x轴旋转角度";
        a.strInitValue = labObj.rx.ToString();
        a.strValue = a.strInitValue;
        LabProgram.BLs.Add(a);


        a = new LabProgram.BL();
        a.name = labObj.showName + "2DAyWEHCM3ijxptxB3Fp";
        a.strType = string.Empty;
        a.strNote = "物体位于全局之下时输入物体y角度，控制物体自身绕y轴旋转角度";
        a.strInitValue = labObj.ry.ToString();
        a.strValue = a.strInitValue;
        LabProgram.BLs.Add(a);


        a = new LabProgram.BL();
        a.name = labObj.showName + "6nfkAh2Tk2qO9GTilV8w";
        a.strType = string.Empty;
        a.strNote = "物体位于全局之下时输入物体z角度，控制物体自身绕z轴旋转角度";
        a.strInitValue = labObj.rz.ToString();
        a.strValue = a.strInitValue;
        LabProgram.BLs.Add(a);
        //**************************************写入单个脚本属性note描述
    }
	
    /// <summary>
    /// Handles projection switching and per-frame position fixing.
    /// </summary>
    void Update () {
        // Runs first each frame, so any move made during run or pause becomes the new initial
        // value that PreparObjDatasForRun restores.
        DealObjDatasInUpdate_RuningAndPause();

        //2D-3D转换----------------------------------------------------
        if (Camera.main.orthographic == false && Is3D == true)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        //3D-2D转换***********************************************
        else if (Camera.main.orthographic == true && Is2D == true)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        //推动更新位置和旋转角度--------------------------------
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        //-------------------------------更新位置和旋转角度推动
    }

    /// <summary>
    /// Copies the stored *0 values into the current fields and writes them to the transform,
    /// casting double to float. Then it shows WeiDeng or JuBu by boolDates[0]: true shows JuBu and
    /// hides WeiDeng.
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

        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        WeiDeng.SetActive(!labObj.boolDates[0]);
        JuBu.SetActive(labObj.boolDates[0]);
    }
    /// <summary>
    /// Overwrites the stored initial position and rotation with the live transform. Scale is not
    /// copied back.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Clears and rebuilds the panel rows in a fixed order: 0 header, 1 name input, 2 checkbox, 3-7
    /// buttons, 8 header, 9-11 position, 12 header, 13-15 rotation. ApplyPropertyPanel reads rows
    /// by these indices, so inserting or reordering a row here must be matched there.
    /// </summary>
    void SetPropertyPanel()
    {
        PropertySet a;

        Lab3D.propertySets.Clear();

        a = new PropertySet();
        a.strName = string.Empty;
        a.strCenter = "灯光物体信息栏";
        a.strType = "textdd";
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = Lab3D.strShowObjName;
        a.strEnd = string.Empty;
        a.strType = "input";
        a.strPlaceholder = string.Empty;
        a.strProperty = labObj.showName;
        // The name field may not be left empty.
        a.isStrCannotEmpty = true;
        a.isNameOrder = true;
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = "是否是聚焦状态";
        a.strEnd = string.Empty;
        a.strType = "checkbox";
        // Shows the current state of boolDates[0] so the checkbox matches the visible child.
        a.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strType = "button";
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strType = "button";
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strType = "button";
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strType = "button";
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strType = "button";
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = string.Empty;
        a.strCenter = "位置";
        a.strType = "textdd";
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = "x方向高度";
        // Inclusive range -1 to 1, checked by the panel because isdMinMax is set.
        a.dmin = -1;
        a.dmax = 1;
        // Formats with Lab3D.strNumberRule and then parses, so the shown value is rounded to that
        // rule's precision. Parse uses the current culture.
        a.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        a.strEnd = "米";
        a.strType = "number";
        a.strPlaceholder = string.Empty;
        a.isdMinMax = true;
        a.isdminInclude = true;
        a.isdmaxInclude = true;
        a.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = "y方向高度";
        // y is limited to 0..1, unlike x.
        a.dmin = 0;
        a.dmax = 1;
        a.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        a.strEnd = "米";
        a.strType = "number";
        a.strPlaceholder = string.Empty;
        a.isdMinMax = true;
        a.isdminInclude = true;
        a.isdmaxInclude = true;
        a.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = "z方向高度";
        // z is limited to -0.75..0.75.
        a.dmin = -0.75;
        a.dmax = 0.75;
        a.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        a.strEnd = "米";
        a.strType = "number";
        a.strPlaceholder = string.Empty;
        a.isdMinMax = true;
        a.isdminInclude = true;
        a.isdmaxInclude = true;
        a.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = string.Empty;
        a.strCenter = "旋转角度";
        a.strType = "textdd";
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = "x方向旋转角度";
        // Each rotation axis accepts -360 to 360 degrees, inclusive.
        a.dmin = -360;
        a.dmax = 360;
        a.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        a.strEnd = "度";
        a.strType = "number";
        a.strPlaceholder = string.Empty;
        a.isdMinMax = true;
        a.isdminInclude = true;
        a.isdmaxInclude = true;
        a.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = "y方向旋转角度";
        a.dmin = -360;
        a.dmax = 360;
        a.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        a.strEnd = "度";
        a.strType = "number";
        a.strPlaceholder = string.Empty;
        a.isdMinMax = true;
        a.isdminInclude = true;
        a.isdmaxInclude = true;
        a.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(a);

        a = new PropertySet();
        a.strName = "z方向旋转角度";
        a.dmin = -360;
        a.dmax = 360;
        a.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        a.strEnd = "度";
        a.strType = "number";
        a.strPlaceholder = string.Empty;
        a.isdMinMax = true;
        a.isdminInclude = true;
        a.isdmaxInclude = true;
        a.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(a);

        // Panel size and content height. The init and BL buttons are turned off for this panel.
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;
        Lab3D.PropertyContentHeight = 200;
    }
    private void ApplyPropertyPanel()
    {
        // Walks the layout built by SetPropertyPanel: skip 0, read name at 1 and checkbox at 2,
        // skip 3-8, read position at 9-11, skip 12, read rotation at 13-15.
        int k = 0;
        k++;
        labObj.showName = Lab3D.propertySets[k++].strProperty;

        labObj.boolDates[0] = Lab3D.propertySets[k++].bProperty;

        // Six increments move k from 3 to 9, past the five buttons and the position header.
        k++;
        k++;
        k++;
        k++;
        k++;
        k++;

        // The edited values go into the *0 fields, which PreparObjDatasForRun then applies to the
        // transform.
        labObj.x0 = Lab3D.propertySets[k++].dProperty;
        labObj.y0 = Lab3D.propertySets[k++].dProperty;
        labObj.z0 = Lab3D.propertySets[k++].dProperty;

        k++;

        labObj.rx0 = Lab3D.propertySets[k++].dProperty;
        labObj.ry0 = Lab3D.propertySets[k++].dProperty;
        labObj.rz0 = Lab3D.propertySets[k++].dProperty;

        // Reapplies at once, so the object moves and the WeiDeng/JuBu visibility follows the
        // checkbox.
        PreparObjDatasForRun();
    }
}
