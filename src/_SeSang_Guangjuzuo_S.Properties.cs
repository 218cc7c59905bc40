/*
 * Keeps a lab object's stored start pose in step with its GameObject and lets the user edit that
 * pose through a shared property panel. SetPropertyPanel fills the static Lab3D.propertySets list
 * from labObj's start fields, and ApplyPropertyPanel reads the edited rows back by position, then
 * calls PreparObjDatasForRun. That method copies the start fields into the working fields and
 * pushes them onto the transform. DealObjDatasInUpdate_RuningAndPause goes the other way, copying
 * the transform's position and rotation back into the start fields. LightChange only retints seven
 * child meshes according to light_.
 */
using UnityEngine;

public partial class _SeSang_Guangjuzuo_S : MonoBehaviour
{
    /// <summary>
    /// Resets every working value to its start value and then applies the result, so the transform
    /// shows exactly the stored start pose and size.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        // The size fields do not map in name order: dWidth drives the local y scale and dHeight
        // the local z scale.
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
    }

    /// <summary>
    /// Copies the live position and rotation into the start fields, so a moved or rotated object
    /// keeps that pose on the next reset or panel edit. Scale is not copied, so the size start
    /// values stay as they were.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        // Unity reports eulerAngles in the 0 to 360 range, which lies inside the panel's -360 to
        // 360 limits for the rotation rows.
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Both branches set the same seven RGB tints and differ only in alpha: 50/255 (about 0.2) when
    /// light_ is true and 150/255 (about 0.59) otherwise. Each channel is written in 0–255 and
    /// divided by 255, so orange (255,153,0,50) becomes (1, 0.6, 0, 0.196).
    /// </summary>
    public void LightChange()
    {
        if (light_)
        {
            // Renderer.material gives this renderer its own material instance, so the tint change
            // does not alter other objects that share the source material.
            RedMesh_.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(255f, 0f, 0f, 50f) / 255f);
            OrangeMesh_.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(255f, 153f, 0f, 50f) / 255f);
            YellowMesh_.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(255f, 255f, 0f, 50f) / 255f);
            GreenMesh_.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(0f, 255f, 0f, 50f) / 255f);
            CyanMesh_.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(0f, 127f, 255f, 50f) / 255f);
            BlueMesh_.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(0f, 0f, 255f, 50f) / 255f);
            PurpleMesh_.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(255f, 0f, 255f, 50f) / 255f);
        }
        else
        {
            RedMesh_.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(255f, 0f, 0f, 150f) / 255f);
            OrangeMesh_.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(255f, 153f, 0f, 150f) / 255f);
            YellowMesh_.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(255f, 255f, 0f, 150f) / 255f);
            GreenMesh_.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(0f, 255f, 0f, 150f) / 255f);
            CyanMesh_.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(0f, 127f, 255f, 150f) / 255f);
            BlueMesh_.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(0f, 0f, 255f, 150f) / 255f);
            PurpleMesh_.GetComponent<MeshRenderer>().material.SetColor("_TintColor", new Color(255f, 0f, 255f, 150f) / 255f);
        }
    }

    //实验对象属性面板
    private void SetPropertyPanel()
    {
        // The row list is a shared static, so it is cleared first to remove any other object's
        // rows before this object's rows are added.
        Lab3D.propertySets.Clear();

        // Fixes the panel window at 450 by 356 with a content height of 300.
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;

        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet propertyset = new PropertySet();
        propertyset.strName = string.Empty;
        propertyset.strCenter = "string_14992";
        propertyset.strType = "string_9806";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strName = "string_15012";
        propertyset.strEnd = string.Empty;
        propertyset.strType = "string_9818";
        propertyset.strPlaceholder = string.Empty;
        propertyset.strProperty = labObj.showName;
        propertyset.isStrCannotEmpty = true;
        propertyset.isNameOrder = true;
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "string_9780";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strName = string.Empty;
        propertyset.strCenter = "string_15106";
        propertyset.strType = "string_9806";
        Lab3D.propertySets.Add(propertyset);

        // x is limited to -1 to 1 m, both ends included.
        propertyset = new PropertySet();
        propertyset.strName = "x";
        propertyset.strEnd = "m";
        propertyset.strType = "double";
        propertyset.strPlaceholder = string.Empty;
        // The start value is formatted with Lab3D.strNumberRule and parsed back, so the field
        // opens with the value as that rule formats it, not with full double precision.
        propertyset.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertyset.isStrCannotEmpty = true;
        propertyset.isdMinMax = true;
        propertyset.dmin = -1;
        propertyset.isdminInclude = true;
        propertyset.dmax = 1;
        propertyset.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strName = "y";
        propertyset.strEnd = "m";
        propertyset.strType = "double";
        propertyset.strPlaceholder = string.Empty;
        propertyset.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertyset.isStrCannotEmpty = true;
        propertyset.isdMinMax = true;
        // y is limited to 0 to 1 m, both ends included.
        propertyset.dmin = 0;
        propertyset.isdminInclude = true;
        propertyset.dmax = 1;
        propertyset.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strName = "z";
        propertyset.strEnd = "m";
        propertyset.strType = "double";
        propertyset.strPlaceholder = string.Empty;
        propertyset.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertyset.isStrCannotEmpty = true;
        propertyset.isdMinMax = true;
        // z is limited to -0.75 to 0.75 m, both ends included.
        propertyset.dmin = -0.75;
        propertyset.isdminInclude = true;
        propertyset.dmax = 0.75;
        propertyset.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strName = string.Empty;
        propertyset.strCenter = "string_15180";
        propertyset.strType = "string_9806";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strName = "绕x轴转";
        propertyset.strEnd = "°";
        propertyset.strType = "double";
        propertyset.strPlaceholder = string.Empty;
        propertyset.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertyset.isStrCannotEmpty = true;
        propertyset.isdMinMax = true;
        // Each rotation row accepts -360 to 360 degrees, both ends included.
        propertyset.dmin = -360;
        propertyset.isdminInclude = true;
        propertyset.dmax = 360;
        propertyset.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strName = "绕y轴转";
        propertyset.strEnd = "°";
        propertyset.strType = "double";
        propertyset.strPlaceholder = string.Empty;
        propertyset.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertyset.isStrCannotEmpty = true;
        propertyset.isdMinMax = true;
        propertyset.dmin = -360;
        propertyset.isdminInclude = true;
        propertyset.dmax = 360;
        propertyset.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strName = "绕z轴转";
        propertyset.strEnd = "°";
        propertyset.strType = "double";
        propertyset.strPlaceholder = string.Empty;
        propertyset.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertyset.isStrCannotEmpty = true;
        propertyset.isdMinMax = true;
        propertyset.dmin = -360;
        propertyset.isdminInclude = true;
        propertyset.dmax = 360;
        propertyset.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertyset);
    }

    /// <summary>
    /// Reads rows by position, so it must match the order SetPropertyPanel adds them in. The rows
    /// are 0 heading, 1 name, 2 separator, 3 heading, 4–6 x/y/z, 7 heading, 8–10 rotations. Adding,
    /// removing or reordering a row there means changing the index steps here.
    /// </summary>
    private void ApplyPropertyPanel()
    {
        int pi = 0;
        // Skips heading row 0, so the name is read from row 1.
        pi++;
        labObj.showName = Lab3D.propertySets[pi++].strProperty;
        // These two steps skip rows 2 and 3, leaving pi at 4 for x.
        pi++;
        pi++;
        labObj.x0 = Lab3D.propertySets[pi++].dProperty;
        labObj.y0 = Lab3D.propertySets[pi++].dProperty;
        labObj.z0 = Lab3D.propertySets[pi++].dProperty;
        // Skips heading row 7, so the rotations are read from rows 8 to 10.
        pi++;
        labObj.rx0 = Lab3D.propertySets[pi++].dProperty;
        labObj.ry0 = Lab3D.propertySets[pi++].dProperty;
        labObj.rz0 = Lab3D.propertySets[pi++].dProperty;

        // Applies the edited start values to the working fields and the transform at once, so the
        // scene matches the panel without waiting for a run.
        PreparObjDatasForRun();
    }

}
