/*
 * Rebuilds the shared Lab3D.propertySets list as an editing form for the fields of labObj: it
 * resets the panel size and two button flags, then adds twenty PropertySet rows in order. Rows
 * with an empty strName carry only strCenter text and the 9806 type; the rest are bound to labObj
 * values. These are a required text row from showName and numeric rows from intDates[0..7],
 * x0/y0/z0 and rx0/ry0/rz0, each with an inclusive range.
 */
using UnityEngine;

public partial class _AnHe_S : MonoBehaviour
{
	/// <summary>
	/// Writes only to static Lab3D state and reads labObj, so labObj must be set before the call;
	/// each call replaces the whole form, and nothing here reads edited values back into labObj.
	/// </summary>
	private void SetPropertyPanel()
	{
		// Clearing first keeps rows from a previous call from piling up. Without it, a second call
		// would leave forty entries.
		Lab3D.propertySets.Clear();
		// Panel rectangle is 450 by 356 at the origin. The content height below (300) is 56 less
		// than the rectangle height.
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 356f);
		Lab3D.PropertyContentHeight = 300f;
		// Both button flags are turned off for this form, so a panel set up earlier with those
		// buttons does not keep them.
		Lab3D.isPropertySetsFormHasInitButton = false;
		Lab3D.isPropertySetsFormHasBLButton = false;

		// Index in the list follows insertion order: 0 is this row, 1 the showName row, 3-6
		// intDates[0..3], 8-11 intDates[4..7], 13-15 x0/y0/z0 and 17-19 rx0/ry0/rz0. Rows 2, 7, 12
		// and 16 are strCenter-only rows like this one.
		PropertySet propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = StringTable.Decoder.Get(14992);
		propertySet.strType = StringTable.Decoder.Get(9806);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.Decoder.Get(15012);
		propertySet.strEnd = string.Empty;
		propertySet.strType = StringTable.Decoder.Get(9818);
		propertySet.strPlaceholder = string.Empty;
		// Only text row: it starts from labObj.showName, may not be left empty, and is the one row
		// flagged isNameOrder.
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);

		// Another strCenter-only row, placed before the first group of four intDates rows.
		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = StringTable.Decoder.Get(15026);
		propertySet.strType = StringTable.Decoder.Get(9806);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.Decoder.Get(15046);
		propertySet.strEnd = string.Empty;
		propertySet.strType = StringTable.Decoder.Get(9848);
		propertySet.strPlaceholder = string.Empty;
		// The value is formatted with Lab3D.strNumberRule and parsed back, so dProperty holds the
		// formatted value, not the raw one. With a format such as "0.00", 0.126 would become 0.13.
		// The same round trip is used for every numeric row below.
		propertySet.dProperty = double.Parse(labObj.intDates[0].ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		// Range check is on and both ends are inclusive. This row, and each intDates row, accepts
		// 0 through 5, so 0 and 5 pass and 5.01 does not.
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 5.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.Decoder.Get(15056);
		propertySet.strEnd = string.Empty;
		propertySet.strType = StringTable.Decoder.Get(9848);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.intDates[1].ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 5.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.Decoder.Get(15066);
		propertySet.strEnd = string.Empty;
		propertySet.strType = StringTable.Decoder.Get(9848);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.intDates[2].ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 5.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.Decoder.Get(15076);
		propertySet.strEnd = string.Empty;
		propertySet.strType = StringTable.Decoder.Get(9848);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.intDates[3].ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 5.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		// This strCenter-only row opens the second group, which covers intDates[4..7].
		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = StringTable.Decoder.Get(15086);
		propertySet.strType = StringTable.Decoder.Get(9806);
		Lab3D.propertySets.Add(propertySet);

		// Reuses the name keys of the first group (15046, 15056, 15066, 15076) in the same order.
		// intDates[4..7] are therefore labelled like intDates[0..3] and told apart only by the
		// strCenter row above each group.
		propertySet = new PropertySet();
		propertySet.strName = StringTable.Decoder.Get(15046);
		propertySet.strEnd = string.Empty;
		propertySet.strType = StringTable.Decoder.Get(9848);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.intDates[4].ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 5.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.Decoder.Get(15056);
		propertySet.strEnd = string.Empty;
		propertySet.strType = StringTable.Decoder.Get(9848);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.intDates[5].ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 5.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.Decoder.Get(15066);
		propertySet.strEnd = string.Empty;
		propertySet.strType = StringTable.Decoder.Get(9848);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.intDates[6].ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 5.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.Decoder.Get(15076);
		propertySet.strEnd = string.Empty;
		propertySet.strType = StringTable.Decoder.Get(9848);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.intDates[7].ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 5.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		// This strCenter-only row comes before the three x0/y0/z0 rows, which share one strEnd key
		// (15142).
		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = StringTable.Decoder.Get(15106);
		propertySet.strType = StringTable.Decoder.Get(9806);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.Decoder.Get(15126);
		// Unlike the intDates rows, these three rows have a non-empty strEnd, all from the same
		// key.
		propertySet.strEnd = StringTable.Decoder.Get(15142);
		propertySet.strType = StringTable.Decoder.Get(9848);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		// x0 is limited to -1 through 1 inclusive, a span of 2.
		propertySet.dmin = -1.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.Decoder.Get(15148);
		propertySet.strEnd = StringTable.Decoder.Get(15142);
		propertySet.strType = StringTable.Decoder.Get(9848);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		// y0 has a different lower bound from x0 and z0: 0 through 1 inclusive, so negative values
		// are rejected.
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 1.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.Decoder.Get(15164);
		propertySet.strEnd = StringTable.Decoder.Get(15142);
		propertySet.strType = StringTable.Decoder.Get(9848);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		// z0 is limited to -0.75 through 0.75 inclusive, a span of 1.5, narrower than x0.
		propertySet.dmin = -0.75;
		propertySet.isdminInclude = true;
		propertySet.dmax = 0.75;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		// This strCenter-only row comes before the three rx0/ry0/rz0 rows, which share strEnd key
		// 15214.
		propertySet = new PropertySet();
		propertySet.strName = string.Empty;
		propertySet.strCenter = StringTable.Decoder.Get(15180);
		propertySet.strType = StringTable.Decoder.Get(9806);
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.Decoder.Get(15200);
		propertySet.strEnd = StringTable.Decoder.Get(15214);
		propertySet.strType = StringTable.Decoder.Get(9848);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		// rx0, ry0 and rz0 each accept -360 through 360 inclusive, so both -360 and 360 pass.
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = StringTable.Decoder.Get(15220);
		propertySet.strEnd = StringTable.Decoder.Get(15214);
		propertySet.strType = StringTable.Decoder.Get(9848);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		// The last row added, at index 19. Any row added after it would become index 20.
		propertySet = new PropertySet();
		propertySet.strName = StringTable.Decoder.Get(15234);
		propertySet.strEnd = StringTable.Decoder.Get(15214);
		propertySet.strType = StringTable.Decoder.Get(9848);
		propertySet.strPlaceholder = string.Empty;
		propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = -360.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 360.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
	}
}
