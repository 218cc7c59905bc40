/*
 * Attaches a lab object record to the GameObject this script sits on and keeps the two in step.
 * Awake builds a LabObjectOptics with a unique display name, a two-item menu, a movement box taken
 * from the scene desktop and the starting transform, then registers it in Lab3D.labObjs. Start
 * resets the transform from the stored starting values and adds six LabProgram.BLs entries seeded
 * with position and rotation. Each frame Update copies the transform back into the stored values,
 * switches position limit types when the camera projection changes, and calls the Lab3D fix
 * routines. SetPropertyPanel and ApplyPropertyPanel write and read a fixed-order property list
 * that edits name, position and rotation.
 */
using UnityEngine;
using System.Linq.Expressions;

/// <summary>
/// 摄影目镜 250729
/// </summary>
public class _YingWu_S : MonoBehaviour
{
    /// <summary>
    /// Both flags start true, so the first Update applies the limit types for whichever projection
    /// is active; after that each flag lets its block run only once per change of
    /// Camera.main.orthographic.
    /// </summary>
    bool Is2D = true, Is3D = true;

    /// <summary>
    /// Record shared with Lab3D through Lab3D.labObjs; every method here reads or writes it, so
    /// Awake must have run before any of them.
    /// </summary>
    LabObjectOptics labObj;

    /// <summary>
    /// Runs once, before Start; Camera.main is dereferenced near the end, so a main camera must
    /// exist at that point.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Awake()
    {
        int i;

        //实验对象+属性表
        {
            labObj = new LabObjectOptics();             // new
            labObj.gmeObj = gameObject;                 // 1
            // The post-increment gives the GameObject the current counter value and then advances
            // it, so the display name below starts one higher: with ObjNameNO at 5, the object
            // name ends in 5 and showName first tries 6.
            name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29894) + Lab3D.ObjNameNO++;
            labObj.name = gameObject.name;              // 2

            int iObjNO = 0;
            labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29912) + (Lab3D.ObjNameNO + iObjNO);
            // Searches for a display name no registered object uses: on a clash the suffix goes up
            // by one and i is set to -1, so after the loop increment the scan restarts at index 0
            // and the new name is checked against every object again.
            for (i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj)
                {
                    continue;
                }

                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    iObjNO++;
                    labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29912) + (Lab3D.ObjNameNO + iObjNO);
                    i = -1;
                }
            }

            labObj.parentName = string.Empty;

            labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29960);      // 1.1
            labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(29926);

            labObj.isMenuEnable = true;                        // 3
            labObj.isRigidbody = false;                        // 3.1
            labObj.isCastShadows = true;                        // 3.1

            labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14588);
            // Two menu entries; iCount and both arrays are sized 2 and must stay the same length.
            labObj.labMenu = new LabMenu();		        // 4
            labObj.labMenu.iMenuState = new int[2];
            labObj.labMenu.iMenuState[0] = 2;
            labObj.labMenu.iMenuState[1] = 2;
            labObj.labMenu.iCount = 2;
            labObj.labMenu.strMenu = new string[2];
            labObj.labMenu.strMenu[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14410);
            labObj.labMenu.strMenu[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14500);
            labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
            labObj.labMenu.isShowing = false;

            // Movement box inset from the desktop bounds: 1 unit on x, 1 below the top and 2 above
            // the bottom on y, 1.25 on z; for example a desktopMax.x of 5 gives a maximum x of 4.
            labObj.limitMaxPosition = new Vector3(
                Lab3D.labScene.desktopMax.x - 1f,
                Lab3D.labScene.desktopMax.y - 1f,
                Lab3D.labScene.desktopMax.z - 1.25f
            );
            labObj.limitMinPosition = new Vector3(
                Lab3D.labScene.desktopMin.x + 1f,
                Lab3D.labScene.desktopMin.y + 2f,
                Lab3D.labScene.desktopMin.z + 1.25f
            );

            labObj.iSelectOrder = 0;
            // Starting transform kept as doubles in the fields ending in 0; PreparObjDatasForRun
            // restores from these, with scale x stored as dLength, y as dHeight and z as dWidth.
            labObj.x0 = gameObject.transform.position.x;
            labObj.y0 = gameObject.transform.position.y;
            labObj.z0 = gameObject.transform.position.z;
            labObj.rx0 = gameObject.transform.eulerAngles.x;
            labObj.ry0 = gameObject.transform.eulerAngles.y;
            labObj.rz0 = gameObject.transform.eulerAngles.z;
            labObj.dLength0 = gameObject.transform.localScale.x;
            labObj.dHeight0 = gameObject.transform.localScale.y;
            labObj.dWidth0 = gameObject.transform.localScale.z;

            // Position limit types default to 2 and rotation limit types to 0; the orthographic
            // case below sets the position ones to 0, the same values Update applies on a
            // projection switch.
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            labObj.limitEXType = 0;
            labObj.limitEYType = 0;
            labObj.limitEZType = 0;

            labObj.position0 = transform.position;
            labObj.scale0 = transform.localScale;
            labObj.eulerAngles0 = transform.eulerAngles;

            if (Camera.main.orthographic == true)
            {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;
            }

            // Added last, once every field above has been set.
            Lab3D.labObjs.Add(labObj);
        }
    }

    // Start is called before the first frame update
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        LabProgram.BL _bl;

        // Must come first, because the six entries below are seeded from labObj.x through
        // labObj.rz, which PreparObjDatasForRun fills from the stored starting values.
        PreparObjDatasForRun();

        // Each entry name is the display name plus a fixed suffix, and its initial and current
        // value both start as the default ToString of one coordinate, in the order x, y, z, rx,
        // ry, rz.
        _bl = new LabProgram.BL();
        _bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14718);
        _bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14726);
        _bl.strType = string.Empty;
        _bl.strInitValue = labObj.x.ToString();
        _bl.strValue = _bl.strInitValue;
        LabProgram.BLs.Add(_bl);

        _bl = new LabProgram.BL();
        _bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14740);
        _bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14748);
        _bl.strType = string.Empty;
        _bl.strInitValue = labObj.y.ToString();
        _bl.strValue = _bl.strInitValue;
        LabProgram.BLs.Add(_bl);

        _bl = new LabProgram.BL();
        _bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14762);
        _bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14770);
        _bl.strType = string.Empty;
        _bl.strInitValue = labObj.z.ToString();
        _bl.strValue = _bl.strInitValue;
        LabProgram.BLs.Add(_bl);

        _bl = new LabProgram.BL();
        _bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14784);
        _bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14800);
        _bl.strType = string.Empty;
        _bl.strInitValue = labObj.rx.ToString();
        _bl.strValue = _bl.strInitValue;
        LabProgram.BLs.Add(_bl);

        _bl = new LabProgram.BL();
        _bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14816);
        _bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14832);
        _bl.strType = string.Empty;
        _bl.strInitValue = labObj.ry.ToString();
        _bl.strValue = _bl.strInitValue;
        LabProgram.BLs.Add(_bl);

        _bl = new LabProgram.BL();
        _bl.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14848);
        _bl.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14864);
        _bl.strType = string.Empty;
        _bl.strInitValue = labObj.rz.ToString();
        _bl.strValue = _bl.strInitValue;
        LabProgram.BLs.Add(_bl);
    }

    // Update is called once per frame
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        //数据优先
        DealObjDatasInUpdate_RuningAndPause();

        // Orthographic view: position limit types drop to 0 and the flags flip, so this block
        // stays idle until the camera has gone back to perspective.
        if (Camera.main.orthographic == true &&
            Is2D == true)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        // Perspective view: limit types go back to 2; re-arming Is2D lets a later switch to
        // orthographic trigger the block above again.
        if (Camera.main.orthographic == false &&
            Is3D == true)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }

        //职责链
        Lab3D.FixPosition(labObj);
        // Both Lab3D calls come after the transform has been copied into labObj and the limit
        // types set, so they work on this frame's values.
        Lab3D.FixVelocity(labObj);
    }

    /// <summary>
    /// Copies the stored starting values into the live position, rotation and size fields and
    /// pushes them onto the transform, narrowing each double to float; Start and ApplyPropertyPanel
    /// both rely on it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun()
    {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        gameObject.transform.position = new Vector3(
            (float)labObj.x,
            (float)labObj.y,
            (float)labObj.z
        );

        gameObject.transform.eulerAngles = new Vector3(
            (float)labObj.rx,
            (float)labObj.ry,
            (float)labObj.rz
        );

        gameObject.transform.localScale = new Vector3(
            (float)labObj.dLength,
            (float)labObj.dHeight,
            (float)labObj.dWidth
        );
    }

    /// <summary>
    /// Keeps the fields ending in 0 tracking the transform every frame, so a later
    /// PreparObjDatasForRun or property panel uses where the object is now rather than where it was
    /// placed; scale is not copied here.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // 位置
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        // 朝向
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Rebuilds Lab3D.propertySets from scratch in a fixed order: index 0 header, 1 name, 2 a
    /// type-only entry, 3 header, 4 to 6 x, y, z, 7 header, 8 to 10 rx, ry, rz; ApplyPropertyPanel
    /// reads back by these indexes, so adding or moving an entry here needs the same change there.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void SetPropertyPanel()
    {
        //引导
        Lab3D.propertySets.Clear();

        PropertySet ps;

        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(14992);
        ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9806);
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strProperty = labObj.showName;
        ps.isNameOrder = true;
        ps.isStrCannotEmpty = true;
        ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9818);
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15012);
        ps.strEnd = string.Empty;
        ps.strPlaceholder = string.Empty;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9780);
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15106);
        ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9806);
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15126);
        // Formatting with Lab3D.strNumberRule and parsing back rounds the shown value to that
        // format; x gets bounds of -1 to 1 with both ends included.
        ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        ps.isdMinMax = true;
        ps.dmin = -1;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
        ps.isdminInclude = true;
        ps.isStrCannotEmpty = true;
        ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        ps.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15142);
        ps.strPlaceholder = string.Empty;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15148);
        // y gets bounds of 0 to 1, both ends included.
        ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.dmax = 1;
        ps.isdmaxInclude = true;
        ps.isdminInclude = true;
        ps.isStrCannotEmpty = true;
        ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        ps.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15142);
        ps.strPlaceholder = string.Empty;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15164);
        // z gets bounds of -0.75 to 0.75, both ends included.
        ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        ps.isdMinMax = true;
        ps.dmin = -0.75;
        ps.dmax = 0.75;
        ps.isdmaxInclude = true;
        ps.isdminInclude = true;
        ps.isStrCannotEmpty = true;
        ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        ps.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15142);
        ps.strPlaceholder = string.Empty;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = string.Empty;
        ps.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15180);
        ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9806);
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15200);
        // Rotations get -360 to 360; Unity reports eulerAngles in the range 0 to 360, so a value
        // read from the transform fits.
        ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        ps.isdminInclude = true;
        ps.isStrCannotEmpty = true;
        ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        ps.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15214);
        ps.strPlaceholder = string.Empty;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15220);
        ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        ps.isdminInclude = true;
        ps.isStrCannotEmpty = true;
        ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        ps.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15214);
        ps.strPlaceholder = string.Empty;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15234);
        ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        ps.isdMinMax = true;
        ps.dmin = -360;
        ps.dmax = 360;
        ps.isdmaxInclude = true;
        ps.isdminInclude = true;
        ps.isStrCannotEmpty = true;
        ps.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9848);
        ps.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(15214);
        ps.strPlaceholder = string.Empty;
        Lab3D.propertySets.Add(ps);

        // Content height 300 (520 minus 220) and a 450 by 356 panel rectangle (520 minus 164); the
        // flags for both extra form buttons are set false.
        Lab3D.PropertyContentHeight = 520 - 220;
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 520 - 164);
        Lab3D.isPropertySetsFormHasBLButton = false;
        Lab3D.isPropertySetsFormHasInitButton = false;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void ApplyPropertyPanel()
    {
        // Walks the list with a running index in the order SetPropertyPanel wrote it; each bare
        // iValue++ skips a header or type-only entry, at indexes 0, 2, 3 and 7.
        int iValue = 0;

        iValue++;
        labObj.showName = Lab3D.propertySets[iValue++].strProperty;
        iValue++;
        iValue++;
        // Edited values go into the fields ending in 0, the same fields Update refreshes from the
        // transform.
        labObj.x0 = Lab3D.propertySets[iValue++].dProperty;
        labObj.y0 = Lab3D.propertySets[iValue++].dProperty;
        labObj.z0 = Lab3D.propertySets[iValue++].dProperty;
        iValue++;
        labObj.rx0 = Lab3D.propertySets[iValue++].dProperty;
        labObj.ry0 = Lab3D.propertySets[iValue++].dProperty;
        labObj.rz0 = Lab3D.propertySets[iValue++].dProperty;

        // Pushes the edits onto the transform at once; without it the next Update would copy the
        // old transform back over the edited values.
        PreparObjDatasForRun();
    }

}
