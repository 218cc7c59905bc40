/*
 * Copies the values entered on a property panel into an arc-shaped object, and tests whether world
 * points fall inside that arc. ApplyPropertyPanel reads the panel rows in order into both the
 * initial (…0) fields and the current fields of labObj. It then places and rotates the game
 * object, refreshes it, and raises NewtonCommon.isNeedRefreshDCX. The two layer methods move six
 * child objects between two layers. The containment tests check width along local z, a radial band
 * in local x-y and an angular span.
 */
using System.Runtime.CompilerServices;

using UnityEngine;

public partial class _Arc_CiChang_S : MonoBehaviour
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ApplyPropertyPanel()
	{
		// The property slots are read in a fixed order, and each bare iRow++ skips a slot that is
		// not used. Adding or removing a row on the panel shifts every later read.
		int iRow = 0;
		iRow++;
		this.labObj.showName = Lab3D.propertySets[iRow++].strProperty;
		double x = Lab3D.propertySets[iRow++].dProperty;
		double y = Lab3D.propertySets[iRow++].dProperty;
		double z = Lab3D.propertySets[iRow++].dProperty;
		this.labObj.dNewtonVector0[0] = new Vector3((float)x, (float)y, (float)z);
		this.labObj.dNewtonVector[0] = this.labObj.dNewtonVector0[0];
		iRow++;
		iRow++;
		this.labObj.colorDates[0] = Lab3D.propertySets[iRow++].colProperty;
		this.labObj.boolDates[0] = Lab3D.propertySets[iRow++].bProperty;
		// The stored value is the reciprocal of the panel entry, so an entry of 4 stores 0.25; an
		// entry of zero gives float infinity rather than an exception.
		this.labObj.floatDates[0] = 1f / Lab3D.propertySets[iRow++].fProperty;
		this.labObj.boolDates[1] = Lab3D.propertySets[iRow++].bProperty;
		this.labObj.boolDates[2] = Lab3D.propertySets[iRow++].bProperty;
		iRow++;
		iRow++;
		iRow++;
		this.labObj.x0 = Lab3D.propertySets[iRow++].dProperty;
		this.labObj.y0 = Lab3D.propertySets[iRow++].dProperty;
		this.labObj.z0 = Lab3D.propertySets[iRow++].dProperty;
		// Current position starts equal to the initial position just read, so applying the panel
		// also resets any motion.
		this.labObj.x = this.labObj.x0;
		this.labObj.y = this.labObj.y0;
		this.labObj.z = this.labObj.z0;
		iRow++;
		this.labObj.rx0 = Lab3D.propertySets[iRow++].dProperty;
		this.labObj.ry0 = Lab3D.propertySets[iRow++].dProperty;
		this.labObj.rz0 = Lab3D.propertySets[iRow++].dProperty;
		this.labObj.rx = this.labObj.rx0;
		this.labObj.ry = this.labObj.ry0;
		this.labObj.rz = this.labObj.rz0;
		iRow++;
		this.labObj.dLength0 = Lab3D.propertySets[iRow++].dProperty;
		this.labObj.dR0 = Lab3D.propertySets[iRow++].dProperty;
		// Forces dR0 to be no larger than dLength0: entering 5 and 3 leaves dR0 = 3 and dLength0 =
		// 5.
		if (this.labObj.dR0 > this.labObj.dLength0)
		{
			double temp = this.labObj.dR0;
			this.labObj.dR0 = this.labObj.dLength0;
			this.labObj.dLength0 = temp;
		}
		// Equal values are pulled apart so dLength0 is slightly larger, e.g. 2 and 2 become 2 and
		// about 2.002; two zeros stay zero.
		if (this.labObj.dR0 == this.labObj.dLength0)
		{
			this.labObj.dLength0 = this.labObj.dR0 * 1.001f;
		}
		this.labObj.dWidth0 = Lab3D.propertySets[iRow++].dProperty;
		this.labObj.dLeftDeg0 = Lab3D.propertySets[iRow++].dProperty;
		this.labObj.dRightDeg0 = Lab3D.propertySets[iRow++].dProperty;
		this.labObj.dLength = this.labObj.dLength0;
		this.labObj.dR = this.labObj.dR0;
		this.labObj.dWidth = this.labObj.dWidth0;
		this.labObj.dLeftDeg = this.labObj.dLeftDeg0;
		this.labObj.dRightDeg = this.labObj.dRightDeg0;
		// Panel coordinates are divided by NewtonCommon.dScale to get scene units; with a scale of
		// 100, x0 = 250 puts the object at x = 2.5.
		base.gameObject.transform.position = new Vector3((float)(this.labObj.x0 / NewtonCommon.dScale), (float)(this.labObj.y0 / NewtonCommon.dScale), (float)(this.labObj.z0 / NewtonCommon.dScale));
		base.gameObject.transform.eulerAngles = new Vector3((float)this.labObj.rx0, (float)this.labObj.ry0, (float)this.labObj.rz0);
		// Both fields receive the negated current local scale of gmeBody before Refresh and
		// ReFreshArrow run.
		VecOldScale = -this.gmeBody.transform.localScale;
		_VecOldScale = -this.gmeBody.transform.localScale;
		Refresh();
		ReFreshArrow();
		NewtonCommon.isNeedRefreshDCX = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetLayerToDefault()
	{
		// Only the layer of gmeTest_R is checked, and it decides for all six objects; if it is
		// already on the other layer, nothing changes, even when the rest differ.
		if (this.gmeTest_R.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26490)))
		{
			this.gmeTest_R.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(562));
			this.gmeTest_r.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(562));
			this.gmeTest_Front.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(562));
			this.gmeTest_Back.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(562));
			this.gmeTest_Start.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(562));
			this.gmeTest_End.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(562));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetLayerToTestPaper()
	{
		// Mirror of SetLayerToDefault, with the two layers swapped; again gmeTest_R alone decides
		// whether the six objects move.
		if (this.gmeTest_R.layer == LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(562)))
		{
			this.gmeTest_R.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26490));
			this.gmeTest_r.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26490));
			this.gmeTest_Front.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26490));
			this.gmeTest_Back.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26490));
			this.gmeTest_Start.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26490));
			this.gmeTest_End.layer = LayerMask.NameToLayer(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26490));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsInArc_Vector3(Vector3 worldPosition)
	{
		Vector3 localPosition = base.transform.InverseTransformPoint(worldPosition);
		// Local z is scaled back to panel units and compared with half of dWidth, so dWidth = 4
		// accepts |z| up to 2 on either face.
		if (!(Mathf.Abs(localPosition.z * (float)NewtonCommon.dScale) <= this.labObj.dWidth * 0.5))
		{
			return false;
		}
		// Distance from the local z axis, bounded below by fr and above by fR with no rescaling.
		float radius = Mathf.Sqrt(localPosition.x * localPosition.x + localPosition.y * localPosition.y);
		if (!(radius >= fr))
		{
			return false;
		}
		if (!(radius <= fR))
		{
			return false;
		}
		// A span of 360 degrees or more covers the whole ring, so angle is not checked.
		if (Mathf.Abs((float)this.labObj.dLeftDeg - (float)this.labObj.dRightDeg) >= 360f)
		{
			return true;
		}
		// Radians times 57.29578 (180/π) gives degrees.
		float angle = Math3D.XYToRad(localPosition.x, localPosition.y) * 57.29578f;
		if (this.labObj.dRightDeg > this.labObj.dLeftDeg)
		{
			if (this.labObj.dLeftDeg >= 0.0)
			{
				// Both bounds non-negative: for example left 30, right 90 accepts 45 but rejects
				// 100.
				return angle >= this.labObj.dLeftDeg && angle <= this.labObj.dRightDeg;
			}
			if (this.labObj.dLeftDeg < 0.0 && this.labObj.dRightDeg < 0.0)
			{
				return angle - 360f >= this.labObj.dLeftDeg && angle - 360f <= this.labObj.dRightDeg;
			}
			// Span crossing zero: with left -30 and right 60, an angle of 350 passes as -10 and an
			// angle of 20 passes directly.
			return angle - 360f >= this.labObj.dLeftDeg || angle < this.labObj.dRightDeg;
		}
		if (this.labObj.dRightDeg >= 0.0)
		{
			return angle >= this.labObj.dRightDeg && angle <= this.labObj.dLeftDeg;
		}
		if (this.labObj.dLeftDeg < 0.0 && this.labObj.dRightDeg < 0.0)
		{
			return angle - 360f <= this.labObj.dLeftDeg && angle - 360f >= this.labObj.dRightDeg;
		}
		// Same wrap case for a span entered right-to-left, with the roles of the two bounds
		// swapped.
		return angle - 360f >= this.labObj.dRightDeg || angle < this.labObj.dLeftDeg;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsInArc_OnlyWith_Z_R_Vector3(Vector3 worldPosition)
	{
		// Looser test that uses only the width and fR; the inner bound and the angular limits are
		// ignored.
		Vector3 localPosition = base.transform.InverseTransformPoint(worldPosition);
		if (!(Mathf.Abs(localPosition.z * (float)NewtonCommon.dScale) <= this.labObj.dWidth * 0.5))
		{
			return false;
		}
		float radius = Mathf.Sqrt(localPosition.x * localPosition.x + localPosition.y * localPosition.y);
		return radius <= fR;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsInArea(float x, float y, float z)
	{
		Vector3 vctWorldPos = new Vector3(x, y, z);
		// Same result as IsInArc_Vector3 for the point built from the three coordinates.
		return IsInArc_Vector3(vctWorldPos);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnDestroy()
	{
		// Removing the object raises the same shared flag that ApplyPropertyPanel raises.
		NewtonCommon.isNeedRefreshDCX = true;
	}
}
