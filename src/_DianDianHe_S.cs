/*
 * Runs one lab scene object. Awake builds its LabObjectNewton record, gives it a unique display
 * name and registers it in Lab3D.labObjs. Start publishes six program variables named after that
 * display name. Update then keeps the Unity transform, the record and those variables in step
 * every frame, driven by Lab3D.iPlayStation. The record holds a starting copy (x0, dNewtonDatas0)
 * and a live copy (x, dNewtonDatas). Refresh draws the sign label and colors and, through
 * RefreshDLX, rebuilds child prefabs on a 0.25-unit sphere; WriteBLToObj and the property-panel
 * methods write edits back into the record.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class _DianDianHe_S : MonoBehaviour
{
    /// <summary>
    /// Shared record for this object; Awake creates it and adds it to Lab3D.labObjs, and every
    /// other method reads or writes it. Index 0 of dNewtonDatas, dNewtonDatas0, colorDates and
    /// boolDates is the only slot this class uses.
    /// </summary>
    public LabObjectNewton labObj;
    /// <summary>
    /// Text object whose TextMesh and MeshRenderer are dereferenced in Start, Refresh and Update,
    /// so it must be assigned before Start runs.
    /// </summary>
    public GameObject gme3DText;
    /// <summary>
    /// Child objects spawned by RefreshDLX and destroyed by it; the list is the only record of
    /// them, so removing entries without destroying them would leave orphaned children.
    /// </summary>
    public List<GameObject> gmeDCXs;
    /// <summary>
    /// Position and value seen in the previous Update, compared each frame to detect a move or a
    /// value change.
    /// </summary>
    private Vector3 vctOldPosition;
    private double dOldNewtonDatas;
    /// <summary>
    /// Step sizes and color copied from NewtonCommon when the children were last built; RefreshDLX
    /// rebuilds only when the global values differ from these.
    /// </summary>
    private float fFuYang_Step;
    private float fFangWei_Step;
    private Color colDCX;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Awake()
    {
        // Counts how many times the candidate display name clashed with an existing object; it is
        // added to the base number until the name is free.
        int suffix = 0;

        this.labObj = new LabObjectNewton();
        this.labObj.gmeObj = base.gameObject;
        // ObjNameNO is post-incremented, so the display name below uses ObjNameNO - 1 to get the
        // same number that went into the GameObject name.
        base.gameObject.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28734) + Lab3D.ObjNameNO++;
        this.labObj.name = base.gameObject.name;
        this.labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28762) + (Lab3D.ObjNameNO - 1 + suffix);
        // Scans every registered object for the candidate display name. Example: base number 5
        // taken, suffix 1 gives 6; if 6 is also taken, suffix 2 gives 7, and so on.
        for (int index = 0; index < Lab3D.labObjs.Count; index++)
        {
            // The record is only added to Lab3D.labObjs at the end of Awake, so this skip matters
            // only if the same instance is already present.
            if (object.ReferenceEquals(Lab3D.labObjs[index], this.labObj))
            {
                continue;
            }

            if (this.labObj.showName != Lab3D.labObjs[index].showName)
            {
                continue;
            }

            suffix++;
            this.labObj.showName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28762) + (Lab3D.ObjNameNO - 1 + suffix);
            // Restarts the scan from the first entry, because the new candidate may clash with an
            // object already passed.
            index = -1;
        }

        this.labObj.parentName = string.Empty;
        this.labObj.prefabName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28772);
        this.labObj.type = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28870);
        this.labObj.iNewtonType = 1100;
        this.labObj.position0 = base.transform.position;
        this.labObj.eulerAngles0 = base.transform.eulerAngles;
        this.labObj.scale0 = base.transform.localScale;
        this.labObj.isCastShadows = true;
        this.labObj.isRigidbody = false;
        this.labObj.isSeparateXZ = false;
        this.labObj.limitPXType = 0;
        this.labObj.limitPYType = 0;
        this.labObj.limitPZType = 0;
        this.labObj.limitEXType = 0;
        this.labObj.limitEYType = 0;
        this.labObj.limitEZType = 0;
        this.labObj.limitVXType = 0;
        this.labObj.limitVYType = 0;
        this.labObj.limitVZType = 0;
        this.labObj.colObject = new Color(0f, 0.41960785f, 0.62352943f);
        this.labObj.fMetallic = 0f;
        this.labObj.fSmoothness = 0.5f;
        this.labObj.strAlbedo = string.Empty;
        this.labObj.strNormalMap = string.Empty;
        this.labObj.strHeightMap = string.Empty;
        this.labObj.fHeightMapLevel = 0f;
        this.labObj.colEmission = new Color(0f, 0f, 0f);
        this.labObj.fEmissionLevel = 0f;
        this.labObj.InitNewtonObject(base.gameObject);
        // The default value is 1E-09 rather than 0. A zero value would blank the label in Refresh
        // and make RefreshDLX spawn no children.
        this.labObj.dNewtonDatas0.Add(1E-09);
        // The live value starts as a copy of the starting value; PreparObjDatasForRun copies it
        // back the same way.
        this.labObj.dNewtonDatas.Add(this.labObj.dNewtonDatas0[0]);
        this.labObj.colorDates.Add(new Color(0.76862746f, 0.76862746f, 0.76862746f, 1f));
        this.labObj.boolDates.Add(false);
        this.labObj.isMenuEnable = true;
        this.labObj.labMenu = new LabMenu();
        this.labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        // iCount, strMenu and iMenuState describe the same two entries, so their sizes must stay
        // equal.
        this.labObj.labMenu.iCount = 2;
        this.labObj.labMenu.strMenu = new string[2];
        this.labObj.labMenu.iMenuState = new int[2];
        this.labObj.labMenu.isShowing = false;
        this.labObj.labMenu.strMenu[0] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9130);
        this.labObj.labMenu.iMenuState[0] = 2;
        this.labObj.labMenu.strMenu[1] = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(9220);
        this.labObj.labMenu.iMenuState[1] = 2;
        this.labObj.settingDialogName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(25890);
        Lab3D.labObjs.Add(this.labObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_RuningAndPause()
    {
        // Live lab coordinates are Unity units times NewtonCommon.dScale. If dScale were 100, a
        // transform x of 0.5 gives labObj.x of 50. Refresh divides by the same factor to go back.
        this.labObj.x = base.transform.position.x * NewtonCommon.dScale;
        this.labObj.y = base.transform.position.y * NewtonCommon.dScale;
        this.labObj.z = base.transform.position.z * NewtonCommon.dScale;
        // Rotation is copied unscaled, in degrees as Unity reports them.
        this.labObj.rx = base.gameObject.transform.eulerAngles.x;
        this.labObj.ry = base.gameObject.transform.eulerAngles.y;
        this.labObj.rz = base.gameObject.transform.eulerAngles.z;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DealObjDatasInUpdate_Stop()
    {
        // Used while stopped: whatever position the object is dragged to becomes both the starting
        // and the live position, so a later run starts there.
        this.labObj.x0 = base.transform.position.x * NewtonCommon.dScale;
        this.labObj.y0 = base.transform.position.y * NewtonCommon.dScale;
        this.labObj.z0 = base.transform.position.z * NewtonCommon.dScale;
        this.labObj.x = this.labObj.x0;
        this.labObj.y = this.labObj.y0;
        this.labObj.z = this.labObj.z0;
        this.labObj.rx0 = base.gameObject.transform.eulerAngles.x;
        this.labObj.ry0 = base.gameObject.transform.eulerAngles.y;
        this.labObj.rz0 = base.gameObject.transform.eulerAngles.z;
        this.labObj.rx = this.labObj.rx0;
        this.labObj.ry = this.labObj.ry0;
        this.labObj.rz = this.labObj.rz0;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PreparObjDatasForRun()
    {
        // Resets the live copy to the starting copy and moves the transform to match. Update calls
        // it every frame while iPlayStation is 0, so any live-only change is overwritten while
        // stopped.
        this.labObj.x = this.labObj.x0;
        this.labObj.y = this.labObj.y0;
        this.labObj.z = this.labObj.z0;
        this.labObj.rx = this.labObj.rx0;
        this.labObj.ry = this.labObj.ry0;
        this.labObj.rz = this.labObj.rz0;
        this.labObj.dNewtonDatas[0] = this.labObj.dNewtonDatas0[0];
        base.transform.position = new Vector3((float)(this.labObj.x / NewtonCommon.dScale), (float)(this.labObj.y / NewtonCommon.dScale), (float)(this.labObj.z / NewtonCommon.dScale));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RefreshBL()
    {
        int iBL;
        string str;
        int iSeparator;

        // Pushes this object's current values into the program variables Start registered. It
        // matches a variable when the text before the first marker string (key 8354) equals
        // showName.
        for (iBL = 0; iBL < LabProgram.BLs.Count; iBL++)
        {
            if (!LabProgram.BLs[iBL].name.Contains(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354)))
            {
                continue;
            }

            if (LabProgram.BLs[iBL].name.Substring(0, LabProgram.BLs[iBL].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354))) != this.labObj.showName)
            {
                continue;
            }

            iSeparator = LabProgram.BLs[iBL].name.IndexOf(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354));
            // The suffix is cut starting at the marker, so it keeps the marker and compares
            // directly with the same keys Start appended to showName.
            str = LabProgram.BLs[iBL].name.Substring(iSeparator, LabProgram.BLs[iBL].name.Length - iSeparator);
            // Every matched variable is stamped with the current simulation time, even if its
            // suffix matches none of the branches below.
            LabProgram.BLs[iBL].dLabTime = NewtonCommon.dNewtonTimeNow;

            if (str == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28894))
            {
                LabProgram.BLs[iBL].strValue = this.labObj.dNewtonDatas[0].ToString();
            }
            else if (str == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26104))
            {
                LabProgram.BLs[iBL].strValue = this.labObj.x.ToString();
            }
            else if (str == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26126))
            {
                LabProgram.BLs[iBL].strValue = this.labObj.y.ToString();
            }
            else if (str == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26148))
            {
                LabProgram.BLs[iBL].strValue = this.labObj.z.ToString();
            }
            else if (str == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26394))
            {
                // Booleans are published as one of two fixed strings; WriteBLToObj reads them back
                // as numbers with a 0.5 threshold.
                LabProgram.BLs[iBL].strValue = this.labObj.isEnable ? JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472) : JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
            }
            else if (str == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26422))
            {
                LabProgram.BLs[iBL].strValue = this.labObj.isVisible ? JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472) : JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RefreshDLX()
    {
        bool isChanged = false;
        float fuYangStart;
        float fangWeiStart;

        // With the option off or a zero value, all children are removed. The cached steps are
        // reset to 0 so a nonzero global step differs and forces a rebuild once the option is
        // turned back on.
        if (!this.labObj.boolDates[0] || this.labObj.dNewtonDatas[0] == 0.0)
        {
            foreach (GameObject gmeDCX in this.gmeDCXs)
            {
                UnityEngine.Object.DestroyImmediate(gmeDCX);
            }

            this.gmeDCXs.Clear();
            this.fFuYang_Step = 0f;
            this.fFangWei_Step = 0f;
            return;
        }

        // Rebuilds only when the global step sizes or color changed since the last build.
        // Otherwise the existing children are kept; they are parented to this object, so they
        // follow it when it moves.
        if (this.fFuYang_Step != NewtonCommon.fFuYang_Step
            || this.fFangWei_Step != NewtonCommon.fFangWei_Step
            || this.colDCX.r != NewtonCommon.colDCX.r
            || this.colDCX.g != NewtonCommon.colDCX.g
            || this.colDCX.b != NewtonCommon.colDCX.b
            || this.colDCX.a != NewtonCommon.colDCX.a)
        {
            foreach (GameObject gmeDCX in this.gmeDCXs)
            {
                UnityEngine.Object.DestroyImmediate(gmeDCX);
            }

            this.gmeDCXs.Clear();
            isChanged = true;
            // Tells other objects that a rebuild happened, through the shared flag.
            NewtonCommon.isNeedRefreshDCX = true;
            this.fFuYang_Step = NewtonCommon.fFuYang_Step;
            this.fFangWei_Step = NewtonCommon.fFangWei_Step;
            this.colDCX = NewtonCommon.colDCX;
        }

        // Points start half a step in, so a full turn is split evenly without a point at angle 0.
        // A step of at least about 2π collapses the turn to one point, so the start is then 0.
        fuYangStart = this.fFuYang_Step / 2f;
        fangWeiStart = this.fFangWei_Step / 2f;
        if (this.fFangWei_Step >= 6.2830853f)
        {
            fangWeiStart = 0f;
        }

        if (this.fFuYang_Step >= 6.2830853f)
        {
            fuYangStart = 0f;
        }

        if (!isChanged)
        {
            return;
        }

        // The 0.0001 margin stops float drift from adding an extra point. Example: step π/2 starts
        // at 0.7854 and gives 0.785, 2.356, 3.927 and 5.498; the next value, 7.069, fails against
        // the bound 7.068, giving four points.
        for (float fangWei = fangWeiStart; fangWei < 6.2831855f + fangWeiStart - 0.0001f; fangWei += NewtonCommon.fFangWei_Step)
        {
            for (float fuYang = fuYangStart; fuYang < 6.2831855f + fuYangStart - 0.0001f; fuYang += NewtonCommon.fFuYang_Step)
            {
                // Places each point on a sphere of radius 0.25 in local space: the second angle
                // sets height 0.25·sin and horizontal radius 0.25·cos. TransformPoint then applies
                // this object's position, rotation and scale.
                float radius = 0.25f * Mathf.Cos(fuYang);
                Vector3 point = base.gameObject.transform.TransformPoint(new Vector3(radius * Mathf.Cos(fangWei), 0.25f * Mathf.Sin(fuYang), radius * Mathf.Sin(fangWei)));
                GameObject gmeDCXClone = UnityEngine.Object.Instantiate(Resources.Load(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28984)), point, Quaternion.identity) as GameObject;
                gmeDCXClone.transform.SetParent(base.gameObject.transform);
                // The child's own Refresh runs immediately after it is parented, so it sees its
                // final place in the hierarchy.
                gmeDCXClone.GetComponent<_DianChangXian_S>().Refresh();
                this.gmeDCXs.Add(gmeDCXClone);
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh()
    {
        // The transform follows the live lab coordinates, converted back to Unity units by
        // dividing by dScale.
        base.transform.position = new Vector3((float)(this.labObj.x / NewtonCommon.dScale), (float)(this.labObj.y / NewtonCommon.dScale), (float)(this.labObj.z / NewtonCommon.dScale));
        // The label text depends only on the sign of the live value. A negative value lifts the
        // label 0.1 on local y; a zero value clears it and leaves its position as it was.
        if (this.labObj.dNewtonDatas[0] > 0.0)
        {
            this.gme3DText.GetComponent<TextMesh>().text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8294);
            this.gme3DText.transform.localPosition = new Vector3(0f, 0f, 0f);
        }
        else if (this.labObj.dNewtonDatas[0] < 0.0)
        {
            this.gme3DText.GetComponent<TextMesh>().text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8300);
            this.gme3DText.transform.localPosition = new Vector3(0f, 0.1f, 0f);
        }
        else
        {
            this.gme3DText.GetComponent<TextMesh>().text = string.Empty;
        }

        this.gme3DText.GetComponent<TextMesh>().color = this.labObj.colorDates[0];
        // Copying the main camera's rotation keeps the label facing the viewer. Camera.main must
        // exist, or this throws.
        this.gme3DText.transform.eulerAngles = Camera.main.transform.eulerAngles;
        base.gameObject.GetComponent<MeshRenderer>().material.color = this.labObj.colObject;
        // Because Update calls Refresh every frame, this change check also runs every frame.
        this.RefreshDLX();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetPropertyPanel()
    {
        PropertySet set;
        // Builds the property form row by row. ApplyPropertyPanel reads the rows back by position:
        // 0 header, 1 name, 2 value, 3 object color, 4 label color, 5 option, 6 header, 7–9
        // starting x, y, z. Reordering here requires the same change there.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 206f);
        Lab3D.PropertyContentHeight = 150f;
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;

        set = new PropertySet();
        set.strName = string.Empty;
        set.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26616);
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6760);
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26636);
        set.strEnd = string.Empty;
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6772);
        set.strPlaceholder = string.Empty;
        set.strProperty = this.labObj.showName;
        set.isStrCannotEmpty = true;
        set.isNameOrder = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28918);
        set.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28934);
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
        set.strPlaceholder = string.Empty;
        set.dProperty = this.labObj.dNewtonDatas0[0];
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        // The accepted range is the full float range, even though the value is stored as a double.
        set.dmin = float.MinValue;
        set.isdminInclude = true;
        set.dmax = float.MaxValue;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28940);
        set.strEnd = string.Empty;
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6902);
        set.colProperty = this.labObj.colObject;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28954);
        set.strEnd = string.Empty;
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6902);
        set.colProperty = this.labObj.colorDates[0];
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28968);
        set.strEnd = string.Empty;
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6828);
        set.bProperty = this.labObj.boolDates[0];
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = string.Empty;
        set.strCenter = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26828);
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6760);
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26848);
        set.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26864);
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
        set.strPlaceholder = string.Empty;
        // Formatting with Lab3D.strNumberRule and parsing back rounds the shown coordinate to that
        // rule's precision before it appears in the form.
        set.dProperty = double.Parse(this.labObj.x0.ToString(Lab3D.strNumberRule));
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = float.MinValue;
        set.isdminInclude = true;
        set.dmax = float.MaxValue;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26870);
        set.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26864);
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
        set.strPlaceholder = string.Empty;
        set.dProperty = double.Parse(this.labObj.y0.ToString(Lab3D.strNumberRule));
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = float.MinValue;
        set.isdminInclude = true;
        set.dmax = float.MaxValue;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26886);
        set.strEnd = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26864);
        set.strType = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(6802);
        set.strPlaceholder = string.Empty;
        set.dProperty = double.Parse(this.labObj.z0.ToString(Lab3D.strNumberRule));
        set.isStrCannotEmpty = true;
        set.isdMinMax = true;
        set.dmin = float.MinValue;
        set.isdminInclude = true;
        set.dmax = float.MaxValue;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        LabProgram.BL item;

        // Moves the object to its starting position and draws it before the variables are
        // registered, so their initial strings reflect the prepared values.
        this.PreparObjDatasForRun();
        this.Refresh();

        item = new LabProgram.BL();
        // Each variable name is showName plus a key suffix; RefreshBL and WriteBLToObj depend on
        // these same keys. A later rename of showName stops RefreshBL from matching these entries.
        item.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28894);
        item.strType = string.Empty;
        item.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28902);
        item.strInitValue = labObj.dNewtonDatas[0].ToString();
        item.strValue = item.strInitValue;
        LabProgram.BLs.Add(item);

        item = new LabProgram.BL();
        item.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26104);
        item.strType = string.Empty;
        item.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26112);
        item.strInitValue = labObj.x.ToString();
        item.strValue = item.strInitValue;
        LabProgram.BLs.Add(item);

        item = new LabProgram.BL();
        item.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26126);
        item.strType = string.Empty;
        item.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26134);
        item.strInitValue = labObj.y.ToString();
        item.strValue = item.strInitValue;
        LabProgram.BLs.Add(item);

        item = new LabProgram.BL();
        item.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26148);
        item.strType = string.Empty;
        item.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26156);
        item.strInitValue = labObj.z.ToString();
        item.strValue = item.strInitValue;
        LabProgram.BLs.Add(item);

        item = new LabProgram.BL();
        item.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26394);
        item.strType = string.Empty;
        item.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26412);
        if (labObj.isEnable)
        {
            item.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
        }
        else
        {
            item.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
        }

        item.strValue = item.strInitValue;
        LabProgram.BLs.Add(item);

        item = new LabProgram.BL();
        item.name = labObj.showName + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26422);
        item.strType = string.Empty;
        item.strNote = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26442);
        if (labObj.isVisible)
        {
            item.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(3472);
        }
        else
        {
            item.strInitValue = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(4032);
        }

        item.strValue = item.strInitValue;
        LabProgram.BLs.Add(item);

        // Applies the initial visibility to both the body and the label; Update repeats this every
        // frame.
        if (labObj.isVisible)
        {
            base.gameObject.GetComponent<MeshRenderer>().enabled = true;
            gme3DText.GetComponent<MeshRenderer>().enabled = true;
        }
        else
        {
            base.gameObject.GetComponent<MeshRenderer>().enabled = false;
            gme3DText.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        // A move or a value change raises both shared refresh flags once per change, not every
        // frame.
        if (this.vctOldPosition != base.gameObject.transform.position || this.dOldNewtonDatas != this.labObj.dNewtonDatas[0])
        {
            this.vctOldPosition = base.gameObject.transform.position;
            this.dOldNewtonDatas = this.labObj.dNewtonDatas[0];
            NewtonCommon.isNeedRefreshDCX = true;
            NewtonCommon.isNeedRefreshDSM = true;
        }

        // Only the selected object copies its transform into the record. 0 and 4 take the stopped
        // path, which also rewrites the starting copy. 1, 2 and 6 update only the live copy. Any
        // other state copies nothing.
        if (Lab3D.lastSelectedGmeObjName == base.gameObject.name)
        {
            if (Lab3D.iPlayStation == 0 || Lab3D.iPlayStation == 4)
            {
                this.DealObjDatasInUpdate_Stop();
            }
            else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2 || Lab3D.iPlayStation == 6)
            {
                this.DealObjDatasInUpdate_RuningAndPause();
            }
        }

        // Refresh runs after the capture, so for the selected object the transform goes to the
        // record and straight back. For other objects the record drives the transform.
        this.Refresh();
        if (Lab3D.iPlayStation == 0)
        {
            // While stopped, the live copy is reset from the starting copy every frame.
            this.PreparObjDatasForRun();
        }

        // Variables are published after Refresh and the reset, so they show this frame's final
        // values.
        this.RefreshBL();
        if (this.labObj.isVisible)
        {
            base.gameObject.GetComponent<MeshRenderer>().enabled = true;
            this.gme3DText.GetComponent<MeshRenderer>().enabled = true;
        }
        else
        {
            base.gameObject.GetComponent<MeshRenderer>().enabled = false;
            this.gme3DText.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        // The caller passes the suffix without its marker; prepending it lets the suffix match the
        // same keys RefreshBL uses. The new value is read from LabProgram.strValue_tmp, which must
        // already hold a number, or float.Parse throws.
        strSubBL = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(8354) + strSubBL;

        if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26394))
        {
            // Any value of at least 0.5 counts as true: "1" enables, "0.3" disables.
            if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
            {
                this.labObj.isEnable = true;
            }
            else
            {
                this.labObj.isEnable = false;
            }
        }
        else if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26422))
        {
            if (float.Parse(LabProgram.strValue_tmp) >= 0.5f)
            {
                this.labObj.isVisible = true;
            }
            else
            {
                this.labObj.isVisible = false;
            }
        }
        else if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(28894))
        {
            // Parsed as float, so the stored double carries only float precision. While stopped,
            // the starting copy is written too; otherwise Update's per-frame reset would undo the
            // change.
            this.labObj.dNewtonDatas[0] = float.Parse(LabProgram.strValue_tmp);
            if (Lab3D.iPlayStation == 0)
            {
                this.labObj.dNewtonDatas0[0] = this.labObj.dNewtonDatas[0];
            }
        }
        else if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26104))
        {
            // Values are in lab units, not Unity units. While running the transform is moved at
            // once. While stopped the value becomes the new starting x; PreparObjDatasForRun then
            // also resets the live value from its starting copy.
            this.labObj.x = float.Parse(LabProgram.strValue_tmp);
            if (Lab3D.iPlayStation != 0)
            {
                this.Refresh();
            }
            else
            {
                this.labObj.x0 = this.labObj.x;
                this.PreparObjDatasForRun();
            }
        }
        else if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26126))
        {
            this.labObj.y = float.Parse(LabProgram.strValue_tmp);
            if (Lab3D.iPlayStation != 0)
            {
                this.Refresh();
            }
            else
            {
                this.labObj.y0 = this.labObj.y;
                this.PreparObjDatasForRun();
            }
        }
        else if (strSubBL == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26148))
        {
            this.labObj.z = float.Parse(LabProgram.strValue_tmp);
            if (Lab3D.iPlayStation != 0)
            {
                this.Refresh();
            }
            else
            {
                this.labObj.z0 = this.labObj.z;
                this.PreparObjDatasForRun();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDestroy()
    {
        // Removing the object changes the scene, so the shared refresh flags are raised for the
        // remaining objects.
        NewtonCommon.isNeedRefreshDCX = true;
        NewtonCommon.isNeedRefreshDSM = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ApplyPropertyPanel()
    {
        // Row 0 is the header, so it is skipped before reading; the other skip below passes the
        // second header at row 6.
        int iRow = 0;
        iRow++;
        this.labObj.showName = Lab3D.propertySets[iRow++].strProperty;
        this.labObj.dNewtonDatas0[0] = Lab3D.propertySets[iRow++].dProperty;
        // The value from the form replaces both copies at once, in any play state.
        this.labObj.dNewtonDatas[0] = this.labObj.dNewtonDatas0[0];
        this.labObj.colObject = Lab3D.propertySets[iRow++].colProperty;
        this.labObj.colorDates[0] = Lab3D.propertySets[iRow++].colProperty;
        this.labObj.boolDates[0] = Lab3D.propertySets[iRow++].bProperty;
        iRow++;
        this.labObj.x0 = Lab3D.propertySets[iRow++].dProperty;
        this.labObj.y0 = Lab3D.propertySets[iRow++].dProperty;
        this.labObj.z0 = Lab3D.propertySets[iRow++].dProperty;
        // The transform jumps to the new starting position in all states. The live position is
        // updated only while stopped, so during a run Refresh moves the object back to its live
        // position.
        base.gameObject.transform.position = new Vector3((float)(this.labObj.x0 / NewtonCommon.dScale), (float)(this.labObj.y0 / NewtonCommon.dScale), (float)(this.labObj.z0 / NewtonCommon.dScale));
        if (Lab3D.iPlayStation == 0)
        {
            this.labObj.x = this.labObj.x0;
            this.labObj.y = this.labObj.y0;
            this.labObj.z = this.labObj.z0;
        }

        NewtonCommon.isNeedRefreshDCX = true;
        NewtonCommon.isNeedRefreshDSM = true;
        this.Refresh();
    }
}
