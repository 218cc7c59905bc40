/*
 * Builds and maintains an arc-shaped track piece in a Unity lab scene. Awake registers a
 * LabObjectNewton record that keeps ten numeric parameters twice, as a baseline list
 * (dNewtonDatas0) and a live list (dNewtonDatas). Refresh turns those parameters into cloned
 * collider slabs, side walls, display slabs and step markers laid along the arc under gmeChilds.
 * Each frame Update copies the transform into the record, resets live values from the baseline
 * while Lab3D.iPlayStation is 0, rebuilds when the global scale or the enable/visible flags
 * change, and pushes current values into the LabProgram.BLs entries created in Start. WriteBLToObj
 * takes values back by entry name, while SetPropertyPanel and ApplyPropertyPanel exchange the same
 * parameters with a property form by list position. Lengths are stored in lab units and divided by
 * NewtonCommon.dScale before they reach the scene.
 */
using UnityEngine;
using System;


/// <summary>
/// Unity component whose Start and Update read labObj and its lists, so Awake must have filled them
/// before either runs.
/// </summary>
public class _GuiDaoYuanHu_S : MonoBehaviour {
    /// <summary>
    /// Awake creates this record and adds it to the global Lab3D.labObjs list, so any value
    /// assigned in the inspector is replaced.
    /// </summary>
    public LabObjectNewton labObj;      //对象实例类声明

    /// <summary>
    /// Parent of every piece Refresh creates. Refresh deletes its active children before each
    /// rebuild, and SetPhysicalMaterial walks its direct children by name.
    /// </summary>
    public GameObject gmeChilds;        //子物体模型父类gme对象

    /// <summary>
    /// Collider templates. Refresh clones gmeColliderMain for the inner and outer slabs and
    /// gmeColliderSide for the paired side walls, and it sets the main template's BoxCollider
    /// material before any cloning.
    /// </summary>
    public GameObject gmeColliderMain, gmeColliderSide;
    /// <summary>
    /// Display templates cloned for the visible slabs and side panels. Each clone's MeshRenderer
    /// color is set from colObject or from colorDates[0].
    /// </summary>
    public GameObject gmeShowMain, gmeShowSide;                      //物体各组成部分gme对象
    /// <summary>
    /// Cloned once per step in the marker loop at the end of Refresh, whatever the enable and
    /// visible flags are.
    /// </summary>
    public GameObject gmePlayer;                                     //物体各组成部分gme对象

    /// <summary>
    /// Kept aligned with the transform by DealObjDatasInUpdate_Stop and PreparObjDatasForRun, so
    /// the physics body starts from the same pose as the scene object.
    /// </summary>
    public Rigidbody rigidBody;                                 //物体刚体组件实例

    /// <summary>
    /// Divisor of a full turn for both collider loops: the step angle is 2π / fCount, so a value of
    /// 36 gives 10° per slab.
    /// </summary>
    private float fCount;                       //组成部分个数
    /// <summary>
    /// Same divisor, used only by the display loop, so display pieces can be finer or coarser than
    /// the collider pieces.
    /// </summary>
    private float fShowCount;                   //实际展现的部分个数
    /// <summary>
    /// Divisor for the marker loop. It also sets the marker length as the circumference at fRMin +
    /// fRMax divided by this count.
    /// </summary>
    private float fPlayerCount;             //玩家步进的个数，与步进的圆弧长关联

    /// <summary>
    /// These scene-unit sizes come from dNewtonDatas[0], [1], [2], [3] and [7] divided by
    /// NewtonCommon.dScale. PreparObjDatasForRun, ApplyPropertyPanel and WriteBLToObj fill them,
    /// and Refresh reads them.
    /// </summary>
    private float fRMin;                                        //最小半径
    private float fRMax;                                        //最大半径
    /// <summary>
    /// Refresh computes this as fRMin + fRMax / 2f, which is fRMin plus half of fRMax: fRMin 1 and
    /// fRMax 0.4 give 1.2. Display slabs, side walls and markers are placed on this radius.
    /// </summary>
    private float fR;                                           //工件中心半径
    private float fWidth;                                       //周方向厚度
    /// <summary>
    /// Set by Refresh from fRMax and read only as the Y scale of each display slab.
    /// </summary>
    private float fHeight;                                      //圆弧方向高度
    /// <summary>
    /// Side walls and side panels are built only when this exceeds |fRMax|. It also becomes the
    /// marker height when it is the larger of the two.
    /// </summary>
    private float fHeightSide;                                  //侧面高度
    /// <summary>
    /// Height swing along local Z. Each piece is offset by -0.5·fDistanceZ·cos(phase), with the
    /// phase running from 0 to π across the arc, so the offset goes from -fDistanceZ/2 at the start
    /// to +fDistanceZ/2 at the end.
    /// </summary>
    private float fDistanceZ;                                   //外侧圆弧中心线高度
    /// <summary>
    /// Shared scratch values. Each loop section in Refresh recomputes them from its own count and
    /// radius before use.
    /// </summary>
    private float fRadStep;                                 //每步角度
    private float fLengthStep;                              //每步直线距离
    /// <summary>
    /// Start and end angles in degrees, copied from dNewtonDatas[8] and [9]. Refresh swaps them
    /// when the end is smaller than the start, but it does not write the swap back to the lists.
    /// </summary>
    private float fRadStart;                                    //开始角度
    private float fRadEnd;                                      //结束角度

    /// <summary>
    /// Last NewtonCommon.dScale that Update saw. When the global value differs, Update rebuilds.
    /// </summary>
    private double dScale_old;
    /// <summary>
    /// Update compares these with labObj.isVisible and labObj.isEnable every frame, and any change
    /// triggers Refresh, which is where the two flags take effect on the pieces.
    /// </summary>
    private bool bOldVisible, bOldEnable;//上次帧key2显示值,上次帧key1关联值

    #region Protected Methods
    /// <summary>
    /// Creates the record, gives it unique names, fills defaults and the ten-entry parameter lists,
    /// defines its menu and appends it to Lab3D.labObjs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Awake()
    {
        int iNameOffset;    //重名时的序号偏移

        labObj = new LabObjectNewton();
        labObj.gmeObj = this.gameObject;

        // Lab3D.ObjNameNO is a global counter incremented after use, so with the counter at 5 this
        // object becomes GuiDaoYuanHu5 and the counter moves to 6.
        gameObject.name = "GuiDaoYuanHu" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        iNameOffset = 0;
        // After that increment, ObjNameNO - 1 is the number just used, so the display name starts
        // out equal to the object name.
        labObj.showName = "GuiDaoYuanHu" + (Lab3D.ObjNameNO - 1 + iNameOffset);
        // Each clash with another record's showName bumps the offset and sets i to -1, and the
        // loop increment turns that into 0, so the scan restarts from the first record. If
        // GuiDaoYuanHu5 and GuiDaoYuanHu6 are both taken, the name ends at GuiDaoYuanHu7, which no
        // other record holds.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNameOffset++;
                labObj.showName = "GuiDaoYuanHu" + (Lab3D.ObjNameNO - 1 + iNameOffset);
                i = -1;
            }

        labObj.parentName = string.Empty;
        labObj.prefabName = "_GuiDaoYuanHu_S";
        labObj.type = "_GuiDaoYuanHu_S";
        labObj.iNewtonType = 1400;
        labObj.iType = 1400;
        labObj.iSelectOrder = 0;

        // The transform at creation becomes the record's initial pose in scene units, without
        // dScale applied.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = true;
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

        // The default body color is the one the display slabs receive from Refresh and the one the
        // property form shows first.
        labObj.colObject = new Color(0.7372549f, 0.7372549f, 0.7372549f);     //默认灰色
        labObj.fMetallic = 0f;
        labObj.fSmoothness = 0.5f;                                   //表面光滑度

        labObj.strAlbedo = string.Empty;
        labObj.strNormalMap = string.Empty;
        labObj.strHeightMap = string.Empty;
        labObj.fHeightMapLevel = 0f;
        labObj.colEmission = new Color(0, 0, 0);
        labObj.fEmissionLevel = 0f;

        // Each Add below is followed by a read of dNewtonDatas0 at indexes 0 to 9, so the copies
        // pick up the value just added only if the list is empty when this point is reached.
        labObj.InitNewtonObject(gameObject);

        // Index layout used throughout the class: 0 inner radius, 1 radial size, 2 width, 3 side
        // height, 4 bounciness, 5 static friction, 6 dynamic friction, 7 height swing, 8 start
        // angle, 9 end angle. Lengths are multiplied by NewtonCommon.dScale into lab units, and
        // angles stay in degrees.
        labObj.dNewtonDatas0.Add(fRMin * NewtonCommon.dScale);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[0]);
        labObj.dNewtonDatas0.Add(fRMax * NewtonCommon.dScale);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[1]);
        labObj.dNewtonDatas0.Add(fWidth * NewtonCommon.dScale);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[2]);
        labObj.dNewtonDatas0.Add(fHeightSide * NewtonCommon.dScale);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[3]);
        // Index 4 defaults to 0.5. Refresh and SetPhysicalMaterial read it as collider bounciness.
        labObj.dNewtonDatas0.Add(0.5);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[4]);
        // Indexes 5 and 6 default to 0 and are read as static and dynamic friction.
        labObj.dNewtonDatas0.Add(0d);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[5]);
        labObj.dNewtonDatas0.Add(0d);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[6]);
        labObj.dNewtonDatas0.Add(fDistanceZ * NewtonCommon.dScale);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[7]);
        // Angles are stored without dScale because they are not lengths.
        labObj.dNewtonDatas0.Add(fRadStart);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[8]);
        labObj.dNewtonDatas0.Add(fRadEnd);
        labObj.dNewtonDatas.Add(labObj.dNewtonDatas0[9]);

        // colorDates[0] is the side panel color that Refresh applies and that the property form
        // edits as its second color.
        labObj.colorDates.Add(new Color(0.5019608f, 0.5019608f, 0.5019608f, 0.5019608f));

        // The menu has two entries, and both start in the state_lock state.
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "释 放";
        labObj.labMenu.iMenuState[0] = (int)(LabMenu.stateCode.state_lock);
        labObj.labMenu.strMenu[1] = "参 数";
        labObj.labMenu.iMenuState[1] = (int)(LabMenu.stateCode.state_lock);

        // Name of the options dialog used for this object; it has to match an existing dialog name
        // exactly.
        labObj.settingDialogName = "DlgOption02";//窗口名字不可以写错！！！

        // The record is appended only after the name scan, so the scan compares against other
        // records only.
        Lab3D.labObjs.Add(labObj);
    }
    /// <summary>
    /// 子物体一次性执行
    /// </summary>
    /// <param name="subTransform"></param>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetSmoothnessForChildren(Transform subTransform)
    {
        // Walks this transform and all its descendants depth first and halves _Glossiness on every
        // material whose shader is named Standard. Each call halves the value again, so two calls
        // leave a quarter of the original.
        MeshRenderer meshRenderer;    // gme对象MeshRenderer组件实例 

        meshRenderer = subTransform.gameObject.GetComponent<MeshRenderer>();
        if (meshRenderer != null)
        {
            // Materials on other shaders keep their gloss, and a transform without a MeshRenderer
            // is skipped but its children are still visited.
            for (int j = 0; j < meshRenderer.materials.Length; j++)
                if (meshRenderer.materials[j].shader.name == "Standard")                //如果是标准着色器
                    meshRenderer.materials[j].SetFloat("_Glossiness", meshRenderer.materials[j].GetFloat("_Glossiness") * 0.5f);
        }

        // Recursion reaches every level of the hierarchy, not just the direct children.
        for (int i = 0; i < subTransform.childCount; i++)                //对子对象执行SetSmoothnessForChildren()
            SetSmoothnessForChildren(subTransform.GetChild(i));
    }
    /// <summary>
    /// 初始化参数赋值，并登记对象的BL变量
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Start()
    {
        // Recording the current scale first stops Update from seeing a change and rebuilding on
        // the first frame.
        dScale_old = NewtonCommon.dScale;
        // PreparObjDatasForRun must run first because it copies baseline values into the live list
        // and fills the scene-unit fields that Refresh reads. The flags are recorded afterwards,
        // so the first Update sees no change.
        PreparObjDatasForRun();
        Refresh();
        bOldEnable = labObj.isEnable;
        bOldVisible = labObj.isVisible;

        #region BL
        #region  对象本体BL部分
        // Each entry is named showName, a space, then a label. RefreshBL and WriteBLToObj match on
        // that label with its leading space, so labels here and the case strings in both methods
        // must stay identical. The initial value and the current value both start from the live
        // list.
        LabProgram.BLs.Add(new LabProgram.BL
        {
            name = labObj.showName + " 外侧高度",
            strType = string.Empty,
            strInitValue = labObj.dNewtonDatas[4].ToString(),
            strValue = labObj.dNewtonDatas[4].ToString(),
            strNote = "000 8 外侧高度 米 引用处重设值 [0 ~ 3.402823E+38]"
        });

        // The label 备用5 maps to dNewtonDatas[5], which Refresh and SetPhysicalMaterial apply as
        // static friction.
        LabProgram.BLs.Add(new LabProgram.BL
        {
            name = labObj.showName + " 备用5",
            strType = string.Empty,
            strInitValue = labObj.dNewtonDatas[5].ToString(),
            strValue = labObj.dNewtonDatas[5].ToString(),
            strNote = "000 8 备用5 米 引用处重设值 [0 ~ 3.402823E+38]"
        });

        // The label 备用6 maps to dNewtonDatas[6], which is applied as dynamic friction.
        LabProgram.BLs.Add(new LabProgram.BL
        {
            name = labObj.showName + " 备用6",
            strType = string.Empty,
            strInitValue = labObj.dNewtonDatas[6].ToString(),
            strValue = labObj.dNewtonDatas[6].ToString(),
            strNote = "000 8 备用6 米 引用处重设值 [0 ~ 3.402823E+38]"
        });

        // Of the size parameters, only index 0 is registered. Indexes 1, 2, 3 and 7 have no entry
        // and can only be changed through the property form.
        LabProgram.BLs.Add(new LabProgram.BL
        {
            name = labObj.showName + " 最小半径",
            strType = string.Empty,
            strInitValue = labObj.dNewtonDatas[0].ToString(),
            strValue = labObj.dNewtonDatas[0].ToString(),
            strNote = "000 8 最小半径 米 引用处重设值 [0 ~ 3.402823E+38]"
        });

        LabProgram.BLs.Add(new LabProgram.BL
        {
            name = labObj.showName + " 起始角度",
            strType = string.Empty,
            strInitValue = labObj.dNewtonDatas[8].ToString(),
            strValue = labObj.dNewtonDatas[8].ToString(),
            strNote = "000 A 起始角度 度 引用处重设值 [-3.402823E+38 ~ 3.402823E+38]"
        });

        LabProgram.BLs.Add(new LabProgram.BL
        {
            name = labObj.showName + " 终止角度",
            strType = string.Empty,
            strInitValue = labObj.dNewtonDatas[9].ToString(),
            strValue = labObj.dNewtonDatas[9].ToString(),
            strNote = "000 A 终止角度 度 引用处重设值 [-3.402823E+38 ~ 3.402823E+38]"
        });

        // Despite the x0 label, the value comes from the live labObj.x. RefreshBL keeps it
        // tracking the live pose, not the baseline x0.
        LabProgram.BLs.Add(new LabProgram.BL
        {
            name = labObj.showName + " x0",
            strType = string.Empty,
            strInitValue = labObj.x.ToString(),
            strValue = labObj.x.ToString(),
            strNote = "000 8 x 米 引用处重设值 [-3.402823E+38 ~ 3.402823E+38]"
        });

        LabProgram.BLs.Add(new LabProgram.BL
        {
            name = labObj.showName + " y0",
            strType = string.Empty,
            strInitValue = labObj.y.ToString(),
            strValue = labObj.y.ToString(),
            strNote = "000 8 y 米 引用处重设值 [-3.402823E+38 ~ 3.402823E+38]"
        });

        LabProgram.BLs.Add(new LabProgram.BL
        {
            name = labObj.showName + " z0",
            strType = string.Empty,
            strInitValue = labObj.z.ToString(),
            strValue = labObj.z.ToString(),
            strNote = "000 8 z 米 引用处重设值 [-3.402823E+38 ~ 3.402823E+38]"
        });

        // Rotation entries carry the live Euler angles in degrees. The transform reports these in
        // the 0 to 360 range, which fits inside the -360 to 360 span written in the note.
        LabProgram.BLs.Add(new LabProgram.BL
        {
            name = labObj.showName + " rx0",
            strType = string.Empty,
            strInitValue = labObj.rx.ToString(),
            strValue = labObj.rx.ToString(),
            strNote = "000 A x 角度 引用处重设值 [-360 ~ 360]"
        });

        LabProgram.BLs.Add(new LabProgram.BL
        {
            name = labObj.showName + " ry0",
            strType = string.Empty,
            strInitValue = labObj.ry.ToString(),
            strValue = labObj.ry.ToString(),
            strNote = "000 A y 角度 引用处重设值 [-360 ~ 360]"
        });

        LabProgram.BLs.Add(new LabProgram.BL
        {
            name = labObj.showName + " rz0",
            strType = string.Empty,
            strInitValue = labObj.rz.ToString(),
            strValue = labObj.rz.ToString(),
            strNote = "000 A z 角度 引用处重设值 [-360 ~ 360]"
        });

        #endregion
        #region 对象引用BL部分
        // The boolean entries are stored as the strings True and False. WriteBLToObj reads
        // incoming values with float.Parse and a 0.5 threshold instead.
        if (!labObj.isEnable)//被禁用后
        {
            LabProgram.BLs.Add(new LabProgram.BL
            {
                name = labObj.showName + " 引用关联",
                strType = string.Empty,
                strInitValue = "False",
                strValue = "False",
                strNote = "xxx 1 关联 " + " 引用Lab对象refer赋值 [False, True]"
            });
        }
        else//关联
        {
            LabProgram.BLs.Add(new LabProgram.BL
            {
                name = labObj.showName + " 引用关联",
                strType = string.Empty,
                strInitValue = "True",
                strValue = "True",
                strNote = "xxx 1 关联 " + " 引用Lab对象refer赋值 [False, True]"
            });
        }


        if (!labObj.isVisible)//隐藏
        {
            LabProgram.BLs.Add(new LabProgram.BL
            {
                name = labObj.showName + " 引用可见",
                strType = string.Empty,
                strInitValue = "False",
                strValue = "False",
                strNote = "xxx 2 可见 隐藏" + " 引用Lab对象refer赋值 [False, True]"
            });
        }
        else//可见
        {
            LabProgram.BLs.Add(new LabProgram.BL
            {
                name = labObj.showName + " 引用可见",
                strType = string.Empty,
                strInitValue = "True",
                strValue = "True",
                strNote = "xxx 2 可见 隐藏" + " 引用Lab对象refer赋值 [False, True]"
            });
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// 按当前参数重建轨道的碰撞体、展示体与步进标记
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Refresh()
    {
        float fRadTmp;              //交换起止角用
        float _fRad;                //当前弧度
        float _fPath;               //步长行程,总计多少步
        float fCosStep;             //高度起伏的每步相位
        float fCosRad;              //高度起伏的当前相位
        GameObject gmeMainInside;   //内侧主实体碰撞对象
        float fVertexOutsideHeight; //中外侧圆弧中心线高度
        float v3VertexAngleZ;       //侧面角度
        GameObject gmeMainVertex;   //侧面碰撞对象
        float fVertexXOffset;       //侧面X轴偏移距离
        float fVertexZOffset;       //侧面Z轴偏移
        GameObject gmeMainOutside;  //外侧主实体碰撞对象
        float fWidthVertex;         //每片边缘展示长度
        GameObject gmeShow;         //主体展示对象
        float fShowHeight;          //展示体中心线高度
        float v3ShowAngleZ;         //展示体侧面角度
        GameObject gmeShowVertex;   //侧面展示对象
        float fShowXOffset;         //展示侧面X轴偏移
        float fShowYOffset;         //展示侧面Y轴偏移
        float fPlayerR;             //步进标记半径
        float fPlayerHeight;        //步进标记高度
        float fPlayerRed;           //弦高补偿
        GameObject gmePlayerTmp;    //步进标记对象
        float v3PlayerAngleY;       //步进标记倾角

        // With fRMin 1 and fRMax 0.4 this gives 1.2. The value is recomputed on every rebuild, so
        // it follows any change to either radius.
        fR = fRMin + fRMax / 2f;
        // The swap lets every loop below step forward from the smaller angle. For example, start
        // 90 and end 0 become start 0 and end 90.
        if (fRadEnd < fRadStart)                                    //起止角交换
        {
            fRadTmp = fRadStart;
            fRadStart = fRadEnd;
            fRadEnd = fRadTmp;
        }

        // DestroyImmediate removes the child at once and the later children shift down one index,
        // so i is decremented to check the same slot again. Inactive children are kept, and every
        // clone made below is activated, so each rebuild clears all pieces from the previous one.
        for (int i = 0; i < gmeChilds.transform.childCount; i++)
            if (gmeChilds.transform.GetChild(i).gameObject.activeSelf)
            {
                DestroyImmediate(gmeChilds.transform.GetChild(i).gameObject);
                i--;
            }

        // 6.2831855 is 2π, 0.017453292 is π/180 and 3.1415927 is π. With fCount 36 and an arc from
        // 0 to 90, the step is π/18, _fPath is 9 and fCosStep is π/9, so slabs go at 0°, 10°, … up
        // to 90°. Float rounding decides whether the last one lands, and the phase runs from 0 to
        // π.
        fRadStep = 6.2831855f / fCount;
        // Inner slab length is the inner circumference divided by fCount. fRMin 1 with fCount 36
        // gives about 0.1745.
        fLengthStep = 2f * fRMin * 3.1415927f / fCount;
        _fRad = fRadStart * 0.017453292f;
        _fPath = (fRadEnd - fRadStart) * 0.017453292f / fRadStep;
        fCosStep = 3.1415927f / _fPath;
        fCosRad = 0f;

        // Bounciness and both frictions come from live indexes 4, 5 and 6 and are set on the
        // template before it is cloned below. SetPhysicalMaterial updates the already cloned
        // colliders later without a rebuild.
        gmeColliderMain.GetComponent<BoxCollider>().material.bounciness = (float)labObj.dNewtonDatas[4];
        // A bounciness of zero or less is replaced by NewtonCommon.fTXXS_Min, so the collider
        // never keeps a zero or negative value here.
        if (gmeColliderMain.GetComponent<BoxCollider>().material.bounciness <= 0)
            gmeColliderMain.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
        gmeColliderMain.GetComponent<BoxCollider>().material.staticFriction = (float)labObj.dNewtonDatas[5];
        gmeColliderMain.GetComponent<BoxCollider>().material.dynamicFriction = (float)labObj.dNewtonDatas[6];

        // Colliders are built only while the record is enabled, so turning it off leaves no
        // collider pieces after the deletion loop above.
        if (labObj.isEnable)                            //如果关联
        {
            // The step angle depends only on fCount, not on the arc span. When the span is not a
            // whole number of steps, the last slab sits before the end angle.
            while (_fRad <= (fRadEnd * 0.017453292f))                   //arc
            {
                //内侧主实体
                gmeMainInside = Instantiate(gmeColliderMain);
                gmeMainInside.name = "主实体_Inside";
                gmeMainInside.SetActive(true);
                gmeMainInside.transform.SetParent(gmeChilds.transform);
                // X is the slab length along the arc, Y is 0 and Z is the width across the track.
                gmeMainInside.transform.localScale = new Vector3(fLengthStep, 0f, fWidth);
                // Height of this slab at the current phase. At the first slab cos(0) = 1, so the
                // offset is -fDistanceZ/2.
                fVertexOutsideHeight = -0.5f * fDistanceZ * Mathf.Cos(fCosRad);
                // Slope angle: the height half a step ahead minus the height half a step behind,
                // over the step length, passed through atan2 and converted to degrees with
                // 57.29578 (180/π). Only the side walls use it.
                v3VertexAngleZ = Mathf.Atan2(-0.5f * fDistanceZ * Mathf.Cos(fCosRad + fCosStep / 2f) - -0.5f * fDistanceZ * Mathf.Cos(fCosRad - fCosStep / 2f), fLengthStep) * 57.29578f;//侧面角度
                // The slab sits on the circle of radius fRMin in the local XY plane, and Z carries
                // the height swing.
                gmeMainInside.transform.localPosition = new Vector3(fRMin * Mathf.Cos(_fRad), fRMin * Mathf.Sin(_fRad), fVertexOutsideHeight);
                // Adding 90° to the position angle turns the slab's local X along the tangent of
                // the circle.
                gmeMainInside.transform.localEulerAngles = new Vector3(0, 0, _fRad * 57.29578f + 90);

                //侧面
                if (fHeightSide > Mathf.Abs(fRMax))//如果侧面的高度比外侧的高的话
                {
                    //内侧
                    gmeMainVertex = Instantiate(gmeColliderSide);   //工件内侧弧向模型
                    gmeMainVertex.name = "边沿_Inside";
                    gmeMainVertex.SetActive(true);
                    gmeMainVertex.transform.SetParent(gmeChilds.transform);
                    // The walls are 0.001 thick, with fHeightSide as their height and one step as
                    // their length.
                    gmeMainVertex.transform.localScale = new Vector3(fLengthStep, fHeightSide, 0.001f);
                    fVertexXOffset = fR * Mathf.Cos(_fRad);
                    fVertexZOffset = fR * Mathf.Sin(_fRad);
                    // Both walls sit on radius fR. The inner wall is shifted by -fWidth/2 along Z
                    // and the outer one by +fWidth/2, so they bracket the slab width.
                    gmeMainVertex.transform.localPosition = new Vector3(fVertexXOffset, fVertexZOffset, fVertexOutsideHeight - fWidth / 2);
                    gmeMainVertex.transform.localEulerAngles = new Vector3(0, 0, _fRad * 57.29578f + 90);
                    // The rotation about the wall's own Y axis by the negative slope follows the
                    // rise of the height curve.
                    gmeMainVertex.transform.Rotate(0f, -v3VertexAngleZ, 0f, Space.Self);

                    //外侧
                    gmeMainVertex = Instantiate(gmeColliderSide);   //工件外侧弧向模型
                    gmeMainVertex.name = "边沿_Outside";
                    gmeMainVertex.SetActive(true);
                    gmeMainVertex.transform.SetParent(gmeChilds.transform);
                    gmeMainVertex.transform.localScale = new Vector3(fLengthStep, fHeightSide, 0.001f);
                    gmeMainVertex.transform.localPosition = new Vector3(fVertexXOffset, fVertexZOffset, fVertexOutsideHeight + fWidth / 2);
                    gmeMainVertex.transform.localEulerAngles = new Vector3(0, 0, _fRad * 57.29578f + 90);
                    gmeMainVertex.transform.Rotate(0f, -v3VertexAngleZ, 0f, Space.Self);
                }

                // Angle and phase advance together, so the phase reaches π after _fRad / fRadStep
                // steps across the arc.
                _fRad += fRadStep;
                fCosRad += fCosStep;
            }

            //外侧主实体
            fRadStep = 6.2831855f / fCount;
            fLengthStep = 2f * (fRMin + fRMax) * 3.1415927f / fCount;
            _fRad = fRadStart * 0.017453292f;
            _fPath = (fRadEnd - fRadStart) * 0.017453292f / fRadStep;
            fCosStep = 3.1415927f / _fPath;
            fCosRad = 0f;
            while (_fRad <= (fRadEnd * 0.017453292f))                   //arc
            {
                gmeMainOutside = Instantiate(gmeColliderMain);
                gmeMainOutside.name = "主实体_Outside";
                gmeMainOutside.SetActive(true);
                gmeMainOutside.transform.SetParent(gmeChilds.transform);
                gmeMainOutside.transform.localScale = new Vector3(fLengthStep, 0f, fWidth);
                // Outer slabs sit on radius fRMin + fRMax with the same height curve, and they get
                // no slope rotation.
                gmeMainOutside.transform.localPosition = new Vector3((fRMin + fRMax) * Mathf.Cos(_fRad), (fRMin + fRMax) * Mathf.Sin(_fRad), -0.5f * fDistanceZ * Mathf.Cos(fCosRad));
                gmeMainOutside.transform.localEulerAngles = new Vector3(0, 0, _fRad * 57.29578f + 90);

                _fRad += fRadStep;
                fCosRad += fCosStep;
            }
        }

        // Display pieces are built only while visible, so hiding removes them at the next rebuild
        // while the colliders stay if enabled.
        if (labObj.isVisible)                            //如果可见
        {
            fRadStep = 6.2831855f / fShowCount;
            fLengthStep = 2f * fR * 3.1415927f / fShowCount;
            // The display slab's Y scale is taken from fRMax.
            fHeight = fRMax;
            _fRad = fRadStart * 0.017453292f;
            _fPath = (fRadEnd - fRadStart) * 0.017453292f / fRadStep;
            fCosStep = 3.1415927f / _fPath;
            fCosRad = 0f;
            // Side panel length is measured at radius fR + fHeightSide/2. fR 1.2, fHeightSide 0.2
            // and fShowCount 36 give 2π·1.3/36 ≈ 0.227.
            fWidthVertex = 6.2831855f * (fR + fHeightSide / 2f) / fShowCount;//每片边缘展示长度
            while (_fRad <= (fRadEnd * 0.017453292f))                   //arc
            {
                //主实体展示
                gmeShow = Instantiate(gmeShowMain);
                gmeShow.name = "展示_Main";
                gmeShow.SetActive(true);
                gmeShow.transform.SetParent(gmeChilds.transform);
                // The body color is applied per clone on every rebuild, so a color change shows
                // only after Refresh runs.
                gmeShow.GetComponent<MeshRenderer>().material.color = labObj.colObject;
                // The 1.01 factors make the display slab slightly larger than fHeight and fWidth.
                gmeShow.transform.localScale = new Vector3(fLengthStep, fHeight * 1.01f, fWidth * 1.01f);
                fShowHeight = -0.5f * fDistanceZ * Mathf.Cos(fCosRad);
                v3ShowAngleZ = Mathf.Atan2(-0.5f * fDistanceZ * Mathf.Cos(fCosRad + fCosStep / 2f) - -0.5f * fDistanceZ * Mathf.Cos(fCosRad - fCosStep / 2f), fLengthStep) * 57.29578f;
                gmeShow.transform.localPosition = new Vector3(fR * Mathf.Cos(_fRad), fR * Mathf.Sin(_fRad), fShowHeight);
                gmeShow.transform.localEulerAngles = new Vector3(0, 0, _fRad * 57.29578f + 90);

                //侧面展示
                if (fHeightSide > Mathf.Abs(fRMax))
                {
                    gmeShowVertex = Instantiate(gmeShowSide);                        //工件内侧圆弧模型
                    gmeShowVertex.name = "展示_Side_Inside";
                    gmeShowVertex.SetActive(true);
                    gmeShowVertex.transform.SetParent(gmeChilds.transform);
                    gmeShowVertex.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
                    // Panels are 0.003 thick and use the colorDates[0] color set just above.
                    gmeShowVertex.transform.localScale = new Vector3(fWidthVertex, fHeightSide, 0.003f);
                    fShowXOffset = fR * Mathf.Cos(_fRad);
                    fShowYOffset = fR * Mathf.Sin(_fRad);
                    // As with the collider walls, the panels are shifted by ∓fWidth/2 along Z on
                    // radius fR.
                    gmeShowVertex.transform.localPosition = new Vector3(fShowXOffset, fShowYOffset, fShowHeight - fWidth / 2);
                    gmeShowVertex.transform.localEulerAngles = new Vector3(0, 0, _fRad * 57.29578f + 90);
                    gmeShowVertex.transform.Rotate(0f, -v3ShowAngleZ, 0f, Space.Self);

                    gmeShowVertex = Instantiate(gmeShowSide);                        //工件外侧圆弧模型
                    gmeShowVertex.name = "展示_Side_Outside";
                    gmeShowVertex.SetActive(true);
                    gmeShowVertex.transform.SetParent(gmeChilds.transform);
                    gmeShowVertex.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
                    gmeShowVertex.transform.localScale = new Vector3(fWidthVertex, fHeightSide, 0.003f);
                    gmeShowVertex.transform.localPosition = new Vector3(fShowXOffset, fShowYOffset, fShowHeight + fWidth / 2);
                    gmeShowVertex.transform.localEulerAngles = new Vector3(0, 0, _fRad * 57.29578f + 90);
                    gmeShowVertex.transform.Rotate(0f, -v3ShowAngleZ, 0f, Space.Self);
                }

                _fRad += fRadStep;
                fCosRad += fCosStep;
            }
        }

        //步进标记
        fRadStep = 6.2831855f / fPlayerCount;
        fLengthStep = 2f * (fRMin + fRMax) * 3.1415927f / fPlayerCount;
        _fRad = fRadStart * 0.017453292f;
        _fPath = (fRadEnd - fRadStart) * 0.017453292f / fRadStep;
        fCosStep = 3.1415927f / _fPath;
        fCosRad = 0f;
        fPlayerR = fR;
        // The marker height is the larger of |fRMax| and fHeightSide.
        fPlayerHeight = Mathf.Abs(fRMax);
        if (fHeightSide > fPlayerHeight)
            fPlayerHeight = fHeightSide;
        // Chord sagitta: a straight piece spanning one step falls short of the arc by R(1 −
        // cos(step/2)). R 1.2 with a 10° step gives about 0.0046, which is added to the height.
        fPlayerRed = fPlayerR - fPlayerR * Mathf.Cos(fRadStep / 2f);
        fPlayerHeight += fPlayerRed;
        while (_fRad <= (fRadEnd * 0.017453292f))                   //arc
        {
            gmePlayerTmp = Instantiate(gmePlayer);
            gmePlayerTmp.name = "播放器目标球";
            gmePlayerTmp.SetActive(true);
            gmePlayerTmp.transform.SetParent(gmeChilds.transform);
            // The factors 1.5 and 1.3 make each marker taller and wider than the track it covers.
            gmePlayerTmp.transform.localScale = new Vector3(fLengthStep, fPlayerHeight * 1.5f, fWidth * 1.3f);
            v3PlayerAngleY = Mathf.Atan2(-0.5f * fDistanceZ * Mathf.Cos(fCosRad + fCosStep / 2f) - -0.5f * fDistanceZ * Mathf.Cos(fCosRad - fCosStep / 2f), fLengthStep) * 57.29578f;
            gmePlayerTmp.transform.localPosition = new Vector3(fPlayerR * Mathf.Cos(_fRad), fPlayerR * Mathf.Sin(_fRad), -0.5f * fDistanceZ * Mathf.Cos(fCosRad));
            // Here the slope goes into the Y Euler angle directly instead of a later Rotate call.
            gmePlayerTmp.transform.localEulerAngles = new Vector3(0, v3PlayerAngleY, _fRad * 57.29578f + 90);

            _fRad += fRadStep;
            fCosRad += fCosStep;
        }

        // Rebuilding clears the global last-selected name, puts the whole hierarchy on the Default
        // layer and removes this object's Highlighter component.
        Lab3D.lastSelectedGmeObjName = string.Empty;
        Lab3D.SetChildLayer(gameObject, "Default");
        Destroy(gameObject.GetComponent<HighlightingSystem.Highlighter>());
    }
    /// <summary>
    /// 每帧同步对象数据、BL数据与显示状态
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Update()
    {
        // Play state 0 calls the _Stop method, states 1 and 2 share the other method, and any
        // other value skips both.
        if (Lab3D.iPlayStation == 0)
        {
            DealObjDatasInUpdate_Stop();
        }
        else if (Lab3D.iPlayStation == 1)
        {
            DealObjDatasInUpdate_RuningAndPause();
        }
        else if (Lab3D.iPlayStation == 2)
        {
            DealObjDatasInUpdate_RuningAndPause();
        }

        // A global scale change changes how lab units map to scene units, so the pieces are
        // rebuilt.
        if (dScale_old != NewtonCommon.dScale)                                      //参数伸缩比变化了
        {
            dScale_old = NewtonCommon.dScale;
            Refresh();
        }

        // The scene position is recorded every frame before any reset below.
        labObj.position_Bak = transform.position;
        // While the state is 0, baseline values overwrite the live ones every frame. A live edit
        // in that state persists only if the baseline is written too, as WriteBLToObj does.
        if (Lab3D.iPlayStation == 0)
            PreparObjDatasForRun();

        // Pushes the values of this frame into the program entries after the reset above.
        RefreshBL();

        // Rebuilding on a flag change is what adds or removes collider and display pieces.
        if (bOldVisible != labObj.isVisible || bOldEnable != labObj.isEnable)
        {
            bOldVisible = labObj.isVisible;
            bOldEnable = labObj.isEnable;
            Refresh();
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void RefreshBL()
    {
        int j;
        string name_tmp;

        // Scans the whole global list, so entries of other objects are visited and skipped.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Entries without a space cannot carry an owner name and a label, so they are skipped.
            if (!LabProgram.BLs[i].name.Contains(" "))
                continue;
            // The text before the first space is taken as the owner name, so an entry is updated
            // only when that text equals this record's showName.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(" ")) != labObj.showName)
                continue;

            // For GuiDaoYuanHu3 x0 the first space is at index 13, and the substring from 13 with
            // length 16 − 13 = 3 is " x0", with the leading space that the case labels include.
            j = LabProgram.BLs[i].name.IndexOf(" ");
            name_tmp = LabProgram.BLs[i].name.Substring(LabProgram.BLs[i].name.IndexOf(" "), LabProgram.BLs[i].name.Length - j);
            // Every matched entry gets the current lab time, whether or not its label is known.
            LabProgram.BLs[i].dLabTime = NewtonCommon.dNewtonTimeNow;

            switch (name_tmp)
            {
                // The case labels mirror the entries registered in Start. Any other label falls
                // through to default and is left unchanged.
                case " 外侧高度":
                    LabProgram.BLs[i].strValue = labObj.dNewtonDatas[4].ToString();
                    break;
                case " 备用5":
                    LabProgram.BLs[i].strValue = labObj.dNewtonDatas[5].ToString();
                    break;
                case " 备用6":
                    LabProgram.BLs[i].strValue = labObj.dNewtonDatas[6].ToString();
                    break;
                case " 最小半径":
                    LabProgram.BLs[i].strValue = labObj.dNewtonDatas[0].ToString();
                    break;
                case " 起始角度":
                    LabProgram.BLs[i].strValue = labObj.dNewtonDatas[8].ToString();
                    break;
                case " 终止角度":
                    LabProgram.BLs[i].strValue = labObj.dNewtonDatas[9].ToString();
                    break;
                case " x0":
                    LabProgram.BLs[i].strValue = labObj.x.ToString();
                    break;
                case " y0":
                    LabProgram.BLs[i].strValue = labObj.y.ToString();
                    break;
                case " z0":
                    LabProgram.BLs[i].strValue = labObj.z.ToString();
                    break;
                case " rx0":
                    LabProgram.BLs[i].strValue = labObj.rx.ToString();
                    break;
                case " ry0":
                    LabProgram.BLs[i].strValue = labObj.ry.ToString();
                    break;
                case " rz0":
                    LabProgram.BLs[i].strValue = labObj.rz.ToString();
                    break;
                case " 引用关联":
                    if (!labObj.isEnable)
                        LabProgram.BLs[i].strValue = "False";
                    else//关联
                        LabProgram.BLs[i].strValue = "True";
                    break;
                case " 引用可见":
                    if (!labObj.isVisible)
                        LabProgram.BLs[i].strValue = "False";
                    else//可见
                        LabProgram.BLs[i].strValue = "True";
                    break;
                default:
                    break;
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetPhysicalMaterial()//材料的设置
    {
        // Only direct children of gmeChilds are visited, and each one that matches must carry a
        // BoxCollider.
        foreach (Transform t in gmeChilds.transform)
        {
            // The names containing 边沿 or 主实体 are the side walls and slabs that Refresh names that
            // way. Display pieces and markers do not match.
            if (t.gameObject.name.Contains("边沿") || t.gameObject.name.Contains("主实体"))
            {
                // The same rules as in Refresh apply: bounciness from index 4 with a floor of
                // NewtonCommon.fTXXS_Min, and frictions from indexes 5 and 6.
                t.gameObject.GetComponent<BoxCollider>().material.bounciness = (float)labObj.dNewtonDatas[4];
                if (t.gameObject.GetComponent<BoxCollider>().material.bounciness <= 0)//赋材料
                    t.gameObject.GetComponent<BoxCollider>().material.bounciness = NewtonCommon.fTXXS_Min;
                t.gameObject.GetComponent<BoxCollider>().material.staticFriction = (float)labObj.dNewtonDatas[5];
                t.gameObject.GetComponent<BoxCollider>().material.dynamicFriction = (float)labObj.dNewtonDatas[6];
            }
        }
    }
    #endregion

    #region Public Methods

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        // A space is put in front of the name so it matches the case labels, which carry the
        // leading space kept by RefreshBL. The incoming value is read from
        // LabProgram.strValue_tmp.
        strSubBL = " " + strSubBL;
        switch (strSubBL)
        {
            // float.Parse turns the value into a number and 0.5 is the threshold: 1 and 0.5
            // enable, 0 and 0.49 disable. Update detects the flag change and rebuilds.
            case " 引用关联":
                //引用eng关联
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                {
                    labObj.isEnable = true;
                }
                else
                {
                    labObj.isEnable = false;
                }
                break;
            case " 引用可见":
                //可见visual关联
                if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
                {
                    labObj.isVisible = true;
                }
                else
                {
                    labObj.isVisible = false;
                }
                break;
            // The live value is always updated, and the baseline is updated too while stopped.
            // SetPhysicalMaterial then applies it to the existing colliders without a rebuild.
            case " 外侧高度":
                labObj.dNewtonDatas[4] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                    labObj.dNewtonDatas0[4] = labObj.dNewtonDatas[4];
                SetPhysicalMaterial();
                break;
            case " 备用5":
                labObj.dNewtonDatas[5] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                    labObj.dNewtonDatas0[5] = labObj.dNewtonDatas[5];
                SetPhysicalMaterial();
                break;
            case " 备用6":
                labObj.dNewtonDatas[6] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                    labObj.dNewtonDatas0[6] = labObj.dNewtonDatas[6];
                SetPhysicalMaterial();
                break;
            // While stopped, the new radius also becomes the baseline and PreparObjDatasForRun
            // recomputes every field and the pose. While running, only fRMin is recomputed.
            // Refresh follows in both cases.
            case " 最小半径":
                labObj.dNewtonDatas[0] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dNewtonDatas0[0] = labObj.dNewtonDatas[0];
                    PreparObjDatasForRun();
                }
                else
                {
                    fRMin = (float)(labObj.dNewtonDatas[0] / NewtonCommon.dScale);
                }
                Refresh();
                break;
            // In the running branch both angles are re-read from the live list, so any swap that
            // an earlier Refresh made in the fields is replaced before Refresh runs again.
            case " 起始角度":
                labObj.dNewtonDatas[8] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dNewtonDatas0[8] = labObj.dNewtonDatas[8];
                    PreparObjDatasForRun();
                }
                else
                {
                    fRadStart = (float)labObj.dNewtonDatas[8];
                    fRadEnd = (float)labObj.dNewtonDatas[9];
                }
                Refresh();
                break;
            case " 终止角度":
                labObj.dNewtonDatas[9] = double.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.dNewtonDatas0[9] = labObj.dNewtonDatas[9];
                    PreparObjDatasForRun();
                }
                else
                {
                    fRadStart = (float)labObj.dNewtonDatas[8];
                    fRadEnd = (float)labObj.dNewtonDatas[9];
                }
                Refresh();
                break;
            // The parse goes through float and is stored in the live coordinate. While stopped, it
            // also becomes the baseline and the pose is reapplied. While running, the transform is
            // rebuilt from all six live pose values. This case calls no Refresh.
            case " x0":
                labObj.x = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.x0 = labObj.x;
                    PreparObjDatasForRun();
                }
                else
                {
                    transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                    transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
                }
                break;
            case " y0":
                labObj.y = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.y0 = labObj.y;
                    PreparObjDatasForRun();
                }
                else
                {
                    transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                    transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
                }
                break;
            case " z0":
                labObj.z = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.z0 = labObj.z;
                    PreparObjDatasForRun();
                }
                else
                {
                    transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                    transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
                }
                break;
            case " rx0":
                labObj.rx = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.rx0 = labObj.rx;
                    PreparObjDatasForRun();
                }
                else
                {
                    transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                    transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
                }
                break;
            case " ry0":
                labObj.ry = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.ry0 = labObj.ry;
                    PreparObjDatasForRun();
                }
                else
                {
                    transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                    transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
                }
                break;
            case " rz0":
                labObj.rz = float.Parse(LabProgram.strValue_tmp);
                if (Lab3D.iPlayStation == 0)
                {
                    labObj.rz0 = labObj.rz;
                    PreparObjDatasForRun();
                }
                else
                {
                    transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
                    transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
                }
                break;
            default:
                break;
        }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_Stop()
    {
        //数据直接挪动----↓↓↓↓↓
        labObj.x0 = transform.position.x * NewtonCommon.dScale;
        // Stopped state: the dragged transform becomes the baseline pose, scaled into lab units. A
        // scene x of 0.3 with dScale 10 becomes x0 = 3.
        labObj.y0 = transform.position.y * NewtonCommon.dScale;
        labObj.z0 = transform.position.z * NewtonCommon.dScale;
        {
            // Euler angles from the transform are read once and split into the three baseline
            // rotations.
            Vector3 eulerAnglesTmp = gameObject.transform.eulerAngles;
            labObj.rx0 = eulerAnglesTmp.x;
            labObj.ry0 = eulerAnglesTmp.y;
            labObj.rz0 = eulerAnglesTmp.z;
        }

        // The live parameters are reset to the baseline, so live edits do not survive while
        // stopped.
        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
        labObj.dNewtonDatas[2] = labObj.dNewtonDatas0[2];
        labObj.dNewtonDatas[3] = labObj.dNewtonDatas0[3];
        labObj.dNewtonDatas[4] = labObj.dNewtonDatas0[4];
        labObj.dNewtonDatas[5] = labObj.dNewtonDatas0[5];
        labObj.dNewtonDatas[6] = labObj.dNewtonDatas0[6];
        labObj.dNewtonDatas[7] = labObj.dNewtonDatas0[7];
        labObj.dNewtonDatas[8] = labObj.dNewtonDatas0[8];
        labObj.dNewtonDatas[9] = labObj.dNewtonDatas0[9];
        //数据直接挪动----↑↑↑↑↑

        rigidBody.position = transform.position;
        // The rigidbody is aligned with the transform so physics starts from the pose just
        // recorded.
        rigidBody.rotation = transform.rotation;
    }
    /// <summary>
    /// Running or paused: only the live pose follows the transform. The baseline pose stays
    /// untouched, so PreparObjDatasForRun can restore it afterwards.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        //数据直接挪动----↓↓↓↓↓
        {
            Vector3 v3Tmp;
            labObj.x = transform.position.x * NewtonCommon.dScale;
            labObj.y = transform.position.y * NewtonCommon.dScale;
            labObj.z = transform.position.z * NewtonCommon.dScale;
            v3Tmp = gameObject.transform.eulerAngles;
            labObj.rx = v3Tmp.x;
            labObj.ry = v3Tmp.y;
            labObj.rz = v3Tmp.z;
        }//数据直接挪动----↑↑↑↑↑
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void PreparObjDatasForRun()
    {
        // The live pose and all ten live parameters are copied from the baseline.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
        labObj.dNewtonDatas[2] = labObj.dNewtonDatas0[2];
        labObj.dNewtonDatas[3] = labObj.dNewtonDatas0[3];
        labObj.dNewtonDatas[4] = labObj.dNewtonDatas0[4];
        labObj.dNewtonDatas[5] = labObj.dNewtonDatas0[5];
        labObj.dNewtonDatas[6] = labObj.dNewtonDatas0[6];
        labObj.dNewtonDatas[7] = labObj.dNewtonDatas0[7];
        labObj.dNewtonDatas[8] = labObj.dNewtonDatas0[8];
        labObj.dNewtonDatas[9] = labObj.dNewtonDatas0[9];

        //变量
        fRMin = (float)(labObj.dNewtonDatas[0] / NewtonCommon.dScale);             //turn 0~1 to real meters unit 米
        fRMax = (float)(labObj.dNewtonDatas[1] / NewtonCommon.dScale);             //turn 0~1 to real meters unit 米
        fWidth = (float)(labObj.dNewtonDatas[2] / NewtonCommon.dScale);
        fHeightSide = (float)(labObj.dNewtonDatas[3] / NewtonCommon.dScale);
        fDistanceZ = (float)(labObj.dNewtonDatas[7] / NewtonCommon.dScale);
        fRadStart = (float)labObj.dNewtonDatas[8];
        fRadEnd = (float)labObj.dNewtonDatas[9];

        // The pose goes back into scene units by dividing by dScale. With x 25 and dScale 10 the
        // position x is 2.5. The angles are applied unscaled.
        transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        labObj.position_Bak = transform.position;
        // The rigidbody is aligned with the restored pose so it does not keep the previous
        // position.
        rigidBody.position = transform.position;
        rigidBody.rotation = transform.rotation;
    }
    #endregion
    #region Private Methods

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetPropertyPanel()
    {
        // Rebuilds the global form list from scratch with 25 entries in a fixed order.
        // ApplyPropertyPanel reads them back by position, so any entry added, removed or moved
        // here has to be mirrored there.
        PropertySet ps;
        Lab3D.propertySets.Clear();
        // Sets the form rectangle to 450 by 456 and the content height to 400.
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 456);
        Lab3D.PropertyContentHeight = 400;

        //00    标题
        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "工件名";
        ps.strType = "label";
        Lab3D.propertySets.Add(ps);

        //01    对象名
        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strEnd = string.Empty;
        ps.strType = "string";
        ps.strPlaceholder = string.Empty;
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        //02  【备用5】
        ps = new PropertySet();
        ps.strName = "备用5";
        ps.strEnd = string.Empty;
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        // The two friction entries and the bounciness entry show baseline values directly. Later
        // numeric entries go through Lab3D.strNumberRule formatting and parsing, so they appear
        // rounded to that format.
        ps.dProperty = labObj.dNewtonDatas0[5];
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //03  【备用6】
        ps = new PropertySet();
        ps.strName = "备用6";
        ps.strEnd = string.Empty;
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = labObj.dNewtonDatas0[6];
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //04  【外侧高度】
        ps = new PropertySet();
        ps.strName = "外侧高度";
        ps.strEnd = string.Empty;
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = labObj.dNewtonDatas0[4];
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        // The bounciness entry is limited to 0 to 1. The friction entries above have no upper
        // bound below float.MaxValue.
        ps.dmax = 1;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //05    标题
        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "界面特征";
        ps.strType = "label";
        Lab3D.propertySets.Add(ps);

        //06  【颜色】
        ps = new PropertySet();
        ps.strName = "颜色";
        ps.strEnd = string.Empty;
        ps.strType = "color";
        ps.colProperty = labObj.colObject;
        Lab3D.propertySets.Add(ps);

        //07  【侧面颜色】
        ps = new PropertySet();
        ps.strName = "侧面颜色";
        ps.strEnd = string.Empty;
        ps.strType = "color";
        ps.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(ps);

        //08    标题
        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "机械设计参数";
        ps.strType = "label";
        Lab3D.propertySets.Add(ps);

        //09  【最小半径】
        ps = new PropertySet();
        ps.strName = "最小半径";
        ps.strEnd = "米";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        // The radius and width ranges exclude 0 itself. ApplyPropertyPanel still sets a
        // non-positive radius to 0 after reading.
        ps.dProperty = double.Parse(labObj.dNewtonDatas0[0].ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = false;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = false;
        Lab3D.propertySets.Add(ps);

        //10  【最大半径】
        ps = new PropertySet();
        ps.strName = "最大半径";
        ps.strEnd = "米";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.dNewtonDatas0[1].ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = false;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = false;
        Lab3D.propertySets.Add(ps);

        //11  【周向厚度】
        ps = new PropertySet();
        ps.strName = "周向厚度";
        ps.strEnd = "米";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.dNewtonDatas0[2].ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = false;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = false;
        Lab3D.propertySets.Add(ps);

        //12  【外侧中心线高度】
        ps = new PropertySet();
        ps.strName = "外侧中心线高度";
        ps.strEnd = "米";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        // The height swing may be negative, which flips the curve so the arc starts high and ends
        // low.
        ps.dProperty = double.Parse(labObj.dNewtonDatas0[7].ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = float.MinValue;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //13  【高度】
        ps = new PropertySet();
        ps.strName = "高度";
        ps.strEnd = "米";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.dNewtonDatas0[3].ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = false;
        Lab3D.propertySets.Add(ps);

        //14  【起始角度】
        ps = new PropertySet();
        ps.strName = "起始角度";
        ps.strEnd = "度";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.dNewtonDatas0[8].ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = float.MinValue;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //15  【终止角度】
        ps = new PropertySet();
        // This entry sets no strName or strEnd, unlike the start angle entry above it.
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.dNewtonDatas0[9].ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = float.MinValue;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //16    标题
        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "位置";
        ps.strType = "label";
        Lab3D.propertySets.Add(ps);

        //17  x
        ps = new PropertySet();
        ps.strName = "x";
        ps.strEnd = "米";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = float.MinValue;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //18  y
        ps = new PropertySet();
        ps.strName = "y";
        ps.strEnd = "米";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = float.MinValue;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //19  z
        ps = new PropertySet();
        ps.strName = "z";
        ps.strEnd = "米";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = float.MinValue;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //20    间隔
        ps = new PropertySet();
        // Spacer entry. ApplyPropertyPanel skips it with a bare increment, the same as the labels.
        ps.strType = "space";
        Lab3D.propertySets.Add(ps);

        //21    标题
        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "角度";
        ps.strType = "label";
        Lab3D.propertySets.Add(ps);

        //22  rx
        ps = new PropertySet();
        ps.strName = "Rx";
        ps.strEnd = "度";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //23  ry
        ps = new PropertySet();
        ps.strName = "Ry";
        ps.strEnd = "度";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //24  rz
        ps = new PropertySet();
        ps.strName = "Rz";
        ps.strEnd = "度";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        // These four flags tell the form to offer its lock-position, enable, visible and
        // program-entry controls for this object.
        Lab3D.isPropertySetsFormHasLockPosition = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasBLButton = true;
    }
    /// <summary>
    /// 得到界面数据以后对界面数据的应用
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ApplyPropertyPanel()
    {
        // i walks the list in the order SetPropertyPanel built it, and each bare increment skips a
        // label or the spacer.
        int i = 0;
        i++;                                                                    //标题
        // The name is taken from the form without the uniqueness scan that Awake runs.
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        labObj.dNewtonDatas0[5] = Lab3D.propertySets[i++].dProperty;
        labObj.dNewtonDatas0[6] = Lab3D.propertySets[i++].dProperty;
        labObj.dNewtonDatas0[4] = Lab3D.propertySets[i++].dProperty;
        i++;                                                                    //标题
        labObj.colObject = Lab3D.propertySets[i++].colProperty;
        labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
        i++;                                                                    //标题
        labObj.dNewtonDatas0[0] = Lab3D.propertySets[i++].dProperty;
        labObj.dNewtonDatas0[1] = Lab3D.propertySets[i++].dProperty;
        labObj.dNewtonDatas0[2] = Lab3D.propertySets[i++].dProperty;
        labObj.dNewtonDatas0[7] = Lab3D.propertySets[i++].dProperty;
        labObj.dNewtonDatas0[3] = Lab3D.propertySets[i++].dProperty;
        labObj.dNewtonDatas0[8] = Lab3D.propertySets[i++].dProperty;
        labObj.dNewtonDatas0[9] = Lab3D.propertySets[i++].dProperty;
        // Non-positive inner and radial sizes are set to 0, while width, side height and the
        // angles are kept as entered.
        if (labObj.dNewtonDatas0[0] <= 0) labObj.dNewtonDatas0[0] = 0d;
        if (labObj.dNewtonDatas0[1] <= 0) labObj.dNewtonDatas0[1] = 0d;
        i++;                                                                    //标题
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        i++;                                                                    //间隔
        i++;                                                                    //标题
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // The baseline pose and parameters are copied into the live values, so form edits take
        // effect at once whatever the play state.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
        labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
        labObj.dNewtonDatas[2] = labObj.dNewtonDatas0[2];
        labObj.dNewtonDatas[3] = labObj.dNewtonDatas0[3];
        labObj.dNewtonDatas[4] = labObj.dNewtonDatas0[4];
        labObj.dNewtonDatas[5] = labObj.dNewtonDatas0[5];
        labObj.dNewtonDatas[6] = labObj.dNewtonDatas0[6];
        labObj.dNewtonDatas[7] = labObj.dNewtonDatas0[7];
        labObj.dNewtonDatas[8] = labObj.dNewtonDatas0[8];
        labObj.dNewtonDatas[9] = labObj.dNewtonDatas0[9];

        // The scene-unit fields are recomputed the same way PreparObjDatasForRun does it, dividing
        // lengths by NewtonCommon.dScale.
        fRMin = (float)(labObj.dNewtonDatas[0] / NewtonCommon.dScale);
        fRMax = (float)(labObj.dNewtonDatas[1] / NewtonCommon.dScale);
        fWidth = (float)(labObj.dNewtonDatas[2] / NewtonCommon.dScale);
        fHeightSide = (float)(labObj.dNewtonDatas[3] / NewtonCommon.dScale);
        fDistanceZ = (float)(labObj.dNewtonDatas[7] / NewtonCommon.dScale);
        fRadStart = (float)labObj.dNewtonDatas[8];
        fRadEnd = (float)labObj.dNewtonDatas[9];

        // The pose is reapplied in scene units and the pieces are rebuilt to match the new values.
        base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
        base.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        Refresh();
    }
    #endregion
}
