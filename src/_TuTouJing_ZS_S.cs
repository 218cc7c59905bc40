/*
 * Builds a lens object for the lab scene and keeps it in sync. Awake finds the named child parts,
 * fills a LabObjectOptics record with a unique display name, position limits, four part-visibility
 * flags and a two-entry menu, and registers it in Lab3D.labObjs. Start resets the record to its
 * stored start values and publishes six position and rotation entries to LabProgram.BLs. Each
 * frame the live transform is copied back into those start values, and the position limit types
 * and SiDe's visibility follow the main camera's projection mode. SetPropertyPanel fills
 * Lab3D.propertySets in a fixed order, which ApplyPropertyPanel reads back by index before
 * reapplying everything through PreparObjDatasForRun.
 */
using UnityEngine;
using System.Timers;
using System.Runtime.CompilerServices;
using UnityEngine.Networking;

public class _TuTouJing_ZS_S : MonoBehaviour
{
    //对象组件    
    private GameObject TuTouJin;
    private GameObject SiDe;
    private GameObject ZhuZhou;
    private GameObject GuangXin;

    private GameObject JiaoDianSphere_0;
    private GameObject JiaoDianSphere_1;
    private GameObject JiaoDianSphere_2_0;
    private GameObject JiaoDianSphere_2_1;

    private float JiaoJu;
    private float Cam_Plan;

    private GameObject Cubline;
    private GameObject DinDian;
    private GameObject AMJ_Pos;
    private GameObject AoMianJing;//凹面镜
    public float F;
    private float Ratio;

    private float Ratio_Cubline;
    private float ScaleSpeed;
    private bool ScaleBool;
    private bool Is2D;
    private bool Is3D;

    private GameObject CublinePos;
    
    

    //数据方法块实例
    private LabObjectOptics labObj;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Awake()
    {
        // Each part later passed to SetActive is found here by the start of its child name, so
        // those calls depend on the prefab keeping these name prefixes.
        TuTouJin = Lab3D.GetChildGameObjectStartsWith(gameObject, "露头");

        SiDe = Lab3D.GetChildGameObjectStartsWith(gameObject, "线Down");
        ZhuZhou = Lab3D.GetChildGameObjectStartsWith(gameObject, "Alpaca.Chain.8"); 

        GuangXin = Lab3D.GetChildGameObjectStartsWith(gameObject, "Quad");

        JiaoDianSphere_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "上线节点_Up");
        JiaoDianSphere_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "线节点_DOWN");
        JiaoDianSphere_2_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "上节点_Left");
        JiaoDianSphere_2_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "右节点_Right");

        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;

        // The post-increment puts the old counter value in the object name and then advances the
        // shared counter, so the display name below starts one higher: a counter of 3 gives
        // TuTouJing_3 and a first candidate display number of 4.
        gameObject.name = "TuTouJing_" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        // Searches for a display name no registered object uses; i is the offset added to the
        // counter for each new candidate.
        int i = 0;
        labObj.showName = "实验对象" + (Lab3D.ObjNameNO + i);
        for (int NO = 0; NO < Lab3D.labObjs.Count; NO++)
        {
            // labObj is only added to Lab3D.labObjs at the end of Awake, so this guard does not
            // fire during this loop.
            if (Lab3D.labObjs[NO] == labObj)
                continue;

            if (labObj.showName == Lab3D.labObjs[NO].showName)
            {
                i++;
                labObj.showName = "实验对象" + (Lab3D.ObjNameNO + i);
                // After a clash the candidate moves to the next number and the scan restarts from
                // index 0, because the loop's increment turns -1 into 0. Example: with counter 4
                // and names 4 and 5 already taken, the loop tries 4, then 5, and settles on 6.
                NO = -1;
            }
        }

        labObj.parentName = string.Empty;

        //可修改的默认数据---------------------------------
        //当前的默认物理数据        
        labObj.prefabName = @"透镜";

        labObj.type = "透镜";

        //状态设置
        labObj.iSelectOrder = 1;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        //添加了受物理碰撞影响的约定方式
        labObj.isRigidbody = false;
        labObj.isCastShadows = true;

        // An orthographic main camera sets all three position limit types to 0 and hides SiDe; a
        // perspective camera sets them to 2 and shows it. Is3D or Is2D records which branch ran so
        // Update can detect a later switch.
        if (UnityEngine.Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            SiDe.SetActive(false);
            Is3D = true;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            SiDe.SetActive(true);
            Is2D = true;
        }

        //最大最小位置值
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
        // The limits shrink the desktop bounds by a margin on each side. Example: a desktopMax.x
        // of 5 gives a maximum x of 4, and a desktopMin.y of 0 gives a minimum y of 2.1.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2.1f, Lab3D.labScene.desktopMin.z + 1.25f);

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        //默认选择项的列表，0-n均可
        labObj.optBoolDates.Add(true);
        labObj.optBoolDates.Add(true);
        labObj.optBoolDates.Add(true);
        labObj.optBoolDates.Add(true);

        //不可修改的数据--------------------------------------------------------
        //运行前记录的初始物理数据
        labObj.x0 = transform.position.x;
        labObj.y0 = transform.position.y;
        labObj.z0 = transform.position.z;
        labObj.rx0 = transform.eulerAngles.x;
        labObj.ry0 = transform.eulerAngles.y;
        labObj.rz0 = transform.eulerAngles.z;

        labObj.dLength0 = transform.localScale.x;
        labObj.dWidth0 = transform.localScale.y;
        labObj.dHeight0 = transform.localScale.z;

    #region ----物体右键菜单的数据准备----        
        //显示物体在3D中的状态菜单
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);

        // Both arrays hold two entries, matching iCount; index 0 and index 1 pair each label with
        // its state.
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "屏蔽部件";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "解除屏蔽部件";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.labMenu.iCount = 2;
        #endregion

    #region ---屏蔽部件的准备-----
         labObj.labMenu.isShowing = false;

    #endregion

        labObj.settingDialogName = "#（必填：设置专用窗口名。）透镜窗口";

        // Registration comes last, after every field is set, so the name check above compares only
        // against other objects.
        Lab3D.labObjs.Add(labObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        // The reset must run first: it copies x0..rz0 into x..rz, which supply the initial values
        // of the six entries below.
        PreparObjDatasForRun();

        #region 程序语言ZS设计
        // Each entry's name is prefixed with the display name current at Start, and its initial
        // and current values are the same formatted number. The six entries are appended to
        // LabProgram.BLs and none are removed here.
        LabProgram.BL BL_ = new LabProgram.BL();
        //识别器模块示例语句：  
        BL_.strType = string.Empty;
        BL_.name = labObj.showName + "输入.当前图的X轴位置值";
        BL_.strInitValue = labObj.x.ToString();
        BL_.strValue = BL_.strInitValue;
        BL_.strNote = "1. 识别器被添加后，藏于识别器当前X轴位置，当前应用X轴位置";
        LabProgram.BLs.Add(BL_);

        BL_ = new LabProgram.BL();
        BL_.strType = string.Empty;
        BL_.name = labObj.showName + "输入.当前图的Y轴位置值";
        BL_.strInitValue = labObj.y.ToString();
        BL_.strValue = BL_.strInitValue;
        BL_.strNote = "1.识别器被添加后，被5号切入，藏于识别器当前Y轴位置，当前应用Y轴位置";
        LabProgram.BLs.Add(BL_);

        BL_ = new LabProgram.BL();
        BL_.strType = string.Empty;
        BL_.name = labObj.showName + "输入.当前图的Z轴位置值";
        BL_.strInitValue = labObj.z.ToString();
        BL_.strValue = BL_.strInitValue;
        BL_.strNote = "1.识别器被添加后，被5号切入，藏于识别器当前Y轴位置，当前应用Y轴位置";
        LabProgram.BLs.Add(BL_);

        BL_ = new LabProgram.BL();
        BL_.strType = string.Empty;
        BL_.name = labObj.showName + "输入.当前图的X轴旋转值（0°）";
        BL_.strInitValue = labObj.rx.ToString();
        BL_.strValue = BL_.strInitValue;
        BL_.strNote = "1.识别器被添加后，被5号关闭，藏于识别器当前X轴旋转角度，当前应用X轴的旋转角度";
        LabProgram.BLs.Add(BL_);

        BL_ = new LabProgram.BL();
        BL_.strType = string.Empty;
        BL_.name = labObj.showName + "输入.当前图的Y轴旋转值（0）";
        BL_.strInitValue = labObj.ry.ToString();
        BL_.strValue = BL_.strInitValue;
        BL_.strNote = "1.识别器被添加后，被5号关闭，藏于识别器当前Y轴旋转角度， 应用当前Y轴的旋转角度";
        LabProgram.BLs.Add(BL_);

        BL_ = new LabProgram.BL();
        BL_.strType = string.Empty;
        BL_.name = labObj.showName + "输入.当前图的Z轴旋转值（0°）";
        BL_.strInitValue = labObj.rz.ToString();
        BL_.strValue = BL_.strInitValue;
        BL_.strNote = "1.识别器被添加后，被5号关闭，藏于识别器当前Z轴旋转角度，当前应用Z轴的旋转角度";
        LabProgram.BLs.Add(BL_);
        #endregion
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        // Copies the transform into the start values before the camera check, so a later reset
        // reapplies the pose from this frame.
        DealObjDatasInUpdate_RuningAndPause();

        // The flag pair lets each switch run once per change of projection: the branch flips Is3D
        // and Is2D, so the next frame's check fails until the camera mode changes again.
        if (UnityEngine.Camera.main.orthographic == false && Is3D == true)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
            SiDe.SetActive(true);
        }

        if (UnityEngine.Camera.main.orthographic == true && Is2D == true)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
            SiDe.SetActive(false);
        }

        // Both calls run after this frame's limit types are settled.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    //物体运动前的数据准备(被事件调用)
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun()
    {
        //物理数据
        labObj.x = labObj.x0;
        // Working values come from the stored start values. Because Update keeps x0..rz0 equal to
        // the live transform, a reset at run time reapplies the current pose, not the pose from
        // Awake.
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        labObj.zheSheLv = labObj.zheSheLv0;

        //部件显示
        JiaoDianSphere_0.SetActive(labObj.optBoolDates[2]);
        JiaoDianSphere_1.SetActive(labObj.optBoolDates[2]);
        JiaoDianSphere_2_0.SetActive(labObj.optBoolDates[3]);
        JiaoDianSphere_2_1.SetActive(labObj.optBoolDates[3]);

        ZhuZhou.SetActive(labObj.optBoolDates[1]);
        GuangXin.SetActive(labObj.optBoolDates[0]);

        //物理数据更新
        transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);//长宽高       
        // The record's values are cast to float when written back; scale, position and rotation
        // are each set from the values restored above.
        transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);

        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
    }

    //运行时持续每帧调用的动态数据方法
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        //获取经过性能可能较差的运算后得到数据
        labObj.x0 = transform.position.x;
        // Runs every frame from Update, so the start values always mirror the latest transform,
        // including moves made outside this component.
        labObj.y0 = transform.position.y;
        labObj.z0 = transform.position.z;

        labObj.rx0 = transform.eulerAngles.x;
        labObj.ry0 = transform.eulerAngles.y;
        labObj.rz0 = transform.eulerAngles.z;
    }

    //运行绑定的数据为属性控制所需
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetPropertyPanel()
    {
        // The list is cleared and rebuilt in a fixed order that ApplyPropertyPanel relies on. The
        // order is 0 header, 1 name, 2 to 5 the four flags, 6 to 8 position x, y and z, 9 divider,
        // and 10 to 12 rotation x, y and z.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
        Lab3D.PropertyContentHeight = 200;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet PS_ = new PropertySet();
        PS_.strName = string.Empty;
        PS_.strType = "分栏";
        PS_.strCenter = "----------透镜属性----------";

        Lab3D.propertySets.Add(PS_);

        PS_ = new PropertySet();
        PS_.strProperty = labObj.showName;
        PS_.strName = "名称";
        PS_.strType = "文本";
        PS_.strPlaceholder = string.Empty;
        PS_.isStrCannotEmpty = true;
        PS_.isNameOrder = true;
        PS_.strEnd = string.Empty;

        Lab3D.propertySets.Add(PS_);

        PS_ = new PropertySet();
        PS_.bProperty = labObj.optBoolDates[0];
        PS_.strName = "部件——镜面是否显示";
        PS_.strType = "开关";
        PS_.strEnd = string.Empty;

        Lab3D.propertySets.Add(PS_);

        PS_ = new PropertySet();
        PS_.bProperty = labObj.optBoolDates[1];
        PS_.strName = "部件——镜片是否显示";
        PS_.strType = "开关";
        PS_.strEnd = string.Empty;

        Lab3D.propertySets.Add(PS_);

        PS_ = new PropertySet();
        PS_.bProperty = labObj.optBoolDates[2];
        PS_.strName = "部件关联中--上线节点是否显示";
        PS_.strType = "开关";
        PS_.strEnd = string.Empty;

        Lab3D.propertySets.Add(PS_);

        PS_ = new PropertySet();
        PS_.bProperty = labObj.optBoolDates[3];
        PS_.strName = "部件关联中--线节点是否显示";
        PS_.strType = "开关";
        PS_.strEnd = string.Empty;

        Lab3D.propertySets.Add(PS_);

        PS_ = new PropertySet();
        // Formatting with Lab3D.strNumberRule and parsing back gives the panel the value at the
        // display precision. X is limited to -1..1 inclusive.
        PS_.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        PS_.isStrCannotEmpty = true;
        PS_.strName = "左右——X轴";
        PS_.strType = "数字";
        PS_.strPlaceholder = string.Empty;
        PS_.isdMinMax = true;
        PS_.isdmaxInclude = true;
        PS_.isdminInclude = true;
        PS_.dmax = 1;
        PS_.dmin = -1;
        PS_.strEnd = "米";

        Lab3D.propertySets.Add(PS_);

        PS_ = new PropertySet();
        // Y has a narrower range of 0..1 inclusive; Z below uses -0.75..0.75.
        PS_.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        PS_.isStrCannotEmpty = true;
        PS_.strName = "上下——Y轴";
        PS_.strType = "数字";
        PS_.strPlaceholder = string.Empty;
        PS_.isdMinMax = true;
        PS_.isdmaxInclude = true;
        PS_.isdminInclude = true;
        PS_.dmax = 1;
        PS_.dmin = 0;
        PS_.strEnd = "米";

        Lab3D.propertySets.Add(PS_);

        PS_ = new PropertySet();
        PS_.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        PS_.isStrCannotEmpty = true;
        PS_.strName = "远近——Z轴";
        PS_.strType = "数字";
        PS_.strPlaceholder = string.Empty;
        PS_.isdMinMax = true;
        PS_.isdmaxInclude = true;
        PS_.isdminInclude = true;
        PS_.dmax = 0.75;
        PS_.dmin = -0.75;
        PS_.strEnd = "米";

        Lab3D.propertySets.Add(PS_);

        PS_ = new PropertySet();
        PS_.strName = string.Empty;
        PS_.strType = "分栏";
        PS_.strCenter = "------------------------";

        Lab3D.propertySets.Add(PS_);

        PS_ = new PropertySet();
        // All three rotation fields accept -360..360 inclusive.
        PS_.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        PS_.isStrCannotEmpty = true;
        PS_.strName = "仰角——X轴";
        PS_.strType = "数字";
        PS_.strPlaceholder = string.Empty;
        PS_.isdMinMax = true;
        PS_.isdmaxInclude = true;
        PS_.isdminInclude = true;
        PS_.dmax = 360;
        PS_.dmin = -360;
        PS_.strEnd = "°";

        Lab3D.propertySets.Add(PS_);

        PS_ = new PropertySet();
        PS_.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        PS_.isStrCannotEmpty = true;
        PS_.strName = "朝向——Y轴";
        PS_.strType = "数字";
        PS_.strPlaceholder = string.Empty;
        PS_.isdMinMax = true;
        PS_.isdmaxInclude = true;
        PS_.isdminInclude = true;
        PS_.dmax = 360;
        PS_.dmin = -360;
        PS_.strEnd = "°";

        Lab3D.propertySets.Add(PS_);

        PS_ = new PropertySet();
        PS_.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        PS_.isStrCannotEmpty = true;
        PS_.strName = "侧倾——z轴";
        PS_.strType = "数字";
        PS_.strPlaceholder = string.Empty;
        PS_.isdMinMax = true;
        PS_.isdmaxInclude = true;
        PS_.isdminInclude = true;
        PS_.dmax = 360;
        PS_.dmin = -360;
        PS_.strEnd = "°";

        Lab3D.propertySets.Add(PS_);
    }

    //运行绑定后续处理的数据为属性控制所需
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplyPropertyPanel()
    {
        // j skips the header at index 0, so the name is read from 1, the flags from 2 to 5 and the
        // position from 6 to 8.
        int j = 0;
        j++;
        labObj.showName = Lab3D.propertySets[j++].strProperty;

        labObj.optBoolDates[0] = Lab3D.propertySets[j++].bProperty;
        labObj.optBoolDates[1] = Lab3D.propertySets[j++].bProperty;
        labObj.optBoolDates[2] = Lab3D.propertySets[j++].bProperty;
        labObj.optBoolDates[3] = Lab3D.propertySets[j++].bProperty;

        labObj.x0 = Lab3D.propertySets[j++].dProperty;
        labObj.y0 = Lab3D.propertySets[j++].dProperty;
        labObj.z0 = Lab3D.propertySets[j++].dProperty;
        // Skips the divider at index 9, so the rotations are read from indices 10 to 12.
        j++;

        labObj.rx0 = Lab3D.propertySets[j++].dProperty;
        labObj.ry0 = Lab3D.propertySets[j++].dProperty;
        labObj.rz0 = Lab3D.propertySets[j++].dProperty;

        // The panel writes only start values, so the reset is what copies them into the working
        // fields, the part visibility and the transform.
        PreparObjDatasForRun();
    }
}
