/*
 * Builds the rows of the shared property panel for this component's lab object, choosing one of
 * two layouts by iType. SetPropertyPanel reads this component's labObj and the global
 * Lab3D.labObjs list. It clears Lab3D.propertySets, sets the panel rectangle, content height and
 * form flags on Lab3D, then appends PropertySet entries one by one, so the order of the Add calls
 * is the order of the entries in the list. Each entry is tagged through strType as a heading,
 * input, slider, dropdown, color or separator row and carries the object's current value,
 * converted where needed. Layout 1 has one linked-object dropdown and a position block, layout 2
 * has two linked-object dropdowns, and any other iType leaves the earlier list and settings as
 * they were.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public partial class _TanHuang_S : MonoBehaviour
{
    /// <summary>
    /// The runtime is told never to inline this method into its callers; the attribute affects only
    /// how the method is compiled, not which rows it builds.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetPropertyPanel()
    {
        // One variable is reused for every row, but each row gets a freshly constructed
        // PropertySet before it is added, so the list holds separate objects and changing one
        // entry later does not change the others.
        PropertySet property;
        // iType picks the layout; only the values 1 and 2 build anything.
        switch (iType)
        {
            // Layout 1 has one linked object with one set of angle rows, followed by a position
            // block.
            case 1:
                // The list is cleared first so that rows built for a previously shown object do
                // not stay in front of or behind the new ones.
                Lab3D.propertySets.Clear();
                // The rectangle height exceeds the content height by 56 here (356 against 300),
                // and layout 2 keeps the same 56 difference (331 against 275).
                Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 356f);
                Lab3D.PropertyContentHeight = 300f;
                // These form flags are stored on Lab3D next to the rows, for whatever draws the
                // panel to read; this layout is the only one that also sets the lock-position
                // flag.
                Lab3D.isPropertySetsFormHasBLButton = true;
                Lab3D.isPropertySetsFormHasEnable = true;
                Lab3D.isPropertySetsFormHasVisible = true;
                Lab3D.isPropertySetsFormHasLockPosition = true;

                // A rich-text row with an empty name and only centered text serves as a section
                // heading; every later section opens the same way.
                property = new PropertySet()
                {
                    strName = string.Empty,
                    strCenter = "属性",
                    strType = "富文本"
                };
                Lab3D.propertySets.Add(property);

                // The name input starts from showName and carries the isStrCannotEmpty and
                // isNameOrder flags for the panel to apply to this field.
                property = new PropertySet()
                {
                    strName = "名称",
                    strEnd = string.Empty,
                    strType = "输入",
                    strPlaceholder = string.Empty,
                    strProperty = labObj.showName,
                    isStrCannotEmpty = true,
                    isNameOrder = true
                };
                Lab3D.propertySets.Add(property);

                // The bounds run from 0 to 3.4028234663852886E+38, which is float.MaxValue written
                // as a double, with both ends inclusive, so any value from zero up to
                // float.MaxValue is in range. The value is read directly from dNewtonDatas0[0]
                // without any formatting step.
                property = new PropertySet()
                {
                    strName = "真实拼接界面间隔X",
                    strEnd = "米",
                    strType = "滑块",
                    strPlaceholder = string.Empty,
                    dProperty = labObj.dNewtonDatas0[0],
                    isStrCannotEmpty = true,
                    isdMinMax = true,
                    dmin = 0,
                    isdminInclude = true,
                    dmax = 3.4028234663852886E+38,
                    isdmaxInclude = true
                };
                Lab3D.propertySets.Add(property);

                // The same bounds as the X row, reading the value from dNewtonDatas0[1].
                property = new PropertySet()
                {
                    strName = "真实拼接界面间隔Y",
                    strEnd = "米",
                    strType = "滑块",
                    strPlaceholder = string.Empty,
                    dProperty = labObj.dNewtonDatas0[1],
                    isStrCannotEmpty = true,
                    isdMinMax = true,
                    dmin = 0,
                    isdminInclude = true,
                    dmax = 3.4028234663852886E+38,
                    isdmaxInclude = true
                };
                Lab3D.propertySets.Add(property);

                // The dropdown offers three fixed modes in a set order, and the stored integer in
                // intDates[0] picks which of them is shown as selected.
                property = new PropertySet()
                {
                    strName = "过载扫描模式",
                    strEnd = string.Empty,
                    strType = "下拉",
                    strPlaceholder = string.Empty
                };
                property.dropdownLists.Add("每帧线条估算");
                property.dropdownLists.Add("均匀像素扫描");
                property.dropdownLists.Add("逐帧渲染");
                // The integer maps onto the option labels as follows: 0 gives the first label and
                // 1 gives the second. Every other value falls through to the third label, for
                // example 2, 7 or -1.
                if (labObj.intDates[0] == 0)
                {
                    property.strProperty = "每帧线条估算";
                }
                else if (labObj.intDates[0] == 1)
                {
                    property.strProperty = "均匀像素扫描";
                }
                else
                {
                    property.strProperty = "逐帧渲染";
                }
                Lab3D.propertySets.Add(property);

                // The value is narrowed to float from dNewtonDatas0[3]; index 2 of that array is
                // not read anywhere in this method. This row sets dmin and dmax but not the
                // isdMinMax flag that the spacing rows set.
                property = new PropertySet()
                {
                    strName = "画面尺寸",
                    strEnd = "倍",
                    strType = "滑块",
                    fProperty = (float)labObj.dNewtonDatas0[3],
                    dmin = 0,
                    dmax = 1
                };
                Lab3D.propertySets.Add(property);

                property = new PropertySet()
                {
                    strName = string.Empty,
                    strCenter = "外观",
                    strType = "富文本"
                };
                Lab3D.propertySets.Add(property);

                // This color row, bound to colorDates[0], appears only in layout 1; layout 2 shows
                // only the object color row.
                property = new PropertySet()
                {
                    strName = "颜色",
                    strEnd = string.Empty,
                    strType = "颜色",
                    colProperty = labObj.colorDates[0]
                };
                Lab3D.propertySets.Add(property);

                property = new PropertySet()
                {
                    strName = "对象颜色",
                    strEnd = string.Empty,
                    strType = "颜色",
                    colProperty = labObj.colObject
                };
                Lab3D.propertySets.Add(property);

                // The size slider shows floatDates[0] within the range 0.01 to 1.
                property = new PropertySet()
                {
                    strName = "大小",
                    strEnd = "倍",
                    strType = "滑块",
                    fProperty = labObj.floatDates[0],
                    dmin = 0.01,
                    dmax = 1
                };
                Lab3D.propertySets.Add(property);

                // The value is floatDates[2], limited to a much narrower range, 0.002 to 0.2.
                property = new PropertySet()
                {
                    strName = "垃圾桶边长",
                    strEnd = "倍",
                    strType = "滑块",
                    fProperty = labObj.floatDates[2],
                    dmin = 0.002,
                    dmax = 0.2
                };
                Lab3D.propertySets.Add(property);

                // The value is shown inverted: the slider starts at 1 minus floatDates[1]. A
                // stored 0.8 therefore shows as 0.2, and the 0.95 maximum matches a stored 0.05.
                // Writing the slider value back needs the same 1-minus step to get the stored
                // value again.
                property = new PropertySet()
                {
                    strName = "边框宽度",
                    strEnd = "米",
                    strType = "滑块",
                    fProperty = 1f - labObj.floatDates[1],
                    dmin = 0,
                    dmax = 0.95
                };
                Lab3D.propertySets.Add(property);

                property = new PropertySet()
                {
                    strName = string.Empty,
                    strCenter = "关联对象",
                    strType = "富文本"
                };
                Lab3D.propertySets.Add(property);

                // The options start with 无, followed by the showName of each object in
                // Lab3D.labObjs whose internal name starts with _MovingObject, in list order. Two
                // such objects that share a showName appear as two identical options.
                property = new PropertySet()
                {
                    strName = "画面大小与线条",
                    strEnd = string.Empty,
                    strType = "下拉",
                    strPlaceholder = string.Empty
                };
                property.dropdownLists.Add("无");
                foreach (var obj in Lab3D.labObjs)
                {
                    if (obj.name.StartsWith("_MovingObject"))
                    {
                        property.dropdownLists.Add(obj.showName);
                        // The match compares the internal name with strDates[0] but stores the
                        // display name. If several objects match, the last one in the list wins.
                        // If none match, strProperty is never assigned for this row.
                        if (obj.name == labObj.strDates[0])
                        {
                            property.strProperty = obj.showName;
                        }
                    }
                }
                Lab3D.propertySets.Add(property);

                // The three angle rows read the x, y and z components of dNewtonVector0[0]. Each
                // value is formatted with Lab3D.strNumberRule and then parsed back, so the slider
                // starts from the number rounded as that format writes it. double.Parse uses the
                // current culture, so the formatted text has to be readable in that culture or the
                // parse throws.
                property = new PropertySet()
                {
                    strName = "角度X",
                    strEnd = "米",
                    strType = "滑块",
                    strPlaceholder = string.Empty,
                    dProperty = double.Parse(labObj.dNewtonVector0[0].x.ToString(Lab3D.strNumberRule)),
                    isStrCannotEmpty = true,
                    isdMinMax = true,
                    dmin = -3.4028234663852886E+38,
                    isdminInclude = true,
                    dmax = 3.4028234663852886E+38,
                    isdmaxInclude = true
                };
                Lab3D.propertySets.Add(property);

                // The same conversion and bounds as the X row, applied to the y component.
                property = new PropertySet()
                {
                    strName = "角度Y",
                    strEnd = "米",
                    strType = "滑块",
                    strPlaceholder = string.Empty,
                    dProperty = double.Parse(labObj.dNewtonVector0[0].y.ToString(Lab3D.strNumberRule)),
                    isStrCannotEmpty = true,
                    isdMinMax = true,
                    dmin = -3.4028234663852886E+38,
                    isdminInclude = true,
                    dmax = 3.4028234663852886E+38,
                    isdmaxInclude = true
                };
                Lab3D.propertySets.Add(property);

                // The same conversion and bounds again, applied to the z component.
                property = new PropertySet()
                {
                    strName = "角度Z",
                    strEnd = "米",
                    strType = "滑块",
                    strPlaceholder = string.Empty,
                    dProperty = double.Parse(labObj.dNewtonVector0[0].z.ToString(Lab3D.strNumberRule)),
                    isStrCannotEmpty = true,
                    isdMinMax = true,
                    dmin = -3.4028234663852886E+38,
                    isdminInclude = true,
                    dmax = 3.4028234663852886E+38,
                    isdmaxInclude = true
                };
                Lab3D.propertySets.Add(property);

                // A separator row needs only its type tag; all its other fields keep their
                // PropertySet defaults.
                property = new PropertySet()
                {
                    strType = "分隔线"
                };
                Lab3D.propertySets.Add(property);

                // The position block is built only in layout 1.
                property = new PropertySet()
                {
                    strName = string.Empty,
                    strCenter = "位置",
                    strType = "富文本"
                };
                Lab3D.propertySets.Add(property);

                // The position rows pass x0, y0 and z0 through the same format-then-parse step as
                // the angle rows, with the same full float range.
                property = new PropertySet()
                {
                    strName = "位置X",
                    strEnd = "米",
                    strType = "滑块",
                    strPlaceholder = string.Empty,
                    dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule)),
                    isStrCannotEmpty = true,
                    isdMinMax = true,
                    dmin = -3.4028234663852886E+38,
                    isdminInclude = true,
                    dmax = 3.4028234663852886E+38,
                    isdmaxInclude = true
                };
                Lab3D.propertySets.Add(property);

                property = new PropertySet()
                {
                    strName = "位置Y",
                    strEnd = "米",
                    strType = "滑块",
                    strPlaceholder = string.Empty,
                    dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule)),
                    isStrCannotEmpty = true,
                    isdMinMax = true,
                    dmin = -3.4028234663852886E+38,
                    isdminInclude = true,
                    dmax = 3.4028234663852886E+38,
                    isdmaxInclude = true
                };
                Lab3D.propertySets.Add(property);

                property = new PropertySet()
                {
                    strName = "位置Z",
                    strEnd = "米",
                    strType = "滑块",
                    strPlaceholder = string.Empty,
                    dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule)),
                    isStrCannotEmpty = true,
                    isdMinMax = true,
                    dmin = -3.4028234663852886E+38,
                    isdminInclude = true,
                    dmax = 3.4028234663852886E+38,
                    isdmaxInclude = true
                };
                Lab3D.propertySets.Add(property);
                // Layout 1 ends with the position rows; nothing is added after position Z.
                break;

            // Layout 2 has two linked objects, each with its own angle rows. It has no position
            // block and no row for colorDates[0].
            case 2:
                // This layout also clears the list first so that nothing from an earlier panel is
                // kept.
                Lab3D.propertySets.Clear();
                Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 331f);
                Lab3D.PropertyContentHeight = 275f;
                // isPropertySetsFormHasLockPosition is not assigned in this layout, so it keeps
                // whatever value an earlier call left on Lab3D.
                Lab3D.isPropertySetsFormHasBLButton = true;
                Lab3D.isPropertySetsFormHasEnable = true;
                Lab3D.isPropertySetsFormHasVisible = true;

                property = new PropertySet()
                {
                    strName = string.Empty,
                    strCenter = "属性",
                    strType = "富文本"
                };
                Lab3D.propertySets.Add(property);

                // From here down to the border-width row, the rows are built as in layout 1,
                // except that the colorDates[0] color row is left out.
                property = new PropertySet()
                {
                    strName = "名称",
                    strEnd = string.Empty,
                    strType = "输入",
                    strPlaceholder = string.Empty,
                    strProperty = labObj.showName,
                    isStrCannotEmpty = true,
                    isNameOrder = true
                };
                Lab3D.propertySets.Add(property);

                property = new PropertySet()
                {
                    strName = "真实拼接界面间隔X",
                    strEnd = "米",
                    strType = "滑块",
                    strPlaceholder = string.Empty,
                    dProperty = labObj.dNewtonDatas0[0],
                    isStrCannotEmpty = true,
                    isdMinMax = true,
                    dmin = 0,
                    isdminInclude = true,
                    dmax = 3.4028234663852886E+38,
                    isdmaxInclude = true
                };
                Lab3D.propertySets.Add(property);

                property = new PropertySet()
                {
                    strName = "真实拼接界面间隔Y",
                    strEnd = "米",
                    strType = "滑块",
                    strPlaceholder = string.Empty,
                    dProperty = labObj.dNewtonDatas0[1],
                    isStrCannotEmpty = true,
                    isdMinMax = true,
                    dmin = 0,
                    isdminInclude = true,
                    dmax = 3.4028234663852886E+38,
                    isdmaxInclude = true
                };
                Lab3D.propertySets.Add(property);

                property = new PropertySet()
                {
                    strName = "过载扫描模式",
                    strEnd = string.Empty,
                    strType = "下拉",
                    strPlaceholder = string.Empty
                };
                property.dropdownLists.Add("每帧线条估算");
                property.dropdownLists.Add("均匀像素扫描");
                property.dropdownLists.Add("逐帧渲染");
                // The same integer-to-label mapping as in layout 1: 0 and 1 pick the first two
                // labels, and every other value picks the third.
                if (labObj.intDates[0] == 0)
                {
                    property.strProperty = "每帧线条估算";
                }
                else if (labObj.intDates[0] == 1)
                {
                    property.strProperty = "均匀像素扫描";
                }
                else
                {
                    property.strProperty = "逐帧渲染";
                }
                Lab3D.propertySets.Add(property);

                property = new PropertySet()
                {
                    strName = "画面尺寸",
                    strEnd = "倍",
                    strType = "滑块",
                    fProperty = (float)labObj.dNewtonDatas0[3],
                    dmin = 0,
                    dmax = 1
                };
                Lab3D.propertySets.Add(property);

                property = new PropertySet()
                {
                    strName = string.Empty,
                    strCenter = "外观",
                    strType = "富文本"
                };
                Lab3D.propertySets.Add(property);

                property = new PropertySet()
                {
                    strName = "对象颜色",
                    strEnd = string.Empty,
                    strType = "颜色",
                    colProperty = labObj.colObject
                };
                Lab3D.propertySets.Add(property);

                property = new PropertySet()
                {
                    strName = "大小",
                    strEnd = "倍",
                    strType = "滑块",
                    fProperty = labObj.floatDates[0],
                    dmin = 0.01,
                    dmax = 1
                };
                Lab3D.propertySets.Add(property);

                property = new PropertySet()
                {
                    strName = "垃圾桶边长",
                    strEnd = "倍",
                    strType = "滑块",
                    fProperty = labObj.floatDates[2],
                    dmin = 0.002,
                    dmax = 0.2
                };
                Lab3D.propertySets.Add(property);

                // The border width is inverted here as well, showing 1 minus floatDates[1].
                property = new PropertySet()
                {
                    strName = "边框宽度",
                    strEnd = "米",
                    strType = "滑块",
                    fProperty = 1f - labObj.floatDates[1],
                    dmin = 0,
                    dmax = 0.95
                };
                Lab3D.propertySets.Add(property);

                // The heading of the first linked-object block, whose state is kept in strDates[0]
                // and dNewtonVector0[0].
                property = new PropertySet()
                {
                    strName = string.Empty,
                    strCenter = "关联对象1",
                    strType = "富文本"
                };
                Lab3D.propertySets.Add(property);

                // The options are built from the same _MovingObject filter as in layout 1, with 无
                // first.
                property = new PropertySet()
                {
                    strName = "_方块状态",
                    strEnd = string.Empty,
                    strType = "下拉",
                    strPlaceholder = string.Empty
                };
                property.dropdownLists.Add("无");
                foreach (var obj in Lab3D.labObjs)
                {
                    if (obj.name.StartsWith("_MovingObject"))
                    {
                        property.dropdownLists.Add(obj.showName);
                        // The selection comes from strDates[0]; when more than one object matches,
                        // the last match wins.
                        if (obj.name == labObj.strDates[0])
                        {
                            property.strProperty = obj.showName;
                        }
                    }
                }
                Lab3D.propertySets.Add(property);

                // These three angle rows belong to the first link and read dNewtonVector0[0], with
                // the same format-then-parse conversion and full float range.
                property = new PropertySet()
                {
                    strName = "角度X",
                    strEnd = "米",
                    strType = "滑块",
                    strPlaceholder = string.Empty,
                    dProperty = double.Parse(labObj.dNewtonVector0[0].x.ToString(Lab3D.strNumberRule)),
                    isStrCannotEmpty = true,
                    isdMinMax = true,
                    dmin = -3.4028234663852886E+38,
                    isdminInclude = true,
                    dmax = 3.4028234663852886E+38,
                    isdmaxInclude = true
                };
                Lab3D.propertySets.Add(property);

                property = new PropertySet()
                {
                    strName = "角度Y",
                    strEnd = "米",
                    strType = "滑块",
                    strPlaceholder = string.Empty,
                    dProperty = double.Parse(labObj.dNewtonVector0[0].y.ToString(Lab3D.strNumberRule)),
                    isStrCannotEmpty = true,
                    isdMinMax = true,
                    dmin = -3.4028234663852886E+38,
                    isdminInclude = true,
                    dmax = 3.4028234663852886E+38,
                    isdmaxInclude = true
                };
                Lab3D.propertySets.Add(property);

                property = new PropertySet()
                {
                    strName = "角度Z",
                    strEnd = "米",
                    strType = "滑块",
                    strPlaceholder = string.Empty,
                    dProperty = double.Parse(labObj.dNewtonVector0[0].z.ToString(Lab3D.strNumberRule)),
                    isStrCannotEmpty = true,
                    isdMinMax = true,
                    dmin = -3.4028234663852886E+38,
                    isdminInclude = true,
                    dmax = 3.4028234663852886E+38,
                    isdmaxInclude = true
                };
                Lab3D.propertySets.Add(property);

                // The separator sits between the first and the second linked-object blocks.
                property = new PropertySet()
                {
                    strType = "分隔线"
                };
                Lab3D.propertySets.Add(property);

                // The heading of the second block, which uses index 1 of both strDates and
                // dNewtonVector0.
                property = new PropertySet()
                {
                    strName = string.Empty,
                    strCenter = "关联对象2",
                    strType = "富文本"
                };
                Lab3D.propertySets.Add(property);

                // Same filter and leading 无 option as the first dropdown; the list is built again
                // from Lab3D.labObjs for this row.
                property = new PropertySet()
                {
                    strName = "_方块状态2",
                    strEnd = string.Empty,
                    strType = "下拉",
                    strPlaceholder = string.Empty
                };
                property.dropdownLists.Add("无");
                foreach (var obj in Lab3D.labObjs)
                {
                    if (obj.name.StartsWith("_MovingObject"))
                    {
                        property.dropdownLists.Add(obj.showName);
                        // Unlike the first dropdown, this one matches on strDates[1]; if nothing
                        // matches, strProperty is never assigned for this row.
                        if (obj.name == labObj.strDates[1])
                        {
                            property.strProperty = obj.showName;
                        }
                    }
                }
                Lab3D.propertySets.Add(property);

                // The second link's angle rows read dNewtonVector0[1], so the two link blocks keep
                // their angles in separate vectors.
                property = new PropertySet()
                {
                    strName = "角度X",
                    strEnd = "米",
                    strType = "滑块",
                    strPlaceholder = string.Empty,
                    dProperty = double.Parse(labObj.dNewtonVector0[1].x.ToString(Lab3D.strNumberRule)),
                    isStrCannotEmpty = true,
                    isdMinMax = true,
                    dmin = -3.4028234663852886E+38,
                    isdminInclude = true,
                    dmax = 3.4028234663852886E+38,
                    isdmaxInclude = true
                };
                Lab3D.propertySets.Add(property);

                property = new PropertySet()
                {
                    strName = "角度Y",
                    strEnd = "米",
                    strType = "滑块",
                    strPlaceholder = string.Empty,
                    dProperty = double.Parse(labObj.dNewtonVector0[1].y.ToString(Lab3D.strNumberRule)),
                    isStrCannotEmpty = true,
                    isdMinMax = true,
                    dmin = -3.4028234663852886E+38,
                    isdminInclude = true,
                    dmax = 3.4028234663852886E+38,
                    isdmaxInclude = true
                };
                Lab3D.propertySets.Add(property);

                property = new PropertySet()
                {
                    strName = "角度Z",
                    strEnd = "米",
                    strType = "滑块",
                    strPlaceholder = string.Empty,
                    dProperty = double.Parse(labObj.dNewtonVector0[1].z.ToString(Lab3D.strNumberRule)),
                    isStrCannotEmpty = true,
                    isdMinMax = true,
                    dmin = -3.4028234663852886E+38,
                    isdminInclude = true,
                    dmax = 3.4028234663852886E+38,
                    isdmaxInclude = true
                };
                Lab3D.propertySets.Add(property);
                // Layout 2 ends after the second link's Z angle.
                break;

            // Any other iType returns without clearing anything, so Lab3D keeps the rows,
            // rectangle and flags from the last panel that was built.
            default:
                break;
        }
    }

}
