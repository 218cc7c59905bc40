using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _TanHuang_S : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ApplyPropertyPanel()
	{
		int num = 0;
		string text = default(string);
		string text2 = default(string);
		double num2 = default(double);
		double num3 = default(double);
		double num4 = default(double);
		// Set before the type check, so it is set even when iType is neither 1 nor 2.
		isNeedRefresh = true;
		if (iType == 1)
		{
			num = 0;
			num++;
			labObj.showName = Lab3D.propertySets[num++].strProperty;
			labObj.dNewtonDatas0[0] = Lab3D.propertySets[num++].dProperty;
			// The working value is reset to the entered start value, so a previous run does not
			// carry over.
			labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
			labObj.dNewtonDatas0[1] = Lab3D.propertySets[num++].dProperty;
			labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
			text2 = Lab3D.propertySets[num++].strProperty;
			// If the text matches none of the three, intDates[0] keeps its previous value.
			if (text2 == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36022))
			{
				labObj.intDates[0] = 0;
			}
			else if (text2 == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36034))
			{
				labObj.intDates[0] = 1;
			}
			else if (text2 == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36048))
			{
				labObj.intDates[0] = 2;
			}
			labObj.dNewtonDatas0[3] = Lab3D.propertySets[num++].fProperty;
			labObj.dNewtonDatas[3] = labObj.dNewtonDatas0[3];
			num++;
			labObj.colorDates[0] = Lab3D.propertySets[num++].colProperty;
			labObj.colObject = Lab3D.propertySets[num++].colProperty;
			labObj.floatDates[0] = Lab3D.propertySets[num++].fProperty;
			labObj.floatDates[2] = Lab3D.propertySets[num++].fProperty;
			// Stored as the complement; an entry of 0.3 is kept as 0.7.
			labObj.floatDates[1] = 1f - Lab3D.propertySets[num++].fProperty;
			num++;
			text = Lab3D.propertySets[num++].strProperty;
			// The panel shows display names, but the internal name is stored; an unknown name
			// stores an empty string.
			if (Lab3D.FindLabObjectByShowName(text) != null)
			{
				labObj.strDates[0] = Lab3D.FindLabObjectByShowName(text).name;
			}
			else
			{
				labObj.strDates[0] = string.Empty;
			}
			labObjOther1 = (Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton);
			num2 = Lab3D.propertySets[num++].dProperty;
			num3 = Lab3D.propertySets[num++].dProperty;
			num4 = Lab3D.propertySets[num++].dProperty;
			labObj.dNewtonVector0[0] = new Vector3((float)num2, (float)num3, (float)num4);
			labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
			num++;
			num++;
			labObj.x0 = Lab3D.propertySets[num++].dProperty;
			labObj.y0 = Lab3D.propertySets[num++].dProperty;
			labObj.z0 = Lab3D.propertySets[num++].dProperty;
			// Entered coordinates are divided by dScale for scene units; with dScale 100, x0 = 250
			// places the object at x = 2.5.
			base.gameObject.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
			DealObjDatasInUpdate_Stop();
		}
		else if (iType == 2)
		{
			num = 0;
			num++;
			labObj.showName = Lab3D.propertySets[num++].strProperty;
			labObj.dNewtonDatas0[0] = Lab3D.propertySets[num++].dProperty;
			labObj.dNewtonDatas[0] = labObj.dNewtonDatas0[0];
			labObj.dNewtonDatas0[1] = Lab3D.propertySets[num++].dProperty;
			labObj.dNewtonDatas[1] = labObj.dNewtonDatas0[1];
			text2 = Lab3D.propertySets[num++].strProperty;
			if (text2 == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36022))
			{
				labObj.intDates[0] = 0;
			}
			else if (text2 == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36034))
			{
				labObj.intDates[0] = 1;
			}
			else if (text2 == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36048))
			{
				labObj.intDates[0] = 2;
			}
			labObj.dNewtonDatas0[3] = Lab3D.propertySets[num++].fProperty;
			labObj.dNewtonDatas[3] = labObj.dNewtonDatas0[3];
			num++;
			// Type 2 has no colorDates[0] row, so the slots that follow sit one lower than in type
			// 1.
			labObj.colObject = Lab3D.propertySets[num++].colProperty;
			labObj.floatDates[0] = Lab3D.propertySets[num++].fProperty;
			labObj.floatDates[2] = Lab3D.propertySets[num++].fProperty;
			labObj.floatDates[1] = 1f - Lab3D.propertySets[num++].fProperty;
			num++;
			text = Lab3D.propertySets[num++].strProperty;
			if (Lab3D.FindLabObjectByShowName(text) != null)
			{
				labObj.strDates[0] = Lab3D.FindLabObjectByShowName(text).name;
			}
			else
			{
				labObj.strDates[0] = string.Empty;
			}
			labObjOther1 = (Lab3D.FindLabObjectByName(labObj.strDates[0]) as LabObjectNewton);
			num2 = Lab3D.propertySets[num++].dProperty;
			num3 = Lab3D.propertySets[num++].dProperty;
			num4 = Lab3D.propertySets[num++].dProperty;
			labObj.dNewtonVector0[0] = new Vector3((float)num2, (float)num3, (float)num4);
			labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
			num++;
			num++;
			text = Lab3D.propertySets[num++].strProperty;
			if (Lab3D.FindLabObjectByShowName(text) != null)
			{
				labObj.strDates[1] = Lab3D.FindLabObjectByShowName(text).name;
			}
			else
			{
				labObj.strDates[1] = string.Empty;
			}
			labObjOther2 = (Lab3D.FindLabObjectByName(labObj.strDates[1]) as LabObjectNewton);
			// The same object cannot fill both links, so the second is cleared; this also clears
			// it when neither link resolves.
			if (labObjOther1 == labObjOther2)
			{
				labObj.strDates[1] = string.Empty;
				labObjOther2 = null;
			}
			num2 = Lab3D.propertySets[num++].dProperty;
			num3 = Lab3D.propertySets[num++].dProperty;
			num4 = Lab3D.propertySets[num++].dProperty;
			labObj.dNewtonVector0[1] = new Vector3((float)num2, (float)num3, (float)num4);
			labObj.dNewtonVector[1] = labObj.dNewtonVector0[1];
			DealObjDatasInUpdate_Stop();
		}
		Refresh();
	}
}
