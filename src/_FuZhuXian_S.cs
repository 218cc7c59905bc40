/*
 * Registers a guide-line object in the lab's shared object list and keeps its stored start values
 * in step with its transform. Awake records the start transform, the child line mesh's scale,
 * position limits and a two-entry menu, then adds the object to Lab3D.labObjs. Start applies those
 * start values and publishes six position and rotation variables to LabProgram.BLs. Each frame,
 * Update copies the live transform back into the start fields, picks position-limit types from the
 * camera's projection, and calls Lab3D's fix routines. SetPropertyPanel builds a fixed sequence of
 * rows that ApplyPropertyPanel reads back by index, so both must keep the same row order.
 */
using UnityEngine;

/////////////////以下为可改动区2；
public class _FuZhuXian_S : MonoBehaviour
{
    //////////////////////////////
    GameObject FuZhuXian;
    Material XuXianMat;
    /// <summary>
    /// Each flag being true means that camera mode's limit types have not yet been written since
    /// the last switch, so Update writes them once per change rather than every frame.
    /// </summary>
    bool Is2D = true, Is3D = true;
    LabObjectOptics labObj = null;

    //初始化条件
    void Awake()
    {

        // Takes the material of the MeshRenderer on the child whose name starts with "FuZhuXian";
        // PreparObjDatasForRun later sets its texture tiling from the line length.
        XuXianMat = Lab3D.GetChildGameObjectStartsWith(gameObject, "FuZhuXian").GetComponent<MeshRenderer>().material;
        labObj = new LabObjectOptics();
        labObj.gmeObj = this.gameObject;

        labObj.floatDates.Add(0.1f);
        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();
        labObj.labMenu.iCount = 2;
        labObj.labMenu.isShowing = false;
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);


        labObj.type = "FuZhuXian";
        // Post-increment: with ObjNameNO at 5, the object is named "FuZhuXian5" and the counter
        // becomes 6, so the display name below starts from 6.
        gameObject.name = "FuZhuXian" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;
        labObj.prefabName = "FuZhuXian_I";//实例化预制件时必须是他,可能与该对象名不同，它是预制件的名称
        labObj.parentName = string.Empty;

        int iNO = 0;
        labObj.showName = "辅助线" + (Lab3D.ObjNameNO + iNO);
        // Makes showName unique: on a clash iNO grows and i = -1 restarts the scan from index 0
        // after i++. If "辅助线6" and "辅助线7" already exist, the name ends as "辅助线8".
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNO++;
                labObj.showName = "辅助线" + (Lab3D.ObjNameNO + iNO);
                i = -1;
            }
        }

        labObj.isRigidbody = false;
        labObj.isCastShadows = true;

        labObj.position0 = transform.position;
        labObj.scale0 = transform.localScale;
        labObj.eulerAngles0 = transform.eulerAngles;

        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        FuZhuXian = Lab3D.GetChildGameObjectStartsWith(gameObject, "FuZhuXian");
        // Length is kept as x scale divided by 100 and multiplied back in PreparObjDatasForRun, so
        // a child x scale of 250 becomes 2.5 here; height comes from z and width from y, matching
        // the order written back later.
        labObj.dLength0 = FuZhuXian.transform.localScale.x / 100;
        labObj.dHeight0 = FuZhuXian.transform.localScale.z;
        labObj.dWidth0 = FuZhuXian.transform.localScale.y;
        labObj.settingDialogName = "LabSettingDialog_1";



        //////////////////////////////////////////////////限制范围
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.iSelectOrder = 0;

        // Limit type 0 is used under an orthographic camera and 2 under a perspective one; Update
        // repeats this choice whenever the projection changes.
        if (Camera.main.orthographic)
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
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // Two entries, matching the iCount of 2 set above, each with menu state 2.
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "设置";
        labObj.labMenu.strMenu[1] = "属性";
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;

        // Added only after every field is filled, so the name-uniqueness scan above never meets
        // this object in the list.
        Lab3D.labObjs.Add(labObj);

    }
    //程序初始出来后被立即执行一次

    void Start()
    {
        // Resets live values from the start values first, so the published initial strings below
        // match what the transform now shows.
        PreparObjDatasForRun();

        // Each variable is named from showName as it stands now plus a suffix such as ":x", and
        // its current value starts equal to its initial value.
        LabProgram.BL bl;
        bl = new LabProgram.BL();
        bl.name = labObj.showName + ":x";
        bl.strType = string.Empty;
        bl.strNote = "x坐标";
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ":y";
        bl.strType = string.Empty;
        bl.strNote = "y坐标";
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ":z";
        bl.strType = string.Empty;
        bl.strNote = "z坐标";
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ":rx";
        bl.strType = string.Empty;
        bl.strNote = "x旋转角";
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ":ry";
        bl.strType = string.Empty;
        bl.strNote = "y旋转角";
        bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ":rz";
        bl.strType = string.Empty;
        bl.strNote = "z旋转角";
        bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    //////////////////////////////////////////////////限制范围
    //程序每执行一次循环时都要执行。
    void Update()
    {
        DealObjDatasInUpdate_RuningAndPause();
        // Starting with both flags true, an orthographic camera runs the first branch once and
        // flips the flags; nothing more happens until the camera turns perspective, when the
        // second branch sets type 2 and flips them back.
        if (Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }
        if (!Camera.main.orthographic && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }

        // Runs after the limit types are updated, so the fixes use the types for the current
        // camera mode.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);//方向与速度在正运动时修正
    }
    //所有处理对象数据的准备
    public virtual void PreparObjDatasForRun()
    {
        // Copies the stored start values into the live values and applies them to the transform;
        // the casts to float narrow the stored values for Unity's Vector3.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        // Restores the x scale as length times 100; the texture is tiled along V by the same
        // number, so a length of 2.5 gives scale 250 and tiling (1, 250).
        FuZhuXian.transform.localScale = new Vector3((float)(labObj.dLength * 100), (float)labObj.dWidth, (float)labObj.dHeight);

        XuXianMat.SetTextureScale("_MainTex", new Vector2(1f, (float)labObj.dLength * 100));


    }
    //处理循环中的数据
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Runs every frame, so any move or rotation of the transform becomes the new start value
        // that the panel shows and PreparObjDatasForRun reapplies; Unity's eulerAngles reports
        // angles in 0 to 360.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }
    //设置界面属性
    void SetPropertyPanel()
    {
        // Clears the shared list before rebuilding it, so only this object's rows remain.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);
        Lab3D.PropertyContentHeight = 200;
        Lab3D.isPropertySetsFormHasInitButton = false;//这个表单没有初始化属性按钮
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet ps = null;
        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "下面是你可以编辑的属性";
        ps.strType = "LabelCenter";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "名称";
        ps.strEnd = string.Empty;
        ps.strType = "Label";
        ps.strPlaceholder = string.Empty;
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "A期间距";
        ps.strEnd = "m";
        ps.strType = "Row3";
        ps.strPlaceholder = string.Empty;
        // The value is formatted with Lab3D.strNumberRule and parsed back, so the panel shows it
        // rounded to that format; allowed range is 0.01 to 10 inclusive.
        ps.dProperty = double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0.01f;
        ps.isdminInclude = true;
        ps.dmax = 10;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        // Five rows with no fields; ApplyPropertyPanel skips them by index.
        ps = new PropertySet();
        ps.strType = "TitleRow3";
        Lab3D.propertySets.Add(ps);
        ps = new PropertySet();
        ps.strType = "TitleRow3";
        Lab3D.propertySets.Add(ps);
        ps = new PropertySet();
        ps.strType = "TitleRow3";
        Lab3D.propertySets.Add(ps);
        ps = new PropertySet();
        ps.strType = "TitleRow3";
        Lab3D.propertySets.Add(ps);
        ps = new PropertySet();
        ps.strType = "TitleRow3";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "位置";
        ps.strType = "LabelCenter";
        Lab3D.propertySets.Add(ps);

        // Position ranges are x from -1 to 1, y from 0 to 1, z from -0.75 to 0.75, all inclusive.
        ps = new PropertySet();
        ps.strName = "x";
        ps.strEnd = "m";
        ps.strType = "Row3";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -1;
        ps.isdminInclude = true;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "y";
        ps.strEnd = "m";
        ps.strType = "Row3";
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
        ps.strName = "z";
        ps.strEnd = "m";
        ps.strType = "Row3";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -0.75;
        ps.isdminInclude = true;
        ps.dmax = 0.75;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);


        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = "角度";
        ps.strType = "LabelCenter";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        // Each angle allows -360 to 360 inclusive, which covers the 0 to 360 values taken from
        // eulerAngles.
        ps.strName = "x角度";
        ps.strEnd = "°";
        ps.strType = "Row3";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "y角度";
        ps.strEnd = "°";
        ps.strType = "Row3";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "z角度";
        ps.strEnd = "°";
        ps.strType = "Row3";
        ps.strPlaceholder = string.Empty;
        ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.isdminInclude = true;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);


    }
    //应用界面属性修改的值
    void ApplyPropertyPanel()
    {
        // Index walk over the rows built in SetPropertyPanel: 0 header skipped, 1 name, 2 length,
        // 3 to 8 (five title rows and the position label) skipped, 9 to 11 x, y, z, 12 angle label
        // skipped, 13 to 15 rotations; adding or moving a row there shifts every index here.
        int iPS = 0;
        iPS++;
        labObj.showName = Lab3D.propertySets[iPS++].strProperty;
        labObj.dLength0 = Lab3D.propertySets[iPS++].dProperty;
        iPS++;
        iPS++;
        iPS++;
        iPS++;
        iPS++;
        iPS++;
        labObj.x0 = Lab3D.propertySets[iPS++].dProperty;
        labObj.y0 = Lab3D.propertySets[iPS++].dProperty;
        labObj.z0 = Lab3D.propertySets[iPS++].dProperty;
        iPS++;
        labObj.rx0 = Lab3D.propertySets[iPS++].dProperty;
        labObj.ry0 = Lab3D.propertySets[iPS++].dProperty;
        labObj.rz0 = Lab3D.propertySets[iPS++].dProperty;

        // Reapplies at once, so edited position, rotation, length and texture tiling take effect
        // without waiting for a new run.
        PreparObjDatasForRun();
    }
    /////////////////////////////////////////////////交互区
}
/////////////////以上为可改动区2；
