/*
 * Rebuilds the track's geometry in scene units whenever the lab object's type, size, angles or the
 * global scale differ from the values cached by the previous rebuild. Refresh first compares these
 * inputs with the cache and returns early on a match. Otherwise it builds three meshes: the curved
 * track surface, and flat front and back faces that fill between the arc and a horizontal edge. It
 * then sizes the frame cubes for types 141 to 144 and recreates one hidden cube per degree of arc.
 * The cache is written only after all of this, and the final collider switches depend on the zero
 * scales given to unused frame cubes.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class _MovingObjectYH_S : _MovingObject {
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Refresh() {
		// Early exit: a rebuild only happens when one of the six inputs has changed since the last
		// successful rebuild.
		if(iOldNewtonType == labObj.iNewtonType
			&& old_length == labObj.dLength
			&& old_width == labObj.dWidth
			&& old_height == labObj.dHeight
			&& old_leftDeg == labObj.dLeftDeg
			&& old_rightDeg == labObj.dRightDeg
			&& old_dScale == NewtonCommon.dScale)
			return;

		// Sizes are divided by the global scale, so a scale change alone rescales every mesh and
		// cube.
		fR = (float)(labObj.dLength / NewtonCommon.dScale);
		fStartDeg = (float)labObj.dLeftDeg;
		fEndDeg = (float)labObj.dRightDeg;
		fWidth = (float)(labObj.dWidth / NewtonCommon.dScale);
		fWidth_Half = fWidth * 0.5f;
		fCubeWidth = (float)(labObj.dHeight / NewtonCommon.dScale);
		// A zero or negative height is clamped to a tiny positive thickness, so the frame cubes
		// always keep some size along that axis.
		if(fCubeWidth <= 0)
			fCubeWidth = 0.00000001f;

		// The arc's end points are stored on fields; the meshes below recompute their own points
		// instead of using them.
		fStartR_x = fR * Mathf.Cos(fStartDeg * Mathf.Deg2Rad);
		fStartR_y = fR * Mathf.Sin(fStartDeg * Mathf.Deg2Rad);
		fEndR_x = fR * Mathf.Cos(fEndDeg * Mathf.Deg2Rad);
		fEndR_y = fR * Mathf.Sin(fEndDeg * Mathf.Deg2Rad);

		float fMinDeg;
		float fMaxDeg;
		// The arc is always walked from the smaller angle to the larger one, whichever end is left
		// or right.
		if(fStartDeg <= fEndDeg) {
			fMinDeg = fStartDeg;
			fMaxDeg = fEndDeg;
		} else {
			fMinDeg = fEndDeg;
			fMaxDeg = fStartDeg;
		}
		// One vertex pair per whole degree from fMinDeg, plus a closing pair at fMaxDeg. For
		// example, 180 to 270.5 gives 92 pairs: 180 through 270, then 270.5.
		int nCnt = (int)(fMaxDeg - fMinDeg) + 2;

		// Curved surface of the track
		Vector3[] arrPointList_R = new Vector3[nCnt * 2];
		Vector2[] arrUVs_R = new Vector2[nCnt * 2];
		int[] arrTriangles_R = new int[(nCnt - 1) * 6];
		// Each pair has the same arc point at +half width and -half width in z, so consecutive
		// pairs span a strip of the curved surface.
		for(int nIdx = 0; nIdx < nCnt - 1; nIdx++) {
			float fDeg = fMinDeg + nIdx;
			arrPointList_R[nIdx * 2] = new Vector3(fR * Mathf.Cos(fDeg * Mathf.Deg2Rad), fR * Mathf.Sin(fDeg * Mathf.Deg2Rad), fWidth_Half);
			arrPointList_R[nIdx * 2 + 1] = new Vector3(fR * Mathf.Cos(fDeg * Mathf.Deg2Rad), fR * Mathf.Sin(fDeg * Mathf.Deg2Rad), -fWidth_Half);
			// U grows as nIdx/nCnt along the arc and is forced to 1 at the closing pair. V is 1 on
			// the +z edge and 0 on the -z edge.
			arrUVs_R[nIdx * 2] = new Vector2(nIdx / (float)nCnt, 1f);
			arrUVs_R[nIdx * 2 + 1] = new Vector2(nIdx / (float)nCnt, 0f);
		}
		// The closing pair is placed at fMaxDeg exactly, so a fractional span still ends on the
		// true angle.
		arrPointList_R[(nCnt - 1) * 2] = new Vector3(fR * Mathf.Cos(fMaxDeg * Mathf.Deg2Rad), fR * Mathf.Sin(fMaxDeg * Mathf.Deg2Rad), fWidth_Half);
		arrPointList_R[(nCnt - 1) * 2 + 1] = new Vector3(fR * Mathf.Cos(fMaxDeg * Mathf.Deg2Rad), fR * Mathf.Sin(fMaxDeg * Mathf.Deg2Rad), -fWidth_Half);
		arrUVs_R[(nCnt - 1) * 2] = new Vector2(1f, 1f);
		arrUVs_R[(nCnt - 1) * 2 + 1] = new Vector2(1f, 0f);
		// Pairs i and i+1 form a quad split into two triangles (2i, 2i+2, 2i+1) and (2i+1, 2i+2,
		// 2i+3).
		for(int nIdx = 0; nIdx < nCnt - 1; nIdx++) {
			arrTriangles_R[nIdx * 6] = nIdx * 2;
			arrTriangles_R[nIdx * 6 + 1] = nIdx * 2 + 2;
			arrTriangles_R[nIdx * 6 + 2] = nIdx * 2 + 1;
			arrTriangles_R[nIdx * 6 + 3] = nIdx * 2 + 1;
			arrTriangles_R[nIdx * 6 + 4] = nIdx * 2 + 2;
			arrTriangles_R[nIdx * 6 + 5] = nIdx * 2 + 3;
		}
		// Clear is called before the new arrays are assigned, so the new triangle indices are
		// never checked against the old vertex count.
		meshFilter_Arc_R.mesh.Clear();
		meshFilter_Arc_R.mesh.ClearBlendShapes();
		meshFilter_Arc_R.mesh.vertices = arrPointList_R;
		meshFilter_Arc_R.mesh.uv = arrUVs_R;
		meshFilter_Arc_R.mesh.triangles = arrTriangles_R;
		meshFilter_Arc_R.mesh.RecalculateBounds();
		meshFilter_Arc_R.mesh.RecalculateNormals();

		// Front side face
		Vector3[] arrPointList_Front = new Vector3[nCnt * 2];
		Vector2[] arrUVs_Front = new Vector2[nCnt * 2];
		int[] arrTriangles_Front = new int[(nCnt - 1) * 6];
		for(int nIdx = 0; nIdx < nCnt; nIdx++) {
			// Unlike the surface loop, this loop also covers the closing pair, picking fMaxDeg for
			// the last index.
			float fDeg = nIdx < nCnt - 1 ? fMinDeg + nIdx : fMaxDeg;
			// Angles in [180,360] or [-180,0] count as the lower half, so 0 and 180 themselves are
			// lower.
			bool bLower = (fDeg >= 180f && fDeg <= 360f) || (fDeg <= 0f && fDeg >= -180f);
			float fCos = fR * Mathf.Cos(fDeg * Mathf.Deg2Rad);
			float fSin = fR * Mathf.Sin(fDeg * Mathf.Deg2Rad);
			float fU = (fCos + fR) / (2f * fR);
			arrPointList_Front[nIdx * 2] = new Vector3(fCos, fSin, fWidth_Half);
			// The second vertex drops the arc point straight down to y = -fR (lower half) or up to
			// y = +fR. The strip between the two vertices fills the region between the arc and
			// that edge.
			arrPointList_Front[nIdx * 2 + 1] = new Vector3(fCos, bLower ? -fR : fR, fWidth_Half);
			// UVs map x and y from [-fR, fR] onto [0, 1], so the texture is laid out as if over
			// the arc's full bounding square.
			arrUVs_Front[nIdx * 2] = new Vector2(fU, (fSin + fR) / (2f * fR));
			arrUVs_Front[nIdx * 2 + 1] = new Vector2(fU, bLower ? 0f : 1f);
		}
		for(int nIdx = 0; nIdx < nCnt - 1; nIdx++) {
			// Winding is the reverse of the back face's, so the two faces at opposite z are turned
			// opposite ways.
			arrTriangles_Front[nIdx * 6] = nIdx * 2 + 1;
			arrTriangles_Front[nIdx * 6 + 1] = nIdx * 2 + 2;
			arrTriangles_Front[nIdx * 6 + 2] = nIdx * 2;
			arrTriangles_Front[nIdx * 6 + 3] = nIdx * 2 + 3;
			arrTriangles_Front[nIdx * 6 + 4] = nIdx * 2 + 2;
			arrTriangles_Front[nIdx * 6 + 5] = nIdx * 2 + 1;
		}
		meshFilter_Arc_Front.mesh.Clear();
		meshFilter_Arc_Front.mesh.vertices = arrPointList_Front;
		meshFilter_Arc_Front.mesh.uv = arrUVs_Front;
		meshFilter_Arc_Front.mesh.triangles = arrTriangles_Front;
		meshFilter_Arc_Front.mesh.RecalculateBounds();
		meshFilter_Arc_Front.mesh.RecalculateNormals();

		// Back side face
		Vector3[] arrPointList_Back = new Vector3[nCnt * 2];
		Vector2[] arrUVs_Back = new Vector2[nCnt * 2];
		int[] arrTriangles_Back = new int[(nCnt - 1) * 6];
		for(int nIdx = 0; nIdx < nCnt; nIdx++) {
			float fDeg = nIdx < nCnt - 1 ? fMinDeg + nIdx : fMaxDeg;
			bool bLower = (fDeg >= 180f && fDeg <= 360f) || (fDeg <= 0f && fDeg >= -180f);
			float fCos = fR * Mathf.Cos(fDeg * Mathf.Deg2Rad);
			float fSin = fR * Mathf.Sin(fDeg * Mathf.Deg2Rad);
			float fU = (fCos + fR) / (2f * fR);
			// Same outline as the front face, placed at -half width.
			arrPointList_Back[nIdx * 2] = new Vector3(fCos, fSin, -fWidth_Half);
			arrPointList_Back[nIdx * 2 + 1] = new Vector3(fCos, bLower ? -fR : fR, -fWidth_Half);
			arrUVs_Back[nIdx * 2] = new Vector2(fU, (fSin + fR) / (2f * fR));
			arrUVs_Back[nIdx * 2 + 1] = new Vector2(fU, bLower ? 0f : 1f);
		}
		for(int nIdx = 0; nIdx < nCnt - 1; nIdx++) {
			arrTriangles_Back[nIdx * 6] = nIdx * 2;
			arrTriangles_Back[nIdx * 6 + 1] = nIdx * 2 + 2;
			arrTriangles_Back[nIdx * 6 + 2] = nIdx * 2 + 1;
			arrTriangles_Back[nIdx * 6 + 3] = nIdx * 2 + 1;
			arrTriangles_Back[nIdx * 6 + 4] = nIdx * 2 + 2;
			arrTriangles_Back[nIdx * 6 + 5] = nIdx * 2 + 3;
		}
		meshFilter_Arc_Back.mesh.Clear();
		meshFilter_Arc_Back.mesh.vertices = arrPointList_Back;
		meshFilter_Arc_Back.mesh.uv = arrUVs_Back;
		meshFilter_Arc_Back.mesh.triangles = arrTriangles_Back;
		meshFilter_Arc_Back.mesh.RecalculateBounds();
		meshFilter_Arc_Back.mesh.RecalculateNormals();

		// Frame cubes around the track
		switch(labObj.iNewtonType) {
		// Type 141 framing: a left cube and a half-length bottom cube. The right and top cubes are
		// hidden and scaled to zero. gmeCubeForSelect covers the lower-left quadrant.
		case 141:
			gmeCubeLeft.transform.localPosition = new Vector3(-fR - fCubeWidth * 0.5f, -fR * 0.5f - fCubeWidth * 0.5f, 0);
			gmeCubeLeft.transform.localScale = new Vector3(fCubeWidth, fR + fCubeWidth, fWidth);
			gmeCubeBottom.transform.localPosition = new Vector3(-fR * 0.5f, -fR - fCubeWidth * 0.5f, 0);
			// The bottom cube is 0.0001 thinner in z than the side cubes, so their z faces do not
			// lie in the same planes. The same applies to every top and bottom cube below.
			gmeCubeBottom.transform.localScale = new Vector3(fR, fCubeWidth, fWidth - 0.0001f);
			gmeCubeRight.SetActive(false);
			gmeCubeRight.transform.localScale = new Vector3(0, 0, 0);
			gmeCubeTop.SetActive(false);
			gmeCubeTop.transform.localScale = new Vector3(0, 0, 0);
			gmeCubeForSelect.transform.localScale = new Vector3(fR + fCubeWidth, fR + fCubeWidth, fWidth);
			gmeCubeForSelect.transform.localPosition = new Vector3(-(fR + fCubeWidth) / 2, -(fR + fCubeWidth) / 2, 0);
			break;
		// Type 142: left, full bottom and right cubes, with the top hidden. The selection box
		// covers the lower half.
		case 142:
			gmeCubeLeft.transform.localPosition = new Vector3(-fR - fCubeWidth * 0.5f, -fR * 0.5f - fCubeWidth * 0.5f, 0);
			gmeCubeLeft.transform.localScale = new Vector3(fCubeWidth, fR + fCubeWidth, fWidth);
			gmeCubeBottom.transform.localPosition = new Vector3(0, -fR - fCubeWidth * 0.5f, 0);
			gmeCubeBottom.transform.localScale = new Vector3(fR * 2, fCubeWidth, fWidth - 0.0001f);
			gmeCubeRight.SetActive(true);
			gmeCubeRight.transform.localPosition = new Vector3(fR + fCubeWidth * 0.5f, -fR * 0.5f - fCubeWidth * 0.5f, 0);
			gmeCubeRight.transform.localScale = new Vector3(fCubeWidth, fR + fCubeWidth, fWidth);
			gmeCubeTop.SetActive(false);
			gmeCubeTop.transform.localScale = new Vector3(0, 0, 0);
			gmeCubeForSelect.transform.localScale = new Vector3((fR + fCubeWidth) * 2, fR + fCubeWidth, fWidth);
			gmeCubeForSelect.transform.localPosition = new Vector3(0, -(fR + fCubeWidth) / 2, 0);
			break;
		// Type 143: the right cube spans the full height, and a half-length top cube covers the
		// upper right. The selection box covers the whole square.
		case 143:
			gmeCubeLeft.transform.localPosition = new Vector3(-fR - fCubeWidth * 0.5f, -fR * 0.5f - fCubeWidth * 0.5f, 0);
			gmeCubeLeft.transform.localScale = new Vector3(fCubeWidth, fR + fCubeWidth, fWidth);
			gmeCubeBottom.transform.localPosition = new Vector3(0, -fR - fCubeWidth * 0.5f, 0);
			gmeCubeBottom.transform.localScale = new Vector3(fR * 2, fCubeWidth, fWidth - 0.0001f);
			gmeCubeRight.SetActive(true);
			gmeCubeRight.transform.localPosition = new Vector3(fR + fCubeWidth * 0.5f, 0, 0);
			gmeCubeRight.transform.localScale = new Vector3(fCubeWidth, (fR + fCubeWidth) * 2, fWidth);
			gmeCubeTop.SetActive(true);
			gmeCubeTop.transform.localPosition = new Vector3(fR * 0.5f, fR + fCubeWidth * 0.5f, 0);
			gmeCubeTop.transform.localScale = new Vector3(fR, fCubeWidth, fWidth - 0.0001f);
			gmeCubeForSelect.transform.localScale = new Vector3((fR + fCubeWidth) * 2, (fR + fCubeWidth) * 2, fWidth);
			gmeCubeForSelect.transform.localPosition = new Vector3(0, 0, 0);
			break;
		// Type 144: all four cubes span the full square. Any other type leaves the frame cubes as
		// they were.
		case 144:
			gmeCubeLeft.transform.localPosition = new Vector3(-fR - fCubeWidth * 0.5f, 0, 0);
			gmeCubeLeft.transform.localScale = new Vector3(fCubeWidth, (fR + fCubeWidth) * 2, fWidth);
			gmeCubeBottom.transform.localPosition = new Vector3(0, -fR - fCubeWidth * 0.5f, 0);
			gmeCubeBottom.transform.localScale = new Vector3(fR * 2, fCubeWidth, fWidth - 0.0001f);
			gmeCubeRight.SetActive(true);
			gmeCubeRight.transform.localPosition = new Vector3(fR + fCubeWidth * 0.5f, 0, 0);
			gmeCubeRight.transform.localScale = new Vector3(fCubeWidth, (fR + fCubeWidth) * 2, fWidth);
			gmeCubeTop.SetActive(true);
			gmeCubeTop.transform.localPosition = new Vector3(0, fR + fCubeWidth * 0.5f, 0);
			gmeCubeTop.transform.localScale = new Vector3(fR * 2, fCubeWidth, fWidth - 0.0001f);
			gmeCubeForSelect.transform.localScale = new Vector3((fR + fCubeWidth) * 2, (fR + fCubeWidth) * 2, fWidth);
			gmeCubeForSelect.transform.localPosition = new Vector3(0, 0, 0);
			break;
		}

		// Arc segment cubes along the track
		foreach(GameObject goOld in gmeSubArcCubes)
			UnityEngine.Object.DestroyImmediate(goOld);
		// Earlier segment cubes are destroyed immediately rather than at frame end, so the list
		// only ever holds the current set.
		gmeSubArcCubes.Clear();

		int nCubeCnt = 0;
		// Segments start at 180 degrees and cover 90, 180 or 270 degrees for types 141 to 143.
		// Type 144 starts at 0 and covers the full circle.
		float fBaseDeg = 180f;
		switch(labObj.iNewtonType) {
		case 141:
			nCubeCnt = 90;
			break;
		case 142:
			nCubeCnt = 180;
			break;
		case 143:
			nCubeCnt = 270;
			break;
		case 144:
			nCubeCnt = 360;
			fBaseDeg = 0f;
			break;
		}
		// fDegs and isUseds are indexed up to nCubeCnt - 1, so both must hold at least 360 entries
		// for type 144.
		for(int nIdx = 0; nIdx < nCubeCnt; nIdx++) {
			float fDeg = fBaseDeg + nIdx;
			float fDegNext = fBaseDeg + 1 + nIdx;
			float fDegMid = (fDeg + fDegNext) / 2f;
			// Only the stored start angle is wrapped into [0,360). For example, type 143 at nIdx
			// 200 stores 20 but positions the cube with fDegMid 380.5, which gives the same sine
			// and cosine.
			if(fDeg >= 360f)
				fDeg -= 360f;
			fDegs[nIdx] = fDeg;
			isUseds[nIdx] = false;
			GameObject go = UnityEngine.Object.Instantiate(gmeCubeSource, gmeArcCubes.transform.position, Quaternion.identity);
			go.SetActive(false);
			go.transform.SetParent(gmeArcCubes.transform);
			// Each cube sits on the arc at the middle of its one-degree step and is turned 90
			// degrees so its x axis lies along the tangent.
			go.transform.localPosition = new Vector3(Mathf.Cos(fDegMid * Mathf.Deg2Rad) * fR, Mathf.Sin(fDegMid * Mathf.Deg2Rad) * fR, 0);
			go.transform.localEulerAngles = new Vector3(0, 0, fDegMid + 90f);
			// X length π·fR/180 is the arc length of one degree. Y scale 0 makes the cube flat,
			// and it stays inactive until other code enables it.
			go.transform.localScale = new Vector3(Mathf.PI * fR / 180f, 0, fWidth);
			gmeSubArcCubes.Add(go);
		}

		// The inputs are cached only after every part is rebuilt, which arms the early exit for
		// the next call.
		iOldNewtonType = labObj.iNewtonType;
		old_length = labObj.dLength;
		old_width = labObj.dWidth;
		old_height = labObj.dHeight;
		old_leftDeg = labObj.dLeftDeg;
		old_rightDeg = labObj.dRightDeg;
		old_dScale = NewtonCommon.dScale;

		// Colliders are disabled exactly for the cubes scaled to zero above, such as the hidden
		// right and top cubes.
		gmeCubeLeft.GetComponent<BoxCollider>().enabled = !(gmeCubeLeft.transform.localScale == Vector3.zero);
		gmeCubeRight.GetComponent<BoxCollider>().enabled = !(gmeCubeRight.transform.localScale == Vector3.zero);
		gmeCubeTop.GetComponent<BoxCollider>().enabled = !(gmeCubeTop.transform.localScale == Vector3.zero);
		gmeCubeBottom.GetComponent<BoxCollider>().enabled = !(gmeCubeBottom.transform.localScale == Vector3.zero);
	}
}
