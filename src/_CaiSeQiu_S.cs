/*
 * Registers a scene object with the shared `Lab3D` environment and keeps its data in step with its
 * transform. `Awake` builds a `LabObjectOptics` record with menu, movement limits and the starting
 * transform, adds it to `Lab3D.labObjs`, and gives it a display name no other object has. `Start`
 * resets the transform from that record, then publishes six program variables for position and
 * rotation. Each `Update` copies the live transform back into the record's `x0`..`rz0` fields and
 * sets the translation limits again when the camera changes between orthographic and perspective.
 * `SetPropertyPanel` builds an 11-entry list, and `ApplyPropertyPanel` reads it back by position.
 */
using UnityEngine;

public class _CaiSeQiu_S : MonoBehaviour
{
    //通用性 2维，3维
    bool Is2D = true, Is3D = true;

    /// <summary>
    /// 实验对象
    /// </summary>
    LabObjectOptics labObj;

    /// <summary>
    /// 初始化
    /// </summary>
    void Awake()
    {
        {   //默认值定义
            // Every setting below goes into this one record, and other code reaches it only
            // through `Lab3D.labObjs`.
            labObj = new LabObjectOptics();

            //自身标记，分配序号
            this.gameObject.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16854) + Lab3D.ObjNameNO++;

            //自身固定变量
            labObj.name = this.gameObject.name;

            //菜单功能
            labObj.isMenuEnable = true;                             //启用菜单
            labObj.labMenu = new LabMenu();
            // The two menu arrays, their state values and `iCount` all describe the same two
            // entries, so they must stay the same length.
            labObj.labMenu.iMenuState = new int[2];                 //菜单状态
            labObj.labMenu.strMenu = new string[2];
            labObj.labMenu.strMenu[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14410);
            labObj.labMenu.strMenu[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14500);
            labObj.labMenu.iMenuState[0] = 2;
            labObj.labMenu.iMenuState[1] = 2;
            labObj.labMenu.iCount = 2;
            labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
            labObj.labMenu.isShowing = false;

            labObj.isRigidbody = false;

            //移动约束
            //约束边界设置
            labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
            // Each bound is pulled inside the desktop box: max by (1, 1, 1.25) and min by (1, 2,
            // 1.25). For example, a desktop `min.y` of 0 gives a lowest allowed y of 2.
            labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);

            //移动约束，平移约束，0：禁止，2：约束
            if (Camera.main.orthographic)
            {//正交时
                // This sets the starting value for the current projection. `Update` sets it again
                // whenever the projection changes.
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

            //旋转约束
            //Z方向
            labObj.limitEZType = 0;
            //Y方向
            labObj.limitEYType = 0;
            //X方向
            labObj.limitEXType = 0;

            //保存属性初值
            labObj.isCastShadows = true;

            // These are the transform values at creation. `eulerAngles0`, `scale0` and `position0`
            // are not touched again in this class.
            labObj.eulerAngles0 = this.transform.eulerAngles;
            labObj.scale0 = this.transform.localScale;

            labObj.position0 = this.transform.position;

            labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14588);

            //通用性
            labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16890);
            labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16928);
            labObj.iSelectOrder = 1;
            labObj.gmeObj = this.gameObject;


            // The `x0`..`rz0` fields set here are later overwritten every frame by
            // `DealObjDatasInUpdate_RuningAndPause`. The size fields `dLength0`..`dHeight0` are
            // set only here.
            labObj.z0 = this.gameObject.transform.position.z;
            labObj.x0 = this.gameObject.transform.position.x;
            labObj.y0 = this.gameObject.transform.position.y;

            labObj.rx0 = this.gameObject.transform.eulerAngles.x;
            labObj.ry0 = this.gameObject.transform.eulerAngles.y;
            labObj.rz0 = this.gameObject.transform.eulerAngles.z;

            // Local scale x, y and z map to length, width and height in that order, and
            // `PreparObjDatasForRun` writes them back in the same order.
            labObj.dLength0 = this.gameObject.transform.localScale.x;
            labObj.dWidth0 = this.gameObject.transform.localScale.y;
            labObj.dHeight0 = this.gameObject.transform.localScale.z;
        }

        //加入环境          
        Lab3D.labObjs.Add(labObj);

        //父子关系
        labObj.parentName = string.Empty;


        //分配名称序号
        int ii = 0;
        // `ii` counts collisions, so the first candidate uses the already incremented counter. For
        // example, if `ObjNameNO` was 5 before this `Awake`, it is now 6 and the first candidate
        // ends in 6.
        labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16878) + (Lab3D.ObjNameNO + ii);

        // The record is already in the list, so the scan must skip itself. Otherwise it would
        // always match its own name.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)                           //同一类对象，名称流水号从小到大排序
        {
            if (Lab3D.labObjs[i] == labObj) continue;

            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                ii++;
                labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16878) + (Lab3D.ObjNameNO + ii);       //改为新名称
                // Setting `i` to -1 restarts the scan from index 0 after the loop increment, so
                // each new candidate is checked against every object. For example, if the names
                // ending in 6 and 7 are both taken, the loop ends at 8.
                i = -1;                                                                                                      //重新比较
            }
        }
    }

    /// <summary>
    /// 游戏开始
    /// </summary>
    void Start()
    {
        LabProgram.BL labProgram;

        // This must run first. It fills `x`..`rz` from the saved values, and the variables below
        // read those fields.
        PreparObjDatasForRun();

        {   //设置面板值
            labProgram = new LabProgram.BL();
            // Each variable is keyed by the object's current `showName` plus a looked-up suffix.
            // The current value starts equal to the initial value, both stored as the field's
            // `ToString()` text.
            labProgram.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14718);
            labProgram.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14726);
            labProgram.strInitValue = labObj.x.ToString();
            labProgram.strValue = labProgram.strInitValue;
            labProgram.strType = string.Empty;
            LabProgram.BLs.Add(labProgram);

            // Same pattern for y.
            labProgram = new LabProgram.BL();
            labProgram.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14740);
            labProgram.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14748);
            labProgram.strInitValue = labObj.y.ToString();
            labProgram.strValue = labProgram.strInitValue;
            labProgram.strType = string.Empty;
            LabProgram.BLs.Add(labProgram);

            // Same pattern for z.
            labProgram = new LabProgram.BL();
            labProgram.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14762);
            labProgram.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14770);
            labProgram.strInitValue = labObj.z.ToString();
            labProgram.strValue = labProgram.strInitValue;
            labProgram.strType = string.Empty;
            LabProgram.BLs.Add(labProgram);

            // The rotation entries follow the same pattern and use the restored Euler angles in
            // degrees.
            labProgram = new LabProgram.BL();
            labProgram.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14784);
            labProgram.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14800);
            labProgram.strInitValue = labObj.rx.ToString();
            labProgram.strValue = labProgram.strInitValue;
            labProgram.strType = string.Empty;
            LabProgram.BLs.Add(labProgram);

            labProgram = new LabProgram.BL();
            labProgram.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14816);
            labProgram.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14832);
            labProgram.strInitValue = labObj.ry.ToString();
            labProgram.strValue = labProgram.strInitValue;
            labProgram.strType = string.Empty;
            LabProgram.BLs.Add(labProgram);

            labProgram = new LabProgram.BL();
            labProgram.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14848);
            labProgram.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14864);
            labProgram.strInitValue = labObj.rz.ToString();
            labProgram.strValue = labProgram.strInitValue;
            labProgram.strType = string.Empty;
            LabProgram.BLs.Add(labProgram);
        }
    }

    /// <summary>
    /// 游戏运行时
    /// </summary>
    void Update()
    {
        // This runs before the limit changes. The record's `x0`..`rz0` fields therefore always
        // hold the transform as it was at the start of this frame.
        DealObjDatasInUpdate_RuningAndPause();

        if (Camera.main.orthographic)
        {
            // This runs only on the first frame, or on the first orthographic frame after a
            // perspective one. It sets all translation limits to type 0 and arms the perspective
            // branch.
            if (Is2D)
            {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;

                Is3D = true;
                Is2D = false;
            }
        }
        else if (Is3D)
        {
            // This is the mirror case. On the first perspective frame, all translation limits
            // become type 2 and the orthographic branch is armed again.
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;

            Is3D = false;
            Is2D = true;
        }

        // These calls come after the limit types are updated, so they see this frame's values.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    /// <summary>
    /// 恢复初值
    /// </summary>
    public  virtual void PreparObjDatasForRun()
    {
        // The working values are copied from the saved `...0` fields, not from the transform.
        // Because `Update` keeps `x0`..`rz0` equal to the live transform, position and rotation
        // return to their last recorded state, while size returns to the scale captured in
        // `Awake`.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        //旋转数据变化
        labObj.rx = labObj.rx0;
        // Angles are stored as double and narrowed to float when written to the transform.
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        //大小
        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;
        // The transform is written in this order: position, then rotation, then scale. Callers see
        // the object match the record as soon as this returns.
        labObj.dHeight = labObj.dHeight0;
        //位置
        this.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        //旋转
        this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        //大小
        this.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
    }

    /// <summary>
    /// 运行中和暂停时处理数据
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // This runs every frame, including while paused. It makes the current transform the new
        // baseline for any later reset or property edit.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;

        // `eulerAngles` returns values normalised to 0..360, so the saved angles are never
        // negative even though the panel accepts -360.
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// 属性面板设定独立参数
    /// </summary>
    void SetPropertyPanel()
    {
        // The shared list is rebuilt from scratch. `ApplyPropertyPanel` relies on this exact order
        // of 11 entries: title, name, separator, position title, x, y, z, angle title, rx, ry, rz.
        Lab3D.propertySets.Clear();                                            //清空
        PropertySet propertySet;

        {   //“属性” 
            {   //名称
                // The panel window is 450 by 356, and the content height is set to 300 at the end
                // of this method.
                Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);    //改变弹出窗口尺寸

                propertySet = new PropertySet();
                propertySet.strName = string.Empty;
                propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14992);
                propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9806);
                Lab3D.propertySets.Add(propertySet);

                propertySet = new PropertySet();
                propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15012);
                propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9818);
                propertySet.strPlaceholder = string.Empty;
                propertySet.strEnd = string.Empty;
                propertySet.strProperty = labObj.showName;
                // This entry marks the name as required and flags it for the name-order check.
                propertySet.isStrCannotEmpty = true;            //名称不能为空
                propertySet.isNameOrder = true;
                Lab3D.propertySets.Add(propertySet);
            }

            // This entry holds only a type, and it sits at index 2. `ApplyPropertyPanel` skips it.
            propertySet = new PropertySet();
            propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9780);
            Lab3D.propertySets.Add(propertySet);

            {   //位置
                propertySet = new PropertySet();
                propertySet.strName = string.Empty;
                propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15106);
                propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9806);
                Lab3D.propertySets.Add(propertySet);

                propertySet = new PropertySet();
                propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15126);
                propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
                propertySet.strPlaceholder = string.Empty;
                // All three position fields share the same end-label string.
                propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15142);
                propertySet.isStrCannotEmpty = true;
                propertySet.isdMinMax = true;
                // The x value is limited to the closed range [-1, 1], y to [0, 1] and z to [-0.75,
                // 0.75].
                propertySet.dmax = 1; propertySet.dmin = -1;
                propertySet.isdmaxInclude = true; propertySet.isdminInclude = true;
                // The value is rounded by formatting it with `Lab3D.strNumberRule` and parsing it
                // back. Both steps use the current culture, so they agree with each other.
                propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
                Lab3D.propertySets.Add(propertySet);

                propertySet = new PropertySet();
                propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15148);
                propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
                propertySet.strPlaceholder = string.Empty;
                propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15142);
                propertySet.isStrCannotEmpty = true;
                propertySet.isdMinMax = true;
                propertySet.dmax = 1; propertySet.dmin = 0;
                propertySet.isdmaxInclude = true; propertySet.isdminInclude = true;
                propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
                Lab3D.propertySets.Add(propertySet);

                propertySet = new PropertySet();
                propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15164);
                propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
                propertySet.strPlaceholder = string.Empty;
                propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15142);
                propertySet.isStrCannotEmpty = true;
                propertySet.isdMinMax = true;
                propertySet.dmax = 0.75; propertySet.dmin = -0.75;
                propertySet.isdmaxInclude = true; propertySet.isdminInclude = true;
                propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
                Lab3D.propertySets.Add(propertySet);
            }

            {   //角度
                propertySet = new PropertySet();
                propertySet.strName = string.Empty;
                propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15180);
                propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9806);
                Lab3D.propertySets.Add(propertySet);

                propertySet = new PropertySet();
                propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15200);
                propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
                propertySet.strPlaceholder = string.Empty;
                propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15214);
                propertySet.isStrCannotEmpty = true;
                propertySet.isdMinMax = true;
                // Each angle is limited to [-360, 360] inclusive. The value shown comes from the
                // last recorded transform, so it lies in 0..360.
                propertySet.dmax = 360; propertySet.dmin = -360;
                propertySet.isdmaxInclude = true; propertySet.isdminInclude = true;
                propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
                Lab3D.propertySets.Add(propertySet);

                propertySet = new PropertySet();
                propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15220);
                propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
                propertySet.strPlaceholder = string.Empty;
                propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15214);
                propertySet.isStrCannotEmpty = true;
                propertySet.isdMinMax = true;
                propertySet.dmax = 360; propertySet.dmin = -360;
                propertySet.isdmaxInclude = true; propertySet.isdminInclude = true;
                propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
                Lab3D.propertySets.Add(propertySet);

                propertySet = new PropertySet();
                propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15234);
                propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
                propertySet.strPlaceholder = string.Empty;
                propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15214);
                propertySet.isStrCannotEmpty = true;
                propertySet.isdMinMax = true;
                propertySet.dmax = 360; propertySet.dmin = -360;
                propertySet.isdmaxInclude = true; propertySet.isdminInclude = true;
                propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
                Lab3D.propertySets.Add(propertySet);
            }
        }

        //对属性信息面板的裁减(如基类有些属性的有些信息可能不需要了)
        Lab3D.isPropertySetsFormHasBLButton = false;                                    //不需要“绑定”按钮
        Lab3D.isPropertySetsFormHasInitButton = false;                                  //不需要“初始化”按钮
        // The content height of 300 is a fixed compromise and is not computed from the number of
        // entries.
        Lab3D.PropertyContentHeight = 300;                                              //考虑属性面板项的个数，折中取个值
    }

    /// <summary>
    /// 应用属性面板值
    /// </summary>
    void ApplyPropertyPanel()
    {
        // Entries are read by position, not by name. Adding, removing or reordering entries in
        // `SetPropertyPanel` requires matching changes here.
        int i = 0;

        {   //信息
            i++;                                                  //标题
            // Index 1 holds the name. The title at index 0 is skipped by the `i++` above.
            labObj.showName = Lab3D.propertySets[i++].strProperty;
            // These two increments skip the separator at index 2 and the position title at index
            // 3, so the reads start at index 4.
            i++;                                                  //分隔
            i++;                                                  //标题

            // Indices 4–6 are x, y and z. Only the saved fields change here; the transform moves
            // when `PreparObjDatasForRun` runs below.
            labObj.x0 = Lab3D.propertySets[i++].dProperty;
            labObj.y0 = Lab3D.propertySets[i++].dProperty;
            labObj.z0 = Lab3D.propertySets[i++].dProperty;
            // This skips the angle title at index 7, so the rotations are read from indices 8–10.
            i++;                                                  //标题

            labObj.rx0 = Lab3D.propertySets[i++].dProperty;
            labObj.ry0 = Lab3D.propertySets[i++].dProperty;
            labObj.rz0 = Lab3D.propertySets[i++].dProperty;

            // This pushes the edited values into the working fields and the transform. On the next
            // `Update`, the saved fields are read back from that transform.
            PreparObjDatasForRun();                               //处理数据
        }
    }
}
