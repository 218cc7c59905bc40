/*
 * Builds and runs a straight light segment between two endpoint children, and registers it as a
 * LabObjectOptics entry in Lab3D.labObjs so the lab's menus, property panel and program table can
 * read and edit it. Awake finds the children, spawns the "GuangXian" resource under the start
 * point and fills labObj with default data. Start applies that data to the scene and adds nine
 * LabProgram.BL rows. Each frame, Update writes the live transforms back into labObj, and
 * LateUpdate lets the user drag an endpoint by mouse or by ShowLine's trigger, re-aiming the
 * segment and re-pivoting the root on release. SetPropertyPanel and ApplyPropertyPanel build and
 * read Lab3D.propertySets by fixed index, so their entry orders must stay in step.
 */
using UnityEngine;

public class _JianDanGuangXian_S : MonoBehaviour
{
    /// <summary>
    /// CubLineStar and CubLineEnd are the two draggable endpoints, and SetGuangXian_ stretches and
    /// places ForSelect and JianTou between them. GuangXian is the spawned instance parented to
    /// CubLineStar, and Obj is the endpoint picked at the last press.
    /// </summary>
    GameObject GuangXian, CubLineStar, CubLineEnd, ForSelect, JianTou, Obj;
    /// <summary>
    /// Z scale given to ForSelect, recomputed as the endpoint distance times 50 whenever the
    /// segment is re-aimed.
    /// </summary>
    float ForSelectScall;
    /// <summary>
    /// SetGuangXian stays true from an endpoint press until release and makes LateUpdate re-aim
    /// every frame; ChongZhi marks that TC must be disabled and the root re-pivoted on release.
    /// </summary>
    bool SetGuangXian, ChongZhi;
    /// <summary>
    /// Highest count offered in the panel's dropdown, read from GuangXianScript.YCXNumber each time
    /// SetPropertyPanel runs.
    /// </summary>
    float YCXNum;
    /// <summary>
    /// Set by PreparObjDatasForRun from optStrDates[0]: the matched scene object and its child
    /// whose name starts with "JD_JT_Yuan", which CubLineEnd then follows.
    /// </summary>
    GameObject BangDingObj,BangDingPos;
    /// <summary>
    /// While true, LateUpdate skips its own re-aim during a drag, and
    /// DealObjDatasInUpdate_RuningAndPause pins the end point instead.
    /// </summary>
    bool IsBangDing;
    Ray ray;
    RaycastHit hit;
    /// <summary>
    /// Rebuilt on every click so the raycast hits only the "Shoot" layer.
    /// </summary>
    LayerMask Mask;
    /// <summary>
    /// Edge flags for the camera-mode switch in Update. Both start true, so whichever mode is
    /// active on the first frame writes its limit types once; after that, only a change of mode
    /// writes them again.
    /// </summary>
    bool Is2D = true, Is3D = true;
    
    /// <summary>
    /// Record shared with the rest of the lab through Lab3D.labObjs. Its list fields are read by
    /// fixed index, so the order of the Add calls in Awake defines the slot meanings used
    /// everywhere below.
    /// </summary>
    LabObjectOptics labObj;
    _GuangXian_S GuangXianScript;
    /// <summary>
    /// Component taken from the endpoint being dragged; it is enabled on press and disabled again
    /// on release.
    /// </summary>
    TCControler TC;
    void Awake()
    {
        //子物件及光線模型
        {
            // The children are looked up by name prefix, so these lookups must run before the
            // renaming below, after which the children's names no longer start with these
            // prefixes.
            CubLineStar = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLineStar");
            CubLineEnd = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLineEnd");
            ForSelect = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ForSelect");
            JianTou = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "JianTou");

            // The instance is placed at the start point and parented to it so it moves with that
            // endpoint, then aimed at the end point.
            GuangXian = Instantiate(Resources.Load("GuangXian")) as GameObject;
            GuangXianScript = GuangXian.GetComponent<_GuangXian_S>();
            GuangXian.transform.position = CubLineStar.transform.position;
            GuangXian.transform.SetParent(CubLineStar.transform);
            GuangXian.transform.LookAt(CubLineEnd.transform.position);

            // Example: endpoints 0.4 apart give ForSelect a z scale of 20, and JianTou sits at
            // their midpoint facing the end.
            ForSelectScall = Vector3.Distance(CubLineStar.transform.position, CubLineEnd.transform.position) * 50;
            ForSelect.transform.localScale = new Vector3(1, 1, ForSelectScall);
            JianTou.transform.position = (CubLineStar.transform.position + CubLineEnd.transform.position) / 2;
            JianTou.transform.LookAt(CubLineEnd.transform);
        }

        // 對于每一種光學物件，都要設定以下數據。
        {
            #region ==================對于每一種光學物件，都要設定以下數據。
            //！1、創建
            labObj = new LabObjectOptics();
            labObj.gmeObj = this.gameObject;

            //！3、指定物件名稱
            {
                // ObjNameNO is post-incremented, so the GameObject name uses the old counter while
                // showName below uses the new one: with ObjNameNO at 4, the name ends in 4 and the
                // show-name search starts from 5.
                this.gameObject.name = Lab3D.strObjName_JianDuanGuangXian + Lab3D.ObjNameNO++;
                labObj.name = this.gameObject.name;
                CubLineStar.name = this.gameObject.name + "CubLineStar";
                CubLineEnd.name = this.gameObject.name + "CubLineEnd";
            }

            //5、指定菜單ShowName和我所屬的物件
            int a = 0;
            // Picks the first free show name. Whenever another entry already has the candidate, a
            // is bumped and the scan restarts from index 0 by setting i to -1. Example: with the
            // counter at 5 and the name ending in 5 taken, the candidate moves to 6 and every
            // entry is checked again.
            labObj.showName = Lab3D.strLabObjsType_JianDuanGuangXian + (Lab3D.ObjNameNO + a);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    a++;
                    labObj.showName = Lab3D.strLabObjsType_JianDuanGuangXian + (Lab3D.ObjNameNO + a);
                    i = -1;
                }
            }
            labObj.parentName = string.Empty;

            //4、指定預制體名字
            labObj.prefabName = Lab3D.strPF_JianDuanGuangXian;

            //！2、指定物件類型
            labObj.type = Lab3D.strLabObjsType_JianDuanGuangXian;

            labObj.iSelectOrder = 1;
            // Starting pose and scale are recorded from the transform as placed at spawn.
            labObj.position0 = this.transform.position;
            labObj.eulerAngles0 = this.transform.eulerAngles;
            labObj.scale0 = this.transform.localScale;
            labObj.isCastShadows = true;

            //10、浮動數據-1，剛體
            {
                labObj.isRigidbody = false;

                // Limit types are 0 under an orthographic main camera and 2 under a perspective
                // one; Update rewrites them when the camera mode changes later.
                if (Camera.main.orthographic == true)
                {
                    labObj.limitPXType = 0;
                    labObj.limitPYType = 0;
                    labObj.limitPZType = 0;
                }
                else
                {
                    labObj.limitPXType = 2;
                    labObj.limitPYType = 2;
                    labObj.limitPZType = 2;
                }

                // Position limits are the Lab3D.labScene desktop bounds, inset by fixed offsets on
                // each axis.
                labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1
                    , Lab3D.labScene.desktopMin.y + 2.01f
                    , Lab3D.labScene.desktopMin.z + 1.25f);//world坐標中的
                labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1
                    , Lab3D.labScene.desktopMax.y - 1
                    , Lab3D.labScene.desktopMax.z - 1.25f);//world坐標中的

                labObj.limitEXType = 0;
                labObj.limitEYType = 0;
                labObj.limitEZType = 0;

                // Slot meanings are fixed here and read by index elsewhere: vector3Dates[0] is the
                // start and [1] the end; colorDates[0] is the tint; floatDates[0] is the slider
                // value scaled in PreparObjDatasForRun, [1] is GuangXianScript.Value_ and [2] is
                // the panel's float entry; boolDates and optBoolDates feed the switches on
                // GuangXianScript.
                labObj.vector3Dates.Add(CubLineStar.transform.position);
                labObj.vector3Dates.Add(CubLineEnd.transform.position);

                // Reads the starting "_TintColor" off the spawned instance's material so the
                // stored colour matches what is shown.
                labObj.colorDates.Add(GuangXian.GetComponent<MeshRenderer>().material.GetColor("_TintColor"));

                labObj.floatDates.Add(0.3f);
                labObj.floatDates.Add(GuangXianScript.Value_);
                labObj.floatDates.Add(1f);

                {
                    labObj.boolDates.Add(true);
                    labObj.boolDates.Add(true);
                    labObj.boolDates.Add(true);
                }

                //更旋
                {
                    labObj.optBoolDates.Add(true);
                    labObj.optBoolDates.Add(true);
                }

                // A value of -1 in optFloatDates[0] is shown in the panel as strSetPropertyWuXian
                // and sets YCXSetBool. An empty optStrDates[0] means no binding.
                labObj.optFloatDates.Add(-1f);
                labObj.optStrDates.Add("");
            }

            //！6、XYZ及RXRYRZ，自身的XYZ
            {
                  // DealObjDatasInUpdate_RuningAndPause refreshes these x0..rz0 copies every
                  // frame, and PreparObjDatasForRun copies them into the running values.
                  labObj.x0 = this.gameObject.transform.position.x;
                  labObj.y0 = this.gameObject.transform.position.y;
                  labObj.z0 = this.gameObject.transform.position.z;
                  labObj.rx0 = this.gameObject.transform.eulerAngles.x;
                  labObj.ry0 = this.gameObject.transform.eulerAngles.y;
                  labObj.rz0 = this.gameObject.transform.eulerAngles.z;
            }

            //8、自身的局部縮放
            {
                // Length, width and height map to local scale x, y and z; PreparObjDatasForRun
                // applies them back in that same order.
                labObj.dLength0 = this.gameObject.transform.localScale.x;
                labObj.dWidth0 = this.gameObject.transform.localScale.y;
                labObj.dHeight0 = this.gameObject.transform.localScale.z;
            }

            labObj.isMenuEnable = true;

            //11、兩個菜单
            {
                labObj.labMenu = new LabMenu();
                labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
                // iCount matches the length of both arrays, and both entries get state 2.
                labObj.labMenu.iCount = 2;
                labObj.labMenu.strMenu = new string[2];
                labObj.labMenu.iMenuState = new int[2];
                labObj.labMenu.isShowing = false;

                labObj.labMenu.strMenu[0] = Lab3D.strSetDefaultOpticWithMenu;
                labObj.labMenu.iMenuState[0] = 2;
                labObj.labMenu.strMenu[1] = Lab3D.strSelectOpticWithMenu;
                labObj.labMenu.iMenuState[1] = 2;
            }

            labObj.settingDialogName = Lab3D.strLabOptSetDialogName_JianDanGuangXianSeetingDialog;

            #endregion //对于每一种光学物件数据的设计和设定。
        }
        // The entry is registered only after every field is filled, so the show-name scan above
        // ran over the other objects.
        Lab3D.labObjs.Add(labObj);
    }

    void Start()
    {
        // PreparObjDatasForRun applies the stored pose, which also moves the root. The endpoints
        // are then set back from vector3Dates in world space, the segment is re-aimed, and the
        // root is re-pivoted onto the start point.
        PreparObjDatasForRun();//将界面中需要显示的数据转存到这里。
        CubLineStar.transform.position = labObj.vector3Dates[0];
        CubLineEnd.transform.position = labObj.vector3Dates[1];
        SetGuangXian_();
        ChongZhiZhongXin();

        //！4创建运行显示选择菜单中的数据表
        {
            {//1 X
                // Nine entries follow in the order X, Y, Z, RX, RY, RZ, length, width, height.
                // Each is named showName plus a Lab3D suffix and holds the running value just set
                // by PreparObjDatasForRun as both its initial and its current string.
                LabProgram.BL bl = new LabProgram.BL();
                bl.strInitValue = labObj.x.ToString();
                bl.strValue = bl.strInitValue;
                bl.strType = string.Empty;
                bl.name = labObj.showName + Lab3D.strNameBLPXData;
                bl.strNote = Lab3D.strNoteBLPXData;
                LabProgram.BLs.Add(bl);
            }
            {//2 Y
                LabProgram.BL bl = new LabProgram.BL();
                bl.strInitValue = labObj.y.ToString();
                bl.strValue = bl.strInitValue;
                bl.strType = string.Empty;
                bl.name = labObj.showName + Lab3D.strNameBLPYData;
                bl.strNote = Lab3D.strNoteBLPYData;
                LabProgram.BLs.Add(bl);
            }
            {//3 Z
                LabProgram.BL bl = new LabProgram.BL();
                bl.strInitValue = labObj.z.ToString();
                bl.strValue = bl.strInitValue;
                bl.strType = string.Empty;
                bl.name = labObj.showName + Lab3D.strNameBLPZData;
                bl.strNote = Lab3D.strNoteBLPZData;
                LabProgram.BLs.Add(bl);
            }
            {//4 RX
                LabProgram.BL bl = new LabProgram.BL();
                bl.strInitValue = labObj.rx.ToString();
                bl.strValue = bl.strInitValue;
                bl.strType = string.Empty;
                bl.name = labObj.showName + Lab3D.strNameBLRData;
                bl.strNote = Lab3D.strNoteBLRData;
                LabProgram.BLs.Add(bl);
            }
            {//5 RY
                LabProgram.BL bl = new LabProgram.BL();
                bl.strInitValue = labObj.ry.ToString();
                bl.strValue = bl.strInitValue;
                bl.strType = string.Empty;
                bl.name = labObj.showName + Lab3D.strNameBLRYData;
                bl.strNote = Lab3D.strNoteBLRYData;
                LabProgram.BLs.Add(bl);
            }
            {//6 RZ
                LabProgram.BL bl = new LabProgram.BL();
                bl.strInitValue = labObj.rz.ToString();
                bl.strValue = bl.strInitValue;
                bl.strType = string.Empty;
                bl.name = labObj.showName + Lab3D.strNameBLRZData;
                bl.strNote = Lab3D.strNoteBLRZData;
                LabProgram.BLs.Add(bl);
            }
            {//7 長
                LabProgram.BL bl = new LabProgram.BL();
                bl.strInitValue = labObj.dLength.ToString();
                bl.strValue = bl.strInitValue;
                bl.strType = string.Empty;
                bl.name = labObj.showName + Lab3D.strNameBLSData;
                bl.strNote = Lab3D.strNoteBLSData;
                LabProgram.BLs.Add(bl);
            }
            {//8 寬
                LabProgram.BL bl = new LabProgram.BL();
                bl.strInitValue = labObj.dWidth.ToString();
                bl.strValue = bl.strInitValue;
                bl.strType = string.Empty;
                bl.name = labObj.showName + Lab3D.strNameBLWData;
                bl.strNote = Lab3D.strNoteBLWData;
                LabProgram.BLs.Add(bl);
            }
            {//9 高
                LabProgram.BL bl = new LabProgram.BL();
                bl.strInitValue = labObj.dHeight.ToString();
                bl.strValue = bl.strInitValue;
                bl.strType = string.Empty;
                bl.name = labObj.showName + Lab3D.strNameBLDData;
                bl.strNote = Lab3D.strNoteBLDData;
                LabProgram.BLs.Add(bl);
            }
        }
    }

    void Update()
    {
        // Runs first, so the stored pose and endpoint positions reflect this frame's transforms,
        // and a bound end point is pinned before Lab3D.FixPosition receives labObj.
        DealObjDatasInUpdate_RuningAndPause();

        #region Limit
        // Switching to perspective writes limit type 2 once and re-arms the orthographic branch;
        // the branch below does the reverse with 0.
        if (Camera.main.orthographic == false)
        {
            if (Is3D == true)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;

                Is3D = false;
                Is2D = true;
            }
        }

        if (Camera.main.orthographic == true)
        {
            if (Is2D == true)
            {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;

                Is3D = true;
                Is2D = false;
            }
        }
        #endregion

        // By this point labObj already carries the limit types for the current camera mode.
        Lab3D.FixPosition(labObj);
    }

    void LateUpdate()
    {
        // VR path: a trigger press this frame on one of this object's own endpoints, if it is
        // tagged "GuangHuan", starts a drag the same way as the mouse branch below.
        if (ShowLine.TriggerPressedThisFrame == true)
        {
            if (ShowLine.UseObj != null)
            {
                if (ShowLine.UseObj == CubLineStar || ShowLine.UseObj == CubLineEnd)
                {
                    if (ShowLine.UseObj.tag == "GuangHuan")
                    {
                        Obj = ShowLine.UseObj;
                        TC = ShowLine.UseObj.GetComponent<TCControler>();
                        TC.enabled = true;
                        SetGuangXian = true;
                        ChongZhi = true;
                    }
                }
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Mouse path: a left click casts up to 1000 units against the "Shoot" layer only. A
            // hit on either endpoint tagged "GuangHuan" enables its TC component and arms both
            // flags.
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            Mask = 1 << LayerMask.NameToLayer("Shoot");

            if (Physics.Raycast(ray, out hit, 1000, Mask.value))
            {
                if (hit.collider.gameObject == CubLineStar || hit.collider.gameObject == CubLineEnd)
                {
                    if (hit.collider.gameObject.transform.tag == "GuangHuan")
                    {
                        Obj = hit.collider.gameObject;
                        TC = hit.collider.gameObject.GetComponent<TCControler>();
                        TC.enabled = true;
                        SetGuangXian = true;
                        ChongZhi = true;
                    }
                }
            }
        }

        // A drag ends on mouse-up or, only when CameraMain_S.IsVR is set, on a trigger release.
        // The two flags are cleared independently, and the re-pivot runs last so the root moves to
        // wherever the start point ended up.
        if (Input.GetMouseButtonUp(0) || (CameraMain_S.IsVR == true && ShowLine.TriggerReleasedThisFrame == true))
        {
            if (SetGuangXian == true)
            {
                // Obj is the endpoint picked at press time; putting it on the "Shoot" layer keeps
                // it within reach of the click raycast above.
                Obj.layer = LayerMask.NameToLayer("Shoot");
                SetGuangXian = false;
            }
            if (ChongZhi == true)
            {
                TC.enabled = false;
                ChongZhi = false;
                ChongZhiZhongXin();
            }
        }

        // While dragging, the segment is re-aimed after every move; with a binding active, the
        // re-aim is left to the per-frame pinning instead.
        if (SetGuangXian == true)
        {
            if (IsBangDing == false)
            {
                SetGuangXian_();
            }
        }
    }

    /// <summary>
    /// Moves the root to the start point without moving any child. All four children are detached,
    /// keeping their world positions, the root is moved, and then they are reattached. Example:
    /// with the start at (1,0,0), the end at (3,0,0) and the root at (0,0,0), both endpoints stay
    /// where they are and the root lands on (1,0,0). GuangXian rides along as a child of
    /// CubLineStar.
    /// </summary>
    public void ChongZhiZhongXin()//重置中心
    {
        CubLineStar.transform.SetParent(null);
        CubLineEnd.transform.SetParent(null);
        ForSelect.transform.SetParent(null);
        JianTou.transform.SetParent(null);

        this.gameObject.transform.position = CubLineStar.transform.position;

        CubLineStar.transform.SetParent(this.gameObject.transform);
        CubLineEnd.transform.SetParent(this.gameObject.transform);
        ForSelect.transform.SetParent(this.gameObject.transform);
        JianTou.transform.SetParent(this.gameObject.transform);
    }

    /// <summary>
    /// Re-derives every dependent piece from the two endpoints, so it is needed whenever either one
    /// moves. Example: a start at (0,0,0) and an end at (0,0,2) give ForSelect a z scale of 100
    /// stretched from the start, and JianTou at (0,0,1) facing the end.
    /// </summary>
    public void SetGuangXian_()
    {
        GuangXian.transform.LookAt(CubLineEnd.transform.position);
        ForSelect.transform.position = CubLineStar.transform.position;
        ForSelect.transform.LookAt(CubLineEnd.transform);
        ForSelectScall = Vector3.Distance(CubLineStar.transform.position, CubLineEnd.transform.position) * 50;
        ForSelect.transform.localScale = new Vector3(1, 1, ForSelectScall);
        JianTou.transform.position = (CubLineStar.transform.position + CubLineEnd.transform.position) / 2;
        JianTou.transform.LookAt(CubLineEnd.transform);
    }

    #region=================仿真运行前的处理
    /// <summary>
    /// Turns stored settings into live state: the x0..rz0 and size values become the running values
    /// and the root transform, and the list slots are pushed onto GuangXianScript and the material.
    /// ApplyPropertyPanel calls it after writing panel edits, so it also serves as the apply step.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        //1运转坐标值 XYZ和RXRYRZ及自身大小
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        this.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        this.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        CubLineEnd.transform.position = labObj.vector3Dates[1];

        //2浮动参数
        GuangXianScript.JGColor = labObj.colorDates[0];         // 光線的顏色
        // Both sizes come from the same slider slot: the default 0.3 gives a scale of 0.09 and a
        // Scale_JT of 0.006, while a slider value of 1 gives 0.3 and 0.02.
        GuangXianScript.scale = labObj.floatDates[0] * 0.3f;    // 飛行速度
        GuangXianScript.Value_ = labObj.floatDates[1];
        GuangXianScript.FZXBool = labObj.boolDates[0];          // 描繪軌跡開關
        GuangXianScript.AngBool = labObj.boolDates[1];          // 繪製軌跡角度開關
        GuangXianScript.JTBool = labObj.boolDates[2];           // 箭頭開關
        GuangXianScript.ZheShe_FanShe = labObj.optBoolDates[0]; //  是否可多次穿射開關
        GuangXianScript.ShuaiJian = labObj.optBoolDates[1];     // 光線衰減開關
        GuangXianScript.Scale_JT = labObj.floatDates[0] *0.02f;
        // The tint is written to the same "_TintColor" property that Awake read.
        GuangXian.GetComponent<MeshRenderer>().material.SetColor("_TintColor", labObj.colorDates[0]);

        // Re-aims and re-pivots after the root and the end point have moved.
        SetGuangXian_();
        ChongZhiZhongXin();

        // A value of -1 is what ApplyPropertyPanel stores when the dropdown shows
        // strSetPropertyWuXian; only that value sets YCXSetBool.
        GuangXianScript.YCXInt = labObj.optFloatDates[0];       // 已穿射數值
        if (labObj.optFloatDates[0] == -1)
            GuangXianScript.YCXSetBool = true;
        else
            GuangXianScript.YCXSetBool = false;

        //3绑定的物件
        if (labObj.optStrDates[0] != "")
        {
            // Looks up the entry whose showName equals the stored string, then finds its scene
            // object by that entry's name; the first match wins. If nothing matches, IsBangDing
            // and the bound references keep their earlier values.
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (labObj.optStrDates[0] == Lab3D.labObjs[i].showName)
                {
                    BangDingObj = GameObject.Find(Lab3D.labObjs[i].name);
                    BangDingPos = Lab3D.GetChildGameObjectStartsWith(BangDingObj, "JD_JT_Yuan");
                    IsBangDing = true;
                    break;
                }
            }
        }
        else
        {
            // Clearing the flag is enough, because the per-frame pinning ignores the old
            // references while it is false.
            IsBangDing = false;
        }
    }

    public virtual void DealObjDatasInUpdate_RuningAndPause()//update中  会有很多东西比如移动XYZ RXRYRZ SXSYSZ放在这
    {
        #region=================浮动数据-1，剛體
        //1更新正交时的运转坐标值 XYZRXRYRZ
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;

        // Keeps the endpoint slots current, so Start and the panel apply step restore the dragged
        // positions.
        labObj.vector3Dates[0] = CubLineStar.transform.position;
        labObj.vector3Dates[1] = CubLineEnd.transform.position;

        {
            if (IsBangDing == true)
            {
                // While bound, the end point is pinned to the bound child's world position each
                // frame and the segment is re-aimed. If either reference is null, for example when
                // GameObject.Find found nothing, the pinning is skipped.
                if (BangDingObj != null && BangDingPos != null)
                {
                    CubLineEnd.transform.position = BangDingPos.transform.position;
                    SetGuangXian_();
                }
            }
        }
        #endregion
    }
    #endregion //仿真运行前的数据处理 触发器内容

    //！2、设置面板中物件的属性处理
    private void SetPropertyPanel()
    {
        // Rebuilds the panel in Lab3D.propertySets, where each entry's index matters: 0 button, 1
        // name, 2 speed slider, 3 floatDates[2], 4 to 6 boolDates, 7 and 8 optBoolDates, 9 count
        // dropdown, 10 binding dropdown, 11 button, 12 to 14 x/y/z, 15 separator, 16 button, 17 to
        // 19 rx/ry/rz. ApplyPropertyPanel reads the same indices, so adding or moving an entry
        // means changing both methods.
        PropertySet ps;
        string str;

        YCXNum = GuangXianScript.YCXNumber;
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 650, 331);
        Lab3D.PropertyContentHeight = 275;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        {//按钮
            ps = new PropertySet();
            ps.strName = string.Empty;
            ps.strCenter = Lab3D.strPropertyCenter_ButtonText_InitButton;
            ps.strType = Lab3D.strSetPropertyType_ButtonText;
            Lab3D.propertySets.Add(ps);
        }

        {//名称
            ps = new PropertySet();
            ps.strName = Lab3D.strSetPropertyName;
            ps.strEnd = string.Empty;
            ps.strType = Lab3D.strSetPropertyType_String;
            ps.strPlaceholder = string.Empty;
            ps.strProperty = labObj.showName;
            ps.isStrCannotEmpty = true;
            ps.isNameOrder = true;
            Lab3D.propertySets.Add(ps);
        }

        {//飛行速度
            ps = new PropertySet();
            ps.strName = Lab3D.strSetPropertyFXSD;
            ps.strEnd = Lab3D.strSetPropertyFXSDEnd;
            ps.strType = Lab3D.strSetPropertyType_Slider;
            ps.fProperty = labObj.floatDates[0];
            ps.dmin = 0;
            ps.dmax = 1;
            Lab3D.propertySets.Add(ps);
        }

        //表面照射模糊距离
        {
            ps = new PropertySet();
            ps.strName = Lab3D.strSetPropertyDZJD;
            ps.strEnd = string.Empty;
            ps.strType = Lab3D.strSetPropertyType_Float;
            ps.fProperty = labObj.floatDates[2];
            ps.dmin = 0;
            ps.dmax = 1;
            Lab3D.propertySets.Add(ps);
        }

        {
            ps = new PropertySet();
            ps.strName = Lab3D.strSetPropertyJXJD;
            ps.strEnd = string.Empty;
            ps.strType = Lab3D.strSetPropertyType_Bool;
            ps.bProperty = labObj.boolDates[0];
            Lab3D.propertySets.Add(ps);
        }

        {
            ps = new PropertySet();
            ps.strName = Lab3D.strSetPropertyJXCS;
            ps.strEnd = string.Empty;
            ps.strType = Lab3D.strSetPropertyType_Bool;
            ps.bProperty = labObj.boolDates[1];
            Lab3D.propertySets.Add(ps);
        }

        {//箭頭
            ps = new PropertySet();
            ps.strName = Lab3D.strSetPropertyJT;
            ps.strEnd = string.Empty;
            ps.strType = Lab3D.strSetPropertyType_Bool;
            ps.bProperty = labObj.boolDates[2];
            Lab3D.propertySets.Add(ps);
        }

        //多次折射/多次反射
        {
            ps = new PropertySet();
            ps.strName = Lab3D.strSetPropertyDCZSFS;
            ps.strEnd = string.Empty;
            ps.strType = Lab3D.strSetPropertyType_Bool;
            ps.bProperty = labObj.optBoolDates[0];
            Lab3D.propertySets.Add(ps);
        }

        //衰减
        {
            ps = new PropertySet();
            ps.strName = Lab3D.strSetPropertySeDu;
            ps.strEnd = string.Empty;
            ps.strType = Lab3D.strSetPropertyType_Bool;
            ps.bProperty = labObj.optBoolDates[1];
            Lab3D.propertySets.Add(ps);
        }

        //穿射数值
        {
            ps = new PropertySet();
            ps.strName = Lab3D.strSetPropertyYCSJS;
            ps.strEnd = string.Empty;
            ps.strType = Lab3D.strSetPropertyType_Dropdown;
            ps.strPlaceholder = string.Empty;

            // The entries are "0" through YCXNum as text, followed by strSetPropertyWuXian. With
            // YCXNum at 3, the list is 0, 1, 2, 3 and then that label at b = 4. The label only
            // appears when YCXNum is a whole number, because b is compared for equality with
            // YCXNum + 1.
            for (int b = 0; b <= YCXNum + 1; b++)
            {
                str = b.ToString();
                if (b == YCXNum + 1)
                {
                    str = Lab3D.strSetPropertyWuXian;
                }
                ps.dropdownLists.Add(str);
            }

            // The stored -1 is shown as that last label, and any other value as its number.
            if (labObj.optFloatDates[0] == -1)
            {
                ps.strProperty = Lab3D.strSetPropertyWuXian;
            }
            else
            {
                ps.strProperty = labObj.optFloatDates[0].ToString();
            }
            Lab3D.propertySets.Add(ps);
        }

        //绑定物件
        {
            ps = new PropertySet();
            ps.strName = Lab3D.strSetPropertyBindingObject;
            ps.strEnd = string.Empty;
            ps.strType = Lab3D.strSetPropertyType_Dropdown;
            ps.strPlaceholder = string.Empty;

            // The empty first entry lets the user choose no binding, which PreparObjDatasForRun
            // treats as unbound. Only objects of the four listed types are offered, by show name,
            // which is what the binding lookup matches on.
            ps.dropdownLists.Add(string.Empty);
            for (int d = 0; d < Lab3D.labObjs.Count; d++)
            {
                if (Lab3D.labObjs[d].type == Lab3D.strLabObjsType_GuangFanShe
                    || Lab3D.labObjs[d].type == Lab3D.strLabObjsType_JianDuanGuangXian
                    || Lab3D.labObjs[d].type == Lab3D.strLabObjsType_ZhuangZhiMingCao
                    || Lab3D.labObjs[d].type == Lab3D.strLabObjsType_GuangXian)
                {
                    ps.dropdownLists.Add(Lab3D.labObjs[d].showName);
                }
            }

            ps.strProperty = labObj.optStrDates[0];
            Lab3D.propertySets.Add(ps);
        }

        {//按钮
            ps = new PropertySet();
            ps.strName = string.Empty;
            ps.strCenter = Lab3D.strPropertyCenter_ButtonText_GuangXian;
            ps.strType = Lab3D.strSetPropertyType_ButtonText;
            Lab3D.propertySets.Add(ps);
        }

        //x
        {
            ps = new PropertySet();
            ps.strName = Lab3D.strSetPropertyX;
            ps.strEnd = Lab3D.strSetPropertyEnd_Length;
            ps.strType = Lab3D.strSetPropertyType_Double;
            ps.strPlaceholder = string.Empty;
            // Each value is formatted with Lab3D.strNumberRule and parsed back, so the panel shows
            // it at that format's precision.
            ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
            ps.isStrCannotEmpty = true;
            ps.isdMinMax = true;
            ps.dmin = -1;
            ps.isdminInclude = true;
            ps.dmax = 1;
            ps.isdmaxInclude = true;
            Lab3D.propertySets.Add(ps);
        }

        //y
        {
            ps = new PropertySet();
            ps.strName = Lab3D.strSetPropertyY;
            ps.strEnd = Lab3D.strSetPropertyEnd_Length;
            ps.strType = Lab3D.strSetPropertyType_Double;
            ps.strPlaceholder = string.Empty;
            ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
            ps.isStrCannotEmpty = true;
            ps.isdMinMax = true;
            ps.dmin = 0;
            ps.isdminInclude = true;
            ps.dmax = 1;
            ps.isdmaxInclude = true;
            Lab3D.propertySets.Add(ps);
        }

        //z
        {
            ps = new PropertySet();
            ps.strName = Lab3D.strSetPropertyZ;
            ps.strEnd = Lab3D.strSetPropertyEnd_Length;
            ps.strType = Lab3D.strSetPropertyType_Double;
            ps.strPlaceholder = string.Empty;
            ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
            ps.isStrCannotEmpty = true;
            ps.isdMinMax = true;
            ps.dmin = -0.75;
            ps.isdminInclude = true;
            ps.dmax = 0.75;
            ps.isdmaxInclude = true;
            Lab3D.propertySets.Add(ps);
        }

        {//分隔
            ps = new PropertySet();
            ps.strType = Lab3D.strSetPropertyType_Line;
            Lab3D.propertySets.Add(ps);
        }

        {//按钮
            ps = new PropertySet();
            ps.strName = string.Empty;
            ps.strCenter = Lab3D.strPropertyCenter_ButtonText_NoteBLs2;
            ps.strType = Lab3D.strSetPropertyType_ButtonText;
            Lab3D.propertySets.Add(ps);
        }

        //rx,ry,rz
        {
            ps = new PropertySet();
            ps.strName = Lab3D.strSetPropertyRX;
            ps.strEnd = Lab3D.strSetPropertyEnd_Angle;
            ps.strType = Lab3D.strSetPropertyType_Double;
            ps.strPlaceholder = string.Empty;
            // Angles are bounded to ±360 inclusive; the stored values come from
            // Transform.eulerAngles, which reports them in the 0 to 360 range.
            ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
            ps.isStrCannotEmpty = true;
            ps.isdMinMax = true;
            ps.dmin = -360;
            ps.isdminInclude = true;
            ps.dmax = +360;
            ps.isdmaxInclude = true;
            Lab3D.propertySets.Add(ps);
        }

        {
            ps = new PropertySet();
            ps.strName = Lab3D.strSetPropertyRY;
            ps.strEnd = Lab3D.strSetPropertyEnd_Angle;
            ps.strType = Lab3D.strSetPropertyType_Double;
            ps.strPlaceholder = string.Empty;
            ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
            ps.isStrCannotEmpty = true;
            ps.isdMinMax = true;
            ps.dmin = -360;
            ps.isdminInclude = true;
            ps.dmax = +360;
            ps.isdmaxInclude = true;
            Lab3D.propertySets.Add(ps);
        }

        {
            ps = new PropertySet();
            ps.strName = Lab3D.strSetPropertyRZ;
            ps.strEnd = Lab3D.strSetPropertyEnd_Angle;
            ps.strType = Lab3D.strSetPropertyType_Double;
            ps.strPlaceholder = string.Empty;
            ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
            ps.isStrCannotEmpty = true;
            ps.isdMinMax = true;
            ps.dmin = -360;
            ps.isdminInclude = true;
            ps.dmax = +360;
            ps.isdmaxInclude = true;
            Lab3D.propertySets.Add(ps);
        }
    }

    //！3.1、设置面板中调节参数后，在布局窗口单击应用后物体的赋值，
    private void ApplyPropertyPanel()
    {
        // Starts at index 1 to skip the leading button; each n++ read then walks the order laid
        // out by SetPropertyPanel.
        int n = 0;
        n++;

        //name
        labObj.showName = Lab3D.propertySets[n++].strProperty;

        labObj.floatDates[0] = Lab3D.propertySets[n++].fProperty;
        labObj.floatDates[2] = Lab3D.propertySets[n++].fProperty;

        labObj.boolDates[0] = Lab3D.propertySets[n++].bProperty;
        labObj.boolDates[1] = Lab3D.propertySets[n++].bProperty;
        labObj.boolDates[2] = Lab3D.propertySets[n++].bProperty;

        labObj.optBoolDates[0] = Lab3D.propertySets[n++].bProperty;
        labObj.optBoolDates[1] = Lab3D.propertySets[n++].bProperty;

        // After the read, n already points past the dropdown, so n - 1 re-reads the same entry.
        // Any label other than strSetPropertyWuXian is one of the numeric strings built for the
        // dropdown, so it parses as an int.
        if (Lab3D.propertySets[n++].strProperty == Lab3D.strSetPropertyWuXian)
        {
            labObj.optFloatDates[0] = -1;
        }
        else
        {
            labObj.optFloatDates[0] = int.Parse(Lab3D.propertySets[n - 1].strProperty);
        }

        labObj.optStrDates[0] = Lab3D.propertySets[n++].strProperty;
        // Skips the button at index 11.
        n++;

        //x,y,z
        labObj.x0 = Lab3D.propertySets[n++].dProperty;
        labObj.y0 = Lab3D.propertySets[n++].dProperty;
        labObj.z0 = Lab3D.propertySets[n++].dProperty;
        // These two steps skip the separator and the button at indices 15 and 16.
        n++;
        n++;

        //rx,ry,rz
        labObj.rx0 = Lab3D.propertySets[n++].dProperty;
        labObj.ry0 = Lab3D.propertySets[n++].dProperty;
        labObj.rz0 = Lab3D.propertySets[n++].dProperty;

        // Re-applies everything, including the binding lookup, using the show names as they now
        // stand.
        PreparObjDatasForRun();
    }
}
