/*
 * Builds the rows of an object's property panel from its current state, choosing one of two
 * layouts by iType. SetPropertyPanel clears the shared Lab3D.propertySets list, sets the panel's
 * size and form flags on Lab3D, then appends one PropertySet per row. Section headers, text
 * fields, dropdowns, colour pickers and numeric fields are all described as PropertySet entries.
 * Dropdowns list other lab objects by the prefix of their name and preselect the one whose name is
 * stored in labObj.strDates. Nothing is built or cleared when iType is neither 1 nor 2.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Valve.VR;
using System.Runtime.CompilerServices;



public partial class _ShengZi_S : MonoBehaviour
{
    /// <summary>
    /// Stops the JIT from inlining this method, so it stays a separate call frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetPropertyPanel()
    {
        // Each branch uses only one of these two locals, reassigning it for every row. Each
        // reassignment creates a fresh instance, so each row added to the list is a separate
        // object.
        PropertySet propertySet;
        PropertySet propertySetDrop;
        // Layout 1 has 14 rows in three sections: basic properties, appearance and initial
        // position. Layout 2 has 9 rows in two sections.
        if (iType == 1)
        {
            // Clearing first keeps rows from an earlier call out of the list, so it holds only
            // this object's rows in the order they are added.
            Lab3D.propertySets.Clear();
            // The panel is 306 high and its content area is 250, which leaves 56 for the rest of
            // the panel. Layout 2 keeps the same 56 gap (281 − 225).
            Lab3D.rectPropertyRect = new Rect(0, 0, 450, 306);
            Lab3D.PropertyContentHeight = 250f;
            Lab3D.isPropertySetsFormHasBLButton = true;
            Lab3D.isPropertySetsFormHasEnable = true;
            Lab3D.isPropertySetsFormHasVisible = true;
            Lab3D.isPropertySetsFormHasLockPosition = true;

            // A header row has an empty strName and shows its title through strCenter.
            propertySet = new PropertySet();
            propertySet.strName = string.Empty;
            propertySet.strCenter = "基本性质";
            propertySet.strType = "Input/Text";
            Lab3D.propertySets.Add(propertySet);

            // The name row starts with the object's current showName. It is flagged as not allowed
            // to be empty and carries isNameOrder.
            propertySet = new PropertySet();
            propertySet.strName = "名称";
            propertySet.strEnd = string.Empty;
            propertySet.strType = "Input/InputStr";
            propertySet.strPlaceholder = string.Empty;
            propertySet.strProperty = labObj.showName;
            propertySet.isStrCannotEmpty = true;
            propertySet.isNameOrder = true;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "起点";
            propertySet.strEnd = string.Empty;
            propertySet.strType = "Input/Dropdown";
            propertySet.strPlaceholder = string.Empty;
            // The fixed first entry means the list always has at least one item, even when no
            // object matches the prefix filter.
            propertySet.dropdownLists.Add("无");
            foreach (LabObject lo in Lab3D.labObjs)
            {
                // Only objects whose internal name starts with "_FixedObject" are listed. The
                // match is on lo.name, but the list shows and stores showName. If no object's name
                // equals labObj.strDates[1], this code leaves strProperty unassigned.
                if (lo.name.StartsWith("_FixedObject"))
                {
                    propertySet.dropdownLists.Add(lo.showName);
                    if (lo.name == labObj.strDates[1])
                    {
                        propertySet.strProperty = lo.showName;
                    }
                }
            }
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "终点";
            propertySet.strEnd = string.Empty;
            propertySet.strType = "Input/Dropdown";
            propertySet.strPlaceholder = string.Empty;
            propertySet.dropdownLists.Add("无");
            foreach (LabObject lo in Lab3D.labObjs)
            {
                if (lo.name.StartsWith("_FixedObject"))
                {
                    propertySet.dropdownLists.Add(lo.showName);
                    // Same scan as the row above, but it preselects the object named in
                    // strDates[2].
                    if (lo.name == labObj.strDates[2])
                    {
                        propertySet.strProperty = lo.showName;
                    }
                }
            }
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "运动物体";
            propertySet.strEnd = string.Empty;
            propertySet.strType = "Input/Dropdown";
            propertySet.strPlaceholder = string.Empty;
            propertySet.dropdownLists.Add("无");
            foreach (LabObject lo in Lab3D.labObjs)
            {
                // Only "_MovingObject" objects are offered here, and the stored selection is
                // strDates[0]. In this layout, index 0 is the moving object, and 1 and 2 are the
                // two fixed endpoints.
                if (lo.name.StartsWith("_MovingObject"))
                {
                    propertySet.dropdownLists.Add(lo.showName);
                    if (lo.name == labObj.strDates[0])
                    {
                        propertySet.strProperty = lo.showName;
                    }
                }
            }
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "中心";
            propertySet.strEnd = "m";
            propertySet.strType = "Input/Text";
            propertySet.strPlaceholder = string.Empty;
            // The raw double goes into dProperty. The display text is the same value formatted
            // with Lab3D.strNumberRule, with "n" appended.
            propertySet.dProperty = labObj.dNewtonDatas0[0];
            propertySet.strCenter = string.Concat((labObj.dNewtonDatas0[0]).ToString(Lab3D.strNumberRule), "n");
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = 0d;
            propertySet.isdminInclude = true;
            // The upper bound is float.MaxValue stored in a double, so the accepted range is
            // limited to what a float can hold. Both bounds are inclusive.
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = string.Empty;
            propertySet.strCenter = "外观";
            propertySet.strType = "Input/Text";
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "颜色";
            propertySet.strEnd = string.Empty;
            propertySet.strType = "Input/InputArray";
            // Layout 1 has two colour rows: colorDates[0] and colObject. Layout 2 keeps only
            // colObject.
            propertySet.colProperty = labObj.colorDates[0];
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "物体颜色";
            propertySet.strEnd = string.Empty;
            propertySet.strType = "Input/InputArray";
            propertySet.colProperty = labObj.colObject;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "质量";
            propertySet.strEnd = "kg";
            propertySet.strType = "Input/FloatInputF";
            // The mass row reads floatDates[0] into fProperty and sets dmin/dmax to 0.001 and 0.1
            // kg. Unlike the coordinate rows, it does not set isdMinMax.
            propertySet.fProperty = labObj.floatDates[0];
            propertySet.dmin = 0.001;
            propertySet.dmax = 0.1;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = string.Empty;
            propertySet.strCenter = "初始位置";
            propertySet.strType = "Input/Text";
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "x0 : 初位置X坐标";
            propertySet.strEnd = "m";
            propertySet.strType = "Input/FloatInput";
            propertySet.strPlaceholder = string.Empty;
            // The value is formatted with strNumberRule and parsed back, so the field starts at
            // the displayed precision. For example, with a hypothetical two-decimal rule, 1.23456
            // becomes 1.23. double.Parse uses the current culture, so the format must produce text
            // that culture can parse back.
            propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            // The limits are the negative and positive float.MaxValue, both inclusive. In effect,
            // any float-range coordinate is accepted.
            propertySet.dmin = -float.MaxValue;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "y0 : 初位置Y坐标";
            propertySet.strEnd = "m";
            propertySet.strType = "Input/FloatInput";
            propertySet.strPlaceholder = string.Empty;
            propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = -float.MaxValue;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.strName = "z0 : z轴上镜像的X坐标";
            propertySet.strEnd = "m";
            propertySet.strType = "Input/FloatInput";
            propertySet.strPlaceholder = string.Empty;
            // z0 follows the same round-trip and the same limits as x0 and y0.
            propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
            propertySet.isStrCannotEmpty = true;
            propertySet.isdMinMax = true;
            propertySet.dmin = -float.MaxValue;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
            Lab3D.propertySets.Add(propertySet);
        }
        else if (iType == 2)
        {
            // Layout 2 sets only the Enable and Visible form flags. isPropertySetsFormHasBLButton
            // and isPropertySetsFormHasLockPosition are not touched here, so they keep whatever
            // value they last had.
            Lab3D.propertySets.Clear();
            Lab3D.rectPropertyRect = new Rect(0, 0, 330, 281);
            Lab3D.PropertyContentHeight = 225f;
            Lab3D.isPropertySetsFormHasEnable = true;
            Lab3D.isPropertySetsFormHasVisible = true;

            propertySetDrop = new PropertySet();
            propertySetDrop.strName = string.Empty;
            propertySetDrop.strCenter = "基本性质";
            propertySetDrop.strType = "Input/Text";
            Lab3D.propertySets.Add(propertySetDrop);

            propertySetDrop = new PropertySet();
            propertySetDrop.strName = "名称";
            propertySetDrop.strEnd = string.Empty;
            propertySetDrop.strType = "Input/InputStr";
            propertySetDrop.strPlaceholder = string.Empty;
            propertySetDrop.strProperty = labObj.showName;
            propertySetDrop.isStrCannotEmpty = true;
            propertySetDrop.isNameOrder = true;
            Lab3D.propertySets.Add(propertySetDrop);

            // This layout maps strDates differently from layout 1. Index 0 is the bound object, 1
            // is the follow object, 2 is the start and 3 is the end. Code that reads these rows
            // back must use the same indices.
            propertySetDrop = new PropertySet();
            propertySetDrop.strName = "绑定物体";
            propertySetDrop.strEnd = string.Empty;
            propertySetDrop.strType = "Input/Dropdown";
            propertySetDrop.strPlaceholder = string.Empty;
            propertySetDrop.dropdownLists.Add("无");
            // Lists "_MovingObject" objects and preselects the one named in strDates[0]. When
            // there is no match, strProperty is left unassigned here.
            foreach (LabObject lo in Lab3D.labObjs)
            {
                if (lo.name.StartsWith("_MovingObject"))
                {
                    propertySetDrop.dropdownLists.Add(lo.showName);
                    if (lo.name == labObj.strDates[0])
                    {
                        propertySetDrop.strProperty = lo.showName;
                    }
                }
            }
            Lab3D.propertySets.Add(propertySetDrop);

            propertySetDrop = new PropertySet();
            propertySetDrop.strName = "起点";
            propertySetDrop.strEnd = string.Empty;
            propertySetDrop.strType = "Input/Dropdown";
            propertySetDrop.strPlaceholder = string.Empty;
            propertySetDrop.dropdownLists.Add("无");
            // Same fixed-object scan as in layout 1, but the start is read from strDates[2], not
            // strDates[1].
            foreach (LabObject lo in Lab3D.labObjs)
            {
                if (lo.name.StartsWith("_FixedObject"))
                {
                    propertySetDrop.dropdownLists.Add(lo.showName);
                    if (lo.name == labObj.strDates[2])
                    {
                        propertySetDrop.strProperty = lo.showName;
                    }
                }
            }
            Lab3D.propertySets.Add(propertySetDrop);

            propertySetDrop = new PropertySet();
            propertySetDrop.strName = "终点";
            propertySetDrop.strEnd = string.Empty;
            propertySetDrop.strType = "Input/Dropdown";
            propertySetDrop.strPlaceholder = string.Empty;
            propertySetDrop.dropdownLists.Add("无");
            foreach (LabObject lo in Lab3D.labObjs)
            {
                if (lo.name.StartsWith("_FixedObject"))
                {
                    propertySetDrop.dropdownLists.Add(lo.showName);
                    // The end point is read from strDates[3], an index that layout 1 does not use.
                    if (lo.name == labObj.strDates[3])
                    {
                        propertySetDrop.strProperty = lo.showName;
                    }
                }
            }
            Lab3D.propertySets.Add(propertySetDrop);

            propertySetDrop = new PropertySet();
            propertySetDrop.strName = "跟随物体";
            propertySetDrop.strEnd = string.Empty;
            propertySetDrop.strType = "Input/Dropdown";
            propertySetDrop.strPlaceholder = string.Empty;
            propertySetDrop.dropdownLists.Add("无");
            foreach (LabObject lo in Lab3D.labObjs)
            {
                // A second moving-object dropdown. It lists the same candidates as the
                // bound-object row but preselects strDates[1].
                if (lo.name.StartsWith("_MovingObject"))
                {
                    propertySetDrop.dropdownLists.Add(lo.showName);
                    if (lo.name == labObj.strDates[1])
                    {
                        propertySetDrop.strProperty = lo.showName;
                    }
                }
            }
            Lab3D.propertySets.Add(propertySetDrop);

            propertySetDrop = new PropertySet();
            propertySetDrop.strName = string.Empty;
            propertySetDrop.strCenter = "外观";
            propertySetDrop.strType = "Input/Text";
            Lab3D.propertySets.Add(propertySetDrop);

            // Only the object colour row is built in this layout. There is no colorDates row.
            propertySetDrop = new PropertySet();
            propertySetDrop.strName = "物体颜色";
            propertySetDrop.strEnd = string.Empty;
            propertySetDrop.strType = "Input/InputArray";
            propertySetDrop.colProperty = labObj.colObject;
            Lab3D.propertySets.Add(propertySetDrop);

            // Same mass row as layout 1: floatDates[0] with dmin 0.001 and dmax 0.1. It is the
            // last row, so it is also the last entry in propertySets.
            propertySetDrop = new PropertySet();
            propertySetDrop.strName = "质量";
            propertySetDrop.strEnd = "kg";
            propertySetDrop.strType = "Input/FloatInputF";
            propertySetDrop.fProperty = labObj.floatDates[0];
            propertySetDrop.dmin = 0.001;
            propertySetDrop.dmax = 0.1;
            Lab3D.propertySets.Add(propertySetDrop);
        }
    }
}
