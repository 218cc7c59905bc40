/*
 * Registers a sphere-shaped lab object with the shared Lab3D scene state and keeps its stored pose
 * in step with its transform. Awake builds a LabObjectOptics record from the starting transform,
 * gives it a display name no other registered object uses, and adds it to Lab3D.labObjs. Start
 * resets the transform from that record and adds six LabProgram.BLs entries for position and
 * rotation. Each Update copies the live transform back into the baseline fields, re-picks the
 * position limit types when the main camera's projection changes, and calls Lab3D's fix-up
 * methods. SetPropertyPanel and ApplyPropertyPanel write and read Lab3D.propertySets by matching
 * row positions.
 */
using UnityEngine;
using UnityEngine.UI;

public class _MaoBoLi_S : MonoBehaviour
{
    /// <summary>
    /// After Awake, Is2D and Is3D are always opposite; they record which projection the limit types
    /// were last set for, so Update rewrites the limits only when the camera actually changes.
    /// </summary>
    bool Is2D;
    bool Is3D;
    /// <summary>
    /// Every method here reads or writes this record, so Awake must create it before Start or
    /// Update run.
    /// </summary>
    LabObjectOptics labObj;
    private void Awake()
    {
        labObj = new LabObjectOptics();

        labObj.gmeObj = this.gameObject;
        labObj.type = "物理环境.Solid.Sphere.空间、地理、环境类.毛玻璃";

        // Post-increment: if ObjNameNO is 5, the GameObject becomes "myObj5" and the shared
        // counter moves to 6.
        this.gameObject.name = "myObj" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;

        labObj.position0 = this.transform.position;
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;

        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;

        labObj.scale0 = this.transform.localScale;

        labObj.dLength0 = this.gameObject.transform.localScale.x;
        labObj.dWidth0 = this.gameObject.transform.localScale.y;
        labObj.dHeight0 = this.gameObject.transform.localScale.z;

        int tObjNameNO = 0;
        // The display name starts one above the GameObject's number (with the counter at 6,
        // "myObj6"), and the loop below raises the suffix until it matches no showName in labObjs.
        labObj.showName = "myObj" + (Lab3D.ObjNameNO + tObjNameNO);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj) continue;
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                tObjNameNO++;
                labObj.showName = "myObj" + (Lab3D.ObjNameNO + tObjNameNO);
                // Resetting to -1 restarts the scan from index 0 after the loop's increment,
                // because the new name may clash with an entry already passed.
                i = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.iSelectOrder = 1;
        labObj.settingDialogName = "AutoDialog";
        labObj.prefabName = "课程题-Lab3D-K1-FennoRix/《空间、地理、环境类》/Prefab_MaoBoLi_S";


        // Two menu entries, "myPropertyRun" and "mySave", both with state 2; iCount must stay
        // equal to the length of both arrays.
        labObj.labMenu = new LabMenu();
        labObj.isMenuEnable = true;
        labObj.labMenu.isShowing = false;
        labObj.labMenu.iCount = 2;
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "myPropertyRun";
        labObj.labMenu.strMenu[1] = "mySave";
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);

        labObj.isRigidbody = false;

        // An orthographic camera sets position limit type 0 on every axis and marks Is3D; a
        // perspective camera sets type 2 and marks Is2D.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }

        // Rotation limit types are 0 whatever the projection, and Update never changes them.
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        ////限制控制的最大和最小值
        labObj.limitMinPosition = new Vector3(
            Lab3D.labScene.desktopMin.x + 1,
            Lab3D.labScene.desktopMin.y + 2f,
            Lab3D.labScene.desktopMin.z + 1.25f);
        // Together with the minimum above, this insets the desktop bounds: desktopMin (0,0,0) and
        // desktopMax (10,5,6) give limits from (1,2,1.25) to (9,4,4.75).
        labObj.limitMaxPosition = new Vector3(
            Lab3D.labScene.desktopMax.x - 1f,
            Lab3D.labScene.desktopMax.y - 1f,
            Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.isCastShadows = true;

        // Added only after the name search, so the list scanned above held just the other objects.
        Lab3D.labObjs.Add(labObj);
    }
    void Start()
    {
        // Runs first so that labObj.x through rz hold the Awake baselines when their strings are
        // taken below.
        PreparObjDatasForRun();

        LabProgram.BL tBL;
        tBL = new LabProgram.BL();
        tBL.strType = "requiredPropertyTypeIn_Fuse";
        // With showName "myObj6" this entry is named "myObj6x.isCannotEmpty"; strValue starts
        // equal to the initial value.
        tBL.name = labObj.showName + "x.isCannotEmpty";
        tBL.strInitValue = labObj.x.ToString();
        tBL.strValue = tBL.strInitValue;
        tBL.strNote = "属性x,不能空";
        LabProgram.BLs.Add(tBL);

        tBL = new LabProgram.BL();
        tBL.strType = "requiredPropertyTypeIn_Fuse";
        tBL.name = labObj.showName + "y.isCannotEmpty";
        tBL.strInitValue = labObj.y.ToString();
        tBL.strValue = tBL.strInitValue;
        tBL.strNote = "属性y,不能空";
        LabProgram.BLs.Add(tBL);

        tBL = new LabProgram.BL();
        tBL.strType = "requiredPropertyTypeIn_Fuse";
        tBL.name = labObj.showName + "z.isCannotEmpty";
        tBL.strInitValue = labObj.z.ToString();
        tBL.strValue = tBL.strInitValue;
        tBL.strNote = "属性z,不能空";
        LabProgram.BLs.Add(tBL);

        tBL = new LabProgram.BL();
        tBL.strType = "requiredPropertyTypeIn_Fuse";
        tBL.name = labObj.showName + "rx.isCannotEmpty";
        tBL.strInitValue = labObj.rx.ToString();
        tBL.strValue = tBL.strInitValue;
        tBL.strNote = "属性旋转角rx,不能空";
        LabProgram.BLs.Add(tBL);

        tBL = new LabProgram.BL();
        tBL.strType = "requiredPropertyTypeIn_Fuse";
        tBL.name = labObj.showName + "ry.isCannotEmpty";
        tBL.strInitValue = labObj.ry.ToString();
        tBL.strValue = tBL.strInitValue;
        tBL.strNote = "属性旋转角ry,不能空";
        LabProgram.BLs.Add(tBL);

        tBL = new LabProgram.BL();
        tBL.strType = "requiredPropertyTypeIn_Fuse";
        tBL.name = labObj.showName + "rz.isCannotEmpty";
        tBL.strInitValue = labObj.rz.ToString();
        tBL.strValue = tBL.strInitValue;
        tBL.strNote = "属性旋转角rz,不能空";
        LabProgram.BLs.Add(tBL);
    }
    void Update()
    {
        // Baselines are taken from the transform before the fix-up calls below, so a later
        // PreparObjDatasForRun restores the pose read at the start of this Update.
        DealObjDatasInUpdate_RuningAndPause();

        // Only a change of projection since the last switch passes either test, so the limit types
        // are not rewritten every frame.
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

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
    public virtual void PreparObjDatasForRun()
    {
        // Copies each baseline into its working field and then onto the transform, scale first,
        // then position, then Euler angles; ApplyPropertyPanel relies on this to show edited
        // values.
        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dHeight = labObj.dHeight0;
        this.gameObject.transform.localScale = new
            Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        this.gameObject.transform.position = new
            Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        this.gameObject.transform.eulerAngles = new
            Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
    }
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Scale baselines are not refreshed here, so PreparObjDatasForRun restores the localScale
        // captured in Awake unless dLength0 through dHeight0 are changed elsewhere.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;

        // Unity reports eulerAngles in the 0 to 360 range, so these baselines never fall below
        // zero even though the panel accepts down to -360.
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
    }
    private void SetPropertyPanel()
    {
        PropertySet tPropertySet;

        // Flags are cleared and the shared list is emptied so that the panel holds only this
        // object's rows, in the order ApplyPropertyPanel expects.
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 356f);
        Lab3D.PropertyContentHeight = 300f;

        // Row 0, a heading that ApplyPropertyPanel skips.
        tPropertySet = new PropertySet();
        Lab3D.propertySets.Add(tPropertySet);
        tPropertySet.strType = "Title";
        tPropertySet.strName = "";
        tPropertySet.strCenter = "概 要 参 数";

        // Row 1 carries the display name, the only text value read back.
        tPropertySet = new PropertySet();
        Lab3D.propertySets.Add(tPropertySet);
        tPropertySet.strType = "S2";
        tPropertySet.strName = "物理属性";
        tPropertySet.strEnd = "";
        tPropertySet.strPlaceholder = "";
        tPropertySet.strProperty = labObj.showName;
        tPropertySet.isStrCannotEmpty = true;
        tPropertySet.isNameOrder = true;

        // Row 2 has only a type and is skipped on apply.
        tPropertySet = new PropertySet();
        Lab3D.propertySets.Add(tPropertySet);
        tPropertySet.strType = "S4";

        tPropertySet = new PropertySet();
        Lab3D.propertySets.Add(tPropertySet);
        tPropertySet.strType = "Title";
        tPropertySet.strName = "";
        tPropertySet.strCenter = "section2";

        // Row 4. Formatting with Lab3D.strNumberRule and parsing back rounds the shown value to
        // that format's precision; accepted range is -1 to 1 inclusive.
        tPropertySet = new PropertySet();
        Lab3D.propertySets.Add(tPropertySet);
        tPropertySet.strType = "S3";
        tPropertySet.strName = "x";
        tPropertySet.strEnd = "unit1";
        tPropertySet.strPlaceholder = "";
        tPropertySet.isStrCannotEmpty = true;
        tPropertySet.isdMinMax = true;
        tPropertySet.dmin = -1;
        tPropertySet.dmax = 1;
        tPropertySet.isdminInclude = true;
        tPropertySet.isdmaxInclude = true;
        tPropertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));

        // Row 5, accepting 0 to 1 inclusive.
        tPropertySet = new PropertySet();
        Lab3D.propertySets.Add(tPropertySet);
        tPropertySet.strType = "S3";
        tPropertySet.strName = "y";
        tPropertySet.strEnd = "unit1";
        tPropertySet.strPlaceholder = "";
        tPropertySet.isStrCannotEmpty = true;
        tPropertySet.isdMinMax = true;
        tPropertySet.dmin = 0;
        tPropertySet.dmax = 1;
        tPropertySet.isdminInclude = true;
        tPropertySet.isdmaxInclude = true;
        tPropertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));


        // Row 6, accepting -0.75 to 0.75 inclusive.
        tPropertySet = new PropertySet();
        Lab3D.propertySets.Add(tPropertySet);
        tPropertySet.strType = "S3";
        tPropertySet.strName = "z";
        tPropertySet.strEnd = "unit1";
        tPropertySet.strPlaceholder = "";
        tPropertySet.isStrCannotEmpty = true;
        tPropertySet.isdMinMax = true;
        tPropertySet.dmin = -0.75;
        tPropertySet.dmax = 0.75;
        tPropertySet.isdminInclude = true;
        tPropertySet.isdmaxInclude = true;
        tPropertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));

        // Row 7, a heading skipped on apply.
        tPropertySet = new PropertySet();
        Lab3D.propertySets.Add(tPropertySet);
        tPropertySet.strType = "Title";
        tPropertySet.strName = "";
        tPropertySet.strCenter = "section3";

        // Rows 8 to 10 hold the rotation angles, each limited to -360 through 360 inclusive.
        tPropertySet = new PropertySet();
        Lab3D.propertySets.Add(tPropertySet);
        tPropertySet.strType = "S3";
        tPropertySet.strName = "rx";
        tPropertySet.strEnd = "unit2";
        tPropertySet.strPlaceholder = "";
        tPropertySet.isStrCannotEmpty = true;
        tPropertySet.isdMinMax = true;
        tPropertySet.dmin = -360;
        tPropertySet.dmax = 360;
        tPropertySet.isdminInclude = true;
        tPropertySet.isdmaxInclude = true;
        tPropertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));

        tPropertySet = new PropertySet();
        Lab3D.propertySets.Add(tPropertySet);
        tPropertySet.strType = "S3";
        tPropertySet.strName = "ry";
        tPropertySet.strEnd = "unit2";
        tPropertySet.strPlaceholder = "";
        tPropertySet.isStrCannotEmpty = true;
        tPropertySet.isdMinMax = true;
        tPropertySet.dmin = -360;
        tPropertySet.dmax = 360;
        tPropertySet.isdminInclude = true;
        tPropertySet.isdmaxInclude = true;
        tPropertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));


        tPropertySet = new PropertySet();
        Lab3D.propertySets.Add(tPropertySet);
        tPropertySet.strType = "S3";
        tPropertySet.strName = "rz";
        tPropertySet.strEnd = "unit2";
        tPropertySet.strPlaceholder = "";
        tPropertySet.isStrCannotEmpty = true;
        tPropertySet.isdMinMax = true;
        tPropertySet.dmin = -360;
        tPropertySet.dmax = 360;
        tPropertySet.isdminInclude = true;
        tPropertySet.isdmaxInclude = true;
        tPropertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
    }
    private void ApplyPropertyPanel()
    {
        // Reads rows by position, so it must match SetPropertyPanel's order: name at 1, x, y, z at
        // 4 to 6, rx, ry, rz at 8 to 10, with 0, 2, 3 and 7 skipped.
        int tRow = 0;

        tRow++;
        labObj.showName = Lab3D.propertySets[tRow++].strProperty;
        tRow++;
        tRow++;

        labObj.x0 = Lab3D.propertySets[tRow++].dProperty;
        labObj.y0 = Lab3D.propertySets[tRow++].dProperty;
        labObj.z0 = Lab3D.propertySets[tRow++].dProperty;
        tRow++;

        labObj.rx0 = Lab3D.propertySets[tRow++].dProperty;
        labObj.ry0 = Lab3D.propertySets[tRow++].dProperty;
        labObj.rz0 = Lab3D.propertySets[tRow++].dProperty;

        // Pushes the edited baselines onto the transform at once; the next Update then copies them
        // back from the transform unchanged.
        PreparObjDatasForRun();
    }
}
