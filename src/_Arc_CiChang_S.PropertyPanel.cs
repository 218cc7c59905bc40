/*
 * Fills the Lab3D.propertySets list with the rows of a property form for this object and sets the
 * form's size and option flags. Each PropertySet's strType picks the row kind: Title, InputField,
 * SliderBundle, Slider, ColorPicker, Toggle or Line. Value rows are seeded from the current fields
 * of labObj. Entries are appended in a fixed sequence, and a Title entry opens each group: basic
 * properties, display, position, rotation and size. Nothing is read back from the form here.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
public partial class _Arc_CiChang_S : MonoBehaviour
{
    #region 初始化显示属性
    /// <summary>
    /// Tells the JIT never to inline this method, so it always runs as its own call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void SetPropertyPanel()
    {
        // The list is emptied first, so entries from any earlier fill of Lab3D.propertySets are
        // not kept with the new ones.
        Lab3D.propertySets.Clear();
        // The form rectangle sits at the origin and is 450 wide and 406 high; the content height
        // set next is 350.
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 406);
        Lab3D.PropertyContentHeight = 350;
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasEnable = true;
        Lab3D.isPropertySetsFormHasVisible = true;
        Lab3D.isPropertySetsFormHasLockPosition = true;

        // Title rows put their heading in strCenter and leave strName empty. One PropertySet
        // variable is reused: each row gets a fresh instance before it is filled and added.
        PropertySet propertyset = new PropertySet();
        propertyset.strType = "Title";
        propertyset.strName = string.Empty;
        propertyset.strCenter = "基本属性";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "InputField";
        propertyset.strName = "名称";
        propertyset.strPlaceholder = string.Empty;
        // The name field starts from labObj.showName, and isStrCannotEmpty marks that it may not
        // be left blank.
        propertyset.strProperty = labObj.showName;
        propertyset.isStrCannotEmpty = true;
        propertyset.isNameOrder = true;
        propertyset.strEnd = string.Empty;
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "SliderBundle";
        propertyset.strName = "法向量x";
        propertyset.strPlaceholder = string.Empty;
        // 3.4028234663852886E+38 is float.MaxValue widened to double, so the allowed range is the
        // whole float range. Both ends are inclusive.
        propertyset.dmin = -3.4028234663852886E+38;
        propertyset.isdminInclude = true;
        propertyset.dmax = 3.4028234663852886E+38;
        propertyset.isdmaxInclude = true;
        propertyset.isdMinMax = true;
        // The three normal-vector rows each read one component of dNewtonVector0[0], so that array
        // must hold at least one element. If it is empty, the indexing throws before the row is
        // added.
        propertyset.dProperty = labObj.dNewtonVector0[0].x;
        propertyset.isStrCannotEmpty = true;
        propertyset.strEnd = "m";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "SliderBundle";
        propertyset.strName = "法向量y";
        propertyset.strPlaceholder = string.Empty;
        propertyset.dmin = -3.4028234663852886E+38;
        propertyset.isdminInclude = true;
        propertyset.dmax = 3.4028234663852886E+38;
        propertyset.isdmaxInclude = true;
        propertyset.isdMinMax = true;
        propertyset.dProperty = labObj.dNewtonVector0[0].y;
        propertyset.isStrCannotEmpty = true;
        propertyset.strEnd = "m";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "SliderBundle";
        propertyset.strName = "法向量z";
        propertyset.strPlaceholder = string.Empty;
        propertyset.dmin = -3.4028234663852886E+38;
        propertyset.isdminInclude = true;
        propertyset.dmax = 3.4028234663852886E+38;
        propertyset.isdmaxInclude = true;
        propertyset.isdMinMax = true;
        propertyset.dProperty = labObj.dNewtonVector0[0].z;
        propertyset.isStrCannotEmpty = true;
        propertyset.strEnd = "m";
        Lab3D.propertySets.Add(propertyset);

        // A Line entry sets only strType and carries no value.
        propertyset = new PropertySet();
        propertyset.strType = "Line";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "Title";
        propertyset.strName = string.Empty;
        propertyset.strCenter = "显示属性";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "ColorPicker";
        propertyset.strName = "颜色";
        propertyset.strEnd = string.Empty;
        // The colour comes from colorDates[0], and the three toggles that follow read
        // boolDates[0], boolDates[1] and boolDates[2]. Those arrays need at least one and three
        // elements.
        propertyset.colProperty = labObj.colorDates[0];
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "Toggle";
        propertyset.strName = "可直视物体是否可见";
        propertyset.strEnd = string.Empty;
        propertyset.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "Slider";
        propertyset.strName = "磁场强度";
        propertyset.strEnd = "m/rad";
        // The slider shows the reciprocal of floatDates[0] and stores it in fProperty, not
        // dProperty. For example, 0.5 shows as 2, the top of the 0.1 to 2 range, and 10 shows as
        // 0.1, the bottom. A value of 0 gives float infinity instead of an exception. Only dmin
        // and dmax are set here; the include flags stay at whatever PropertySet defaults to.
        propertyset.fProperty = 1f / labObj.floatDates[0];
        propertyset.dmin = 0.1;
        propertyset.dmax = 2;
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "Toggle";
        propertyset.strName = "可视模型是否可见";
        propertyset.strEnd = string.Empty;
        propertyset.bProperty = labObj.boolDates[1];
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "Toggle";
        propertyset.strName = "虚像是否可见";
        propertyset.strEnd = string.Empty;
        propertyset.bProperty = labObj.boolDates[2];
        Lab3D.propertySets.Add(propertyset);

        // Two Line entries are added back to back before the position group.
        propertyset = new PropertySet();
        propertyset.strType = "Line";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "Line";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "Title";
        propertyset.strName = string.Empty;
        propertyset.strCenter = "位置";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "SliderBundle";
        propertyset.strName = "位置X";
        propertyset.strPlaceholder = string.Empty;
        propertyset.dmin = -3.4028234663852886E+38;
        propertyset.isdminInclude = true;
        propertyset.dmax = 3.4028234663852886E+38;
        propertyset.isdmaxInclude = true;
        propertyset.isdMinMax = true;
        // Each value is formatted with Lab3D.strNumberRule and parsed back to a double, so the row
        // starts from the rounded figure the format shows and not the raw value. For example, with
        // a two-decimal format, 1.23456 becomes "1.23" and then 1.23. ToString and double.Parse
        // both use the current culture, so the decimal separator matches. The same round trip is
        // used for every position, rotation and size row below.
        propertyset.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertyset.isStrCannotEmpty = true;
        propertyset.strEnd = "m";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "SliderBundle";
        propertyset.strName = "位置Y";
        propertyset.strPlaceholder = string.Empty;
        propertyset.dmin = -3.4028234663852886E+38;
        propertyset.isdminInclude = true;
        propertyset.dmax = 3.4028234663852886E+38;
        propertyset.isdmaxInclude = true;
        propertyset.isdMinMax = true;
        propertyset.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertyset.isStrCannotEmpty = true;
        propertyset.strEnd = "m";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "SliderBundle";
        propertyset.strName = "位置Z";
        propertyset.strPlaceholder = string.Empty;
        propertyset.dmin = -3.4028234663852886E+38;
        propertyset.isdminInclude = true;
        propertyset.dmax = 3.4028234663852886E+38;
        propertyset.isdmaxInclude = true;
        propertyset.isdMinMax = true;
        propertyset.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertyset.isStrCannotEmpty = true;
        propertyset.strEnd = "m";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "Title";
        propertyset.strName = string.Empty;
        propertyset.strCenter = "旋转";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "SliderBundle";
        propertyset.strName = "旋转X";
        propertyset.strPlaceholder = string.Empty;
        // Rotation rows allow -360 to 360 with both ends included, a full turn in either
        // direction.
        propertyset.dmin = -360;
        propertyset.isdminInclude = true;
        propertyset.dmax = 360;
        propertyset.isdmaxInclude = true;
        propertyset.isdMinMax = true;
        propertyset.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertyset.isStrCannotEmpty = true;
        propertyset.strEnd = "°";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "SliderBundle";
        propertyset.strName = "旋转Y";
        propertyset.strPlaceholder = string.Empty;
        propertyset.dmin = -360;
        propertyset.isdminInclude = true;
        propertyset.dmax = 360;
        propertyset.isdmaxInclude = true;
        propertyset.isdMinMax = true;
        propertyset.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertyset.isStrCannotEmpty = true;
        propertyset.strEnd = "°";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "SliderBundle";
        propertyset.strName = "旋转Z";
        propertyset.strPlaceholder = string.Empty;
        propertyset.dmin = -360;
        propertyset.isdminInclude = true;
        propertyset.dmax = 360;
        propertyset.isdmaxInclude = true;
        propertyset.isdMinMax = true;
        propertyset.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertyset.isStrCannotEmpty = true;
        propertyset.strEnd = "°";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "Title";
        propertyset.strName = string.Empty;
        propertyset.strCenter = "尺寸";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "SliderBundle";
        propertyset.strName = "长度";
        propertyset.strPlaceholder = string.Empty;
        // Length is the only size row with isdminInclude false, so 0 itself is outside its range
        // and a length must be strictly positive.
        propertyset.dmin = 0;
        propertyset.isdminInclude = false;
        propertyset.dmax = 3.4028234663852886E+38;
        propertyset.isdmaxInclude = true;
        propertyset.isdMinMax = true;
        propertyset.dProperty = double.Parse(labObj.dLength0.ToString(Lab3D.strNumberRule));
        propertyset.isStrCannotEmpty = true;
        propertyset.strEnd = "m";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "SliderBundle";
        propertyset.strName = "R";
        propertyset.strPlaceholder = string.Empty;
        // Unlike length, R and the width row below include 0, so a zero value is within range for
        // them.
        propertyset.dmin = 0;
        propertyset.isdminInclude = true;
        propertyset.dmax = 3.4028234663852886E+38;
        propertyset.isdmaxInclude = true;
        propertyset.isdMinMax = true;
        propertyset.dProperty = double.Parse(labObj.dR0.ToString(Lab3D.strNumberRule));
        propertyset.isStrCannotEmpty = true;
        propertyset.strEnd = "m";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "SliderBundle";
        propertyset.strName = "宽度";
        propertyset.strPlaceholder = string.Empty;
        propertyset.dmin = 0;
        propertyset.isdminInclude = true;
        propertyset.dmax = 3.4028234663852886E+38;
        propertyset.isdmaxInclude = true;
        propertyset.isdMinMax = true;
        propertyset.dProperty = double.Parse(labObj.dWidth0.ToString(Lab3D.strNumberRule));
        propertyset.isStrCannotEmpty = true;
        propertyset.strEnd = "m";
        Lab3D.propertySets.Add(propertyset);

        // The left and right edge angles use the same inclusive -360 to 360 range and degree unit
        // as the rotation rows.
        propertyset = new PropertySet();
        propertyset.strType = "SliderBundle";
        propertyset.strName = "左边角";
        propertyset.strPlaceholder = string.Empty;
        propertyset.dmin = -360;
        propertyset.isdminInclude = true;
        propertyset.dmax = 360;
        propertyset.isdmaxInclude = true;
        propertyset.isdMinMax = true;
        propertyset.dProperty = double.Parse(labObj.dLeftDeg0.ToString(Lab3D.strNumberRule));
        propertyset.isStrCannotEmpty = true;
        propertyset.strEnd = "°";
        Lab3D.propertySets.Add(propertyset);

        propertyset = new PropertySet();
        propertyset.strType = "SliderBundle";
        propertyset.strName = "右边角";
        propertyset.strPlaceholder = string.Empty;
        propertyset.dmin = -360;
        propertyset.isdminInclude = true;
        propertyset.dmax = 360;
        propertyset.isdmaxInclude = true;
        propertyset.isdMinMax = true;
        // The last row is the right edge angle, read from labObj.dRightDeg0 through the same
        // format-and-parse step.
        propertyset.dProperty = double.Parse(labObj.dRightDeg0.ToString(Lab3D.strNumberRule));
        propertyset.isStrCannotEmpty = true;
        propertyset.strEnd = "°";
        Lab3D.propertySets.Add(propertyset);
    }
    #endregion
}
