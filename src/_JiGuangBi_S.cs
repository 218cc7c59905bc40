/*
 * Spawns a red laser beam from a resource, fixes it to the pen's tip, and registers a
 * LabObjectOptics record for the pen in Lab3D's shared object list. Awake builds that record with
 * reset values, motion limits and a two-entry menu. Start calls PreparObjDatasForRun to push the
 * stored values onto the transform and the beam script, then publishes nine position, rotation and
 * size variables to LabProgram.BLs. Each frame, Update copies the live transform back into the
 * x0..rz0 fields and swaps position limit types when the main camera toggles orthographic.
 * SetPropertyPanel fills Lab3D.propertySets in a fixed order, and ApplyPropertyPanel reads them
 * back by index before re-running PreparObjDatasForRun, so the two methods must change together.
 */
using UnityEngine;

/// <summary>
/// 激光笔脚本
/// </summary>
public class _JiGuangBi_S : MonoBehaviour
{
    #region  基础参数
    /// <summary>
    /// 光线对象
    /// </summary>
    GameObject GuangXian;

    /// <summary>
    /// 激光笔嘴
    /// </summary>
    GameObject xin;

    /// <summary>
    /// 是否等待切换到2D相机
    /// </summary>
    bool Is2D = false;

    /// <summary>
    /// 是否等待切换到3D相机
    /// </summary>
    bool Is3D = false;

    /// <summary>
    /// Copy of GuangXianScript.YCXNumber, refreshed every frame; SetPropertyPanel uses it to size
    /// the coherence dropdown.
    /// </summary>
    float YCXNum = 0;


    /// <summary>
    /// Record shared with Lab3D.labObjs; every method here reads or writes it, and the index
    /// positions of its colorDates, floatDates, boolDates and optFloatDates lists are fixed by the
    /// order of the Add calls in Awake.
    /// </summary>
    LabObjectOptics labObj;

    /// <summary>
    /// 光线脚本
    /// </summary>
    _GuangXian_S GuangXianScript;

    #endregion

    #region  对象初始化
    /// <summary>
    /// The tip must be found before the beam is spawned, because the beam is placed at its
    /// position. The record joins Lab3D.labObjs only at the very end, after all its lists are
    /// filled.
    /// </summary>
    void Awake()
    {
        // 获取激光笔嘴
        xin = Lab3D.GetChildGameObjectStartsWith(gameObject, "Xin");

        // 生成光线对象
        GuangXian = Instantiate(Resources.Load("Particle/Laser_Red")) as GameObject;
        // Cached because the beam length read below and every later reset in PreparObjDatasForRun
        // go through this component.
        GuangXianScript = GuangXian.GetComponent<_GuangXian_S>();
        GuangXian.transform.position = xin.transform.position;
        // Sets the beam's world rotation to the rotation that turns the tip's negative local up
        // axis onto the pen's forward direction.
        GuangXian.transform.rotation = Quaternion.FromToRotation(-xin.transform.up, transform.forward);
        // Parenting after the pose is set keeps that pose in world space, and the beam then moves
        // and turns with the pen.
        GuangXian.transform.SetParent(gameObject.transform);

        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        // Post-increment: with the counter at 5, the object is named "LaserPen_5" and the counter
        // becomes 6.
        gameObject.name = "LaserPen_" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        // 对象显示和控制的操作名称
        int iNameOffset = 0;
        // Reads the already incremented counter, so in the example above the display name starts
        // as "LaserPen6", with no underscore.
        labObj.showName = "LaserPen" + (Lab3D.ObjNameNO + iNameOffset);
        int i = 0;
        // Each clash with another record's showName raises the offset and restarts the scan from
        // index 0, so the final name differs from every entry. If LaserPen6 and LaserPen7 are both
        // taken, the loop ends at LaserPen8.
        while (i < Lab3D.labObjs.Count)
        {
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNameOffset++;
                labObj.showName = "LaserPen" + (Lab3D.ObjNameNO + iNameOffset);
                i = 0;
            }
            else i++;
        }
        labObj.parentName = string.Empty;
        labObj.prefabName = "_JiGuangBi_S";
        labObj.type = "Laser_Red";
        labObj.iSelectOrder = 0;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        #region  物理属性
        labObj.isCastShadows = true;//可以投射阴影
        labObj.isRigidbody = false;//不是物理对象
        #endregion

        // 运行时相关的对象参数限制
        // 限制8个区域类型防止对象穿透（1）0类型不限制；
        if (Camera.main.orthographic == true)
        {
            // Per the comment above, type 0 means no limit under the orthographic (2D) camera.
            // Is3D arms Update to add limits once the camera turns perspective.
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            // 等待切换到3D相机
            Is3D = true;
        }
        else
        {
            // Under a perspective camera, type 2 is used on all three axes, and Is2D arms Update
            // to drop the limits when the camera turns orthographic.
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            // 等待切换到2D相机
            Is2D = true;
        }
        // 设置运行时对象的最大和最小值
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2.01f, Lab3D.labScene.desktopMin.z + 1.25f);
        // The allowed box is the desktop bounds inset by 1 on x and 1.25 on z at both ends. On y,
        // the lower bound is raised by 2.01 and the upper bound lowered by 1.
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        #region 脚本属性
        // 对象复位颜色变量
        labObj.colorDates.Add(GuangXian.GetComponent<MeshRenderer>().material.GetColor("_TintColor"));//激光

        // 对象复位量
        labObj.floatDates.Add(0.3f);
        // floatDates layout: [0] is a spot scale factor (0.3), [1] is the beam length taken from
        // the prefab, and [2] (1) is edited by the panel as KWFeng. PreparObjDatasForRun reads
        // only [0] and [1].
        labObj.floatDates.Add(GuangXianScript.Value_);//光线长度
        labObj.floatDates.Add(1);

        // 对象复位布尔量
        labObj.boolDates.Add(true);//反射现象
        labObj.boolDates.Add(true);//折射现象
        // boolDates [0], [1] and [2] are copied to FZXBool, AngBool and JTBool in
        // PreparObjDatasForRun.
        labObj.boolDates.Add(true);//激光
        // 对象优化布尔量
        labObj.optBoolDates.Add(true);//折射与反射
        // optBoolDates [0] feeds ZheShe_FanShe and [1] feeds ShuaiJian. The optFloatDates entry
        // added next starts at -1, which PreparObjDatasForRun turns into YCXSetBool true and the
        // panel shows as "Optimize".
        labObj.optBoolDates.Add(true);//启用衰减
        // 对象优化量
        labObj.optFloatDates.Add(-1);

        // 对象的原始属性
        labObj.x0 = gameObject.transform.position.x;
        // The x0..dHeight0 fields are the reset baseline that PreparObjDatasForRun copies into
        // x..dHeight. Length, width and height are the local scale on x, y and z.
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;

        // 初始化菜单

        // 允许菜单
        labObj.isMenuEnable = true;
        // 载入菜单配置
        labObj.labMenu = new LabMenu();
        // 菜单的大小
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        //菜单内容
        labObj.labMenu.iCount = 2;
        // Both menu entries use state 2, which the comments describe as a popup with its own
        // submenu.
        labObj.labMenu.strMenu = new string[2];
        //设置菜单初始的状态
        labObj.labMenu.iMenuState = new int[2];
        // 默认菜单为不显示状态
        labObj.labMenu.isShowing = false;
        //"调整" 
        labObj.labMenu.strMenu[0] = "adjustment";
        //调整选项始终为菜单的弹出状态，有自己的子菜单
        labObj.labMenu.iMenuState[0] = 2;
        //"相机设置"
        labObj.labMenu.strMenu[1] = "cameraSetting";
        //设置的选项为子菜单的弹出状态
        labObj.labMenu.iMenuState[1] = 2;
        //设置相机按钮按下 弹出的窗口名称
        labObj.settingDialogName = "CameraSettingDiv";

        //把当前自定义的类添加到LabObjs经典实验对象集合中 便于控制
        Lab3D.labObjs.Add(labObj);
        #endregion
    }
    #endregion

    #region 对象动作开始
    /// <summary>
    /// labObj.x..dHeight are first assigned inside PreparObjDatasForRun, so it must run before the
    /// variables below read them.
    /// </summary>
    void Start()
    {
        PreparObjDatasForRun();

        #region 记录经典实验的名称及参数
        LabProgram.BL bl;
        // 坐标
        bl = new LabProgram.BL();
        // Each variable is named showName plus a suffix, for example "LaserPen6_X", and strValue
        // starts equal to strInitValue. ApplyPropertyPanel changes showName but does not touch
        // these entries.
        bl.name = labObj.showName + "_X";
        bl.strType = string.Empty;
        bl.strNote = "PositionX";
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_Y";
        bl.strType = string.Empty;
        bl.strNote = "PositionY";
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_Z";
        bl.strType = string.Empty;
        bl.strNote = "PositionZ";
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_RX";
        bl.strType = string.Empty;
        bl.strNote = "RotationX";
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_RY";
        bl.strType = string.Empty;
        bl.strNote = "RotationY";
        bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_RZ";
        bl.strType = string.Empty;
        bl.strNote = "RotationZ";
        bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        // 边长
        bl = new LabProgram.BL();
        // Length, Width and Height publish the local scale's x, y and z.
        bl.name = labObj.showName + "_length";
        bl.strType = string.Empty;
        bl.strNote = "Length";
        bl.strInitValue = labObj.dLength.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_width";
        bl.strType = string.Empty;
        bl.strNote = "Width";
        bl.strInitValue = labObj.dWidth.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_height";
        bl.strType = string.Empty;
        bl.strNote = "Height";
        bl.strInitValue = labObj.dHeight.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        #endregion
    }
    #endregion

    #region 对象动作
    /// <summary>
    /// Order per frame: save the live transform into the baseline, adjust the limit types for the
    /// current camera, then let Lab3D.FixPosition place the object.
    /// </summary>
    void Update()
    {
        // 运行或暂停时
        DealObjDatasInUpdate_RuningAndPause();

        #region 使用限制
        // 如果当前相机为3d，且是从2d切换过来的
        if (Camera.main.orthographic == false && Is3D == true)
        {
            // 设置激光笔在3d空间的运动限制
            labObj.limitPXType = 2;
            // Switching from orthographic to perspective restores type-2 limits on all axes.
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;

            // After Awake exactly one flag is true, and each branch swaps them. As a result, each
            // branch fires once per camera change rather than every frame.
            Is3D = false;
            Is2D = true;
        }
        // 如果当前相机为2d，且是从3d切换过来的
        else if (Camera.main.orthographic == true && Is2D == true)
        {
            // 去除激光笔的运动限制
            labObj.limitPXType = 0;
            // Switching from perspective to orthographic removes the limits (type 0).
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;

            Is3D = true;
            Is2D = false;
        }

        // 设置含有光学质量的对象运行时的位置
        Lab3D.FixPosition(labObj);
        #endregion
    }
    #endregion

    #region  运行前准备数据
    /// <summary>
    /// 运行前准备数据
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        #region 复位设置设置
        // 位置角度大小
        labObj.x = labObj.x0; labObj.y = labObj.y0; labObj.z = labObj.z0;
        // Restores pose and size from the baseline. The record stores doubles, so each value is
        // cast to float for the transform.
        labObj.rx = labObj.rx0; labObj.ry = labObj.ry0; labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0; labObj.dHeight = labObj.dHeight0; labObj.dWidth = labObj.dWidth0;
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        // 还原激光笔颜色
        GuangXianScript.JGColor = labObj.colorDates[0];
        // Both beam colours come from colorDates[0], the _TintColor captured from the beam
        // material in Awake.
        GuangXianScript.JTColor = labObj.colorDates[0];

        // 光线的衰减
        GuangXianScript.scale = labObj.floatDates[0] * 0.3f;
        // The stored factor is scaled again by 0.3. The default 0.3 gives 0.09, and the panel
        // range 0..1 gives 0..0.3.
        GuangXianScript.Value_ = labObj.floatDates[1];

        // 还原获得的初始反射折射
        GuangXianScript.FZXBool = labObj.boolDates[0];
        // Reflection, refraction and laser switches, followed by the two optimisation switches, in
        // the list order set up in Awake.
        GuangXianScript.AngBool = labObj.boolDates[1];
        GuangXianScript.JTBool = labObj.boolDates[2];
        GuangXianScript.ZheShe_FanShe = labObj.optBoolDates[0];
        // 衰减
        GuangXianScript.ShuaiJian = labObj.optBoolDates[1];

        // 显示内容
        GuangXian.GetComponent<MeshRenderer>().material.SetColor("_TintColor", labObj.colorDates[0]);
        // The tip's material gets the same tint, so the tip and the beam always show one colour.
        xin.GetComponent<MeshRenderer>().material.SetColor("_TintColor", labObj.colorDates[0]);//为激光笔的嘴也更换颜色

        // The raw value is passed on, including -1. The flag below separately marks -1 as the
        // "Optimize" choice.
        GuangXianScript.YCXInt = labObj.optFloatDates[0];

        // 当调节消除相干性的数值为-1   消除相干性为true
        if (labObj.optFloatDates[0] == -1)
        {
            // -1 is the value ApplyPropertyPanel stores when "Optimize" is picked.
            GuangXianScript.YCXSetBool = true;
        }
        else
        {
            GuangXianScript.YCXSetBool = false;
        }
        #endregion
    }
    #endregion

    #region 运行或者暂停时的动作
    /// <summary>
    /// 运行或者暂停时的动作
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        #region  保存过程中的初始值
        // Overwriting the baseline every frame makes a later reset restore where the pen was last
        // moved, not where it spawned. Scale is not copied here, so dLength0..dHeight0 keep their
        // Awake values.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        // Kept current so the dropdown built in SetPropertyPanel matches the beam's present count.
        YCXNum = GuangXianScript.YCXNumber;
        #endregion
    }
    #endregion


    #region 激光笔工具面板设置
    /// <summary>
    /// 激光笔工具面板设置
    /// </summary>
    void SetPropertyPanel()
    {
        #region  面板设计
        // Entries are added in a fixed order: title, name, light, KWFeng, five switches, dropdown,
        // title, X, Y, Z, line, title, RX, RY, RZ (19 in all). ApplyPropertyPanel depends on this
        // order.
        Lab3D.propertySets.Clear();

        // 修改编辑窗口的属性
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 306);
        // Sets the panel size and hides the init and variable buttons for this object.
        Lab3D.PropertyContentHeight = 250;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet ps;
        #region  面板名称
        ps = new PropertySet(); //标题
        ps.strName = string.Empty;
        ps.strCenter = "Display";
        ps.strType = "title";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); //面板名称
        ps.strName = "panelName";
        ps.strEnd = string.Empty;
        ps.strType = "string";
        ps.strPlaceholder = string.Empty;
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);
        #endregion

        #region  复位动作参数
        ps = new PropertySet(); //激光笔光生成之后 2d相机下的光斑的大小
        ps.strName = "light";
        ps.strEnd = "%";
        ps.strType = "float";
        // Edits floatDates[0], bounded to 0..1 and shown with a percent suffix.
        ps.fProperty = labObj.floatDates[0];
        ps.dmin = 0;
        ps.dmax = 1;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "KWFeng";
        ps.strEnd = string.Empty;
        ps.strType = "float";
        // Edits floatDates[2], which only this panel and ApplyPropertyPanel use.
        ps.fProperty = labObj.floatDates[2];
        ps.dmin = 0;
        ps.dmax = 1;
        Lab3D.propertySets.Add(ps);
        #endregion

        #region  优化设定布尔量
        ps = new PropertySet(); //反射现象
        ps.strName = "bhaveh1";
        ps.strEnd = string.Empty;
        ps.strType = "bool";
        ps.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); //折射现象
        ps.strName = "bhaveh2";
        ps.strEnd = string.Empty;
        ps.strType = "bool";
        ps.bProperty = labObj.boolDates[1];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); //激光
        ps.strName = "bhaveh3";
        ps.strEnd = string.Empty;
        ps.strType = "bool";
        ps.bProperty = labObj.boolDates[2];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); //折射与反射
        ps.strName = "bhaveOptimize_Product";
        ps.strEnd = string.Empty;
        ps.strType = "bool";
        ps.bProperty = labObj.optBoolDates[0];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); //衰减
        ps.strName = "bhaveOptimize_Attenuation";
        ps.strEnd = string.Empty;
        ps.strType = "bool";
        ps.bProperty = labObj.optBoolDates[1];
        Lab3D.propertySets.Add(ps);
        #endregion

        #region 消除相干性
        ps = new PropertySet();
        ps.strName = "colhaveYCXColotInit";
        ps.strEnd = string.Empty;
        ps.strType = "dropdown";
        ps.strPlaceholder = string.Empty;
        //添加下拉框
        for (int i = 0; i <= YCXNum + 1; i++)
        {
            string childName = i.ToString();
            if (i == YCXNum + 1) childName = "Optimize";
            ps.dropdownLists.Add(childName);
        }
        // A stored -1 preselects "Optimize"; any other value preselects its number as text.
        if (labObj.optFloatDates[0] != -1) ps.strProperty = labObj.optFloatDates[0].ToString();
        else ps.strProperty = "Optimize";
        Lab3D.propertySets.Add(ps);
        #endregion

        #region  对象运行时的位置
        ps = new PropertySet(); //标题
        ps.strName = string.Empty;
        ps.strCenter = "Position";
        ps.strType = "title";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); //X
        ps.strName = "X";
        ps.strEnd = "m";
        ps.strType = "float";
        ps.strPlaceholder = string.Empty;
        // The value is formatted with Lab3D.strNumberRule and parsed back, so the field shows the
        // rounded value. X is limited to -1..1, Y to 0..1 and Z to -0.75..0.75, all inclusive.
        ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -1;
        ps.isdminInclude = true;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); //Y
        ps.strName = "Y";
        ps.strEnd = "m";
        ps.strType = "float";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); //Z
        ps.strName = "Z";
        ps.strEnd = "m";
        ps.strType = "float";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -0.75;
        ps.isdminInclude = true;
        ps.dmax = 0.75;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        #endregion

        ps = new PropertySet(); //分隔线
        ps.strType = "line";
        Lab3D.propertySets.Add(ps);

        #region  对象运行时的角度
        ps = new PropertySet(); //标题
        ps.strName = string.Empty;
        ps.strCenter = "Rotation";
        ps.strType = "title";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); //RX
        ps.strName = "RX";
        ps.strEnd = "°";
        ps.strType = "float";
        ps.strPlaceholder = string.Empty;
        // Each rotation field accepts -360..360 degrees inclusive.
        ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); //RY
        ps.strName = "RY";
        ps.strEnd = "°";
        ps.strType = "float";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); //RZ
        ps.strName = "RZ";
        ps.strEnd = "°";
        ps.strType = "float";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        #endregion
        #endregion
    }
    #endregion

    #region 激光笔工具面板对应属性修改时的动作
    /// <summary>
    /// 激光笔工具面板对应属性修改时的动作
    /// </summary>
    void ApplyPropertyPanel()
    {
        // Walks Lab3D.propertySets with one cursor in the exact order SetPropertyPanel added them,
        // skipping the title and line entries.
        int iPropertyIdx = 0;

        // 跳过标题
        iPropertyIdx++;

        // 对象的名字
        labObj.showName = Lab3D.propertySets[iPropertyIdx++].strProperty;

        #region 复位动作参数
        labObj.floatDates[0] = Lab3D.propertySets[iPropertyIdx++].fProperty;
        // Reads without a post-increment and steps on the next line, which has the same effect as
        // the lines around it.
        labObj.floatDates[2] = Lab3D.propertySets[iPropertyIdx].fProperty;
        iPropertyIdx++;
        #endregion

        #region 优化设置的布尔量
        labObj.boolDates[0] = Lab3D.propertySets[iPropertyIdx++].bProperty;
        labObj.boolDates[1] = Lab3D.propertySets[iPropertyIdx++].bProperty;
        labObj.boolDates[2] = Lab3D.propertySets[iPropertyIdx++].bProperty;
        labObj.optBoolDates[0] = Lab3D.propertySets[iPropertyIdx++].bProperty;
        labObj.optBoolDates[1] = Lab3D.propertySets[iPropertyIdx++].bProperty;
        #endregion

        #region 消除相干性
        // Trace with the dropdown at index 9: the test leaves the cursor at 10. The else branch
        // goes to 9, parses entry 9, drops to 8, then climbs back to 10. Both paths end on the
        // Position title.
        if (Lab3D.propertySets[iPropertyIdx++].strProperty == "Optimize")
        {
            labObj.optFloatDates[0] = -1;
        }
        else
        {
            iPropertyIdx--;
            // The chosen entry text is a whole number, for example "2", which becomes 2 in
            // optFloatDates[0].
            labObj.optFloatDates[0] = int.Parse(Lab3D.propertySets[iPropertyIdx--].strProperty);
            iPropertyIdx++;
            iPropertyIdx++;
        }
        // 跳过标题
        iPropertyIdx++;
        #endregion

        // 位置
        labObj.x0 = Lab3D.propertySets[iPropertyIdx++].dProperty;
        labObj.y0 = Lab3D.propertySets[iPropertyIdx++].dProperty;
        labObj.z0 = Lab3D.propertySets[iPropertyIdx++].dProperty;

        // 跳过分隔线和标题
        iPropertyIdx++;
        // Skips the separator line at index 14 and the Rotation title at 15, so RX is read from
        // 16.
        iPropertyIdx++;

        // 角度
        labObj.rx0 = Lab3D.propertySets[iPropertyIdx++].dProperty;
        labObj.ry0 = Lab3D.propertySets[iPropertyIdx++].dProperty;
        labObj.rz0 = Lab3D.propertySets[iPropertyIdx++].dProperty;

        // Applying the edited baseline at once moves the pen and refreshes the beam's colour,
        // scale and switches.
        PreparObjDatasForRun();
    }
    #endregion
}
