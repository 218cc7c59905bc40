/*
 * Runs every frame for an arc-shaped lab object and watches its parameters and transform. A change
 * to length, radius, width, edge angles, position, rotation or the first dNewtonVector entry
 * caches the new values and raises NewtonCommon.isNeedRefreshDCX. Then it handles object data
 * according to Lab3D.iPlayStation and calls RefreshBL. It also sets the twelve edge line renderers
 * to labObj.isVisible, and runs Refresh and ReFreshArrow when visibility, body scale or
 * NewtonCommon.dScale changes.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _Arc_DianChang_S : MonoBehaviour
{
	// Update is called once per frame
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update()
	{
		if (fOldLength != labObj.dLength
			|| fOldR != labObj.dR
			|| fOldWidth != labObj.dWidth
			|| fOldDegLeft != labObj.dLeftDeg
			|| fOldDegRight != labObj.dRightDeg
			|| vctOldPosition != gameObject.transform.position
			|| vctOldEulerAngles != gameObject.transform.eulerAngles
			|| dOldNewtonVector != labObj.dNewtonVector[0])
		{
			fOldLength = labObj.dLength;
			fOldR = labObj.dR;
			fOldWidth = labObj.dWidth;
			fOldDegLeft = labObj.dLeftDeg;
			fOldDegRight = labObj.dRightDeg;
			vctOldPosition = gameObject.transform.position;
			vctOldEulerAngles = gmeBody.transform.eulerAngles;
			dOldNewtonVector = labObj.dNewtonVector[0];
			NewtonCommon.isNeedRefreshDCX = true;
		}

		// Only the currently selected object runs these handlers: state 0 uses the stop handler,
		// and states 1 and 2 share one handler.
		if (Lab3D.lastSelectedGmeObjName == gameObject.name)
		{
			if (Lab3D.iPlayStation == 0)
			{
				DealObjDatasInUpdate_Stop();
			}
			else if (Lab3D.iPlayStation == 1 || Lab3D.iPlayStation == 2)
			{
				DealObjDatasInUpdate_RuningAndPause();
			}
		}

		// State 0 prepares run data for every object, selected or not.
		if (Lab3D.iPlayStation == 0)
		{
			PreparObjDatasForRun();
		}

		RefreshBL();

		bool visible = labObj.isVisible;
		lineRenderEdgeArc_Front_R.enabled = visible;
		lineRenderEdgeArc_Back_R.enabled = visible;
		lineRenderEdgeArc_Front_r.enabled = visible;
		lineRenderEdgeArc_Back_r.enabled = visible;
		lineRenderEdgeStartXY_Front.enabled = visible;
		lineRenderEdgeStartXY_Back.enabled = visible;
		lineRenderEdgeEndXY_Front.enabled = visible;
		lineRenderEdgeEndXY_Back.enabled = visible;
		lineRenderEdgeStartZ_R.enabled = visible;
		lineRenderEdgeStartZ_r.enabled = visible;
		lineRenderEdgeEndZ_R.enabled = visible;
		lineRenderEdgeEndZ_r.enabled = visible;

		if (bOldVisible != labObj.isVisible
			|| VecOldScale != gmeBody.transform.localScale
			|| oldNewtonScale != NewtonCommon.dScale)
		{
			// Refresh and ReFreshArrow run while the cached scales hold the negated current scale,
			// and the real scale is stored afterwards.
			VecOldScale = -gmeBody.transform.localScale;
			_VecOldScale = -gmeBody.transform.localScale;
			Refresh();
			ReFreshArrow();
			bOldVisible = labObj.isVisible;
			VecOldScale = gmeBody.transform.localScale;
			_VecOldScale = gmeBody.transform.localScale;
			oldNewtonScale = NewtonCommon.dScale;
		}
	}
}
