/*
 * Registers the attached object as a lab item in the shared Lab3D.labObjs list during Awake, with
 * a unique display name, position limits taken from the scene desktop bounds and a two-entry menu.
 * Start restores the transform captured in Awake and clamps it through Lab3D.FixPosition and
 * FixVelocity. Each Update copies the live position and rotation back into labObj's initial
 * fields, switches the limit types when the main camera's projection changes, and clamps again.
 * SetPropertyPanel fills Lab3D.propertySets with rows that ApplyPropertyPanel reads back by
 * position, so the two methods must keep the same row order.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using UnityEngine.UI;

public class _AoTouJing_ZS_S : MonoBehaviour
{

    public GameObject cam_1;
    public GameObject cam_2;
    Camera Cam_1;
    Camera Cam_2;
    public GameObject Plan;
    public Material PlanMat;
    public RenderTexture Cam_1_tex;
    public RenderTexture Cam_2_tex;
    /// <summary>
    /// Is3D and Is2D are mutually exclusive flags that record which projection the limit types were
    /// last set for, so Update rewrites the limits only when the projection actually changes.
    /// </summary>
    private bool Is2D;
    private bool Is3D;

    private Ray ray;
    private RaycastHit hit;

    GameObject gmeObjMain;
    /// <summary>
    /// Shared record for this object; it is added to Lab3D.labObjs and read by the static Lab3D
    /// helpers.
    /// </summary>
    LabObjectOptics labObj;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        gmeObjMain = this.gameObject;
        // ObjNameNO is post-incremented, so each instance gets the next number; with ObjNameNO at
        // 4, the object name ends in 4 and the counter becomes 5.
        gmeObjMain.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16036) + Lab3D.ObjNameNO++;

        labObj = new LabObjectOptics();
        labObj.gmeObj = this.gameObject;
        labObj.name = this.gameObject.name;

        int ii = 0;
        // The display name uses the counter after the increment above, so with the example it ends
        // in 5, one more than the object name.
        labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16068) + (Lab3D.ObjNameNO + ii);
        // On a clash the offset ii grows and jj is reset to -1, which the loop increment turns
        // into 0, so the new name is checked against every entry again; e.g. if suffixes 5 and 6
        // are taken, the name ends at 7.
        for (int jj = 0; jj < Lab3D.labObjs.Count; jj++)
        {
            // The reference check keeps an object from clashing with its own entry if it is
            // already listed.
            if (labObj == Lab3D.labObjs[jj])
                continue;
            if (labObj.showName == Lab3D.labObjs[jj].showName)
            {
                ii++;
                labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16068) + (Lab3D.ObjNameNO + ii);
                jj = -1;
            }
        }

        labObj.parentName = string.Empty;
        labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16082);
        labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16128);

        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // An orthographic main camera sets Is3D with limit type 0 on every axis, a perspective one
        // sets Is2D with type 2; Update later flips these when the projection changes.
        if (Camera.main.orthographic)
        {
            Is3D = true;
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
        }
        else
        {
            Is2D = true;
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
        }

        // Allowed positions are inset from the desktop bounds: 1 on each side in x, 1.25 in z, and
        // 2.1 above the minimum and 1 below the maximum in y; with desktop x from -5 to 5 the
        // object may sit from -4 to 4.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2.1f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // These initial values are what PreparObjDatasForRun copies into the working fields and
        // the transform.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dHeight0 = gameObject.transform.localScale.y;
        labObj.dWidth0 = gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;
        // iCount must match the length of both arrays, here 2; both entries start with state 2.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14410);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14500);
        labObj.labMenu.iMenuState[1] = 2;

        // Later instances see this entry in their name-uniqueness scan only because it is added to
        // the shared list here.
        labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14588);

        Lab3D.labObjs.Add(labObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        // PreparObjDatasForRun sets the transform from x0..dWidth0, and the lines below then
        // overwrite it with position0, eulerAngles0 and scale0 captured in Awake.
        PreparObjDatasForRun();

        //把3个数据写入物体
        labObj.gmeObj.transform.position = labObj.position0;
        // Resetting to identity before Rotate makes the result the stored Euler angles rather than
        // an addition to whatever rotation the object already had.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        // Awake sets isRigidbody to false, so this branch runs only if that value is changed
        // before Start.
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        Lab3D.FixPosition(labObj);//会固定到一定范围
        Lab3D.FixVelocity(labObj);
    }//end of Start()

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Runs first so x0..rz0 always hold the current pose; a later PreparObjDatasForRun
        // therefore restores where the object was last, not where it spawned. Scale is not tracked
        // here.
        DealObjDatasInUpdate_RuningAndPause();

        // Going from orthographic to perspective switches the limits to type 2, and the reverse
        // switches them to type 0; each branch also swaps the flags, so it fires once per change.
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

        // Clamping runs every frame after any limit change, so a projection switch takes effect on
        // the same frame.
        Lab3D.FixPosition(labObj);//会固定到一定范围
        Lab3D.FixVelocity(labObj);
    }//end of funciton Update()

    //物理初始化
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun()
    {
        // The double working fields take the initial values and are then cast to float to drive
        // the transform; scale comes from dLength0, dHeight0 and dWidth0, which nothing in this
        // class changes after Awake.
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
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dHeight, (float)labObj.dWidth);

    }//end function PreparObjDatasForRun()

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Only position and rotation are written back each frame; scale is not.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

    }//end function DealObjDatasInUpdate_RuningAndPause()

    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetPropertyPanel()
    {
        // Row order built here is 0 header, 1 name, 2 a row of type 9780, 3 header, 4-6 x/y/z, 7
        // header, 8-10 rx/ry/rz; ApplyPropertyPanel reads by these indices.
        Lab3D.propertySets.Clear();

        // Panel size is 450 by 356 with a content height of 300, and neither extra button is
        // shown.
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300f;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        //脚本选项
        PropertySet propertySet;

        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14992);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9806);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15012);
        propertySet.strEnd = string.Empty;
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9818);
        propertySet.strPlaceholder = string.Empty;
        propertySet.strProperty = labObj.showName;
        // The name field must be non-empty, and isNameOrder is set on it only.
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9780);
        Lab3D.propertySets.Add(propertySet);

        //位置
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15106);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9806);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15126);
        propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15142);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        propertySet.strPlaceholder = string.Empty;
        // Formatting with Lab3D.strNumberRule and parsing back rounds the shown value to that
        // rule; e.g. with a two-decimal rule 0.12345 becomes 0.12.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;//是否检查输入的数值范围许可
        // Entered x must lie in [-1, 1] inclusive; y below uses [0, 1] and z uses [-0.75, 0.75].
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15148);
        propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15142);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;//是否检查输入的数值范围许可
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15164);
        propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15142);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        propertySet.dProperty = gameObject.transform.position.z;
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;//是否检查输入的数值范围许可
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        //欧拉三角
        propertySet = new PropertySet();
        propertySet.strName = string.Empty;
        propertySet.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15180);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9806);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15200);
        propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15214);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;//是否检查输入的数值范围许可
        // Each rotation accepts [-360, 360] inclusive, which covers the 0 to 360 range that
        // transform.eulerAngles reports.
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15220);
        propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15214);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;//是否检查输入的数值范围许可
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15234);
        propertySet.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15214);
        propertySet.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        propertySet.strPlaceholder = string.Empty;
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;//是否检查输入的数值范围许可
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel()
    {
        // The index walk mirrors SetPropertyPanel: skip 0, read name at 1, skip 2 and 3, read 4-6
        // into x0..z0, skip 7, read 8-10 into rx0..rz0.
        int iii = 0;

        //物体基本属性
        iii++;
        labObj.showName = Lab3D.propertySets[iii++].strProperty;
        iii++;

        //位置
        iii++;
        labObj.x0 = Lab3D.propertySets[iii++].dProperty;
        labObj.y0 = Lab3D.propertySets[iii++].dProperty;
        labObj.z0 = Lab3D.propertySets[iii++].dProperty;

        //欧拉三角
        iii++;
        labObj.rx0 = Lab3D.propertySets[iii++].dProperty;
        labObj.ry0 = Lab3D.propertySets[iii++].dProperty;
        labObj.rz0 = Lab3D.propertySets[iii++].dProperty;

        // Pushes the edited values into the transform right away; Update then copies them back
        // into x0..rz0 on the next frame.
        PreparObjDatasForRun();
    }

}
