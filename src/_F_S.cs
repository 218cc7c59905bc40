/*
 * Registers an optics lab object with the shared Lab3D scene. Awake builds a LabObjectOptics
 * record with a unique display name, a menu, position limits and the current transform as start
 * values, then adds it to Lab3D.labObjs. Start resets the transform from those start values and
 * publishes six program variables for position and rotation. Each frame, Update copies the
 * transform back into the start fields, switches the position limit mode when the main camera
 * changes projection, and lets Lab3D clamp the object. SetPropertyPanel fills Lab3D.propertySets
 * with an editable form, and ApplyPropertyPanel reads that list back by position, so the two must
 * keep the same entry order.
 */
using System;
using System.Security.Principal;
using System.Security.AccessControl;
using Object = UnityEngine.Object;
using UnityEngine;

public class _F_S : MonoBehaviour {


    /// <summary>
    /// Tracks which limit mode was last applied, so Update rewrites the limits only when the camera
    /// projection changes; Awake sets exactly one of the two flags to true.
    /// </summary>
    bool Is2D = false;
    bool Is3D = false;
    /// <summary>
    /// Record shared with Lab3D through labObjs; it is created in Awake, so Start and Update depend
    /// on Awake having run first.
    /// </summary>
    LabObjectOptics labObj = null;


    void Awake() {
        labObj = new LabObjectOptics();
        // ObjNameNO is read and then advanced, so the GameObject takes the old counter value while
        // the display-name search below starts from the new one; e.g. with counter 3 the object is
        // named Obj3 and the first candidate is ObjName4.
        gameObject.name = "Obj" + (Lab3D.ObjNameNO++);
        int iNameOffset = 0;
        bool isNameUsed = true;
        // Retries with a larger offset until no other registered object has the candidate display
        // name; if ObjName4 is taken, the next try is ObjName5. The offset never advances the
        // shared counter.
        while (isNameUsed) {
            isNameUsed = false;
            labObj.showName = "ObjName" + (Lab3D.ObjNameNO + iNameOffset);
            for (int i = 0; i < Lab3D.labObjs.Count; i++) {
                if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName) {
                    iNameOffset++;
                    isNameUsed = true;
                    break;
                }
            }
        }
        labObj.prefabName = "PreLab_FS";
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.position0 = transform.position;
        labObj.scale0 = transform.localScale;
        labObj.gmeObj = gameObject;
        labObj.settingDialogName = "_S_Optics";
        labObj.type = T.TYPE_Optics;
        labObj.name = gameObject.name;
        labObj.parentName = string.Empty;
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.isShowing = false;
        // The menu text and state arrays must match iCount; both entries start enabled.
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.strMenu[0] = "查看属性";
        labObj.labMenu.strMenu[1] = "坐标对齐";
        labObj.labMenu.iMenuState[0] = (int)LabMenu.MENU_STATE.ENABLE;
        labObj.labMenu.iMenuState[1] = (int)LabMenu.MENU_STATE.ENABLE;
        labObj.labMenu.iCount = 2;
        labObj.iSelectOrder = 0;
        labObj.limitEXType = LabObject.LIMIT_TYPE.NONE;
        labObj.limitEYType = LabObject.LIMIT_TYPE.NONE;
        labObj.limitEZType = LabObject.LIMIT_TYPE.NONE;
        // An orthographic main camera leaves position unlimited and marks Is3D; a perspective
        // camera uses MANUAL_OPTION limits and marks Is2D. Update repeats this choice whenever the
        // projection changes.
        if (Camera.main.orthographic) {
            labObj.limitPXType = LabObject.LIMIT_TYPE.NONE;
            labObj.limitPYType = LabObject.LIMIT_TYPE.NONE;
            labObj.limitPZType = LabObject.LIMIT_TYPE.NONE;
            Is3D = true;
        } else {
            labObj.limitPXType = LabObject.LIMIT_TYPE.MANUAL_OPTION;
            labObj.limitPYType = LabObject.LIMIT_TYPE.MANUAL_OPTION;
            labObj.limitPZType = LabObject.LIMIT_TYPE.MANUAL_OPTION;
            Is2D = true;
        }
        // The allowed box is the desktop bounds shrunk by 1 at both ends on x and by 1.25 at both
        // ends on z; on y the top drops by 1 and the bottom rises by 2.
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1,
                                              Lab3D.labScene.desktopMax.y - 1,
                                              Lab3D.labScene.desktopMax.z - 1.25F);
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1,
                                              Lab3D.labScene.desktopMin.y + 2,
                                              Lab3D.labScene.desktopMin.z + 1.25F);
        labObj.isRigidbody = false;
        labObj.x0 = transform.position.x;
        labObj.y0 = transform.position.y;
        labObj.z0 = transform.position.z;
        labObj.rx0 = transform.eulerAngles.x;
        labObj.ry0 = transform.eulerAngles.y;
        labObj.rz0 = transform.eulerAngles.z;
        // Scale axes map as length = x, width = y and height = z; PreparObjDatasForRun writes them
        // back with the same mapping, so the round trip leaves the scale unchanged.
        labObj.dLength0 = transform.localScale.x;
        labObj.dHeight0 = transform.localScale.z;
        labObj.dWidth0 = transform.localScale.y;
        labObj.isCastShadows = true;
        // Added only after every field is set, so later objects' name searches see this object's
        // final showName.
        Lab3D.labObjs.Add(labObj);
    }
    void Start() {
        // Runs first, so labObj.x through rz hold the start values that the variables below take
        // as their initial values.
        PreparObjDatasForRun();
        // Each block adds one variable, named showName plus a suffix, to LabProgram.BLs; the names
        // use showName as it is at Start, so a later rename in ApplyPropertyPanel does not change
        // them.
        LabProgram.BL BL;
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".x";
        BL.strType = string.Empty;
        BL.strInitValue = labObj.x.ToString();
        BL.strValue = BL.strInitValue;
        BL.strNote = "X(m)";
        LabProgram.BLs.Add(BL);
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".y";
        BL.strType = string.Empty;
        BL.strInitValue = labObj.y.ToString();
        BL.strValue = BL.strInitValue;
        BL.strNote = "Y(m)";
        LabProgram.BLs.Add(BL);
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".z";
        BL.strType = string.Empty;
        BL.strInitValue = labObj.z.ToString();
        BL.strValue = BL.strInitValue;
        BL.strNote = "Z(m)";
        LabProgram.BLs.Add(BL);
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".rx";
        BL.strType = string.Empty;
        BL.strInitValue = labObj.rx.ToString();
        BL.strValue = BL.strInitValue;
        BL.strNote = "XY平面旋转角度(°)";
        LabProgram.BLs.Add(BL);
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".ry";
        BL.strType = string.Empty;
        BL.strInitValue = labObj.ry.ToString();
        BL.strValue = BL.strInitValue;
        BL.strNote = "YZ平面旋转角度(°)";
        LabProgram.BLs.Add(BL);
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".rz";
        BL.strType = string.Empty;
        BL.strInitValue = labObj.rz.ToString();
        BL.strValue = BL.strInitValue;
        BL.strNote = "XZ平面旋转角度(°)";
        LabProgram.BLs.Add(BL);
    }
    void Update() {
        // The mode flags change only on a projection switch, so the limit types are not rewritten
        // every frame; both branches then save the transform and call Lab3D's position and
        // velocity fix-ups in the same order.
        if (Camera.main.orthographic) {
            if (Is2D == true) {
                Is2D = false;
                Is3D = true;
                labObj.limitPXType = LabObject.LIMIT_TYPE.NONE;
                labObj.limitPYType = LabObject.LIMIT_TYPE.NONE;
                labObj.limitPZType = LabObject.LIMIT_TYPE.NONE;
            }
            DealObjDatasInUpdate_RuningAndPause();
            Lab3D.FixPosition(labObj);
            Lab3D.FixVelocity(labObj);
        } else {
            if (Is3D == true) {
                Is3D = false;
                Is2D = true;
                labObj.limitPXType = LabObject.LIMIT_TYPE.MANUAL_OPTION;
                labObj.limitPYType = LabObject.LIMIT_TYPE.MANUAL_OPTION;
                labObj.limitPZType = LabObject.LIMIT_TYPE.MANUAL_OPTION;
            }
            DealObjDatasInUpdate_RuningAndPause();
            Lab3D.FixPosition(labObj);
            Lab3D.FixVelocity(labObj);
        }
    }


    /// <summary>
    /// Restores the live values and the transform from the saved x0..rz0 and size fields; it is
    /// called from Start and after the property panel is applied.
    /// </summary>
    public virtual void PreparObjDatasForRun() {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        gameObject.transform.position = new Vector3(((float)labObj.x), (float)(labObj.y), (float)(labObj.z));
        gameObject.transform.eulerAngles = new Vector3((float)(labObj.rx), (float)(labObj.ry), (float)(labObj.rz));
        gameObject.transform.localScale = new Vector3((float)(labObj.dLength), (float)(labObj.dWidth), (float)(labObj.dHeight));
    }
    /// <summary>
    /// Saves the live transform as the new start pose every frame, so a later PreparObjDatasForRun
    /// keeps the object where it was moved; scale is not saved here.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause() {
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }


    /// <summary>
    /// Rebuilds the shared property list from scratch with eleven entries in a fixed order: title,
    /// name chooser, separator line, title, x, y, z, title, rx, ry and rz. ApplyPropertyPanel reads
    /// them back by these positions.
    /// </summary>
    void SetPropertyPanel() {
        Lab3D.propertySets.Clear();
        PropertySet propertySet;
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strType = T.PS_Title;
        propertySet.strCenter = "对象名称";
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "当前对象";
        propertySet.strType = T.PS_Choose;
        propertySet.strProperty = labObj.showName;
        propertySet.strPlaceholder = string.Empty;
        propertySet.strEnd = string.Empty;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strType = T.PS_Line;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strType = T.PS_Title;
        propertySet.strCenter = "位置坐标";
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "x";
        propertySet.strType = T.PS_Number;
        // Formatting with Lab3D.strNumberRule and parsing the result back gives the rounded value
        // shown in the form; x is limited to -1..1 m inclusive.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.strPlaceholder = string.Empty;
        propertySet.isdMinMax = true;
        propertySet.dmin = -1;
        propertySet.dmax = 1;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strEnd = "m";
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "y";
        propertySet.strType = T.PS_Number;
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.strPlaceholder = string.Empty;
        propertySet.isdMinMax = true;
        // y accepts 0..1 m inclusive.
        propertySet.dmin = 0;
        propertySet.dmax = 1;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strEnd = "m";
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "z";
        propertySet.strType = T.PS_Number;
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.strPlaceholder = string.Empty;
        propertySet.isdMinMax = true;
        // z accepts -0.75..0.75 m inclusive.
        propertySet.dmin = -0.75;
        propertySet.dmax = 0.75;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strEnd = "m";
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strType = T.PS_Title;
        propertySet.strCenter = "旋转角度";
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "rx";
        propertySet.strType = T.PS_Number;
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.strPlaceholder = string.Empty;
        propertySet.isdMinMax = true;
        // Each angle accepts -360..360 degrees inclusive.
        propertySet.dmin = -360;
        propertySet.dmax = 360;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strEnd = "°";
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "ry";
        propertySet.strType = T.PS_Number;
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.strPlaceholder = string.Empty;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.dmax = 360;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strEnd = "°";
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "rz";
        propertySet.strType = T.PS_Number;
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.strPlaceholder = string.Empty;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.dmax = 360;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strEnd = "°";
        Lab3D.propertySets.Add(propertySet);
        // This form has no init or variable buttons; the panel rectangle is 450 by 356, with a
        // content height of 300.
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;
    }
    /// <summary>
    /// Walks the list by index and skips the title and line entries: entry 1 is the name, 2 and 3
    /// are skipped, 4 to 6 are x, y and z, 7 is skipped, and 8 to 10 are rx, ry and rz. Adding or
    /// moving an entry in SetPropertyPanel shifts these indices.
    /// </summary>
    void ApplyPropertyPanel() {
        int iIndex = 0;
        iIndex++;
        labObj.showName = Lab3D.propertySets[iIndex++].strProperty;
        iIndex += 2;
        labObj.x0 = Lab3D.propertySets[iIndex++].dProperty;
        labObj.y0 = Lab3D.propertySets[iIndex++].dProperty;
        labObj.z0 = Lab3D.propertySets[iIndex++].dProperty;
        iIndex++;
        labObj.rx0 = Lab3D.propertySets[iIndex++].dProperty;
        labObj.ry0 = Lab3D.propertySets[iIndex++].dProperty;
        labObj.rz0 = Lab3D.propertySets[iIndex++].dProperty;
        // Applies the edited start pose to the transform immediately.
        PreparObjDatasForRun();
    }
}
