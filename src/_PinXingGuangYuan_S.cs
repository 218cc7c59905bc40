/*
 * Sets up and runs a light-source object in the Lab3D scene that shows two, three or four parallel
 * rays. Awake builds a LabObjectOptics record with the object's name, placement limits, default
 * data lists and menu. It registers that record and a translate control with Lab3D, and finds the
 * child objects used as ray anchors. Start copies the stored starting transform onto the object,
 * shows the chosen number of rays and adds its coordinates as program variables. Each frame,
 * Update writes the live transform back into the stored starting values, and LateUpdate lets the
 * mouse wheel resize the object while its bar child is on the MuBan layer.
 */
using UnityEngine;

public partial class _PinXingGuangYuan_S : MonoBehaviour {

    /// <summary>
    /// Number of rays shown; PreparObjDatasForRun overwrites it from floatDates[3], so the stored
    /// value, not this field, is what survives a reset.
    /// </summary>
    public int GuangXianShuLiang;
    /// <summary>
    /// Ray_0 to Ray_4 are child anchors whose world positions ChangePosition copies onto the rays:
    /// 2 rays use the outer pair 0 and 4, 3 rays add the middle anchor 2, and 4 rays use 0, 4, 1
    /// and 3.
    /// </summary>
    private GameObject Ray_0;
    private GameObject Ray_1;
    private GameObject Ray_2;
    private GameObject Ray_3;
    private GameObject Ray_4;
    /// <summary>
    /// Child that LateUpdate unparents during wheel resizing and parents back once the mouse state
    /// returns to 0.
    /// </summary>
    private GameObject PinXingLight;
    /// <summary>
    /// This instance's own bar child, kept separately because the static CubLine is overwritten by
    /// every instance's Awake.
    /// </summary>
    private GameObject ownCubLine;

    /// <summary>
    /// Ray objects in display order; SetGuangXianShuLiang toggles every entry and ChangePosition
    /// writes up to index 3, so the 4-ray layout needs four entries.
    /// </summary>
    public GameObject[] GuangXian;
    
    /// <summary>
    /// Static, so shared by all instances: it ends up holding the bar of whichever instance ran
    /// Awake last.
    /// </summary>
    public static GameObject CubLine;
    /// <summary>
    /// Static target of SetGamScale; Awake and LateUpdate point it at the current instance before
    /// it is used.
    /// </summary>
    public static GameObject ThisGam;
    private int oldNum = 0;

    /// <summary>
    /// Scale change per unit of wheel input, shared by all instances.
    /// </summary>
    public static float Speed = 0.3f;

    private bool IsFist;

    /// <summary>
    /// Is2D and Is3D record which constraint set was last applied, so Update writes the limit types
    /// only when the camera switches projection; Is3D starts true so the first perspective frame
    /// applies the elective constraints.
    /// </summary>
    private bool Is2D;
    private bool Is3D = true;

    //需要调节这些
    private bool FZX;
    private bool Ang;
    private bool JT;
    public bool Zhe_Fan;
    public bool LDShuaiJian;

    /// <summary>
    /// Largest YCXNumber among the shown rays, rebuilt each time SetPropertyPanel runs; it sets how
    /// many numbered entries the extension dropdown gets.
    /// </summary>
    private float YCXNum;

    /// <summary>
    /// Translate control for the bar child, registered in Lab3D.tranCtrls during Awake.
    /// </summary>
    Lab3D.TranslateControl TC = null;

    _GuangXian_S GuangXianScript;

    /// <summary>
    /// Record held in Lab3D.labObjs; every method here reads or writes the object's state through
    /// it.
    /// </summary>
    LabObjectOptics labObj;

    void Awake()
    {
        // Set in Awake so the static points at a live instance before any resize happens.
        ThisGam = this.gameObject;

        //设置对象数据
        labObj = new LabObjectOptics();
        labObj.gmeObj = this.gameObject;

        // The post-increment uses the counter for the internal name and then advances it, so the
        // display number below starts one higher; with ObjNameNO at 5 the name ends in 5 and the
        // display name first tries NO.6.
        this.gameObject.name = "平行光源" + Lab3D.ObjNameNO++;
        labObj.name = this.gameObject.name;

        // Tries successive display numbers until no registered object already uses the name: if
        // NO.6 is taken the scan restarts with NO.7, and so on.
        int nameOffset = 0;
        bool isNameUsed = true;
        while (isNameUsed)
        {
            labObj.showName = "平行光源NO." + (Lab3D.ObjNameNO + nameOffset);
            isNameUsed = false;

            for (int b = 0; b < Lab3D.labObjs.Count; b++)
            {
                if (Lab3D.labObjs[b] != labObj && labObj.showName == Lab3D.labObjs[b].showName)
                {
                    nameOffset++;
                    isNameUsed = true;
                    break;
                }
            }
        }

        labObj.parentName = string.Empty;//notice this statement
        labObj.prefabName = "平行光源1";
        labObj.type = "平行光源";

        labObj.iSelectOrder = 0;

        // Children are found by name prefix; ChangePosition and LateUpdate use PinXingLight and
        // the ray anchors without null checks.
        PinXingLight = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "PinXingLight");
        CubLine = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "CubLine");
        ownCubLine = CubLine;
        Ray_0 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Ray_0");
        Ray_1 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Ray_1");
        Ray_2 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Ray_2");
        Ray_3 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Ray_3");
        Ray_4 = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Ray_4");

        // The control wraps this instance's bar as type 2 with isCheckMinMax set and min and max
        // both zero; how Lab3D acts on these values is decided there.
        TC = new Lab3D.TranslateControl();

        TC.gameObject = CubLine;  //增加不让光柱穿插在一起了
        TC.type = 2; // Translation , Collider Only
        TC.isCheckMinMax = true;
        TC.position = CubLine.transform.position;
        TC.rotate = new Vector3(0, 0, 0);
        TC.min = new Vector3(0, 0, 0);
        TC.max = new Vector3(0, 0, 0);

        Lab3D.tranCtrls.Add(TC);

        // Snapshot of the starting transform; the x0 to dHeight0 fields below repeat it as
        // separate numbers, and those are what PreparObjDatasForRun reads.
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // Perspective cameras get elective position constraints and orthographic ones none; Update
        // keeps this in step if the projection changes later.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;//0: no constraint 1: must constraint 2: elective constraint
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
        }
        else
        {
            labObj.limitPXType = 2;//0: no constraint 1: must constraint 2: elective constraint
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
        }

        // Allowed box is the desktop bounds pulled in by 1 on x and 1.25 on z, and on y raised
        // 2.05 at the bottom and lowered 1 at the top.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f,
            Lab3D.labScene.desktopMin.y + 2.05f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f,
            Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        labObj.colorDates.Add(new UnityEngine.Color(1, 0, 0, 1));// 0 RGBA颜色数据
        // floatDates index 0 starts at 0.3, index 1 at 0.972 and index 2 at 1; the property panel
        // shows index 0 as the 0-1 intensity field and reads indexes 2 and 1 back from the colour
        // row.
        labObj.floatDates.Add(0.3f);
        labObj.floatDates.Add(0.972f);
        labObj.floatDates.Add(1);
        labObj.floatDates.Add(GuangXianShuLiang);// 3 光线数量
        labObj.boolDates.Add(FZX);// 0 FZX
        labObj.boolDates.Add(Ang);// 1 Ang
        labObj.boolDates.Add(JT);// 2 JT
        labObj.optBoolDates.Add(Zhe_Fan);// 0 开始折反射
        labObj.optBoolDates.Add(LDShuaiJian);
        labObj.optFloatDates.Add(-1);// 0 Y射线长度

        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;

        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;

        labObj.dLength0 = this.gameObject.transform.localScale.x;
        labObj.dWidth0 = this.gameObject.transform.localScale.y;
        labObj.dHeight0 = this.gameObject.transform.localScale.z;

        // Two-entry context menu; iCount matches the lengths of both arrays.
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "炫光设置";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "属性";
        labObj.labMenu.iMenuState[1] = 2;
        
        labObj.settingDialogName = "SettingDialog_PinXingGuangYuan_S";

        // Registered last, after every field is filled, so the name check above never compares the
        // record with itself.
        Lab3D.labObjs.Add(labObj);
    }

    void Start()
    {
        // Runs first so labObj.x and the other run values are filled from the snapshot before they
        // become initial variable values.
        PreparObjDatasForRun();

        AddProgramVariable(".X", "X坐标", labObj.x.ToString());
        AddProgramVariable(".Y", "Y坐标", labObj.y.ToString());
        AddProgramVariable(".Z", "Z坐标", labObj.z.ToString());
        AddProgramVariable(".RX", "X轴旋转", labObj.rx.ToString());
        AddProgramVariable(".RY", "Y轴旋转", labObj.ry.ToString());
        AddProgramVariable(".RZ", "Z轴旋转", labObj.rz.ToString());
        AddProgramVariable(".Length", "长度", labObj.dLength.ToString());
        AddProgramVariable(".Width", "宽度", labObj.dWidth.ToString());
        AddProgramVariable(".Height", "高度", labObj.dHeight.ToString());
    }

    /// <summary>
    /// Adds one program variable named after the display name plus a suffix such as ".X"; its
    /// current value starts equal to its initial value.
    /// </summary>
    private void AddProgramVariable(string nameEnd, string note, string initValue)
    {
        LabProgram.BL bl;
        bl = new LabProgram.BL();
        bl.name = labObj.showName + nameEnd;
        bl.strType = string.Empty;
        bl.strNote = note;
        bl.strInitValue = initValue;
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    void Update()
    {
        // Copies the live transform into the snapshot before the constraint and fix-up calls run
        // this frame.
        DealObjDatasInUpdate_RuningAndPause();

        //选中物体设置约束类型
        if (Camera.main.orthographic == false)
        {
            // Perspective applies type 2 once and arms Is2D; a later orthographic frame applies
            // type 0 once and re-arms Is3D, so each branch runs only on a change of projection.
            if (Is3D)
            {
                labObj.limitPXType = 2;//0: no constraint 1: must constraint 2: elective constraint
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;

                Is3D = false;
                Is2D = true;
            }
        }
        else if (Is2D)
        {
            labObj.limitPXType = 0;//0: no constraint 1: must constraint 2: elective constraint
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;

            Is3D = true;
            Is2D = false;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    void LateUpdate()
    {
        float MZ;
        float MGV;

        if (ownCubLine != null)
        {
            //改变光柱大小
            if (ownCubLine.layer == LayerMask.NameToLayer("MuBan") && Lab3D.mouseState == 1)
            {
                // Resizing happens only while this instance's bar is on the MuBan layer and
                // Lab3D.mouseState is 1; PinXingLight is unparented first so the parent's scale
                // change does not scale it along.
                PinXingLight.transform.SetParent(null);

                // Wheel and Mouse GV inputs are summed, and ThisGam is pointed at this instance so
                // the static SetGamScale resizes this light and not another one.
                MZ = Input.GetAxis("Mouse ScrollWheel");
                MGV = Input.GetAxis("Mouse GV");
                ThisGam = this.gameObject;
                SetGamScale(MZ + MGV);

                // The clamp checks only the x scale, then sets all three axes: 1.95 plus 0.06
                // gives 2.01, which becomes 2 on every axis, and anything below 0.2 snaps to 0.2.
                Vector3 speed = this.gameObject.transform.localScale;

                if (speed.x >= 2f)
                {
                    this.gameObject.transform.localScale = new Vector3(2f, 2f, 2f);
                }
                else if (speed.x < 0.2f)
                {
                    this.gameObject.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
                }
                // Rays are moved back onto the anchors, which have shifted with the new scale.
                ChangePosition(GuangXianShuLiang);
            }

            if (ownCubLine.layer == LayerMask.NameToLayer("MuBan") && Lab3D.mouseState == 0)
            {
                // Parenting back keeps the light where it is in the world, since SetParent keeps
                // world position by default.
                PinXingLight.transform.SetParent(this.gameObject.transform);
            }
        }
    }

    /// <summary>
    /// 设置平行源大小
    /// </summary>
    /// <param name="Num"></param>
    public static void SetGamScale(float Num)
    {
        // Each wheel unit changes every axis by Speed. For example, a scroll of 0.1 adds 0.03.
        // This acts on ThisGam, which LateUpdate points at the instance being resized before
        // calling it.
        ThisGam.transform.localScale += new Vector3(Num * Speed, Num * Speed, Num * Speed);
    }

    /// <summary>
    /// 设置光线数量：只显示前 Num 条光线，再把它们排到合适的位置
    /// </summary>
    public void SetGuangXianShuLiang(int Num)
    {
        // Entries at indexes below Num are shown and the rest hidden; with Num 3, entries 0 to 2
        // are active and entry 3 is inactive.
        for (int i = 0; i < GuangXian.Length; i++)
        {
            GuangXian[i].SetActive(i < Num);
        }
        ChangePosition(Num);
    }

    /// <summary>
    /// 设置光线合适位置
    /// </summary>
    /// <param name="Num"></param>
    public void ChangePosition(float Num)
    {
        // Counts other than 2, 3 or 4 leave ray positions unchanged; the exact float compare
        // matches because callers pass whole numbers.
        if (Num == 2)
        {
            GuangXian[0].transform.position = Ray_0.transform.position;
            GuangXian[1].transform.position = Ray_4.transform.position;
        }
        else if (Num == 3)
        {
            GuangXian[0].transform.position = Ray_0.transform.position;
            GuangXian[1].transform.position = Ray_4.transform.position;
            GuangXian[2].transform.position = Ray_2.transform.position;
        }
        else if (Num == 4)
        {
            GuangXian[0].transform.position = Ray_0.transform.position;
            GuangXian[1].transform.position = Ray_4.transform.position;
            GuangXian[2].transform.position = Ray_1.transform.position;
            GuangXian[3].transform.position = Ray_3.transform.position;
        }
    }

    public virtual void PreparObjDatasForRun()
    {
        // Resets the run values to the snapshot, then pushes them onto the transform; dWidth goes
        // to the y scale and dHeight to z, matching how Awake filled them.
        labObj.guangXianNum = labObj.guangXianNum0;

        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        base.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        base.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
        // Ray count comes from floatDates[3], cast to int so 3.0 becomes 3; visibility and layout
        // are then both rebuilt.
        GuangXianShuLiang = (int)labObj.floatDates[3];
        SetGuangXianShuLiang(GuangXianShuLiang);
    }

    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {

        // Each frame the snapshot follows the live transform, so a later PreparObjDatasForRun
        // restores the object to wherever it was last left.
        labObj.x0 = base.gameObject.transform.position.x;
        labObj.y0 = base.gameObject.transform.position.y;
        labObj.z0 = base.gameObject.transform.position.z;

        labObj.rx0 = base.gameObject.transform.eulerAngles.x;
        labObj.ry0 = base.gameObject.transform.eulerAngles.y;
        labObj.rz0 = base.gameObject.transform.eulerAngles.z;

        labObj.dLength0 = base.gameObject.transform.localScale.x;
        labObj.dWidth0 = base.gameObject.transform.localScale.y;
        labObj.dHeight0 = base.gameObject.transform.localScale.z;
    }

    private void SetPropertyPanel()
    {
        PropertySet ps = null;
        string strDro;

        //------光源属性  遍历射线
        YCXNum = 0;

        // Only the first GuangXianShuLiang rays are scanned, and each needs a _GuangXian_S
        // component.
        for (int j = 0; j < GuangXianShuLiang; j++)
        {
            if (GuangXian[j].GetComponent<_GuangXian_S>().YCXNumber > YCXNum)
            {
                YCXNum = GuangXian[j].GetComponent<_GuangXian_S>().YCXNumber;
            }
        }

        // ApplyPropertyPanel reads the rows back purely by position, so they keep this order:
        // title, name, count, intensity, colour, five checkboxes, extension dropdown, position
        // title, X/Y/Z, rotation title, three angles, then a line and a final title.
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new UnityEngine.Rect(0, 0, 450, 331);
        Lab3D.PropertyContentHeight = 275;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        #region 属性
        ps = new PropertySet();

        ps.strName = string.Empty;
        ps.strCenter = "基本属性";
        ps.strType = "title";
        Lab3D.propertySets.Add(ps);

        //--------名称
        ps = new PropertySet();

        ps.strName = "名称";
        ps.strEnd = string.Empty;
        ps.strType = "string";
        ps.strPlaceholder = string.Empty;
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        //--------光线数量
        ps = new PropertySet();

        ps.strName = "光线数量";
        ps.strEnd = string.Empty;
        ps.strType = "drop";
        ps.strPlaceholder = string.Empty;
        ps.dropdownLists.Add("2");
        ps.dropdownLists.Add("3");
        ps.dropdownLists.Add("4");
        // The current count is shown as text, such as "3", matching one of the three entries.
        ps.strProperty = labObj.floatDates[3].ToString();
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();

        ps.strName = "光源强度";
        ps.strEnd = "0-1";
        ps.strType = "float";
        ps.fProperty = labObj.floatDates[0];
        ps.dmin = 0;
        ps.dmax = 1;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();

        ps.strName = "射线颜色";
        ps.strEnd = string.Empty;
        ps.strType = "col";
        ps.fProperty = labObj.floatDates[2];
        ps.dmin = 0;
        ps.dmax = 1;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();

        ps.strName = "反射延长线显示";
        ps.strEnd = string.Empty;
        ps.strType = "check";
        ps.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();

        ps.strName = "实际效果显示";
        ps.strEnd = string.Empty;
        ps.strType = "check";
        ps.bProperty = labObj.boolDates[1];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();

        ps.strName = "法线显示";
        ps.strEnd = string.Empty;
        ps.strType = "check";
        ps.bProperty = labObj.boolDates[2];
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();

        ps.strName = "开始折反射";
        ps.strEnd = string.Empty;
        ps.strType = "check";
        ps.bProperty = labObj.optBoolDates[0];
        Lab3D.propertySets.Add(ps);

        //------光线线性递减
        ps = new PropertySet();

        ps.strName = "线性衰减";
        ps.strEnd = string.Empty;
        ps.strType = "check";
        ps.bProperty = labObj.optBoolDates[1];
        Lab3D.propertySets.Add(ps);

        //------延长线
        ps = new PropertySet();

        ps.strName = "延长线";
        ps.strEnd = string.Empty;
        ps.strType = "drop";
        ps.strPlaceholder = string.Empty;
        // Entries run from 0 to YCXNum followed by one last option; with YCXNum 2 the list is 0,
        // 1, 2 and then that last entry.
        for (int k = 0; k <= YCXNum + 1; k++)
        {
            strDro = k.ToString();
            if (k == YCXNum + 1)
            {
                strDro = "全部";
            }
            ps.dropdownLists.Add(strDro);
        }
        // A stored -1 selects the last dropdown entry; any other stored value is shown as its
        // number.
        if (labObj.optFloatDates[0] != -1)
        {
            ps.strProperty = labObj.optFloatDates[0].ToString();
        }
        else
        {
            ps.strProperty = "全部";
        }
        Lab3D.propertySets.Add(ps);

        //--------位置
        ps = new PropertySet();

        ps.strName = string.Empty;
        ps.strCenter = "位置";
        ps.strType = "title";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();

        ps.strName = "X坐标";
        ps.strEnd = "米";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        // Each coordinate is formatted with Lab3D.strNumberRule and parsed back, so the panel
        // shows the rounded value.
        ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        // X ranges from -1 to 1, Y from 0 to 1 and Z from -0.75 to 0.75, with both ends included.
        ps.dmin = -1;
        ps.isdminInclude = true;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();

        ps.strName = "Y坐标";
        ps.strEnd = "米";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();

        ps.strName = "Z坐标";
        ps.strEnd = "米";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -0.75;
        ps.isdminInclude = true;
        ps.dmax = 0.75;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //--------旋转
        ps = new PropertySet();

        ps.strName = string.Empty;
        ps.strCenter = "旋转";
        ps.strType = "title";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();

        ps.strName = "X";
        ps.strEnd = "度";
        ps.strType = "double";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        // Each rotation axis accepts -360 to 360 degrees, both ends included.
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        //--------Y values
        ps = new PropertySet();

        ps.strName = "Y";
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

        //--------z values
        ps = new PropertySet();

        ps.strName = "Z";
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

        ps = new PropertySet();

        ps.strType = "line";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();

        ps.strName = string.Empty;
        ps.strCenter = "光线属性";
        ps.strType = "title";
        Lab3D.propertySets.Add(ps);
        #endregion
    }

    private void ApplyPropertyPanel()
    {
        // Walks the rows in the order SetPropertyPanel added them; the first increment skips the
        // title at index 0, so the name is index 1 and the count index 2.
        int i = 0;

        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        // The dropdown text is parsed as an int, so "4" stores 4 for PreparObjDatasForRun to read.
        labObj.floatDates[3] = int.Parse(Lab3D.propertySets[i++].strProperty);

        ////------光线大小
        labObj.floatDates[0] = Lab3D.propertySets[i++].fProperty;
        // Stepping i back returns to the colour row at index 4, whose fProperty and dProperty go
        // into floatDates 2 and 1 before i moves on to the checkboxes starting at index 5.
        labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
        i--;
        labObj.floatDates[2] = Lab3D.propertySets[i].fProperty;
        labObj.floatDates[1] = (float)Lab3D.propertySets[i].dProperty;
        i++;

        ////-------显示切换
        labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;
        labObj.boolDates[1] = Lab3D.propertySets[i++].bProperty;
        labObj.boolDates[2] = Lab3D.propertySets[i++].bProperty;
        labObj.optBoolDates[0] = Lab3D.propertySets[i++].bProperty;
        labObj.optBoolDates[1] = Lab3D.propertySets[i++].bProperty;

        // Index 10 is the extension dropdown: its last entry stores -1 and any other entry stores
        // its number; the following increment skips the position title.
        if (Lab3D.propertySets[i++].strProperty == "全部")
        {
            labObj.optFloatDates[0] = -1;
        }
        else
        {
            labObj.optFloatDates[0] = int.Parse(Lab3D.propertySets[i - 1].strProperty);
        }
        i++;

        // Positions come from rows 12 to 14, and angles from rows 16 to 18 after the rotation
        // title is skipped.
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        i++;

        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // Reloads the run values from the edited snapshot, which moves the object and lays out the
        // rays again.
        PreparObjDatasForRun();
    }
}
