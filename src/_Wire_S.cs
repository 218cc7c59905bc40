/*
 * Drives one wire in a circuit scene: it draws a spline between two device terminals through any
 * user-placed across points, adds a resistor cell to the running circuit, and keeps save data and
 * flow arrows in step with it. A new wire is built interactively: LinkFrom sets the start,
 * AddAcrossPoint and RemoveLastAcrossPoint edit the bends, and LinkTo sets the end, creates the
 * cell and registers a LabObject. A loaded wire instead gets its LabObject in Awake and is rebuilt
 * from that object's saved arrays in Start. Each LateUpdate refits the spline, switches selection
 * visuals by layer, copies the terminal positions into the save data and moves arrows along
 * CurvyClonePath's children according to the cell's current. OnDestroy takes the cell back out of
 * the circuit.
 */
using UnityEngine;
using System.Collections.Generic;

using Lab.Electrics.Kernel;

/// <summary>
/// 电线 - 脚本（临时备用命名）
/// </summary>

public class _Wire_S : MonoBehaviour
{
    /// <summary>
    /// 悬浮窗体界面的 ViewModel
    /// </summary>
    public ElectricsDevicePropertyPanel PropertyPanelViewModel { get; private set; }

    // 变量 #####################################################################

    public List<Vector3> AcrossPts;
    // 线条颜色
    public Color wireColor = new Color(0 / 255F, 0 / 255F, 0 / 255F, 255 / 255F);
    // 线条选中颜色
    public Color WireSelectedColor = new Color(255 / 255F, 153 / 255F, 187 / 255F, 255 / 255F);

    // 所有跨接点的物体数组
    public List<GameObject> acrossPtObjs;
    // 流动方向箭头
    public List<GameObject> gmeArrows;
    /// <summary>
    /// 电线路径的克隆对象，是碰撞体和方向箭头的父对象
    /// </summary>
    public GameObject CurvyClonePath;

    /// <summary>
    /// 线接线柱信息 - 从
    /// </summary>
    public ElectricsDeviceJieXianZhuInfo JieXianZhuFrom { get; private set; } = null;
    /// <summary>
    /// 线接线柱信息 - 到
    /// </summary>
    public ElectricsDeviceJieXianZhuInfo JieXianZhuTo { get; private set; } = null;
    /// <summary>
    /// 是否可以结束线条编辑
    /// </summary>
    private bool isCanEndOperateWire = false;
    /// <summary>
    /// 线工具类型名称，仅当线工具时有效
    /// </summary>
    public string TypeName;
    /// <summary>
    /// 线电阻大小
    /// </summary>
    private float resistance = 0;

    /// <summary>
    /// 线段信息
    /// </summary>
    public CurvySpline Spline;

    /// <summary>
    /// 跨接点对象
    /// </summary>
    public GameObject ControlPt;

    /// <summary>
    /// 绘制电线的对象
    /// </summary>
    public GameObject MeshObject;

    /// <summary>
    /// 电线是否被选中
    /// </summary>
    public bool isSelected = false;

    /// <summary>
    /// 是否毛刺处理
    /// </summary>
    int iFirstCreated = 0;

    /// <summary>
    /// 物体[零空间]
    /// </summary>
    LabObject labObj;

    /// <summary>
    /// Found by the object name "CircuitRun" in Awake; its Circuit receives this wire's cell and
    /// its gmeObjLayerForCreateElecWire is toggled by the mouse handlers.
    /// </summary>
    RunElectrics_S RunElectrics;
    /// <summary>
    /// Resistor cell between the two terminal nodes, created in Start when loading or in LinkTo
    /// when drawing; its current i sets arrow size and direction and it is removed in OnDestroy.
    /// </summary>
    private CircuitCell cell;

    /// <summary>
    /// 旧 CurvyClonePath 的子节点数
    /// </summary>  
    int iOldCurvyClonePath_ChildCount = 0;
    /// <summary>
    /// 箭头计数
    /// </summary>
    int iArrowStep = 0;
    /// <summary>
    /// 上一次刷新箭头的时间，单位秒
    /// </summary>  
    float fLastRefreshArrowTime = 0;

    private bool saved;

    // 方法 ##################################################################### 

    /// <summary>
    /// 初始化
    /// </summary>
    void Awake()
    {
        // 0.从存档加载时，创建并登记物体信息
        if (Lab3D.isLoading)
        {
            // Only a wire created during loading gets its LabObject here, and Start returns at
            // once without one; Start then reads this object's strDates, intDates, vector3Dates
            // and colorDates, so they must be filled before Start runs.
            labObj = new LabObject();
            Lab3D.labObjs.Add(labObj);
        }

        // 1.找到 RunElectrics 对象并获得之
        GameObject gmeRunElectrics = GameObject.Find("CircuitRun");
        // If no object is found, the error is logged and RunElectrics stays null.
        if (gmeRunElectrics != null)
        {
            RunElectrics = gmeRunElectrics.GetComponent<RunElectrics_S>();
        }
        else
        {
            Debug.LogError("RunElectrics 对象应当已经存在！");
        }

        // 2.取得线的网格对象
        MeshObject = transform.Find("GmeMeshObj").gameObject;
        // Shows the default wireColor until LinkFrom or Start sets the real colour.
        MeshObject.GetComponent<MeshRenderer>().material.color = wireColor;

        // 3.先关闭线的碰撞器
        SetWireCollider(false);
    }


    /// <summary>
    /// 设置（仅从存档加载时复原）
    /// </summary>
    void Start()
    {
        // Null for wires drawn interactively, because their LabObject is made later in LinkTo.
        if (labObj == null)
        {
            return;
        }

        // #####################################################################
        // 1.物体基本信息
        // #####################################################################
        labObj.gmeObj = gameObject;
        labObj.isMenuEnable = true;

        // 打开、关闭鼠标菜单
        labObj.labMenu = new LabMenu();
        // Right-click menu with two entries, both with state 1: close menu and delete object, the
        // same as LinkTo builds.
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "关闭菜单";
        labObj.labMenu.iMenuState[0] = 1;
        labObj.labMenu.strMenu[1] = "删除物体";
        labObj.labMenu.iMenuState[1] = 1;

        // #####################################################################
        // 2.复原接线柱数据
        // #####################################################################

        // 2.1 起点
        JieXianZhuFrom = new ElectricsDeviceJieXianZhuInfo();
        Debug.Log(labObj.gmeObj.name);
        // strDates[0] holds the start device's name, as written by LinkTo and refreshed each
        // LateUpdate.
        JieXianZhuFrom.DeviceObjcet = Lab3D.FindLabObjectByName(labObj.strDates[0]).gmeObj;
        JieXianZhuFrom.iNumber = labObj.intDates[0];
        // The terminal child is found by name, e.g. terminal 3 is "jiexianzhu_3".
        JieXianZhuFrom.gmeJieXianZhu = Lab3D.GetChildGameObjectByName(JieXianZhuFrom.DeviceObjcet, "jiexianzhu_" + JieXianZhuFrom.iNumber);
        // The device's nodes array is indexed by terminal number, so terminal 3 uses nodes[3].
        JieXianZhuFrom.Node = JieXianZhuFrom.DeviceObjcet.GetComponent<ElectricsDevice>().nodes[JieXianZhuFrom.iNumber];
        // Points[0] is the wire end at the terminal; LateUpdate overwrites it every frame with the
        // terminal's current position.
        JieXianZhuFrom.Points.Add(labObj.vector3Dates[0]);

        // 2.2 终点
        JieXianZhuTo = new ElectricsDeviceJieXianZhuInfo();
        JieXianZhuTo.DeviceObjcet = Lab3D.FindLabObjectByName(labObj.strDates[1]).gmeObj;
        JieXianZhuTo.iNumber = labObj.intDates[1];
        JieXianZhuTo.gmeJieXianZhu = Lab3D.GetChildGameObjectByName(JieXianZhuTo.DeviceObjcet, "jiexianzhu_" + JieXianZhuTo.iNumber);
        JieXianZhuTo.Node = JieXianZhuTo.DeviceObjcet.GetComponent<ElectricsDevice>().nodes[JieXianZhuTo.iNumber];
        JieXianZhuTo.Points.Add(labObj.vector3Dates[1]);

        // #####################################################################
        // 3.复原跨接点
        // #####################################################################
        acrossPtObjs.Clear();
        AcrossPts.Clear();

        // Save layout: intDates[2] is the across-point count and vector3Dates[2..] are their
        // positions, after the two end positions in vector3Dates[0] and [1].
        int iAcrossCount = labObj.intDates[2];
        for (int i = 0; i < iAcrossCount; i++)
        {
            // Each marker is named by its index ("0", "1", ...) because OnMouseDragHandle parses
            // that name back into an index into AcrossPts and acrossPtObjs; markers stay hidden
            // until the wire is selected.
            GameObject across_point = Instantiate(ControlPt, labObj.vector3Dates[i + 2], Quaternion.identity);
            across_point.transform.parent = gameObject.transform;
            across_point.name = string.Empty + i;
            across_point.SetActive(false);
            acrossPtObjs.Add(across_point);
            AcrossPts.Add(labObj.vector3Dates[i + 2]);
        }

        // #####################################################################
        // 4.复原 Spline 数据
        // #####################################################################
        Vector3[] points = new Vector3[iAcrossCount + 2];
        points[0] = labObj.vector3Dates[0];
        for (int i = 0; i < iAcrossCount; i++)
        {
            points[i + 1] = labObj.vector3Dates[i + 2];
        }
        points[iAcrossCount + 1] = labObj.vector3Dates[1];

        for (int i = 0; i < points.Length; i++)
        {
            // Control points are added one at a time; LateUpdate later adds a lift point if the
            // list has two points or an end sits higher than its neighbour.
            Spline.Add(new Vector3[] { points[i] });
        }

        // 5.线条颜色
        wireColor = labObj.colorDates[0];
        // GetComponent<_Wire_S>() is this same component, so this is the field just assigned.
        GetComponent<_Wire_S>().wireColor = wireColor;
        GetComponent<_Wire_S>().MeshObject.GetComponent<MeshRenderer>().material.color = wireColor;

        // 6.创建电阻单元
        cell = new CircuitCell(JieXianZhuFrom.Node, JieXianZhuTo.Node, CircuitCellType.R, 0f, resistance);
        RunElectrics.Circuit.AddCell(cell);

        // The clone path holds the colliders and arrows, so enabling it makes the loaded wire
        // clickable.
        SetWireCollider(true);

        // Starts the two-frame pass in LateUpdate that turns off the colliders on the first and
        // last clone segments.
        iFirstCreated = 1;

        Lab3D.UpdatePlayerAndPlayerControl();
    }



    /// <summary>
    /// 让起点和末端时刻重置到设备的接线柱位置
    /// </summary>
    void LateUpdate()
    {
        // 0.结束线条编辑
        if (isCanEndOperateWire)
        {
            // isCanEndOperateWire is set by LinkTo, so the global drawing flag is cleared on the
            // first LateUpdate after the wire is finished.
            ElectricsCommon.isOperateWire = false;
            isCanEndOperateWire = false;
        }

        // Before LinkFrom there is no start terminal and nothing to draw.
        if (JieXianZhuFrom == null)
        {
            return;
        }

        // While drawing, the spline is only fitted once there is an end terminal or at least one
        // across point.
        if (JieXianZhuTo == null && AcrossPts.Count == 0)
        {
            return;
        }

        // 起点或终点设备不存在时销毁电线
        if (JieXianZhuFrom.DeviceObjcet == null || JieXianZhuFrom.DeviceObjcet.tag == "Ramheostat" ||
            (JieXianZhuTo != null && JieXianZhuTo.DeviceObjcet == null))
        {
            // A wire whose start or end device is gone, or whose start device is tagged
            // "Ramheostat", removes itself; OnDestroy then takes its cell out of the circuit.
            UnityEngine.Debug.Log("目的对象不应当没有值！");
            Destroy(gameObject);
            return;
        }

        // #####################################################################
        // 1.复原 Spline 数据
        // #####################################################################

        // 1.1 列出曲线
        List<Vector3> lv3_List;
        if (JieXianZhuFrom != null)
        {
            lv3_List = JieXianZhuFrom.Points;
        }
        else
        {
            lv3_List = new List<Vector3>(0);
        }

        List<Vector3> lv3_List2;
        if (JieXianZhuTo != null)
        {
            lv3_List2 = JieXianZhuTo.Points;
        }
        else
        {
            lv3_List2 = new List<Vector3>(0);
        }

        // Raw order: start terminal points, across points, then end terminal points; without an
        // end the last across point is the tail.
        List<Vector3> list_points = new List<Vector3>();
        list_points.AddRange(lv3_List);
        list_points.AddRange(AcrossPts);
        list_points.AddRange(lv3_List2);

        // Two points would be a straight spline, so a lift point is inserted; e.g. from (0,0,0)
        // and to (2,1,4) give a middle point at (1,1,2).
        if (list_points.Count == 2)
        {
            // 1.1.1 只有两端点时，在中间加入一个点，高度取两端较高者
            Vector3 from_point = list_points[0];
            Vector3 to_point = list_points[list_points.Count - 1];

            float x = (from_point.x + to_point.x) / 2;
            float y = from_point.y > to_point.y ? from_point.y : to_point.y;
            float z = (from_point.z + to_point.z) / 2;

            list_points.Clear();
            list_points.Add(from_point);
            list_points.Add(new Vector3(x, y, z));
            list_points.Add(to_point);
        }
        else if (list_points.Count > 2)
        {
            List<Vector3> list_points_across_left = new List<Vector3>();
            List<Vector3> list_points_across_right = new List<Vector3>();

            // Both heights are taken from the raw list, before any left lift point is inserted.
            float last_y = list_points[list_points.Count - 1].y;
            float second_last_y = list_points[list_points.Count - 2].y;

            // 1.1.2 起点高于第二点时，在两点间加入一个点
            if (list_points[0].y > list_points[1].y)
            {
                // For a start point higher than the next one, the midpoint keeps the higher y so
                // the wire leaves the terminal level before dropping.
                Vector3 from_point = list_points[0];
                Vector3 to_point = list_points[1];

                float x = (from_point.x + to_point.x) / 2;
                float y = from_point.y > to_point.y ? from_point.y : to_point.y;
                float z = (from_point.z + to_point.z) / 2;
                list_points_across_left.Add(new Vector3(x, y, z));

                list_points.Clear();
                list_points.AddRange(lv3_List);
                list_points.AddRange(list_points_across_left);
                list_points.AddRange(AcrossPts);
                list_points.AddRange(lv3_List2);
            }

            // 1.1.3 终点高于倒数第二点时，在两点间加入一个点
            if (last_y > second_last_y)
            {
                // list_points may already contain the left lift point, but its last two entries
                // are unchanged, so this is still the tail segment.
                Vector3 from_point = list_points[list_points.Count - 1];
                Vector3 to_point = list_points[list_points.Count - 2];

                float x = (from_point.x + to_point.x) / 2;
                float y = from_point.y > to_point.y ? from_point.y : to_point.y;
                float z = (from_point.z + to_point.z) / 2;

                list_points_across_right.Clear();
                list_points_across_right.Add(new Vector3(x, y, z));

                // The list is rebuilt from the sources; list_points_across_left is empty if no
                // left lift point was made, so it adds nothing then.
                list_points.Clear();
                list_points.AddRange(lv3_List);
                list_points.AddRange(list_points_across_left);
                list_points.AddRange(AcrossPts);
                // Objects whose name starts with "_" never get the right lift point.
                if (!gameObject.name.StartsWith("_"))
                {
                    list_points.AddRange(list_points_across_right);
                }
                list_points.AddRange(lv3_List2);
            }
        }

        // 1.2 转移数据到控制点
        for (int i = 0; i < list_points.Count && i < Spline.ControlPointCount; i++)
        {
            // Existing control points are moved in place; only the surplus or the shortfall is
            // handled below.
            Spline.ControlPoints[i].Position = list_points[i];
        }

        // 1.3 增加或删除控制点
        if (list_points.Count > Spline.ControlPointCount)
        {
            // Points beyond the current control-point count are appended in order.
            for (int i = Spline.ControlPointCount; i < list_points.Count; i++)
            {
                Spline.Add(new Vector3[] { list_points[i] });
            }
        }
        else
        {
            // Surplus control points are deleted from the end backwards, so the indices still to
            // visit stay valid.
            for (int i = Spline.ControlPointCount - 1; i >= list_points.Count; i--)
            {
                Spline.Delete(Spline.ControlPoints[i]);
            }
        }

        // #####################################################################
        // 2.选中状态的切换
        // #####################################################################
        if (gameObject.layer == LayerMask.NameToLayer("ElecWire"))
        {
            // Selection follows the object's layer: being on "ElecWire" means selected, and
            // isSelected latches so each switch runs once per change.
            if (!isSelected)
            {
                isSelected = true;

                // 2.1 显示跨接点
                foreach (GameObject across_point in acrossPtObjs)
                {
                    across_point.SetActive(true);
                }

                // 2.2 关闭所有碰撞
                foreach (Transform child in CurvyClonePath.transform)
                {
                    // Each clone segment keeps its BoxCollider on its first child; all are turned
                    // off while selected.
                    child.GetChild(0).GetComponent<BoxCollider>().enabled = false;
                }

                MeshObject.GetComponent<MeshRenderer>().material.color = wireColor;
            }
        }
        else if (isSelected)
        {
            isSelected = false;

            // 2.3 隐藏跨接点
            foreach (GameObject across_point in acrossPtObjs)
            {
                across_point.SetActive(false);
            }

            // 2.4 两端不启用碰撞，中间启用碰撞
            for (int i = 0; i < CurvyClonePath.transform.childCount; i++)
            {
                // Example with 10 segments: segments 0 and 9 lose their colliders and 1 to 8 keep
                // them, so the ends at the terminals are not hit.
                bool isEnd = i == 0 || i == CurvyClonePath.transform.childCount - 1;
                CurvyClonePath.transform.GetChild(i).GetChild(0).GetComponent<BoxCollider>().enabled = !isEnd;
            }

            MeshObject.GetComponent<MeshRenderer>().material.color = wireColor;
        }

        // #####################################################################
        // 3.指定毛刺的处理
        // #####################################################################
        if (iFirstCreated == 1 || iFirstCreated == 2)
        {
            // iFirstCreated moves 1→2→3 and then resets to 0, so this end-collider pass runs on
            // two LateUpdates in a row after Start or LinkTo.
            iFirstCreated++;
            if (iFirstCreated == 3)
            {
                iFirstCreated = 0;
            }

            for (int i = 0; i < CurvyClonePath.transform.childCount; i++)
            {
                bool isEnd = i == 0 || i == CurvyClonePath.transform.childCount - 1;
                CurvyClonePath.transform.GetChild(i).GetChild(0).GetComponent<BoxCollider>().enabled = !isEnd;
            }
        }

        // labObj is null until LinkTo for a wire being drawn; the steps below need both terminals
        // and the save record.
        if (labObj == null)
        {
            return;
        }

        // #####################################################################
        // 4.电线两端跟随接线柱，并记录数据
        // #####################################################################

        // 4.1 接线柱移动时，重建方向箭头
        if (JieXianZhuFrom.Points[0].x != JieXianZhuFrom.gmeJieXianZhu.transform.position.x ||
            JieXianZhuFrom.Points[0].y != JieXianZhuFrom.gmeJieXianZhu.transform.position.y ||
            JieXianZhuTo.Points[0].x != JieXianZhuTo.gmeJieXianZhu.transform.position.x ||
            JieXianZhuTo.Points[0].y != JieXianZhuTo.gmeJieXianZhu.transform.position.y)
        {
            // Setting the remembered count to 0 makes step 5 see a changed child count and rebuild
            // the arrows.
            iOldCurvyClonePath_ChildCount = 0;
        }

        // 4.2 取得线的两头点
        JieXianZhuFrom.Points[0] = JieXianZhuFrom.gmeJieXianZhu.transform.position;
        // The wire ends track the terminals, so moving a device drags the wire with it.
        JieXianZhuTo.Points[0] = JieXianZhuTo.gmeJieXianZhu.transform.position;

        // 4.3 记录线的数据
        labObj.strDates[0] = JieXianZhuFrom.DeviceObjcet.name;
        // The save record is rewritten every frame, so saving at any moment stores the current
        // ends, across points and colour; vector3Dates must already hold 2 + count entries, as
        // LinkTo or the loader make it.
        labObj.strDates[1] = JieXianZhuTo.DeviceObjcet.name;
        labObj.vector3Dates[0] = JieXianZhuFrom.Points[0];
        labObj.vector3Dates[1] = JieXianZhuTo.Points[0];
        labObj.intDates[0] = JieXianZhuFrom.iNumber;
        labObj.intDates[1] = JieXianZhuTo.iNumber;
        labObj.intDates[2] = acrossPtObjs.Count;
        for (int i = 0; i < acrossPtObjs.Count; i++)
        {
            labObj.vector3Dates[i + 2] = acrossPtObjs[i].transform.position;
        }
        labObj.colorDates[0] = wireColor;

        // 4.4 宽度变化同步，因为 AR_ElecWireAcross 中的 slider_Scale_OnEndDrag 函数仅进行属性的改变。
        if (Mathf.Abs(MeshObject.GetComponent<SplinePathMeshBuilder>().CapWidth - ElectricsCommon.fWidthWire * 0.001f) > 0.00001f)
        {
            // fWidthWire is scaled by 0.001, e.g. 5 gives a cap width of 0.005; the mesh is
            // rebuilt only when the value differs by more than 0.00001, not every frame.
            MeshObject.GetComponent<SplinePathMeshBuilder>().CapWidth = ElectricsCommon.fWidthWire * 0.001f;
            MeshObject.GetComponent<SplinePathMeshBuilder>().Refresh();
        }

        // #####################################################################
        // 5.让方向箭头跟随并同步
        // #####################################################################
        bool isForceRefresh = false;

        // The arrows move only when iDirectIShowType is 1; any other value removes them and ends
        // this LateUpdate.
        if (ElectricsCommon.iDirectIShowType != 1)
        {
            // 5.1 不显示箭头时，删除所有箭头
            if (gmeArrows.Count > 0)
            {
                foreach (GameObject gmeArrow in gmeArrows)
                {
                    DestroyImmediate(gmeArrow);
                }
                gmeArrows.Clear();

                // Resetting the count makes the arrows rebuild as soon as they are shown again.
                iOldCurvyClonePath_ChildCount = 0;
            }
            return;
        }

        // 当跨接线增加或减少时，库里会同步生成、销毁，所以箭头须重建
        if (CurvyClonePath.transform.childCount != iOldCurvyClonePath_ChildCount)
        {
            // A rebuild also skips the 0.025 s throttle below, so new arrows are placed in the
            // same frame.
            isForceRefresh = true;
            iOldCurvyClonePath_ChildCount = CurvyClonePath.transform.childCount;

            // 5.2 删除所有箭头 = 先销毁 Gameobject，再 Clear list
            foreach (GameObject gmeArrow in gmeArrows)
            {
                DestroyImmediate(gmeArrow);
            }
            gmeArrows.Clear();

            // 5.3 重建箭头对象，确定它们的父亲、位置、旋转
            for (int i = 0; i < iOldCurvyClonePath_ChildCount; i++)
            {
                // One arrow is placed on every fourth segment, skipping the last two; e.g. 10
                // segments give arrows on 0 and 4 (8 fails i < 8).
                if (i % 4 == 0 && i < iOldCurvyClonePath_ChildCount - 2)
                {
                    GameObject gme_Arrow = Instantiate(Resources.Load("Prefabs/ElectricsObjects/Arrow"), CurvyClonePath.transform.GetChild(i).position, Quaternion.identity) as GameObject;
                    gme_Arrow.transform.SetParent(CurvyClonePath.transform.GetChild(i));
                    gme_Arrow.transform.eulerAngles = CurvyClonePath.transform.GetChild(i).eulerAngles;
                    gmeArrows.Add(gme_Arrow);
                }
            }
        }

        // 如果刷新距离小于等于 0.025 秒，跳过刷新
        if (Time.realtimeSinceStartup - fLastRefreshArrowTime <= 0.025f && !isForceRefresh)
        {
            return;
        }
        fLastRefreshArrowTime = Time.realtimeSinceStartup;

        // 5.4 箭头步进，满 5 步后移到下一个节点
        bool isMoveToNext = false;
        // iArrowStep cycles through 1 to 4 and then 0; the step that reaches 5 makes every arrow
        // move one segment, so with the 0.025 s throttle a move happens at most every five
        // refreshes.
        iArrowStep++;
        if (iArrowStep == 5)
        {
            iArrowStep = 0;
            isMoveToNext = true;
        }

        // 5.5 确定箭头的比例 = 箭头亮度
        float fScale;
        // Scale keeps the current's sign: with fMaxDirectI 2, a current of 1 gives 0.5, 3 gives 1
        // and -3 gives -1; below fMinDirectI in magnitude it is 0.
        if (Mathf.Abs(cell.i) > ElectricsCommon.fMaxDirectI)
        {
            fScale = cell.i > 0 ? 1f : -1f;
        }
        else if (Mathf.Abs(cell.i) < ElectricsCommon.fMinDirectI)
        {
            fScale = 0f;
        }
        else
        {
            fScale = cell.i / ElectricsCommon.fMaxDirectI;
        }

        int iChildCount = CurvyClonePath.transform.childCount;
        for (int i = 0; i < gmeArrows.Count; i++)
        {
            // With scale 0 the arrow is hidden and parked far away.
            if (fScale == 0f)
            {
                gmeArrows[i].SetActive(false);
                gmeArrows[i].transform.position = new Vector3(10000, 10000, 10000);
                continue;
            }

            gmeArrows[i].SetActive(true);
            gmeArrows[i].transform.localScale = new Vector3(fScale, fScale, fScale);

            // The current segment index is read from the first four characters of the parent's
            // name, so clone segment names must begin with four digits.
            int index0 = int.Parse(gmeArrows[i].transform.parent.name.Substring(0, 4));
            if (isMoveToNext)
            {
                if (cell.i > 0)
                {
                    index0++;
                }
                else
                {
                    index0--;
                }
            }

            // Index wraps: past the last segment it goes back to 0, and -1 goes to the last
            // segment.
            if (index0 >= iChildCount)
            {
                index0 = 0;
            }
            else if (index0 == -1)
            {
                index0 = iChildCount - 1;
            }

            gmeArrows[i].transform.SetParent(CurvyClonePath.transform.GetChild(index0));

            Vector3 v3_Offset = new Vector3(0, 0.01f, 0);
            // The arrow sits iArrowStep × 0.2 of the way along the segment in the flow direction,
            // e.g. step 3 is 60 % of the way, plus 0.01 up; at the path's end the previous
            // segment's direction is used.
            if (cell.i > 0 && index0 < iChildCount - 1)
            {
                gmeArrows[i].transform.position = CurvyClonePath.transform.GetChild(index0).position + iArrowStep * 0.2f * (CurvyClonePath.transform.GetChild(index0 + 1).position - CurvyClonePath.transform.GetChild(index0).position) + v3_Offset;
            }
            else if (cell.i > 0 && index0 == iChildCount - 1)
            {
                gmeArrows[i].transform.position = CurvyClonePath.transform.GetChild(index0).position + iArrowStep * 0.2f * (CurvyClonePath.transform.GetChild(index0).position - CurvyClonePath.transform.GetChild(index0 - 1).position) + v3_Offset;
            }
            else if (cell.i < 0 && index0 >= 1)
            {
                gmeArrows[i].transform.position = CurvyClonePath.transform.GetChild(index0).position + iArrowStep * 0.2f * (CurvyClonePath.transform.GetChild(index0 - 1).position - CurvyClonePath.transform.GetChild(index0).position) + v3_Offset;
            }
            else if (cell.i < 0 && index0 == 0)
            {
                gmeArrows[i].transform.position = CurvyClonePath.transform.GetChild(index0).position + iArrowStep * 0.2f * (CurvyClonePath.transform.GetChild(index0).position - CurvyClonePath.transform.GetChild(index0 + 1).position) + v3_Offset;
            }

            gmeArrows[i].transform.eulerAngles = CurvyClonePath.transform.GetChild(index0).eulerAngles;
            // Lets the arrow's own components update after each move.
            gmeArrows[i].SendMessage("OnArrowRefresh");
        }
    }


    /// <summary>
    /// 销毁之
    /// </summary>
    void OnDestroy()
    {
        // Takes the cell out of the circuit and clears the global drawing flag, whether the wire
        // was deleted from the menu or destroyed in LateUpdate.
        RunElectrics.Circuit.RemoveCell(cell);
        ElectricsCommon.isOperateWire = false;
    }

    /// <summary>
    /// 线从哪里开始
    /// </summary>
    /// <param name="jie_xian_zhu"></param>
    public void LinkFrom(ElectricsDeviceJieXianZhuInfo jie_xian_zhu)
    {
        // 与接线柱的父亲连接
        JieXianZhuFrom = jie_xian_zhu;

        // A new wire takes the global colour and width current at the moment drawing starts.
        GetComponent<_Wire_S>().wireColor = ElectricsCommon.colWire;
        GetComponent<_Wire_S>().MeshObject.GetComponent<MeshRenderer>().material.color = ElectricsCommon.colWire;

        // 取得线的宽度
        this.MeshObject.GetComponent<SplinePathMeshBuilder>().CapWidth = ElectricsCommon.fWidthWire * 0.001f;
    }

    /// <summary>
    /// 线到哪里终止
    /// </summary>
    /// <param name="jie_xian_zhu"></param>
    public void LinkTo(ElectricsDeviceJieXianZhuInfo jie_xian_zhu)
    {
        Debug.Log("电线连接结束");

        // -----------------------------------------------------------------------------
        // 1.连接与电路
        // -----------------------------------------------------------------------------

        // 1.1 与接线柱的父亲连接
        JieXianZhuTo = jie_xian_zhu;
        // Lets the next LateUpdate clear the global drawing flag.
        isCanEndOperateWire = true;

        // 1.2 创建跨接点
        if (ControlPt != null)
        {
            GameObject across_point;
            // Each across point collected while drawing gets a hidden marker named by its index
            // and tagged "ElecWireAcross".
            for (int i = 0; i <= AcrossPts.Count - 1; i++)
            {
                across_point = Instantiate(ControlPt, AcrossPts[i], Quaternion.identity);
                across_point.transform.parent = gameObject.transform;
                across_point.name = string.Empty + i;
                across_point.tag = "ElecWireAcross";
                across_point.AddComponent<VRGameObject>();
                across_point.SetActive(false);
                acrossPtObjs.Add(across_point);
            }
        }
        else
        {
            Debug.Log("跨接点对象不应当为空！");
        }

        // 1.3 创建电阻单元
        cell = new CircuitCell(JieXianZhuFrom.Node, JieXianZhuTo.Node, CircuitCellType.R, 0f, resistance);
        RunElectrics.Circuit.AddCell(cell);

        // -----------------------------------------------------------------------------
        // 2.通常对象的配置
        // -----------------------------------------------------------------------------

        // 2.1 基本信息
        gameObject.name = TypeName + "_" + Lab3D.ObjNameNO++;
        // The wire is registered as a lab object whose prefab path is built from TypeName, so it
        // can be saved and recreated.
        labObj = new LabObject();
        labObj.gmeObj = gameObject;
        labObj.name = gameObject.name;
        labObj.parentName = string.Empty;
        labObj.prefabName = Lab3D.ResPath_ElectricsObjects + "/" + TypeName;
        labObj.type = TypeName;

        // 2.2 初始化时保存的位置、旋转和大小
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = false;

        // 2.3 碰撞体
        labObj.isRigidbody = false;
        labObj.isUseGravity = false;
        labObj.isKinematic = true;

        Lab3D.labObjs.Add(labObj);

        // 2.4 两端接线柱
        labObj.strDates.Add(JieXianZhuFrom.DeviceObjcet.name);
        // Same order that Start reads back: device names, end positions, terminal numbers, then
        // the across count and across positions.
        labObj.strDates.Add(JieXianZhuTo.DeviceObjcet.name);
        labObj.vector3Dates.Add(JieXianZhuFrom.Points[0]);
        labObj.vector3Dates.Add(JieXianZhuTo.Points[0]);
        labObj.intDates.Add(JieXianZhuFrom.iNumber);
        labObj.intDates.Add(JieXianZhuTo.iNumber);

        // 跨接点个数
        labObj.intDates.Add(acrossPtObjs.Count);
        for (int i = 0; i < acrossPtObjs.Count; i++)
        {
            labObj.vector3Dates.Add(acrossPtObjs[i].transform.position);
        }

        // 2.5 线条颜色
        labObj.colorDates.Add(wireColor);


        // -----------------------------------------------------------------------------
        // 3.鼠标相关信息
        // -----------------------------------------------------------------------------
        // 3.1 菜单是否显示激活
        labObj.isMenuEnable = true;

        // 3.2 菜单菜单
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "关闭菜单";
        labObj.labMenu.iMenuState[0] = 1;
        labObj.labMenu.strMenu[1] = "删除物体";
        labObj.labMenu.iMenuState[1] = 1;

        // -----------------------------------------------------------------------------
        // 4.摆放到初始位置
        // -----------------------------------------------------------------------------
        labObj.gmeObj.transform.position = labObj.position0;
        // Rotation is reset and then turned by the saved Euler angles.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        // 物理引擎碰撞
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        SetWireCollider(true);
        iFirstCreated = 1;

        // Rebuilds the clone segments at once, so their child count changes and LateUpdate
        // rebuilds the arrows.
        CurvyClonePath.GetComponent<SplinePathCloneBuilder>().Refresh(true);

        Lab3D.UpdatePlayerAndPlayerControl();
    }

    /// <summary>
    /// Used while drawing; LateUpdate bends the spline through the point, but its marker is made
    /// only in LinkTo.
    /// </summary>
    public void AddAcrossPoint(Vector3 point)
    {
        AcrossPts.Add(point);
    }

    public void RemoveLastAcrossPoint()
    {
        // Does nothing when there are no across points.
        if (AcrossPts.Count > 0)
        {
            AcrossPts.RemoveAt(AcrossPts.Count - 1);
        }
    }

    /// <summary>
    /// 线操作状态设为激活
    /// </summary>
    /// <param name="flag"></param>
    void OnMouseDownHandle(string flag)
    {
        // While a wire is pressed, the global drawing flag and the ray layer object used for
        // dragging are on.
        ElectricsCommon.isOperateWire = true;
        RunElectrics.gmeObjLayerForCreateElecWire.SetActive(true);
    }

    /// <summary>
    /// 线操作状态设为终止
    /// </summary>
    /// <param name="flag"></param>
    void OnMouseUpHandle(string flag)
    {
        ElectricsCommon.isOperateWire = false;

        RunElectrics.gmeObjLayerForCreateElecWire.SetActive(false);
    }

    // 8.线跨接点运动时 ###################################################################
    void OnMouseDragHandle(string flag)
    {

        int index = -1;
        // flag is the dragged marker's name, i.e. its index; a non-numeric name is ignored.
        if (!int.TryParse(flag, out index))
        {
            return;
        }

        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        RaycastHit hit;
        // Casts up to 100 units against the "ElecWireAcross" layer only; with no hit the point
        // stays where it is.
        if (!Physics.Raycast(ray, out hit, 100, LayerMask.GetMask("ElecWireAcross")))
        {
            return;
        }

        // 跨接点移动时，重建方向箭头
        if (AcrossPts[index].x != hit.point.x || AcrossPts[index].y != hit.point.y)
        {
            // A moved bend point changes the path, so the arrows are rebuilt.
            iOldCurvyClonePath_ChildCount = 0;
        }

        // index must be valid in both AcrossPts and acrossPtObjs, which are filled in the same
        // order.
        AcrossPts[index] = hit.point;

        acrossPtObjs[index].transform.position = hit.point;
    }

    /// <summary>
    /// 设置电线碰撞器是否打开
    /// </summary>
    /// <param name="open"></param>
    void SetWireCollider(bool open)
    {
        // Turning the whole clone path on or off toggles its segment colliders and any arrows
        // under it together.
        if (open)
        {
            CurvyClonePath.SetActive(true);
        }
        else
        {
            CurvyClonePath.SetActive(false);
        }
    }
}
