/*
 * Registers a light-type lab object in the shared Lab3D scene list, keeps its record matched to
 * its transform, and exposes it to the lab program and to a property panel. Awake builds the
 * LabObjectOptics record from the starting transform, gives it a display name not used by any
 * other entry in Lab3D.labObjs, sets position limits from the desktop bounds, and adds it to that
 * list. Start pushes the stored start values onto the transform and publishes six program
 * variables. Each Update copies the live position and rotation back into the start values, follows
 * changes in the main camera's projection, and then calls Lab3D's position and velocity fixes.
 * SetPropertyPanel fills Lab3D.propertySets in a fixed order that ApplyPropertyPanel reads back by
 * index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class _LaZhu_XiMie_S : MonoBehaviour
{
    /// <summary>
    /// Is2D and Is3D record which limit mode was last applied, so Update only rewrites the limit
    /// types when the camera's projection actually changes.
    /// </summary>
    bool Is2D = false;
    bool Is3D = false;
    LabObjectOptics labObj;
    void Awake()
    {
        labObj = new LabObjectOptics();
        labObj.gmeObj = this.gameObject;
        // The counter is read and then incremented, so each instance gets its own GameObject name;
        // the display name below is built from the already incremented value.
        this.gameObject.name = "_LaZhu_XiMie_S" + Lab3D.ObjNameNO++;
        labObj.name = this.gameObject.name;
        {
            // i is the offset added to the counter. Whenever another entry has the same display
            // name, i is raised and the scan restarts from index 0, so the result is checked
            // against every entry. Example: with ObjNameNO at 4, the name ends in "04"; if another
            // entry already uses it, i becomes 1, the name ends in "05", and the whole list is
            // scanned again.
            int i = 0;
            labObj.showName = "射灯(电)0" + (Lab3D.ObjNameNO + i);
            int j = 0;
            while (j < Lab3D.labObjs.Count)
            {
                if (Lab3D.labObjs[j] != labObj && labObj.showName == Lab3D.labObjs[j].showName)
                {
                    i++;
                    labObj.showName = "射灯(电)0" + (Lab3D.ObjNameNO + i);
                    j = 0;
                    continue;
                }
                j++;
            }
        }
        labObj.parentName = string.Empty;
        labObj.prefabName = "_LaZhu_XiMie_S";
        labObj.type = "Light";
        labObj.iSelectOrder = 0;

        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // The camera's projection at creation time picks the limit type: orthographic uses type 0
        // and sets Is3D, perspective uses type 2 and sets Is2D. Update repeats this switch
        // whenever the projection changes later.
        if(Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is2D = true;
        }

        // The allowed box is the desktop bounds shrunk on each side. The minimum is raised by 1, 2
        // and 1.25 on x, y and z, and the maximum is lowered by 1, 1 and 1.25.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.0f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // The start values x0..z0, rx0..rz0 and dLength0..dHeight0 are what PreparObjDatasForRun
        // later writes back to the transform, so they must be filled before Start runs.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;

        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;

        labObj.dLength0 = this.gameObject.transform.localScale.x;
        labObj.dWidth0 = this.gameObject.transform.localScale.y;
        labObj.dHeight0 = this.gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;

        // Two menu entries, edit and delete, each with state 2. The string and state arrays are
        // indexed together, so both must keep the length given in iCount.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2] { 0, 0 };
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "编辑";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "删除";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "LditDialog";

        // Adding the object last means it is not in the list yet while the name scan above runs.
        Lab3D.labObjs.Add(labObj);
    }
    void Start()
    {
        LabProgram.BL bl;

        // This runs first because it copies the start values into x, y, z and rx, ry, rz, which
        // the variables below use as their initial values.
        PreparObjDatasForRun();

        bl = new LabProgram.BL();
        // Each variable name is the display name at Start time plus a suffix. The initial value is
        // the number as text, and the current value starts equal to it.
        bl.name = labObj.showName + ":x";
        bl.strNote = "R时x定义位置";
        bl.strType = string.Empty;
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ":y";
        bl.strNote = "R时y定义位置";
        bl.strType = string.Empty;
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ":z";
        bl.strNote = "R时z定义位置";
        bl.strType = string.Empty;
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ":角度x";
        bl.strNote = "R时x定义角度";
        bl.strType = string.Empty;
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ":角度y";
        bl.strNote = "R时y定义角度";
        bl.strType = string.Empty;
        bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ":角度z";
        bl.strNote = "R时z定义角度";
        bl.strType = string.Empty;
        bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }
    void Update()
    {
        while (true)
        {
            // Doing this first makes x0..rz0 follow wherever the object was moved, so a later call
            // to PreparObjDatasForRun restores the current pose rather than the pose from Awake.
            DealObjDatasInUpdate_RuningAndPause();

            // Each branch fires only when the projection differs from the recorded mode, sets the
            // three position limit types to match, and flips both flags.
            if (!Camera.main.orthographic && Is3D)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;

                Is3D = false;
                Is2D = true;
            }
            else if (Camera.main.orthographic && Is2D)
            {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;

                Is3D = true;
                Is2D = false;
            }
            // These run after the start values and limit types are updated, so Lab3D checks the
            // object against the current limit types.
            Lab3D.FixPosition(labObj);
            Lab3D.FixVelocity(labObj);

            break;
        }
    }

    #region ==============Public fn-下工程之前将数据赋予物体================
    public virtual void PreparObjDatasForRun()
    {
        while (true)
        {
            // Each line sets the transform from a start value and copies that value into the
            // working field. The float casts suggest the record holds doubles.
            this.gameObject.transform.position = new Vector3((float)labObj.x0, (float)labObj.y0, (float)labObj.z0); labObj.x = labObj.x0; labObj.y = labObj.y0; labObj.z = labObj.z0;
            this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx0, (float)labObj.ry0, (float)labObj.rz0); labObj.rx = labObj.rx0; labObj.ry = labObj.ry0; labObj.rz = labObj.rz0;
            // Scale x, y and z map to dLength0, dWidth0 and dHeight0, the same mapping Awake used
            // when it read localScale.
            this.gameObject.transform.localScale = new Vector3((float)labObj.dLength0, (float)labObj.dWidth0, (float)labObj.dHeight0); labObj.dLength = labObj.dLength0; labObj.dHeight = labObj.dHeight0; labObj.dWidth = labObj.dWidth0;

            break;
        }
    }
    #endregion
    #region =================Public fn-工程中将物体数据应用到物体=================
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        while (true)
        {
            // Only position and rotation are copied back. Scale is left as it is in
            // dLength0..dHeight0.
            labObj.x0 = this.gameObject.transform.position.x;
            labObj.y0 = this.gameObject.transform.position.y;
            labObj.z0 = this.gameObject.transform.position.z;

            labObj.rx0 = this.gameObject.transform.eulerAngles.x;
            labObj.ry0 = this.gameObject.transform.eulerAngles.y;
            labObj.rz0 = this.gameObject.transform.eulerAngles.z;

            break;
        }
    }
    #endregion
    #region =================Public fn-工程中将物体数据应用到编辑面板=================
    void SetPropertyPanel()
    {
        PropertySet propertySet;

        while (true)
        {
            #region 面板按钮
            {
                // Clearing the list first is what lets ApplyPropertyPanel rely on fixed indices.
                // The entries go in this order: 0 title, 1 name, 2 line, 3 title, 4 to 6 position
                // X/Y/Z, 7 title, 8 to 10 angle X/Y/Z.
                Lab3D.propertySets.Clear();

                Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
                Lab3D.PropertyContentHeight = 300;

                Lab3D.isPropertySetsFormHasInitButton = false;
                Lab3D.isPropertySetsFormHasBLButton = false;
            }
            #endregion
            #region 属性
            {
                propertySet = new PropertySet();
                propertySet.strName = string.Empty; propertySet.strCenter = "属性"; propertySet.strType = "title";
                Lab3D.propertySets.Add(propertySet);
                {
                    propertySet = new PropertySet();
                    propertySet.strName = "名称"; propertySet.strEnd = string.Empty; propertySet.strType = "name";
                    propertySet.strPlaceholder = string.Empty;
                    propertySet.strProperty = labObj.showName;
                    propertySet.isStrCannotEmpty = true;
                    propertySet.isNameOrder = true;
                    Lab3D.propertySets.Add(propertySet);
                }

                propertySet = new PropertySet();
                propertySet.strType = "line";
                Lab3D.propertySets.Add(propertySet);
            }
            #endregion
            #region 位置
            {
                propertySet = new PropertySet();
                propertySet.strName = string.Empty; propertySet.strCenter = "位置"; propertySet.strType = "title";
                Lab3D.propertySets.Add(propertySet);

                propertySet = new PropertySet();
                propertySet.strName = "位置X"; propertySet.strType = "number";
                propertySet.strEnd = "米";
                propertySet.strPlaceholder = string.Empty;
                // Formatting with Lab3D.strNumberRule and parsing the text back rounds the shown
                // value to that format. The limits here are -1 to 1 for X, 0 to 1 for Y and -0.75
                // to 0.75 for Z, all inclusive.
                propertySet.dProperty = double.Parse((labObj.x0).ToString(Lab3D.strNumberRule));
                propertySet.isStrCannotEmpty = true;
                propertySet.isdMinMax = true; propertySet.dmin = -1; propertySet.dmax = 1;
                propertySet.isdminInclude = true; propertySet.isdmaxInclude = true;
                Lab3D.propertySets.Add(propertySet);

                propertySet = new PropertySet();
                propertySet.strName = "位置Y"; propertySet.strType = "number";
                propertySet.strEnd = "米";
                propertySet.strPlaceholder = string.Empty;
                propertySet.dProperty = double.Parse((labObj.y0).ToString(Lab3D.strNumberRule));
                propertySet.isStrCannotEmpty = true;
                propertySet.isdMinMax = true; propertySet.dmin = 0; propertySet.dmax = 1;
                propertySet.isdminInclude = true; propertySet.isdmaxInclude = true;
                Lab3D.propertySets.Add(propertySet);

                propertySet = new PropertySet();
                propertySet.strName = "位置Z"; propertySet.strType = "number";
                propertySet.strEnd = "米";
                propertySet.strPlaceholder = string.Empty;
                propertySet.dProperty = double.Parse((labObj.z0).ToString(Lab3D.strNumberRule));
                propertySet.isStrCannotEmpty = true;
                propertySet.isdMinMax = true; propertySet.dmin = -0.75; propertySet.dmax = 0.75;
                propertySet.isdminInclude = true; propertySet.isdmaxInclude = true;
                Lab3D.propertySets.Add(propertySet);
            }
            #endregion
            #region 角度
            {
                propertySet = new PropertySet();
                propertySet.strName = string.Empty; propertySet.strCenter = "角度"; propertySet.strType = "title";
                Lab3D.propertySets.Add(propertySet);

                propertySet = new PropertySet();
                propertySet.strName = "角度X"; propertySet.strType = "number";
                propertySet.strEnd = "度";
                propertySet.strPlaceholder = string.Empty;
                // Angles may be entered from -360 to 360 inclusive, although eulerAngles read from
                // the transform come back in the range 0 to 360.
                propertySet.dProperty = double.Parse((labObj.rx0).ToString(Lab3D.strNumberRule));
                propertySet.isStrCannotEmpty = true;
                propertySet.isdMinMax = true; propertySet.dmin = -360; propertySet.dmax = 360;
                propertySet.isdminInclude = true; propertySet.isdmaxInclude = true;
                Lab3D.propertySets.Add(propertySet);

                propertySet = new PropertySet();
                propertySet.strName = "角度Y"; propertySet.strType = "number";
                propertySet.strEnd = "度";
                propertySet.strPlaceholder = string.Empty;
                propertySet.dProperty = double.Parse((labObj.ry0).ToString(Lab3D.strNumberRule));
                propertySet.isStrCannotEmpty = true;
                propertySet.isdMinMax = true; propertySet.dmin = -360; propertySet.dmax = 360;
                propertySet.isdminInclude = true; propertySet.isdmaxInclude = true;
                Lab3D.propertySets.Add(propertySet);

                propertySet = new PropertySet();
                propertySet.strName = "角度Z"; propertySet.strType = "number";
                propertySet.strEnd = "度";
                propertySet.strPlaceholder = string.Empty;
                propertySet.dProperty = double.Parse((labObj.rz0).ToString(Lab3D.strNumberRule));
                propertySet.isStrCannotEmpty = true;
                propertySet.isdMinMax = true; propertySet.dmin = -360; propertySet.dmax = 360;
                propertySet.isdminInclude = true; propertySet.isdmaxInclude = true;
                Lab3D.propertySets.Add(propertySet);
            }
            #endregion
            break;
        }
    }
    #endregion
    #region =================Public fn-编辑面板参数应用到物体=================
    void ApplyPropertyPanel()
    {
        int i;

        while (true)
        {
            // The index steps past the title and line entries and reads the values at 1, 4, 5, 6,
            // 8, 9 and 10, matching the order SetPropertyPanel builds. Adding or reordering
            // entries there means changing these steps too.
            i = 0;
            {
                #region 属性
                i++;
                labObj.showName = Lab3D.propertySets[i++].strProperty;
                i++;
                #endregion
                #region 位置
                i++;
                labObj.x0 = Lab3D.propertySets[i++].dProperty;
                labObj.y0 = Lab3D.propertySets[i++].dProperty;
                labObj.z0 = Lab3D.propertySets[i++].dProperty;
                #endregion
                #region 角度
                i++;
                labObj.rx0 = Lab3D.propertySets[i++].dProperty;
                labObj.ry0 = Lab3D.propertySets[i++].dProperty;
                labObj.rz0 = Lab3D.propertySets[i++].dProperty;
                #endregion
            }
            // This pushes the edited start values onto the transform at once. The program
            // variables created in Start keep the name they were given then.
            PreparObjDatasForRun();

            break;
        }
    }
    #endregion
}
