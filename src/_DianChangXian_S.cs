/*
 * Draws an electric field line through this object's position as two LineRenderer traces, one
 * following the summed field and one running against it, each with an arrow mesh placed part way
 * along. Awake and Update keep both renderers' vertex counts equal to NewtonCommon.iDCX_Length,
 * and LateUpdate calls Refresh whenever NewtonCommon.isNeedRefreshDCX is set. Refresh steps from
 * the start point by a fixed length in the direction returned by Compute_E, stopping early when
 * IsEnd_E finds a charged object close by. Both traces share the vctLine buffer, so the second
 * trace overwrites the first one's points after the first arrow is placed.
 */
using UnityEngine;

public class _DianChangXian_S : MonoBehaviour {

	public LineRenderer lineRenderer; //电场线
	public LineRenderer lineRenderer_1; //反方向的电场线
	public GameObject gmeShapeArrow;
	public GameObject gmeShapeArrow_1;
	public Material material0,material1,material2,material3;

	/// <summary>
	/// Points of the trace currently being built; Refresh reallocates it whenever its length
	/// differs from iCount.
	/// </summary>
	Vector3[] vctLine;
	/// <summary>
	/// Assigned at the start of each Refresh; Compute_E uses it to turn scaled coordinates back
	/// into world units for the area tests, so it must be set before Compute_E runs.
	/// </summary>
	float __NewtonCommon_dScale; //NewtonCommon.dScale 的倒数

	int iCount; //有多少个点构成一条线

	public void Awake () {
		iCount = NewtonCommon.iDCX_Length;
		lineRenderer.SetVertexCount(iCount);
		lineRenderer_1.SetVertexCount(iCount);
		material0 = lineRenderer.material;
		material1 = lineRenderer_1.material;

		material2 = gmeShapeArrow.GetComponent<MeshRenderer> ().material;
		material3 = gmeShapeArrow_1.GetComponent<MeshRenderer> ().material;

		// All four materials get the same tint, so both lines and both arrows share one colour.
		material0.SetColor("_TintColor", NewtonCommon.colDCX);
		material1.SetColor("_TintColor", NewtonCommon.colDCX);
		material2.SetColor("_TintColor", NewtonCommon.colDCX);
		material3.SetColor("_TintColor", NewtonCommon.colDCX);
	}

	public void Update () {
		// Rechecked every frame, so a changed length is in place before LateUpdate redraws.
		if ( iCount != NewtonCommon.iDCX_Length ) {
			iCount = NewtonCommon.iDCX_Length;
			lineRenderer.SetVertexCount(iCount);
			lineRenderer_1.SetVertexCount(iCount);
		}
	}

	public void LateUpdate () {
		if ( NewtonCommon.isNeedRefreshDCX ) {
			Refresh();
		}
	}

	//刷新电场线
	public void Refresh () {
		Vector3 thisPoint = gameObject.transform.position;
		__NewtonCommon_dScale = 1f / (float)NewtonCommon.dScale;
		Vector3 startPoint = thisPoint;
		Vector3 vct;
		int iEnd; //电场线实际结束处的几何点
		lineRenderer.SetPosition (0, startPoint);
		lineRenderer_1.SetPosition (0, startPoint);
		//画电场线
		if ( vctLine == null || vctLine.Length != iCount ) vctLine = new Vector3[iCount];
		vctLine[0] = thisPoint;
		iEnd = iCount - 1;
		int i;
		// Each step moves fDCX_Step along the unit field direction, so point spacing does not
		// depend on field strength; a zero field normalizes to zero and the point stays put.
		for ( i = 1 ; i < iCount ; i++ ) { //向F电荷运动方向
			vct = Compute_E(1,thisPoint);
			thisPoint += vct.normalized * NewtonCommon.fDCX_Step;
			lineRenderer.SetPosition (i, thisPoint);
			vctLine[i] = thisPoint;
			if ( IsEnd_E(thisPoint) ) {
				iEnd = i;
				break;
			}
		}
		//结束之后把剩余冗余的几何点全向设置在最后一个几何点上
		int j;
		// If the loop ran to the end, i equals iCount and this fill does nothing.
		for ( j = i + 1 ; j < iCount ; j++ ) {
			lineRenderer.SetPosition(j,thisPoint);
		}

		//画电场线上的箭头
		if ( iEnd > 10 ) {
			gmeShapeArrow.SetActive(true);
			if ( iEnd != iCount - 1) {
				gmeShapeArrow.transform.position = vctLine[iEnd/2];
				// Looking at the next point aims the arrow along the field.
				gmeShapeArrow.transform.LookAt(vctLine[iEnd/2 + 1]);
			} else {
				gmeShapeArrow.transform.position = vctLine[iEnd/3];
				gmeShapeArrow.transform.LookAt(vctLine[iEnd/3 + 1]);
			}
		} else {
			gmeShapeArrow.SetActive(false);
			// The arrow is parked far from the scene as well as being deactivated.
			gmeShapeArrow.transform.position = new Vector3(1000000f, 1000000f, 1000000f);
		}

		thisPoint = startPoint;
		vctLine[0] = thisPoint;
		iEnd = iCount - 1;
		for ( i = 1 ; i < iCount ; i++ ) { //反F电荷方向运动的情况
			// fZF of -1 negates every contribution, so this trace runs against the field.
			vct = Compute_E(-1,thisPoint);
			thisPoint += vct.normalized * NewtonCommon.fDCX_Step;
			lineRenderer_1.SetPosition (i, thisPoint);
			vctLine[i] = thisPoint;
			if ( IsEnd_E(thisPoint) ) {
				iEnd = i;
				break;
			}
		}
		//结束之后把剩余冗余的几何点全向设置在最后一个几何点上
		for ( j = i + 1 ; j < iCount ; j++ ) {
			lineRenderer_1.SetPosition(j,thisPoint);
		}

		if ( iEnd > 10 ) {
			gmeShapeArrow_1.SetActive(true);
			int index;
			if ( iEnd != iCount - 1) {
				index = iEnd/2;
			} else {
				index = iEnd/3;
			}
			// The arrow sits one point before index and faces the point before that, back toward
			// the start, which is the field direction for this reversed trace; iEnd above 10 keeps
			// index-2 at 3 or more.
			gmeShapeArrow_1.transform.position = vctLine[index-1];
			gmeShapeArrow_1.transform.LookAt(vctLine[index-2]);
		} else {
			gmeShapeArrow_1.SetActive(false);
			gmeShapeArrow_1.transform.position = new Vector3(1000000f, 1000000f, 1000000f);
		}
	}

	public bool IsEnd_E ( Vector3 vctPointWorld ) { //判断电场的递归计算是否已经该结束了
		// Only point charges with a nonzero dNewtonDatas[0] and charged objects with a nonzero dE
		// can end a trace, once the point is within 0.05 world units of their transform.
		foreach ( LabObjectNewton newton in NewtonCommon.labObjNewtons ) {
			if ( newton.iNewtonType == 1100 ) { //点电荷
				if ( newton.dNewtonDatas[0] == 0 ) continue;
			} else if ( newton.iNewtonType >= 100 && newton.iNewtonType <= 130 ) { //带电物体
				if ( newton.dE == 0 ) continue;
			} else {
				continue;
			}
			if ( Vector3.Distance(vctPointWorld,newton.gmeObj.transform.position) <= 0.05f ) {
				return true;
			}
		}
		return false;
	}

	//计算某点处的电场强度
	public Vector3 Compute_E( float fZF, Vector3 vctPointWorld ) {
		float fx = 0 , fy = 0 , fz = 0; //我们要求的最终的电场强度
		// Field sums are done in scaled coordinates: the world point is multiplied by dScale, and
		// fZF multiplies every contribution.
		float fX = vctPointWorld.x * (float)NewtonCommon.dScale;
		float fY = vctPointWorld.y * (float)NewtonCommon.dScale;
		float fZ = vctPointWorld.z * (float)NewtonCommon.dScale;
		foreach ( LabObjectNewton newton in NewtonCommon.labObjNewtons ) {
			if ( newton.iNewtonType == 801 ) { //带电物体区域内的匀强电场
				if ( !newton.gmeObj.GetComponent<_AreaObj_DianChang_S>().IsInArea(fX * __NewtonCommon_dScale,fY * __NewtonCommon_dScale,fZ * __NewtonCommon_dScale) ) continue;
				// TransformVector turns the stored field vector from the area object's local axes
				// into world axes, including its scale.
				Vector3 vctE = newton.gmeObj.transform.TransformVector( newton.dNewtonVector[0] );
				fx += fZF * vctE.x; fy += fZF * vctE.y; fz += fZF * vctE.z;
			} else if ( newton.iNewtonType == 802 ) { //三角形区域内的匀强电场
				if ( !newton.gmeObj.GetComponent<_Triangle_DianChang_S>().IsInArea(fX * __NewtonCommon_dScale,fY * __NewtonCommon_dScale,fZ * __NewtonCommon_dScale) ) continue;
				Vector3 vctE = newton.gmeObj.transform.TransformVector( newton.dNewtonVector[0] );
				fx += fZF * vctE.x; fy += fZF * vctE.y; fz += fZF * vctE.z;
			} else if ( newton.iNewtonType == 803 ) { //圆弧区域内的匀强电场
				if ( !newton.gmeObj.GetComponent<_Arc_DianChang_S>().IsInArea(fX * __NewtonCommon_dScale,fY * __NewtonCommon_dScale,fZ * __NewtonCommon_dScale) ) continue;
				Vector3 vctE = newton.gmeObj.transform.TransformVector( newton.dNewtonVector[0] );
				fx += fZF * vctE.x; fy += fZF * vctE.y; fz += fZF * vctE.z;
			} else if ( newton.iNewtonType == 1100 ) { //点电荷
				float fDx2 = (fX-(float)newton.x)*(fX-(float)newton.x);
				float fDy2 = (fY-(float)newton.y)*(fY-(float)newton.y);
				float fDz2 = (fZ-(float)newton.z)*(fZ-(float)newton.z);
				float fR2 = fDx2 + fDy2 + fDz2;
				float fR = UnityEngine.Mathf.Sqrt(fR2);
				// Magnitude is dK times charge over r squared, spread by each axis's share of r:
				// with the charge at the origin and the point at (3,4,0), r is 5, so fEx is fE*3/5
				// and fEy is fE*4/5.
				float fE = (float)NewtonCommon.dK * fZF * (float)newton.dNewtonDatas[0] / fR2;
				float fEx = fE * UnityEngine.Mathf.Sqrt(fDx2) / fR;
				float fEy = fE * UnityEngine.Mathf.Sqrt(fDy2) / fR;
				float fEz = fE * UnityEngine.Mathf.Sqrt(fDz2) / fR;
				// Because fZF is folded into fE, the reversed trace also flips which sign rule
				// applies.
				if ( fE > 0 ) { //正电荷向外
					fEx = fX > newton.x ? UnityEngine.Mathf.Abs(fEx) : -UnityEngine.Mathf.Abs(fEx);
					fEy = fY > newton.y ? UnityEngine.Mathf.Abs(fEy) : -UnityEngine.Mathf.Abs(fEy);
					fEz = fZ > newton.z ? UnityEngine.Mathf.Abs(fEz) : -UnityEngine.Mathf.Abs(fEz);
				} else if ( fE < 0 ) { //负电荷向内
					fEx = fX > newton.x ? -UnityEngine.Mathf.Abs(fEx) : UnityEngine.Mathf.Abs(fEx);
					fEy = fY > newton.y ? -UnityEngine.Mathf.Abs(fEy) : UnityEngine.Mathf.Abs(fEy);
					fEz = fZ > newton.z ? -UnityEngine.Mathf.Abs(fEz) : UnityEngine.Mathf.Abs(fEz);
				} else {
					fEx = 0; fEy = 0; fEz = 0;
				}
				fx += fEx; fy += fEy; fz += fEz;
			} else if ( newton.iNewtonType >= 100 && newton.iNewtonType <= 130 ) { //带电物体
				if ( newton.dE == 0 ) continue;
				float fX0, fY0, fZ0;
				// Lab3D.iPlayStation decides whether the object's x/y/z or its x0/y0/z0
				// coordinates serve as the source position.
				if ( Lab3D.iPlayStation != 0 ) {
					fX0 = (float)newton.x; fY0 = (float)newton.y; fZ0 = (float)newton.z;
				} else {
					fX0 = (float)newton.x0; fY0 = (float)newton.y0; fZ0 = (float)newton.z0;
				}
				float fDx2 = (fX-fX0)*(fX-fX0);
				float fDy2 = (fY-fY0)*(fY-fY0);
				float fDz2 = (fZ-fZ0)*(fZ-fZ0);
				float fR2 = fDx2 + fDy2 + fDz2;
				float fR = UnityEngine.Mathf.Sqrt(fR2);
				float fE = (float)NewtonCommon.dK * fZF * (float)newton.dE / fR2;
				float fEx = fE * UnityEngine.Mathf.Sqrt(fDx2) / fR;
				float fEy = fE * UnityEngine.Mathf.Sqrt(fDy2) / fR;
				float fEz = fE * UnityEngine.Mathf.Sqrt(fDz2) / fR;
				if ( fE > 0 ) { //正电荷向外
					fEx = fX > fX0 ? UnityEngine.Mathf.Abs(fEx) : -UnityEngine.Mathf.Abs(fEx);
					fEy = fY > fY0 ? UnityEngine.Mathf.Abs(fEy) : -UnityEngine.Mathf.Abs(fEy);
					fEz = fZ > fZ0 ? UnityEngine.Mathf.Abs(fEz) : -UnityEngine.Mathf.Abs(fEz);
				} else if ( fE < 0 ) { //负电荷向内
					fEx = fX > fX0 ? -UnityEngine.Mathf.Abs(fEx) : UnityEngine.Mathf.Abs(fEx);
					fEy = fY > fY0 ? -UnityEngine.Mathf.Abs(fEy) : UnityEngine.Mathf.Abs(fEy);
					fEz = fZ > fZ0 ? -UnityEngine.Mathf.Abs(fEz) : UnityEngine.Mathf.Abs(fEz);
				} else {
					fEx = 0; fEy = 0; fEz = 0;
				}
				fx += fEx; fy += fEy; fz += fEz;
			}
		}

		return new Vector3(fx,fy,fz);
	}

}
