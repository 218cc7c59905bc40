/*
 * Copies the values edited in the shared property panel (Lab3D.propertySets) back onto this
 * object's labObj data. It reads the panel rows in a fixed order, which must match the order the
 * panel was filled in. Most numeric values are written to both the initial "0" array and the
 * working array, so the object restarts from the edited state. Linked objects are picked by
 * display name, stored by internal name, and resolved into labObjOther1 and labObjOther2. The two
 * known types then call DealObjDatasInUpdate_Stop, and every type ends with Refresh.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _TanHuang_S : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ApplyPropertyPanel()
	{
		int iRow = 0;
		string strLinkShowName = default(string);
		string strMode = default(string);
		double dOffsetX = default(double);
		double dOffsetY = default(double);
		double dOffsetZ = default(double);
		// This is set before the type check, so an unrecognised iType still gets flagged and
		// refreshed.
		isNeedRefresh = true;
		if (iType == 1)
		{
			iRow = 0;
			// Row 0 is skipped. Rows are read strictly in sequence, so inserting or removing a
			// panel row shifts every later read.
			iRow++;
			labObj.showName = Lab3D.propertySets[iRow++].strProperty;
			labObj.dNewtonDatas0[0] = Lab3D.propertySets[iRow++].dProperty;
			labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
			labObj.dNewtonDatas0[1] = Lab3D.propertySets[iRow++].dProperty;
			labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
			strMode = Lab3D.propertySets[iRow++].strProperty;
			// If strMode matches none of the three strings, intDates[0] keeps its previous value.
			if (strMode == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36022))
			{
				labObj.intDates[0] = 0;
			}
			else if (strMode == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36034))
			{
				labObj.intDates[0] = 1;
			}
			else if (strMode == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36048))
			{
				labObj.intDates[0] = 2;
			}
			// fProperty is a float and is widened to double when stored.
			labObj.dNewtonDatas0[3] = Lab3D.propertySets[iRow++].fProperty;
			labObj.dNewtonDatas[3] = labObj.dNewtonDatas0[3];
			iRow++;
			labObj.colorDates[0] = Lab3D.propertySets[iRow++].colProperty;
			labObj.colObject = Lab3D.propertySets[iRow++].colProperty;
			labObj.floatDates[0] = Lab3D.propertySets[iRow++].fProperty;
			labObj.floatDates[2] = Lab3D.propertySets[iRow++].fProperty;
			// The panel shows the complement of the stored value. For example, a panel value of
			// 0.3 is stored as 0.7.
			labObj.floatDates[1] = 1f - Lab3D.propertySets[iRow++].fProperty;
			iRow++;
			strLinkShowName = Lab3D.propertySets[iRow++].strProperty;
			// The display name is turned into the internal name. An unknown name stores an empty
			// string, and the lookup by name below then decides whether labObjOther1 gets set.
			if (Lab3D.FindLabObjectByShowName(strLinkShowName) != null)
			{
				labObj.strDates[0] = Lab3D.FindLabObjectByShowName(strLinkShowName).name;
			}
			else
			{
				labObj.strDates[0] = string.Empty;
			}
			labObjOther1 = (Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton);
			dOffsetX = Lab3D.propertySets[iRow++].dProperty;
			dOffsetY = Lab3D.propertySets[iRow++].dProperty;
			dOffsetZ = Lab3D.propertySets[iRow++].dProperty;
			labObj.dNewtonVector0[0] = new Vector3((float)dOffsetX, (float)dOffsetY, (float)dOffsetZ);
			labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
			iRow++;
			// Rows 17 and 18 are skipped, so the position is read from rows 19 to 21.
			iRow++;
			labObj.x0 = Lab3D.propertySets[iRow++].dProperty;
			labObj.y0 = Lab3D.propertySets[iRow++].dProperty;
			labObj.z0 = Lab3D.propertySets[iRow++].dProperty;
			// Stored coordinates are divided by dScale for the scene. For example, x0 = 200 with
			// dScale = 100 puts the object at x = 2.
			base.gameObject.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
			DealObjDatasInUpdate_Stop();
		}
		else if (iType == 2)
		{
			// The type 2 layout has no colorDates[0] row, so from row 7 onward every index is one
			// lower than in type 1.
			iRow = 0;
			iRow++;
			labObj.showName = Lab3D.propertySets[iRow++].strProperty;
			labObj.dNewtonDatas0[0] = Lab3D.propertySets[iRow++].dProperty;
			labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
			labObj.dNewtonDatas0[1] = Lab3D.propertySets[iRow++].dProperty;
			labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
			strMode = Lab3D.propertySets[iRow++].strProperty;
			if (strMode == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36022))
			{
				labObj.intDates[0] = 0;
			}
			else if (strMode == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36034))
			{
				labObj.intDates[0] = 1;
			}
			else if (strMode == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36048))
			{
				labObj.intDates[0] = 2;
			}
			labObj.dNewtonDatas0[3] = Lab3D.propertySets[iRow++].fProperty;
			labObj.dNewtonDatas[3] = labObj.dNewtonDatas0[3];
			iRow++;
			labObj.colObject = Lab3D.propertySets[iRow++].colProperty;
			labObj.floatDates[0] = Lab3D.propertySets[iRow++].fProperty;
			labObj.floatDates[2] = Lab3D.propertySets[iRow++].fProperty;
			labObj.floatDates[1] = 1f - Lab3D.propertySets[iRow++].fProperty;
			iRow++;
			strLinkShowName = Lab3D.propertySets[iRow++].strProperty;
			if (Lab3D.FindLabObjectByShowName(strLinkShowName) != null)
			{
				labObj.strDates[0] = Lab3D.FindLabObjectByShowName(strLinkShowName).name;
			}
			else
			{
				labObj.strDates[0] = string.Empty;
			}
			labObjOther1 = (Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton);
			dOffsetX = Lab3D.propertySets[iRow++].dProperty;
			dOffsetY = Lab3D.propertySets[iRow++].dProperty;
			dOffsetZ = Lab3D.propertySets[iRow++].dProperty;
			labObj.dNewtonVector0[0] = new Vector3((float)dOffsetX, (float)dOffsetY, (float)dOffsetZ);
			labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
			iRow++;
			iRow++;
			// Row 18 holds the second link, and its offset follows in rows 19 to 21.
			strLinkShowName = Lab3D.propertySets[iRow++].strProperty;
			if (Lab3D.FindLabObjectByShowName(strLinkShowName) != null)
			{
				labObj.strDates[1] = Lab3D.FindLabObjectByShowName(strLinkShowName).name;
			}
			else
			{
				labObj.strDates[1] = string.Empty;
			}
			labObjOther2 = (Lab3D.FindLabObjectByName(labObj.strDates[1]) as LabObjectNewton);
			// This also matches when both lookups return null. The second link is cleared so the
			// same object is never linked twice.
			if (labObjOther1 == labObjOther2)
			{
				labObj.strDates[1] = string.Empty;
				labObjOther2 = null;
			}
			dOffsetX = Lab3D.propertySets[iRow++].dProperty;
			dOffsetY = Lab3D.propertySets[iRow++].dProperty;
			dOffsetZ = Lab3D.propertySets[iRow++].dProperty;
			labObj.dNewtonVector0[1] = new Vector3((float)dOffsetX, (float)dOffsetY, (float)dOffsetZ);
			labObj.dNewtonVector[1] = labObj.dNewtonVector0[1];
			DealObjDatasInUpdate_Stop();
		}
		// Refresh runs for every iType, including ones neither branch handles.
		Refresh();
	}
}
