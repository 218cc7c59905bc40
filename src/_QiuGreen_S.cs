/*
 * Registers a green sphere as a lab object in the shared Lab3D.labObjs list, publishes its pose as
 * LabProgram variables, and lets a property panel edit its name, color, position and rotation.
 * Awake fills a LabObjectOptics record from the starting transform, and Start pushes the stored
 * initial values back onto the transform before it creates six BL entries from them. Each frame,
 * Update copies the live transform into the x0…rz0 fields and rewrites the position-limit types
 * when the camera projection changes. SetPropertyPanel and ApplyPropertyPanel share one fixed row
 * order in Lab3D.propertySets, so both must change together.
 */
using UnityEngine;
using System;

public class _QiuGreen_S : MonoBehaviour {
    /// <summary>
    /// Child renderer whose material takes colorDates[0]; it must be found in Awake, or
    /// PreparObjDatasForRun fails when it colors it.
    /// </summary>
    private GameObject SP;
    /// <summary>
    /// Record which projection branch last set the limit types, so Update rewrites them only when
    /// the projection flips.
    /// </summary>
    private bool Is2D, Is3D;
    private LabObjectOptics labObj;

    // Use this for initialization
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Awake () {
        SP = Lab3D.GetChildGameObjectByName(gameObject, "球心SP");

        // 加载时的预制物体实例化
        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        // ObjNameNO is post-incremented, so showName's number is one above this suffix: with
        // ObjNameNO = 5 the object is "_QiuGreen_S5" and the first candidate is "光源Sphere6".
        gameObject.name = "_QiuGreen_S" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;
        int nameNO = 0;
        labObj.showName = "光源Sphere" + (Lab3D.ObjNameNO + nameNO);
        // A clash bumps nameNO and sets i to -1, and the loop's i++ makes that 0, so the whole
        // list is scanned again; if "光源Sphere6" and "光源Sphere7" both exist, the result is
        // "光源Sphere8".
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {         // 名称重复时顺延编号并重新检查
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                nameNO++;
                labObj.showName = "光源Sphere" + (Lab3D.ObjNameNO + nameNO);
                i = -1;
            }
        }
        labObj.type = "QiuGreen_S";               // 预制物体的模板名称
        labObj.parentName = "";
        labObj.isMenuEnable = true;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        labObj.prefabName = "PF_Sphere2";                    // 预制物体的预制模板

        labObj.position0 = transform.position;       // 推进推出试验台后的坐标继承其初始值
        labObj.eulerAngles0 = transform.eulerAngles;
        // An orthographic camera gives limit type 0 and sets Is3D; a perspective camera gives type
        // 2 and sets Is2D. Update uses the same mapping later.
        if (Camera.main.orthographic)                 // 相机正交投影
        {
            labObj.limitPXType = 0;                     // 不限制
            labObj.limitPZType = 0;                     // 不限制
            labObj.limitPYType = 0;                     // 不限制
            Is3D = true;
        }
        else
        {
            labObj.limitPXType = 2;                      // 固定
            labObj.limitPZType = 2;                     // 固定
            labObj.limitPYType = 2;                      // 固定
            Is2D = true;
        }
        // The box is inset from the desktop bounds: 1 on each x side, 1.25 on each z side, 1 below
        // the top in y and 2.025 above the bottom, so a desktopMin.y of 0 gives a lowest y of
        // 2.025.
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2.025f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitEXType = 0;                      // 不限制       // 极限角度
        labObj.limitEYType = 0;                      // 不限制       // 极限角度
        labObj.limitEZType = 0;                      // 不限制       // 极限角度

        labObj.scale0 = transform.localScale;          // 推进推出试验台后的缩放继承其初始值

        // Scale x, y and z go to length, width and height, and PreparObjDatasForRun writes them
        // back in that order, so each axis keeps its own value.
        labObj.dLength0 = gameObject.transform.localScale.x;                        // 推进推出试验台后的长度值继承其初始初始值
        labObj.dWidth0 = gameObject.transform.localScale.y;                        // 推进推出试验台后的宽度值继承其初始值
        labObj.dHeight0 = gameObject.transform.localScale.z;                      // 推进推出试验台后的高度值继承其初始值

        labObj.x0 = gameObject.transform.position.x;    // Tranform坐标初始值
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;    // Tranform角度初始值
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        // Index 0 must exist before Start, since the renderer color, the panel color row and
        // ApplyPropertyPanel all use colorDates[0].
        labObj.colorDates.Add(new Color(0, 1, 0)); // 颜色数组

        labObj.settingDialogName = "_QiuGreen_S";        // ！！！惟一重要属性，在做菜单时，设置对话框的属性面板和属性面板显示内容调用方法时都要用到对话框名。
        labObj.labMenu = new LabMenu();
        // strMenu, iMenuState and iCount all describe the same two entries, so adding a menu entry
        // means growing all three.
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "显示";
        labObj.labMenu.strMenu[1] = "设置";
        labObj.labMenu.isShowing = false;
        labObj.labMenu.iCount = 2;
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.iSelectOrder = 0;
        // The record joins the shared list only after it is fully filled, which also keeps the
        // name scan above from comparing against itself.
        Lab3D.labObjs.Add(labObj);
    }

    // Use this for initialization
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Start () {
        // This must run first, because it copies x0…rz0 into x…rz, and the BL initial values below
        // read those working fields.
        PreparObjDatasForRun();

        LabProgram.BL thisBL = null;

        #region    自有数据BL          语句块            如果没有自有的BL，不可或缺！！
        // Each name is showName plus an axis suffix, such as "光源Sphere6x". ApplyPropertyPanel
        // later changes showName without touching these entries.
        thisBL = new LabProgram.BL();
        thisBL.name = labObj.showName + "x";
        thisBL.strInitValue = labObj.x.ToString();
        thisBL.strValue = thisBL.strInitValue;
        thisBL.strType = "";
        thisBL.strNote = "球心的X方向坐标";
        LabProgram.BLs.Add(thisBL);
        thisBL = new LabProgram.BL();
        thisBL.name = labObj.showName + "y";
        thisBL.strInitValue = labObj.y.ToString();
        thisBL.strValue = thisBL.strInitValue;
        thisBL.strType = "";
        thisBL.strNote = "球心的Y方向坐标";
        LabProgram.BLs.Add(thisBL);
        thisBL = new LabProgram.BL();
        thisBL.name = labObj.showName + "z";
        thisBL.strInitValue = labObj.z.ToString();
        thisBL.strValue = thisBL.strInitValue;
        thisBL.strType = "";
        thisBL.strNote = "球心的Z方向坐标";
        LabProgram.BLs.Add(thisBL);
        thisBL = new LabProgram.BL();
        thisBL.name = labObj.showName + "rx";
        thisBL.strInitValue = labObj.rx.ToString();
        thisBL.strValue = thisBL.strInitValue;
        thisBL.strType = "";
        thisBL.strNote = "当前光源X轴角度(度)";
        LabProgram.BLs.Add(thisBL);
        thisBL = new LabProgram.BL();
        thisBL.name = labObj.showName + "ry";
        thisBL.strInitValue = labObj.ry.ToString();
        thisBL.strValue = thisBL.strInitValue;
        thisBL.strType = "";
        thisBL.strNote = "当前光源Y轴角度(度)";
        LabProgram.BLs.Add(thisBL);
        thisBL = new LabProgram.BL();
        thisBL.name = labObj.showName + "rz";
        thisBL.strInitValue = labObj.rz.ToString();
        thisBL.strValue = thisBL.strInitValue;
        thisBL.strType = "";
        thisBL.strNote = "当前光源Z轴角度(度)";
        LabProgram.BLs.Add(thisBL);
        #endregion
    }

    // Update is called once per frame
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Update () {
        // The transform is copied into x0…rz0 before the limit check and the Fix calls, so a move
        // made through the transform becomes the new initial value in the same frame.
        DealObjDatasInUpdate_RuningAndPause();
        if (Camera.main.orthographic)   // 相机正交投影
        {
            // Is2D here means the last branch taken was perspective, so switching to orthographic
            // sets the limits to 0 once and then flips the flags.
            if (Is2D)
            {
                labObj.limitPXType = 0;                      // 不限制
                labObj.limitPYType = 0;                      // 不限制
                labObj.limitPZType = 0;                      // 不限制
                Is3D = true;
                Is2D = false;
            }
        }
        else                         // 相机透视投影
        {
            // This mirrors the branch above: when the camera returns to perspective after
            // orthographic, the limits go back to 2 once.
            if (Is3D)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
            }
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    /// <summary>
    /// 推入模拟实验台后，将CopyObj中与实验物体相关的坐标、旋转角度、形状参数和颜色等修改过的信息传递到实际的实验物体上
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void PreparObjDatasForRun()
    {
        // Initial values become the working values and are then pushed onto the transform, the
        // scale and the sphere's color, so the transform matches the record after a reset or a
        // panel edit.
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
        // Unity's Renderer.material gives this renderer its own material instance, so recoloring
        // it leaves other objects that use the same material unchanged.
        SP.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];
    }
    /// <summary>
    /// 将实际实验物体上的预制初值传递给CopyObj上，便于使用
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public virtual void DealObjDatasInUpdate_RuningAndPause()
   {
        // This runs every frame, so the x0…rz0 values that ApplyPropertyPanel writes would be lost
        // if the transform were not moved to them at once; PreparObjDatasForRun does that move.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }
    /// <summary>
    /// 显示对话框时，需要初始化对话框中属性面板中的属性名、属性值等
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void SetPropertyPanel()      // 显示属性面板       // 初始化属性面板的内容
    {
        // Rows end up in this order: 0 header, 1 name, 2 color, 3–7 five spacers, 8 header, 9–11
        // x/y/z, 12 header, 13–15 rx/ry/rz. ApplyPropertyPanel reads them by these positions.
        Lab3D.propertySets.Clear();

        PropertySet thePropertySet = null;

        thePropertySet = new PropertySet();
        thePropertySet.strType = "TYPE_A";
        thePropertySet.strName = "";
        thePropertySet.strCenter = "HEADER_1";
        Lab3D.propertySets.Add(thePropertySet);

        thePropertySet = new PropertySet();
        thePropertySet.strType = "string";
        thePropertySet.strName = "名称";
        thePropertySet.strProperty = labObj.showName;
        thePropertySet.strPlaceholder = "";
        thePropertySet.strEnd = "";
        thePropertySet.isStrCannotEmpty = true;
        thePropertySet.isNameOrder = true;
        Lab3D.propertySets.Add(thePropertySet);

        thePropertySet = new PropertySet();
        thePropertySet.strType = "Color";
        thePropertySet.strName = "光源颜色";
        thePropertySet.strEnd = "";
        thePropertySet.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(thePropertySet);

        // ApplyPropertyPanel's "i += 6" skips exactly these five spacer rows plus the header after
        // them, so changing this count shifts every later index.
        for (int i = 0; i < 5; i++)
        {
            thePropertySet = new PropertySet();
            thePropertySet.strType = "TYPE_B";
            Lab3D.propertySets.Add(thePropertySet);
        }

        thePropertySet = new PropertySet();
        thePropertySet.strType = "TYPE_A";
        thePropertySet.strName = "";
        thePropertySet.strCenter = "HEADER_2";
        Lab3D.propertySets.Add(thePropertySet);

        thePropertySet = new PropertySet();
        thePropertySet.strType = "Double";
        // The range shown in the label repeats dmin and dmax, so both must be edited together.
        thePropertySet.strName = "x(-3.25~3.25)";
        thePropertySet.strPlaceholder = "";
        thePropertySet.strEnd = "(m)";
        thePropertySet.isStrCannotEmpty = true;
        thePropertySet.isdMinMax = true;
        thePropertySet.dmax = 3.25;
        thePropertySet.isdmaxInclude = true;
        thePropertySet.dmin = -3.25;
        thePropertySet.isdminInclude = true;
        // Formatting with strNumberRule and parsing back rounds the shown value; with a
        // two-decimal format, 1.23456 would show as 1.23 and be stored as 1.23 on apply.
        thePropertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        Lab3D.propertySets.Add(thePropertySet);

        thePropertySet = new PropertySet();
        thePropertySet.strType = "Double";
        thePropertySet.strName = "y(0.845~6.55)";
        thePropertySet.strPlaceholder = "";
        thePropertySet.strEnd = "(m)";
        thePropertySet.isStrCannotEmpty = true;
        thePropertySet.isdMinMax = true;
        thePropertySet.dmax = 6.55;
        thePropertySet.isdmaxInclude = true;
        thePropertySet.dmin = 0.845;
        thePropertySet.isdminInclude = true;
        thePropertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        Lab3D.propertySets.Add(thePropertySet);

        thePropertySet = new PropertySet();
        thePropertySet.strType = "Double";
        thePropertySet.strName = "z(-1.05~2.55)";
        thePropertySet.strPlaceholder = string.Empty;
        thePropertySet.strEnd = "(m)";
        thePropertySet.isStrCannotEmpty = true;
        thePropertySet.isdMinMax = true;
        thePropertySet.dmax = 2.55;
        thePropertySet.isdmaxInclude = true;
        thePropertySet.dmin = -1.05;
        thePropertySet.isdminInclude = true;
        thePropertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        Lab3D.propertySets.Add(thePropertySet);

        thePropertySet = new PropertySet();
        thePropertySet.strType = "TYPE_A";
        thePropertySet.strName = "";
        thePropertySet.strCenter = "HEADER_3";
        Lab3D.propertySets.Add(thePropertySet);

        thePropertySet = new PropertySet();
        thePropertySet.strType = "Double";
        thePropertySet.strName = "rx";
        thePropertySet.strPlaceholder = "";
        thePropertySet.strEnd = "(度)";
        thePropertySet.isStrCannotEmpty = true;
        thePropertySet.isdMinMax = true;
        // Unity reports eulerAngles in [0, 360), so the starting values always fall inside the
        // ±360 bounds.
        thePropertySet.dmax = 360;
        thePropertySet.isdmaxInclude = true;
        thePropertySet.dmin = -360;
        thePropertySet.isdminInclude = true;
        thePropertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        Lab3D.propertySets.Add(thePropertySet);

        thePropertySet = new PropertySet();
        thePropertySet.strType = "Double";
        thePropertySet.strName = "ry";
        thePropertySet.strPlaceholder = "";
        thePropertySet.strEnd = "(度)";
        thePropertySet.isStrCannotEmpty = true;
        thePropertySet.isdMinMax = true;
        thePropertySet.dmax = 360;
        thePropertySet.isdmaxInclude = true;
        thePropertySet.dmin = -360;
        thePropertySet.isdminInclude = true;
        thePropertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        Lab3D.propertySets.Add(thePropertySet);

        thePropertySet = new PropertySet();
        thePropertySet.strType = "Double";
        thePropertySet.strName = "rz";
        thePropertySet.strPlaceholder = "";
        thePropertySet.strEnd = "(度)";
        thePropertySet.isStrCannotEmpty = true;
        thePropertySet.isdMinMax = true;
        thePropertySet.dmax = 360;
        thePropertySet.isdmaxInclude = true;
        thePropertySet.dmin = -360;
        thePropertySet.isdminInclude = true;
        thePropertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        Lab3D.propertySets.Add(thePropertySet);

        // These are the panel's size and button settings for this object's dialog. The shared
        // Lab3D fields are set again whenever the panel is built.
        Lab3D.PropertyContentHeight = 200;
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;
    }
    /// <summary>
    /// 模拟实验台关闭前，对属性面板中属性值修改后的属性值，传递到CopyObj主控物体中，方便以后使用
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void ApplyPropertyPanel()    // 应用属性面板中修改的属性值到数据上
    {
        // The index walks the row layout: it skips 0, reads 1 and 2, moves from 3 to 9 for x/y/z,
        // skips 12, and reads 13–15. Any change to SetPropertyPanel's rows must be matched here.
        int i = 0;
        i++;                                                            // 标题
        labObj.showName = Lab3D.propertySets[i++].strProperty;          // 名称
        // The color is written back into slot 0 in place, so the list never grows and the other
        // readers still find it at index 0.
        labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
        i += 6;                                                         // 空行及标题
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        i++;                                                            // 标题
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // 应用修改到数据上，也就是传递到实验物体上
        PreparObjDatasForRun();
    }
}
