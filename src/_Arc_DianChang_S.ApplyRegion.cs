/*
 * Loads the panel's values into labObj and places this object, then tests whether world points
 * fall inside the arc region, switches six test objects between two layers, and raises
 * NewtonCommon.isNeedRefreshDCX when the arc changes or is destroyed. ApplyPropertyPanel reads
 * Lab3D.propertySets by a running index, so its reads must follow the panel's row order. The
 * region tests convert a point into this transform's local space and check it against labObj's
 * width and angle limits and the fields fr and fR.
 */
using UnityEngine;

public partial class _Arc_DianChang_S : MonoBehaviour
{
	/// <summary>
	/// Each bare i++ skips one panel row, so adding or removing a row shifts every later read. Each
	/// value is written to its 0-suffixed field and then copied into the live field.
	/// </summary>
	private void ApplyPropertyPanel()
	{
		int i = 0;
		i++;
		labObj.showName = Lab3D.propertySets[i++].strProperty;
		double dFieldX = Lab3D.propertySets[i++].dProperty;
		double dFieldY = Lab3D.propertySets[i++].dProperty;
		double dFieldZ = Lab3D.propertySets[i++].dProperty;
		labObj.dNewtonVector0[0] = new Vector3((float)dFieldX, (float)dFieldY, (float)dFieldZ);
		labObj.dNewtonVector[0] = labObj.dNewtonVector0[0];
		i++;
		i++;
		labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;
		labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;
		// Stores the reciprocal of the panel value, e.g. 4 becomes 0.25; a zero entry gives float
		// infinity rather than an exception.
		labObj.floatDates[0] = 1f / Lab3D.propertySets[i++].fProperty;
		labObj.boolDates[1] = Lab3D.propertySets[i++].bProperty;
		labObj.boolDates[2] = Lab3D.propertySets[i++].bProperty;
		i++;
		i++;
		i++;
		labObj.x0 = Lab3D.propertySets[i++].dProperty;
		labObj.y0 = Lab3D.propertySets[i++].dProperty;
		labObj.z0 = Lab3D.propertySets[i++].dProperty;
		labObj.x = labObj.x0;
		labObj.y = labObj.y0;
		labObj.z = labObj.z0;
		i++;
		labObj.rx0 = Lab3D.propertySets[i++].dProperty;
		labObj.ry0 = Lab3D.propertySets[i++].dProperty;
		labObj.rz0 = Lab3D.propertySets[i++].dProperty;
		labObj.rx = labObj.rx0;
		labObj.ry = labObj.ry0;
		labObj.rz = labObj.rz0;
		i++;
		labObj.dLength0 = Lab3D.propertySets[i++].dProperty;
		labObj.dR0 = Lab3D.propertySets[i++].dProperty;
		// Keeps dR0 no greater than dLength0, e.g. dR0 = 5 and dLength0 = 3 become 3 and 5.
		if (labObj.dR0 > labObj.dLength0)
		{
			double dSwap = labObj.dR0;
			labObj.dR0 = labObj.dLength0;
			labObj.dLength0 = dSwap;
		}
		// Equal values are pulled about 0.1% apart, so 2 and 2 become 2 and about 2.002.
		if (labObj.dR0 == labObj.dLength0)
		{
			labObj.dLength0 = labObj.dR0 * 1.0010000467300415;
		}
		labObj.dWidth0 = Lab3D.propertySets[i++].dProperty;
		labObj.dLeftDeg0 = Lab3D.propertySets[i++].dProperty;
		labObj.dRightDeg0 = Lab3D.propertySets[i++].dProperty;
		labObj.dLength = labObj.dLength0;
		labObj.dR = labObj.dR0;
		labObj.dWidth = labObj.dWidth0;
		labObj.dLeftDeg = labObj.dLeftDeg0;
		labObj.dRightDeg = labObj.dRightDeg0;
		// Stored coordinates are divided by NewtonCommon.dScale to get scene units.
		base.gameObject.transform.position = new Vector3((float)(labObj.x0 / NewtonCommon.dScale), (float)(labObj.y0 / NewtonCommon.dScale), (float)(labObj.z0 / NewtonCommon.dScale));
		base.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx0, (float)labObj.ry0, (float)labObj.rz0);
		VecOldScale = -gmeBody.transform.localScale;
		_VecOldScale = -gmeBody.transform.localScale;
		// Refresh runs before ReFreshArrow, and the global flag is set last so other code rebuilds
		// after this arc is updated.
		Refresh();
		ReFreshArrow();
		NewtonCommon.isNeedRefreshDCX = true;
	}

	/// <summary>
	/// All six objects switch only when gmeTest_R is on the other layer, so a repeated call does
	/// nothing.
	/// </summary>
	public void SetLayerToDefault()
	{
		if (gmeTest_R.layer == LayerMask.NameToLayer(GlobalDataValue.tag[26490]))
		{
			gmeTest_R.layer = LayerMask.NameToLayer(GlobalDataValue.tag[562]);
			gmeTest_r.layer = LayerMask.NameToLayer(GlobalDataValue.tag[562]);
			gmeTest_Front.layer = LayerMask.NameToLayer(GlobalDataValue.tag[562]);
			gmeTest_Back.layer = LayerMask.NameToLayer(GlobalDataValue.tag[562]);
			gmeTest_Start.layer = LayerMask.NameToLayer(GlobalDataValue.tag[562]);
			gmeTest_End.layer = LayerMask.NameToLayer(GlobalDataValue.tag[562]);
		}
	}

	public void SetLayerToTestPaper()
	{
		if (gmeTest_R.layer == LayerMask.NameToLayer(GlobalDataValue.tag[562]))
		{
			gmeTest_R.layer = LayerMask.NameToLayer(GlobalDataValue.tag[26490]);
			gmeTest_r.layer = LayerMask.NameToLayer(GlobalDataValue.tag[26490]);
			gmeTest_Front.layer = LayerMask.NameToLayer(GlobalDataValue.tag[26490]);
			gmeTest_Back.layer = LayerMask.NameToLayer(GlobalDataValue.tag[26490]);
			gmeTest_Start.layer = LayerMask.NameToLayer(GlobalDataValue.tag[26490]);
			gmeTest_End.layer = LayerMask.NameToLayer(GlobalDataValue.tag[26490]);
		}
	}

	/// <summary>
	/// Local z, multiplied by dScale, must lie within half of dWidth. The xy distance must lie
	/// between fr and fR. A span of 360 degrees or more accepts any angle. Otherwise the radian
	/// angle from XYToRad is converted to degrees and tested against the span.
	/// </summary>
	public bool IsInArc_Vector3(Vector3 worldPosition)
	{
		Vector3 vctLocalPos = base.transform.InverseTransformPoint(worldPosition);
		if (!(Mathf.Abs(vctLocalPos.z * (float)NewtonCommon.dScale) <= labObj.dWidth * 0.5))
		{
			return false;
		}
		float fRadius = Mathf.Sqrt(vctLocalPos.x * vctLocalPos.x + vctLocalPos.y * vctLocalPos.y);
		if (!(fRadius >= fr))
		{
			return false;
		}
		if (!(fRadius <= fR))
		{
			return false;
		}
		if (Mathf.Abs((float)labObj.dLeftDeg - (float)labObj.dRightDeg) >= 360f)
		{
			return true;
		}
		float fDeg = Math3D.XYToRad(vctLocalPos.x, vctLocalPos.y) * 57.29578f;
		if (labObj.dRightDeg > labObj.dLeftDeg)
		{
			if (labObj.dLeftDeg >= 0.0)
			{
				return fDeg >= labObj.dLeftDeg && fDeg <= labObj.dRightDeg;
			}
			if (labObj.dRightDeg < 0.0)
			{
				return fDeg - 360f >= labObj.dLeftDeg && fDeg - 360f <= labObj.dRightDeg;
			}
			// A span that crosses zero is split, e.g. left -30, right 30: fDeg 350 gives -10,
			// which is inside; fDeg 180 is outside.
			return fDeg - 360f >= labObj.dLeftDeg || fDeg < labObj.dRightDeg;
		}
		// Same tests with the limits swapped, for when dLeftDeg is the larger limit.
		if (labObj.dRightDeg >= 0.0)
		{
			return fDeg >= labObj.dRightDeg && fDeg <= labObj.dLeftDeg;
		}
		if (labObj.dLeftDeg < 0.0)
		{
			return fDeg - 360f <= labObj.dLeftDeg && fDeg - 360f >= labObj.dRightDeg;
		}
		return fDeg - 360f >= labObj.dRightDeg || fDeg < labObj.dLeftDeg;
	}

	/// <summary>
	/// Applies only the width and fR checks, with no lower radius or angle test.
	/// </summary>
	public bool IsInArc_OnlyWith_Z_R_Vector3(Vector3 worldPosition)
	{
		Vector3 vctLocalPos = base.transform.InverseTransformPoint(worldPosition);
		if (!(Mathf.Abs(vctLocalPos.z * (float)NewtonCommon.dScale) <= labObj.dWidth * 0.5))
		{
			return false;
		}
		float fRadius = Mathf.Sqrt(vctLocalPos.x * vctLocalPos.x + vctLocalPos.y * vctLocalPos.y);
		if (!(fRadius <= fR))
		{
			return false;
		}
		return true;
	}

	public bool IsInArea(float x, float y, float z)
	{
		Vector3 vctWorldPos = new Vector3(x, y, z);
		return IsInArc_Vector3(vctWorldPos);
	}

	/// <summary>
	/// Raises the flag so dependent code rebuilds after this arc is gone.
	/// </summary>
	public void OnDestroy()
	{
		NewtonCommon.isNeedRefreshDCX = true;
	}
}
