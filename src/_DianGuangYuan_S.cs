/*
 * Builds and drives a point light whose rays, up to five, each point from a central ball toward a
 * draggable end handle, with a bar drawn between the two. Awake finds the child objects, registers
 * a LabObjectOptics record in Lab3D.labObjs and fills its data lists. Start restores the transform
 * from that record and adds six position and angle variables to LabProgram.BLs. Each Update writes
 * the live transform and handle positions back into the record. LateUpdate starts and ends mouse
 * or controller drags and calls ChangeAngle while one is active. SetPropertyPanel and
 * ApplyPropertyPanel share one fixed item order in Lab3D.propertySets, and ApplyPropertyPanel ends
 * with PreparObjDatasForRun to push the edited record back onto the objects.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class _DianGuangYuan_S : UnityEngine.MonoBehaviour
{
    private int FuShu;                 //挂轴数量
    /// <summary>
    /// Holds the last count passed to SetGuangXianShuLiang.
    /// </summary>
    private int oldNum;                //临时光线数量

    /// <summary>
    /// Inspector value used in Awake to seed floatDates[3] and the first visible ray count;
    /// PreparObjDatasForRun later overwrites it from floatDates[3].
    /// </summary>
    public int GuangXianShuLiang;      //光线数量

    /// <summary>
    /// These five inspector flags are read only in Awake: the first three go into boolDates 0 to 2,
    /// the last two into optBoolDates 0 and 1.
    /// </summary>
    public bool FZX;                   //辅助线
    public bool Ang;                   //角度
    public bool JT;                    //截图
    public bool Zhe_Fan;               //折反射
    public bool LDShuaiJian;           //衰减

    private float Dis;

    /// <summary>
    /// Ray objects; index i pairs with CubLine_i and ForSelected_i. SetGuangXianShuLiang indexes
    /// five-element arrays with the same i, so this array must hold no more than five entries.
    /// </summary>
    public GameObject[] GuangXian;

    /// <summary>
    /// Hang point the user drags to move the whole source; when the drag ends, the root object is
    /// moved onto its position.
    /// </summary>
    private UnityEngine.GameObject Point;        //挂点

    /// <summary>
    /// Ray origin; ChangeAngle measures every bar length from here and moves it onto Point during a
    /// hang-point drag.
    /// </summary>
    private UnityEngine.GameObject Guang;       //光球

    /// <summary>
    /// End handles, one per ray; each ray and bar is turned to look at its handle, and their world
    /// positions are kept in vector3Dates 0 to 4.
    /// </summary>
    private UnityEngine.GameObject CubLine_0;    //线控制杆0
    private UnityEngine.GameObject CubLine_1;    //线控制杆1
    private UnityEngine.GameObject CubLine_2;    //线控制杆2
    private UnityEngine.GameObject CubLine_3;    //线控制杆3
    private UnityEngine.GameObject CubLine_4;    //线控制杆4

    /// <summary>
    /// Bars from Guang to each handle; their local Z scale is set to the Guang-to-handle distance.
    /// </summary>
    private UnityEngine.GameObject ForSelected_0;//控制杆0
    private UnityEngine.GameObject ForSelected_1;//控制杆1
    private UnityEngine.GameObject ForSelected_2;//控制杆2
    private UnityEngine.GameObject ForSelected_3;//控制杆3
    private UnityEngine.GameObject ForSelected_4;//控制杆4

	private UnityEngine.Vector3[] CubLineV3;     //各个线的原点v3坐标

	/// <summary>
	/// True while a handle drag is in progress; set on press in LateUpdate, cleared on release, and
	/// selects the first branch of ChangeAngle.
	/// </summary>
	private bool CubLine_bool;       //选中线控制杆
    /// <summary>
    /// True while the hang point is dragged; cleared on release after the root is re-centred, and
    /// selects the second branch of ChangeAngle.
    /// </summary>
    private bool Point_bool;         //选中挂点
    //--------------------2D
    private bool IsFist;             
    /// <summary>
    /// Set in Awake under a perspective camera; Update swaps it with Is3D whenever the main
    /// camera's projection changes.
    /// </summary>
    private bool Is2D;                  //是否应用2代码
    //--------------------3D
    private bool Is3D;                  //是否应用3代码
    /// <summary>
    /// Highest YCXNumber among the visible rays, recomputed in SetPropertyPanel to size the ray
    /// display list.
    /// </summary>
    private float YCXNum;               //原虚像
    //--------------------3D和2D都用到
    private UnityEngine.GameObject Obj;          //选中物体
    //-----------射线
    private UnityEngine.Ray ray;
    private UnityEngine.RaycastHit hit;
    /// <summary>
    /// Restricts the mouse raycast to the LightLine layer; rebuilt on each click.
    /// </summary>
    private UnityEngine.LayerMask Mask;    //射线过滤
    //-------拖动控制
    private TCControler TC;

    /// <summary>
    /// Record this source keeps in Lab3D.labObjs; its lists are read by position, so the order in
    /// which Awake fills them fixes each index.
    /// </summary>
    private LabObjectOptics labObj;

    /// <summary>
    /// Static, so one table is shared by every instance; ChangeAngle builds it on first use, and it
    /// maps an exact handle name to its ray index.
    /// </summary>
    private static Dictionary<string, int> dy;   //控制杆名称与光线序号


	/// <summary>
	/// Gathers the children, hides handles and bars 3 and 4, creates and registers the record, then
	/// applies the inspector ray count, which can show those hidden pieces again.
	/// </summary>
	void Awake(){
        int iNameOffset;
        int i;
        // Children are found by name prefix, and each of them must exist because the lines below
        // use them without a null check.
        Point = Lab3D.GetChildGameObjectStartsWith(gameObject, "Point");
        Guang = Lab3D.GetChildGameObjectStartsWith(gameObject, "Guang");
        CubLine_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_0");
        CubLine_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_1");
        CubLine_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_2");
        CubLine_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_3");
        CubLine_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_4");
        CubLine_3.SetActive(false);
        CubLine_4.SetActive(false);
        ForSelected_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "ForSelected_0");
        ForSelected_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "ForSelected_1");
        ForSelected_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "ForSelected_2");
        ForSelected_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "ForSelected_3");
        ForSelected_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "ForSelected_4");
        ForSelected_3.SetActive(false);
        ForSelected_4.SetActive(false);
        //
        labObj = new LabObjectOptics();
		labObj.gmeObj = gameObject;
        // The object name uses the counter before the increment and the display name uses the
        // value after it: with ObjNameNO at 4 the object gets suffix 4 and the display name starts
        // with suffix 5.
        gameObject.name = "Dian_Guang_Yuan_S_" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;
        //显示名称不能与其它物体重复
        iNameOffset = 0;
        labObj.showName = "点光源" + (Lab3D.ObjNameNO + iNameOffset);
        // Each clash with another record's display name raises the offset by one and restarts the
        // scan from index 0, so the loop ends only when no record shares the name; if suffixes 5
        // and 6 are both taken, the result is suffix 7.
        i = 0;
        while(i < Lab3D.labObjs.Count)
        {
            if(Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNameOffset++;
                labObj.showName = "点光源" + (Lab3D.ObjNameNO + iNameOffset);
                i = 0;
            }else{
                i++;
            }
        }
        labObj.parentName = "";
        labObj.prefabName = "Dian_Guang_Yuan_S"; //用于保存加载
        labObj.type = "辅助工具"; //解决物体重叠时，当用射线检测某类物体时直接跳过该物体
        labObj.iSelectOrder = 0;//选中顺序值，初始都是0，一但多选，按物体选择的先后次序赋值
        labObj.position0 = transform.position;//物体的初始位置
        labObj.eulerAngles0 = transform.eulerAngles;//物体的初始角度
        labObj.scale0 = transform.localScale;//物体的初始缩放比例  
        labObj.isCastShadows = true;     //投射影子
        labObj.isRigidbody = false;     //无刚体，不受物理定律影响

        // A perspective camera sets Is2D and limit type 2 on all three axes; an orthographic
        // camera sets Is3D and leaves positions unlimited. Update applies the same pairing again
        // when the projection changes.
        if(!Camera.main.orthographic)
        {
            labObj.limitPXType = 2;   //位置受限类型 0代表不受限制 1代表负，2代表正
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is2D = true;
        }else{
            Is3D = true;
            labObj.limitPXType = 0;   //位置受限类型 0代表不受限制 1代表负，2代表正
            labObj.limitPYType = 0;    //位置受限类型 0代表不受限制 1代表负，2代表正
            labObj.limitPZType = 0;    //位置受限类型 0代表不受限制 1代表负，2代表正
        }
        // The allowed box is the desktop bounds shrunk inward: by 1 on each X side, by 2.05 at the
        // bottom and 1 at the top on Y, and by 1.25 on each Z side.
        labObj.limitMinPosition = new UnityEngine.Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2.05f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new UnityEngine.Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;    //角度受限类型 0代表不受限制 1代表负，2代表正
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;    //角度受限类型 0代表不受限制 1代表负，2代表正

        // All five handle positions are stored in index order, including the hidden 3 and 4, so
        // indices 0 to 4 exist for PreparObjDatasForRun and the per-frame save.
        labObj.vector3Dates.Add(CubLine_0.transform.position);//0 线1源点位置v3
        labObj.vector3Dates.Add(CubLine_1.transform.position);//1 线2源点位置v3
        labObj.vector3Dates.Add(CubLine_2.transform.position);//2 线3源点位置v3
        labObj.vector3Dates.Add(CubLine_3.transform.position);//3 线4源点位置v3
        labObj.vector3Dates.Add(CubLine_4.transform.position);//4 线5源点位置v3

		labObj.colorDates.Add(new UnityEngine.Color(1, 0, 0, 1));//颜色
        // floatDates indices: 0 spread angle, 1 object distance, 2 image distance, 3 ray count;
        // index 4 is added after the bool lists.
        labObj.floatDates.Add(0.3f);//光线源扩散角
        labObj.floatDates.Add(0.972f);//物距		
        labObj.floatDates.Add(1f);//像距
        labObj.floatDates.Add(GuangXianShuLiang);//光线数量
        labObj.boolDates.Add(FZX);//是否显示辅助线       
        labObj.boolDates.Add(Ang);//是否显示角度 
        labObj.boolDates.Add(JT);//是否显示截图面板
        labObj.optBoolDates.Add(Zhe_Fan);//光线是否经过反射或折射
        labObj.optBoolDates.Add(LDShuaiJian);//距离衰减
        // floatDates[4] holds the ray display choice: -1 stands for the last list entry, the plain
        // ray display, and any other value is a number picked from that list.
        labObj.floatDates.Add(-1f);//光线显示

        // Initial transform values that PreparObjDatasForRun copies onto the working fields and
        // the transform; x0 to rz0 are overwritten every Update, the three size values only here.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;
        //----面板
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new UnityEngine.Vector3(0.0f, 0.0f, 0.0f);//控制面板相对物体的位置
        labObj.labMenu.iCount = 2;//共两级菜单
        labObj.labMenu.strMenu = new string[2];//两级菜单
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;//控制面板已显示出来
        labObj.labMenu.strMenu[0] = "属性设置";//菜单项
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "页面截图";//菜单项
        labObj.labMenu.iMenuState[1] = 2;
        //
        labObj.settingDialogName = "_DianGuangYuan_P"; //设置面板脚本类名
		// The record is registered only after all its fields are set, so the uniqueness scan above
		// never meets this record.
		Lab3D.labObjs.Add(labObj);

		// Shows the first GuangXianShuLiang rays, handles and bars and hides the rest.
		SetGuangXianShuLiang(GuangXianShuLiang);
	}   
    //
    void Start()
    {
		LabProgram.BL tmpBL;
        // Runs first so x to rz are filled from x0 to rz0 before their text becomes the initial
        // values of the six program variables.
        PreparObjDatasForRun();//根据面板参数设置物体属性，这是个重要函数
		//创建程序块，用于显示在画板窗口中
        tmpBL = new LabProgram.BL(); 
        // Each variable is named from the display name followed by an axis suffix such as -X;
        // strValue starts equal to strInitValue.
        tmpBL.name = labObj.showName + "-" + "X";
        tmpBL.strType = "";
        tmpBL.strNote = "水平右为正";
        tmpBL.strInitValue = labObj.x.ToString();//物体初始  X  轴位置值
        tmpBL.strValue = tmpBL.strInitValue;//当前  X  轴位置值
        LabProgram.BLs.Add(tmpBL);
        //
        tmpBL = new LabProgram.BL(); 
        tmpBL.name = labObj.showName + "-" + "Y";
        tmpBL.strType = "";
        tmpBL.strNote = "垂直上为正";
        tmpBL.strInitValue = labObj.y.ToString();//物体初始  Y  轴位置值
        tmpBL.strValue = tmpBL.strInitValue;//当前  Y  轴位置值
        LabProgram.BLs.Add(tmpBL);
        //
        tmpBL = new LabProgram.BL(); 
        tmpBL.name = labObj.showName + "-" + "Z";
        tmpBL.strType = "";
        tmpBL.strNote = "垂直纸面向里移动";
        tmpBL.strInitValue = labObj.z.ToString();//物体初始  Z  轴位置值
        tmpBL.strValue = tmpBL.strInitValue;//当前  Z  轴位置值
        LabProgram.BLs.Add(tmpBL);
        //
        tmpBL = new LabProgram.BL(); 
        // The OX, OY and OZ variables carry rx, ry and rz, the Euler angles in degrees as read
        // from the transform.
        tmpBL.name = labObj.showName + "-" + "OX";
        tmpBL.strType = "";
        tmpBL.strNote = "垂直轴旋转";
        tmpBL.strInitValue = labObj.rx.ToString();//物体初始  X  轴角度值        
        tmpBL.strValue = tmpBL.strInitValue;//当前  X  轴角度值
        LabProgram.BLs.Add(tmpBL);
        //
        tmpBL = new LabProgram.BL(); 
        tmpBL.name = labObj.showName + "-" + "OY";
        tmpBL.strType = "";
        tmpBL.strNote = "水平轴旋转";
        tmpBL.strInitValue = labObj.ry.ToString();//物体初始  Y  轴角度值
        tmpBL.strValue = tmpBL.strInitValue;//当前  Y  轴角度值       
        LabProgram.BLs.Add(tmpBL);
        //
        tmpBL = new LabProgram.BL(); 
        tmpBL.name = labObj.showName + "-" + "OZ";
        tmpBL.strType = "";
        tmpBL.strNote = "垂直纸面向外的轴旋转";
        tmpBL.strInitValue = labObj.rz.ToString();//物体初始  Z  轴角度值        
        tmpBL.strValue = tmpBL.strInitValue;//当前  Z  轴角度值
        LabProgram.BLs.Add(tmpBL);
    }	
    //
    void Update()
    {
        // Saves the transform and handle positions into the record before anything else each
        // frame, so x0 to rz0 and vector3Dates follow the live scene.
        DealObjDatasInUpdate_RuningAndPause();
        // Switching to orthographic clears the position limits and sets Is3D; switching back to
        // perspective restores type 2 and sets Is2D. Each switch runs once, because the flag it
        // tests is cleared.
        if(Camera.main.orthographic)
        {
            if(Is2D)
            {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;
                Is3D = true;
                Is2D = false;
            }
        }else if(Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        // Called after the limit types are updated, so both calls see this frame's values.
        Lab3D.FixPosition(labObj);  //固定显示 
        Lab3D.FixVelocity(labObj);  //固定速度 
    }
    //
    void LateUpdate()
    {
        //-----------------手柄选中控制杆或挂点-----------------------------
        if(ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
        {
            // A controller press starts a drag only on a handle or the hang point tagged HideObj;
            // the TCControler on that object is enabled for the drag and must be present.
            if(ShowLine.UseObj == CubLine_0 || ShowLine.UseObj == CubLine_1 || ShowLine.UseObj == CubLine_2 || ShowLine.UseObj == CubLine_3 || ShowLine.UseObj == CubLine_4)
            {
                if(ShowLine.UseObj.transform.tag == "HideObj")
                {
                    Obj = ShowLine.UseObj;
                    TC = ShowLine.UseObj.GetComponent<TCControler>();
                    TC.enabled = true;
                    CubLine_bool = true;
                }
            }else if(ShowLine.UseObj == Point && ShowLine.UseObj.transform.tag == "HideObj")
            {
                Obj = ShowLine.UseObj;
                TC = ShowLine.UseObj.GetComponent<TCControler>();
                TC.enabled = true;
                Point_bool = true;
            }
        }
        //-----------------鼠标选中控制杆或挂点-----------------------------
        if(UnityEngine.Input.GetMouseButtonDown(0))
        {
            // Mouse picking casts a ray from the cursor up to 1000 units, limited to the LightLine
            // layer, and applies the same HideObj tag rule as the controller path.
            ray = Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);//发射射线
            Mask = 1 << LayerMask.NameToLayer("LightLine");
            if(UnityEngine.Physics.Raycast(ray, out hit, 1000, Mask.value))
            { 
                if(hit.collider.gameObject == CubLine_0 || hit.collider.gameObject == CubLine_1 || hit.collider.gameObject == CubLine_2 || hit.collider.gameObject == CubLine_3 || hit.collider.gameObject == CubLine_4)
                {
                    if(hit.collider.gameObject.transform.tag == "HideObj")
                    {
                        Obj = hit.collider.gameObject;
                        TC = hit.collider.gameObject.GetComponent<TCControler>();
                        TC.enabled = true;
                        CubLine_bool = true;
                    }
                }else if(hit.collider.gameObject == Point && hit.collider.gameObject.transform.tag == "HideObj")
                {
                    Obj = hit.collider.gameObject;
                    TC = hit.collider.gameObject.GetComponent<TCControler>();
                    TC.enabled = true;
                    Point_bool = true;
                }
            }
        }
        //-----------------松开后锁定-----------------------------
        if(UnityEngine.Input.GetMouseButtonUp(0) || (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame))
        {
            // A drag ends on release of mouse button 0 or, when CameraMain_S.IsVR is set, on
            // release of the controller trigger; a handle drag only needs its controller switched
            // off.
            if(CubLine_bool)
            {
                TC.enabled = false;
                CubLine_bool = false;
            }
            if(Point_bool)
            {
                TC.enabled = false;
                // Children are detached first so that moving the root does not carry them along,
                // since SetParent keeps world positions by default. The root then lands on Point,
                // and every child is re-attached at an unchanged world position, which leaves
                // Point at the root's local origin.
                Point.transform.SetParent(null);
                Guang.transform.SetParent(null);
                CubLine_0.transform.SetParent(null);
                CubLine_1.transform.SetParent(null);
                CubLine_2.transform.SetParent(null);
                CubLine_3.transform.SetParent(null);
                CubLine_4.transform.SetParent(null);
                ForSelected_0.transform.SetParent(null);
                ForSelected_1.transform.SetParent(null);
                ForSelected_2.transform.SetParent(null);
                ForSelected_3.transform.SetParent(null);
                ForSelected_4.transform.SetParent(null);

                gameObject.transform.position = Point.transform.position;
                Point.transform.SetParent(gameObject.transform);
                Guang.transform.SetParent(gameObject.transform);
                CubLine_0.transform.SetParent(gameObject.transform);
                CubLine_1.transform.SetParent(gameObject.transform);
                CubLine_2.transform.SetParent(gameObject.transform);
                CubLine_3.transform.SetParent(gameObject.transform);
                CubLine_4.transform.SetParent(gameObject.transform);
                ForSelected_0.transform.SetParent(gameObject.transform);
                ForSelected_1.transform.SetParent(gameObject.transform);
                ForSelected_2.transform.SetParent(gameObject.transform);
                ForSelected_3.transform.SetParent(gameObject.transform);
                ForSelected_4.transform.SetParent(gameObject.transform);
                Point_bool = false;
            }
        }

        // Runs only while a drag is active; on the release frame both flags are already cleared,
        // so the last re-aim is the one from the previous frame.
        if(CubLine_bool || Point_bool)
        {
            ChangeAngle();
        }
    }
    //
    public void ChangeAngle()
    {
        // Di_0 to Di_4 hold the Guang-to-handle distance used as each bar's Z scale.
        float Di_4;                  //五个工程线的距离
        float Di_0;
        float Di_1;
        float Di_2;
        float Di_3;
        string ob;
        Dictionary<string , int > tmpDy;
        int iRay;

        // Handle drag: only the ray whose handle is selected is re-aimed, and Guang and the other
        // rays keep their state.
        if(CubLine_bool)
        {
            // Obj.name must equal one of the five keys exactly, because the children were found by
            // prefix; any other name matches nothing and the frame does nothing.
            ob = Obj.name;
            if(ob != null)//通过选中的控制杆名称调整对应的光线
            {
                // Filled once for the whole program run, since dy is static.
                if(dy == null)
                {
                    tmpDy = new Dictionary<string, int>(5);
                    tmpDy.Add("CubLine_0" , 0);
                    tmpDy.Add("CubLine_1" , 1);
                    tmpDy.Add("CubLine_2" , 2);
                    tmpDy.Add("CubLine_3" , 3);
                    tmpDy.Add("CubLine_4" , 4);
                    dy = tmpDy;
                }

                if(dy.TryGetValue(ob , out iRay))
                {
                    switch(iRay)
                    {
                    case 0:
                        // Example: Guang at (0,0,0) and CubLine_0 at (0,0,2) give Di_0 = 2, so
                        // ForSelected_0 gets local scale (0.5,0.5,2), and LookAt turns its Z axis,
                        // and the ray's, toward the handle.
                        Di_0 = Vector3.Distance(Guang.transform.position , CubLine_0.transform.position);//获取两点之间的距离
                        ForSelected_0.transform.localScale = new Vector3(0.5f , 0.5f , Di_0);            //控制光线长短
                        ForSelected_0.transform.LookAt(CubLine_0.transform);                //朝向
                        GuangXian[0].transform.LookAt(CubLine_0.transform);
                        break;
                    case 1:
                        Di_1 = Vector3.Distance(Guang.transform.position , CubLine_1.transform.position);
                        ForSelected_1.transform.localScale = new Vector3(0.5f , 0.5f , Di_1);
                        ForSelected_1.transform.LookAt(CubLine_1.transform);
                        GuangXian[1].transform.LookAt(CubLine_1.transform);
                        break;
                    case 2:
                        Di_2 = Vector3.Distance(Guang.transform.position , CubLine_2.transform.position);
                        ForSelected_2.transform.localScale = new Vector3(0.5f , 0.5f , Di_2);
                        ForSelected_2.transform.LookAt(CubLine_2.transform);
                        GuangXian[2].transform.LookAt(CubLine_2.transform);
                        break;
                    case 3:
                        Di_3 = Vector3.Distance(Guang.transform.position , CubLine_3.transform.position);
                        ForSelected_3.transform.localScale = new Vector3(0.5f , 0.5f , Di_3);
                        ForSelected_3.transform.LookAt(CubLine_3.transform);
                        GuangXian[3].transform.LookAt(CubLine_3.transform);
                        break;
                    case 4:
                        Di_4 = Vector3.Distance(Guang.transform.position , CubLine_4.transform.position);
                        ForSelected_4.transform.localScale = new Vector3(0.5f , 0.5f , Di_4);
                        ForSelected_4.transform.LookAt(CubLine_4.transform);
                        GuangXian[4].transform.LookAt(CubLine_4.transform);
                        break;
                    }
                }
            }
        }else if(Point_bool)
        {
            Guang.transform.position = Point.transform.position;

            if(GuangXian[0]!=null)
            {
                Di_0 = Vector3.Distance(Guang.transform.position , CubLine_0.transform.position);
                ForSelected_0.transform.position = Guang.transform.position;        //控制杆跟着移动
                ForSelected_0.transform.localScale = new Vector3(0.5f , 0.5f , Di_0);
                ForSelected_0.transform.LookAt(CubLine_0.transform);
                GuangXian[0].transform.LookAt(CubLine_0.transform);
            }

            if(GuangXian[1]!=null)
            {
                Di_1 = Vector3.Distance(Guang.transform.position , CubLine_1.transform.position);
                ForSelected_1.transform.position = Guang.transform.position;
                ForSelected_1.transform.localScale = new Vector3(0.5f , 0.5f , Di_1);
                ForSelected_1.transform.LookAt(CubLine_1.transform);
                GuangXian[1].transform.LookAt(CubLine_1.transform);
            }

            if(GuangXian[2]!=null)
            {
                Di_2 = Vector3.Distance(Guang.transform.position , CubLine_2.transform.position);
                ForSelected_2.transform.position = Guang.transform.position;
                ForSelected_2.transform.localScale = new Vector3(0.5f , 0.5f , Di_2);
                ForSelected_2.transform.LookAt(CubLine_2.transform);
                GuangXian[2].transform.LookAt(CubLine_2.transform);
            }

            if(GuangXian[3]!=null)
            {
                Di_3 = Vector3.Distance(Guang.transform.position , CubLine_3.transform.position);
                ForSelected_3.transform.position = Guang.transform.position;
                ForSelected_3.transform.localScale = new Vector3(0.5f , 0.5f , Di_3);
                ForSelected_3.transform.LookAt(CubLine_3.transform);
                GuangXian[3].transform.LookAt(CubLine_3.transform);
            }

            if(GuangXian[4]!=null)
            {
                Di_4 = Vector3.Distance(Guang.transform.position , CubLine_4.transform.position);
                ForSelected_4.transform.position = Guang.transform.position;
                ForSelected_4.transform.localScale = new Vector3(0.5f , 0.5f , Di_4);
                ForSelected_4.transform.LookAt(CubLine_4.transform);
                GuangXian[4].transform.LookAt(CubLine_4.transform);
            }
        }
    }
    //===========参数文件数据传递区=======================================================================
    public virtual void PreparObjDatasForRun()
    {
        //1、根据面板参数设置物体属性
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        // The root transform is set before the handles, and each handle then receives its stored
        // world position, so moving the root cannot shift the handles away from vector3Dates.
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
        //以下对光线调节杆的位置进行赋值
        CubLine_0.transform.position = labObj.vector3Dates[0];
        CubLine_1.transform.position = labObj.vector3Dates[1];
        CubLine_2.transform.position = labObj.vector3Dates[2];
        CubLine_3.transform.position = labObj.vector3Dates[3];
        CubLine_4.transform.position = labObj.vector3Dates[4];

        // The ray count is read back from floatDates[3] and truncated to int, so 3.0 gives 3.
        GuangXianShuLiang = (int)labObj.floatDates[3];//光线数量
        SetGuangXianShuLiang(GuangXianShuLiang);
		
        // Point_bool is forced true for one call so ChangeAngle runs its hang-point branch, which
        // moves Guang onto Point and re-aims all bars and rays; the previous value is then
        // restored so a drag state is not lost.
        bool tmpPointBool = Point_bool;
        Point_bool = true;
        ChangeAngle();//在设置完数据后再次调整角度，防止在参数设置前和设置后光线角度不一致
        Point_bool = tmpPointBool;
    }
    
    //===========操作过程中数据保存区=====================================================================
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        //线源点的位置
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        //各控制杆的位置
        labObj.vector3Dates[0] = CubLine_0.transform.position;
        labObj.vector3Dates[1] = CubLine_1.transform.position;
        labObj.vector3Dates[2] = CubLine_2.transform.position;
        labObj.vector3Dates[3] = CubLine_3.transform.position;
        labObj.vector3Dates[4] = CubLine_4.transform.position;
    }

    /// <summary>
    /// 设置光线数量：只显示前 Num 条光线和它们的控制杆
    /// </summary>
    public void SetGuangXianShuLiang(int Num)
    {
        // The handles and bars are gathered into arrays so that one index selects the ray, handle
        // and bar of one line together.
        GameObject[] cubLines = { CubLine_0, CubLine_1, CubLine_2, CubLine_3, CubLine_4 };
        GameObject[] forSelecteds = { ForSelected_0, ForSelected_1, ForSelected_2, ForSelected_3, ForSelected_4 };
        // Example: Num 3 keeps indices 0 to 2 active and hides 3 and 4; Num 5 or more shows all of
        // them, and 0 or less hides all.
        for (int i = 0; i < GuangXian.Length; i++)
        {
            GuangXian[i].SetActive(i < Num);
            cubLines[i].SetActive(i < Num);
            forSelecteds[i].SetActive(i < Num);
        }
        oldNum = Num;
    }

    //
    private void SetPropertyPanel()
    {
        PropertySet propertySet;
        int i;
        string str;
        //找出虚像光线的最大编号
        YCXNum = 0;
        for(i=0 ; i < GuangXianShuLiang ; i++)
        {
            if(YCXNum <= GuangXian[i].GetComponent<_GuangXian_S>().YCXNumber)
            {
                YCXNum = GuangXian[i].GetComponent<_GuangXian_S>().YCXNumber;
            }
        }
        // The list is rebuilt from scratch in the order ApplyPropertyPanel reads back: 0 header, 1
        // name, 2 ray count, 3 spread angle, 4 image distance, 5 to 9 switches, 10 ray display, 11
        // header, 12 to 14 position, 15 header, 16 to 18 angles, then a Virtual item and a final
        // header.
        Lab3D.propertySets.Clear();
		// The panel has a fixed size of 450 by 331 and a content height of 275; the init and
		// variable buttons are turned off.
		Lab3D.rectPropertyRect = new UnityEngine.Rect (0f, 0f, 450f, 331f);
		Lab3D.PropertyContentHeight = 275;
		Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;
        //
        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "名称-标签";
        propertySet.strType = "S_MinPrefab";
        Lab3D.propertySets.Add(propertySet);
        //
        propertySet = new PropertySet();
        propertySet.strName = "显示";
        propertySet.strEnd = "";
        propertySet.strType = "InputField";
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;          
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);
        //
        propertySet = new PropertySet();
        propertySet.strName = "光线数量";
        propertySet.strEnd = "";
        propertySet.strType = "SimulationList";
        propertySet.strPlaceholder = "";
        // Offers 2 to 5 rays; the current value is floatDates[3] as text, for example 3, which
        // ApplyPropertyPanel parses back with int.Parse.
        propertySet.dropdownLists.Add("2");
        propertySet.dropdownLists.Add("3");
        propertySet.dropdownLists.Add("4");
        propertySet.dropdownLists.Add("5");
        propertySet.strProperty = labObj.floatDates[3].ToString();//光线数量
        Lab3D.propertySets.Add(propertySet);
        //
        propertySet = new PropertySet();
        // The spread angle and image distance items read floatDates 0 and 2 and carry dmin 0 and
        // dmax 1.
        propertySet.strName = "扩散角";
        propertySet.strEnd = "度";
        propertySet.strType = "D_MaxPrefab";
        propertySet.fProperty = labObj.floatDates[0];
        propertySet.dmin = 0;
        propertySet.dmax = 1;
        Lab3D.propertySets.Add(propertySet);
        //
        propertySet = new PropertySet();
        propertySet.strName = "像距";
        propertySet.strEnd = "";
        propertySet.strType = "InputField";
        propertySet.fProperty = labObj.floatDates[2];
        propertySet.dmin = 0;
        propertySet.dmax = 1;
        Lab3D.propertySets.Add(propertySet);
        //
        propertySet = new PropertySet();
        // These five switches map, in order, to boolDates 0 to 2 and optBoolDates 0 and 1, and
        // ApplyPropertyPanel reads them back in the same order.
        propertySet.strName = "参考线";
        propertySet.strEnd = "";
        propertySet.strType = "Switch";
        propertySet.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(propertySet);
        //
        propertySet = new PropertySet();
        propertySet.strName = "显示角度";
        propertySet.strEnd = "";
        propertySet.strType = "Switch";
        propertySet.bProperty = labObj.boolDates[1];
        Lab3D.propertySets.Add(propertySet);
        //
        propertySet = new PropertySet();
        propertySet.strName = "截图";
        propertySet.strEnd = "";
        propertySet.strType = "Switch";
        propertySet.bProperty = labObj.boolDates[2];
        Lab3D.propertySets.Add(propertySet);
        //
        propertySet = new PropertySet();
        propertySet.strName = "显示反射/折射";
        propertySet.strEnd = "";
        propertySet.strType = "Switch";
        propertySet.bProperty = labObj.optBoolDates[0];
        Lab3D.propertySets.Add(propertySet);
        //
        propertySet = new PropertySet();
        propertySet.strName = "距离衰减";
        propertySet.strEnd = "";
        propertySet.strType = "Switch";
        propertySet.bProperty = labObj.optBoolDates[1];
        Lab3D.propertySets.Add(propertySet);
        //
        propertySet = new PropertySet();
        propertySet.strName = "光线的显示";
        propertySet.strEnd = "";
        propertySet.strType = "SimulationList";
        propertySet.strPlaceholder = "";
        // Lists 0 up to YCXNum, then the plain display entry in place of YCXNum + 1; with YCXNum 2
        // the choices are 0, 1, 2 and the display entry.
        for(i=0 ; i <= YCXNum + 1 ; i++)
        {
            str = i.ToString();
            if(i == YCXNum + 1)
            {
                str = "光线显示";
            }
            propertySet.dropdownLists.Add(str);
        }
        // A stored -1 selects the plain display entry, and any other stored number is shown as its
        // text.
        if(labObj.floatDates[4] != -1)
        {
            propertySet.strProperty = labObj.floatDates[4].ToString();
        }else{
            propertySet.strProperty = "光线显示";
        }
        Lab3D.propertySets.Add(propertySet);
        //=====================================================================================
        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "数据-挂架";
        propertySet.strType = "S_MinPrefab";
        Lab3D.propertySets.Add(propertySet);
        //
        propertySet = new PropertySet();
        // Position fields show x0, y0 and z0 formatted with Lab3D.strNumberRule and parsed back,
        // bounded to -1..1 for X, 0..1 for Y and -0.75..0.75 for Z, with the bounds included.
        propertySet.strName = "左右-X";
        propertySet.strEnd = "米";
        propertySet.strType = "D_MinPrefab";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        //
        propertySet = new PropertySet();
        propertySet.strName = "水平垂直";
        propertySet.strEnd = "米";
        propertySet.strType = "D_MinPrefab";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet); 
        //
        propertySet = new PropertySet();
        propertySet.strName = "进出-Z";
        propertySet.strEnd = "米";
        propertySet.strType = "D_MinPrefab";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        //=====================================================================================
        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "角度-整体";
        propertySet.strType = "S_MinPrefab";
        Lab3D.propertySets.Add(propertySet);
        //
        propertySet = new PropertySet();
        // Each angle field accepts -360 to 360 degrees inclusive and starts from rx0, ry0 or rz0.
        propertySet.strName = "左右-X";
        propertySet.strEnd = "度";
        propertySet.strType = "D_MinPrefab";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);                                 
        //
        propertySet = new PropertySet();
        propertySet.strName = "上下-Y";
        propertySet.strEnd = "度";
        propertySet.strType = "D_MinPrefab";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet); 
        //   
        propertySet = new PropertySet();
        propertySet.strName = "图片转动-Z";
        propertySet.strEnd = "度";
        propertySet.strType = "D_MinPrefab";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        //
        propertySet = new PropertySet();
        // A Virtual item and a closing header come last, and ApplyPropertyPanel stops before
        // reaching them.
        propertySet.strType = "Virtual";
        Lab3D.propertySets.Add(propertySet);
        //
        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "光线-光源";
        propertySet.strType = "S_MinPrefab";
        Lab3D.propertySets.Add(propertySet);
    }
    //
    private void ApplyPropertyPanel()
    {
        int i;
        i = 0;
        // Skips the header at index 0; from here each plain read moves i one item forward.
        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        // The ray count is parsed from the dropdown text, so 4 becomes 4f in floatDates[3], and it
        // takes effect when PreparObjDatasForRun calls SetGuangXianShuLiang.
        labObj.floatDates[3] = int.Parse(Lab3D.propertySets[i++].strProperty);
        labObj.floatDates[0] = Lab3D.propertySets[i++].fProperty;
        labObj.floatDates[2] = Lab3D.propertySets[i++].fProperty;
        labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;
        labObj.boolDates[1] = Lab3D.propertySets[i++].bProperty;
        labObj.boolDates[2] = Lab3D.propertySets[i++].bProperty;
        labObj.optBoolDates[0] = Lab3D.propertySets[i++].bProperty;
        labObj.optBoolDates[1] = Lab3D.propertySets[i++].bProperty;
        // Both branches leave i at 11. The test itself already moved i from 10 to 11. Otherwise i
        // goes back to 10, item 10 is parsed as the chosen number while i drops to 9, and two
        // increments return it to 11. int.Parse throws on any other non-numeric text.
        if(Lab3D.propertySets[i++].strProperty == "光线显示")
        {
            labObj.floatDates[4] = -1;
        }else
        {
            i--;
            labObj.floatDates[4] = int.Parse(Lab3D.propertySets[i--].strProperty);
            i++;
            i++;
        }
        // Skips the header at 11, so the position values come from items 12 to 14.
        i++;
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        // Skips the header at 15, so the angle values come from items 16 to 18;
        // PreparObjDatasForRun then applies x0 to rz0 and the new ray count to the scene.
        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;
        //
        PreparObjDatasForRun();//根据面板参数设置物体属性
    }       
}
