/*
 * Rebuilds every visual and collision part of an annular arc segment from the values in labObj. It
 * runs as one pass. First it places and rotates the object. Then it turns the radii, width and
 * angle span into local-space corner points. From those it redraws the edge lines, reshapes the
 * two end-cap quads, and regenerates the four curved strips: outer, inner, front and back. Each
 * solid mesh has a highlight twin that gets the same vertices. Meshes that act as colliders get a
 * fresh MeshCollider. Finally a box object is fitted around the sampled arc points.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;


public partial class _Arc_CiChang_S : MonoBehaviour
{
	/// <summary>
	/// Reads labObj and rewrites transforms, line renderers, meshes and colliders in place. Lengths
	/// are divided by NewtonCommon.dScale to get scene units, while angles stay in degrees. Every
	/// arc sample is computed in local XY around the object's origin, with the width laid along
	/// local Z from -fWidth/2 to +fWidth/2.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Refresh ()
	{
		IsInArc_Vector3(new Vector3(1f, -1e-05f, 0f));
		// Position is scaled like every other length. The Euler angles are applied unscaled as
		// degrees.
		base.transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));
		base.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
		fR = (float)(labObj.dLength / NewtonCommon.dScale);
		fr = (float)(labObj.dR / NewtonCommon.dScale);
		fStartDeg = (float)labObj.dLeftDeg;
		fEndDeg = (float)labObj.dRightDeg;
		// Widens the span by 0.001 degree at each end, moving each end away from the other. For
		// example, 30 and 90 become 29.999 and 90.001, and 90 to 30 becomes 90.001 to 29.999.
		// Equal angles are left as they are. From here on the rest of the method works from the
		// widened angles.
		if (fStartDeg < fEndDeg)
		{
			fStartDeg -= 0.001f;
			fEndDeg += 0.001f;
		}
		else if (fStartDeg > fEndDeg)
		{
			fStartDeg += 0.001f;
			fEndDeg -= 0.001f;
		}
		fWidth = (float)(labObj.dWidth / NewtonCommon.dScale);

		// The factor 0.017453292 is pi/180 and converts degrees to radians. Each end of the arc
		// gets an outer (fR) and an inner (fr) point.
		fStartR_x = fR * Mathf.Cos(fStartDeg * 0.017453292f);
		fStartR_y = fR * Mathf.Sin(fStartDeg * 0.017453292f);
		fStartr_x = fr * Mathf.Cos(fStartDeg * 0.017453292f);
		fStartr_y = fr * Mathf.Sin(fStartDeg * 0.017453292f);
		fEndR_x = fR * Mathf.Cos(fEndDeg * 0.017453292f);
		fEndR_y = fR * Mathf.Sin(fEndDeg * 0.017453292f);
		fEndr_x = fr * Mathf.Cos(fEndDeg * 0.017453292f);
		fEndr_y = fr * Mathf.Sin(fEndDeg * 0.017453292f);

		// The inner curved surface is shown only when the inner radius is nonzero. Its mesh and
		// collider are still rebuilt below either way.
		if (labObj.dR != 0.0)
		{
			gmeTest_r.SetActive(true);
		}
		else
		{
			gmeTest_r.SetActive(false);
		}

		// This test uses the raw labObj angles, not the widened ones. A span of 360 degrees or
		// more is a closed ring, so the start and end edges and both end caps are hidden. Their
		// meshes are still rewritten further down.
		if (Mathf.Abs((float)(labObj.dLeftDeg - labObj.dRightDeg)) >= 360f)
		{
			gmeEdgeStartXY_Front.SetActive(false);
			gmeEdgeStartXY_Back.SetActive(false);
			gmeEdgeStartZ_R.SetActive(false);
			gmeEdgeStartZ_r.SetActive(false);
			gmeEdgeEndXY_Front.SetActive(false);
			gmeEdgeEndXY_Back.SetActive(false);
			gmeEdgeEndZ_R.SetActive(false);
			gmeEdgeEndZ_r.SetActive(false);
			gmeTest_Start.SetActive(false);
			gmeTest_End.SetActive(false);
		}
		else
		{
			gmeEdgeStartXY_Front.SetActive(true);
			gmeEdgeStartXY_Back.SetActive(true);
			gmeEdgeStartZ_R.SetActive(true);
			gmeEdgeStartZ_r.SetActive(true);
			gmeEdgeEndXY_Front.SetActive(true);
			gmeEdgeEndXY_Back.SetActive(true);
			gmeEdgeEndZ_R.SetActive(true);
			gmeEdgeEndZ_r.SetActive(true);
			gmeTest_Start.SetActive(true);
			gmeTest_End.SetActive(true);

			// The XY lines run radially from the outer to the inner corner on the front (+z) and
			// back (-z) faces. The Z lines run across the width at the outer and inner radius, so
			// the lines together outline each end face.
			lineRenderEdgeStartXY_Front.SetPosition(0, new Vector3(fStartR_x, fStartR_y, fWidth / 2f));
			lineRenderEdgeStartXY_Front.SetPosition(1, new Vector3(fStartr_x, fStartr_y, fWidth / 2f));
			lineRenderEdgeStartXY_Back.SetPosition(0, new Vector3(fStartR_x, fStartR_y, -fWidth / 2f));
			lineRenderEdgeStartXY_Back.SetPosition(1, new Vector3(fStartr_x, fStartr_y, -fWidth / 2f));
			lineRenderEdgeStartZ_R.SetPosition(0, new Vector3(fStartR_x, fStartR_y, -fWidth / 2f));
			lineRenderEdgeStartZ_R.SetPosition(1, new Vector3(fStartR_x, fStartR_y, fWidth / 2f));
			lineRenderEdgeStartZ_r.SetPosition(0, new Vector3(fStartr_x, fStartr_y, -fWidth / 2f));
			lineRenderEdgeStartZ_r.SetPosition(1, new Vector3(fStartr_x, fStartr_y, fWidth / 2f));
			lineRenderEdgeEndXY_Front.SetPosition(0, new Vector3(fEndR_x, fEndR_y, fWidth / 2f));
			lineRenderEdgeEndXY_Front.SetPosition(1, new Vector3(fEndr_x, fEndr_y, fWidth / 2f));
			lineRenderEdgeEndXY_Back.SetPosition(0, new Vector3(fEndR_x, fEndR_y, -fWidth / 2f));
			lineRenderEdgeEndXY_Back.SetPosition(1, new Vector3(fEndr_x, fEndr_y, -fWidth / 2f));
			lineRenderEdgeEndZ_R.SetPosition(0, new Vector3(fEndR_x, fEndR_y, -fWidth / 2f));
			lineRenderEdgeEndZ_R.SetPosition(1, new Vector3(fEndR_x, fEndR_y, fWidth / 2f));
			lineRenderEdgeEndZ_r.SetPosition(0, new Vector3(fEndr_x, fEndr_y, -fWidth / 2f));
			lineRenderEdgeEndZ_r.SetPosition(1, new Vector3(fEndr_x, fEndr_y, fWidth / 2f));
		}

		// These seeds are far outside any expected coordinate, so the first sampled point replaces
		// them. Only sampled points feed the box, so it covers the arc's sample points rather than
		// the whole circle.
		float minX = 1e+09f;
		float maxX = -1e+09f;
		float minY = 1e+09f;
		float maxY = -1e+09f;
		float fromDeg;
		float toDeg;
		// Sampling always runs upward from the smaller angle, whichever direction the user gave.
		if (fStartDeg <= fEndDeg)
		{
			fromDeg = fStartDeg;
			toDeg = fEndDeg;
		}
		else
		{
			fromDeg = fEndDeg;
			toDeg = fStartDeg;
		}
		// The span is truncated to whole degrees and two samples are added. For example, 29.999 to
		// 90.001 is a span of 60.002, giving count 62. The loop then writes 61 samples at 29.999,
		// 30.999 and so on up to 89.999, and the last sample sits exactly at 90.001. Equal angles
		// give count 2, which is two identical points. Every array below is sized from this count.
		int count = (int)(toDeg - fromDeg) + 2;
		lineRenderEdgeArc_Front_R.SetVertexCount(count);
		lineRenderEdgeArc_Front_r.SetVertexCount(count);
		lineRenderEdgeArc_Back_R.SetVertexCount(count);
		lineRenderEdgeArc_Back_r.SetVertexCount(count);

		int index = 0;
		float outerX;
		float innerX;
		float outerY;
		float innerY;
		// The loop writes samples 0 to count-2 at one-degree steps. The final sample is written
		// after the loop at exactly toDeg, so the arc ends at the true angle rather than at the
		// last whole-degree step.
		for (int step = 0; step < count - 1; step++)
		{
			float deg = fromDeg + step;
			outerX = fR * Mathf.Cos(deg * 0.017453292f);
			innerX = fr * Mathf.Cos(deg * 0.017453292f);
			outerY = fR * Mathf.Sin(deg * 0.017453292f);
			innerY = fr * Mathf.Sin(deg * 0.017453292f);
			if (outerX < minX)
			{
				minX = outerX;
			}
			if (outerX > maxX)
			{
				maxX = outerX;
			}
			if (innerX < minX)
			{
				minX = innerX;
			}
			if (innerX > maxX)
			{
				maxX = innerX;
			}
			if (outerY < minY)
			{
				minY = outerY;
			}
			if (outerY > maxY)
			{
				maxY = outerY;
			}
			if (innerY < minY)
			{
				minY = innerY;
			}
			if (innerY > maxY)
			{
				maxY = innerY;
			}
			lineRenderEdgeArc_Front_R.SetPosition(index, new Vector3(outerX, outerY, fWidth / 2f));
			lineRenderEdgeArc_Front_r.SetPosition(index, new Vector3(innerX, innerY, fWidth / 2f));
			lineRenderEdgeArc_Back_R.SetPosition(index, new Vector3(outerX, outerY, -fWidth / 2f));
			lineRenderEdgeArc_Back_r.SetPosition(index, new Vector3(innerX, innerY, -fWidth / 2f));
			index++;
		}
		// The closing sample is written at index count-1 with the same min/max updates as the
		// loop.
		outerX = fR * Mathf.Cos(toDeg * 0.017453292f);
		innerX = fr * Mathf.Cos(toDeg * 0.017453292f);
		outerY = fR * Mathf.Sin(toDeg * 0.017453292f);
		innerY = fr * Mathf.Sin(toDeg * 0.017453292f);
		if (outerX < minX)
		{
			minX = outerX;
		}
		if (outerX > maxX)
		{
			maxX = outerX;
		}
		if (innerX < minX)
		{
			minX = innerX;
		}
		if (innerX > maxX)
		{
			maxX = innerX;
		}
		if (outerY < minY)
		{
			minY = outerY;
		}
		if (outerY > maxY)
		{
			maxY = outerY;
		}
		if (innerY < minY)
		{
			minY = innerY;
		}
		if (innerY > maxY)
		{
			maxY = innerY;
		}
		lineRenderEdgeArc_Front_R.SetPosition(index, new Vector3(outerX, outerY, fWidth / 2f));
		lineRenderEdgeArc_Front_r.SetPosition(index, new Vector3(innerX, innerY, fWidth / 2f));
		lineRenderEdgeArc_Back_R.SetPosition(index, new Vector3(outerX, outerY, -fWidth / 2f));
		lineRenderEdgeArc_Back_r.SetPosition(index, new Vector3(innerX, innerY, -fWidth / 2f));

		// Overwrites the first four vertices of the existing start-cap mesh, so that mesh must
		// already have at least four. The two branches mirror the corners through z = 0, which
		// reverses the winding of the mesh's existing triangles. This flips the cap's facing to
		// match whether the arc runs upward or downward in angle.
		Vector3[] vertices = meshFilterTest_Start.mesh.vertices;
		if (fEndDeg > fStartDeg)
		{
			vertices[3] = new Vector3(fStartR_x, fStartR_y, -fWidth / 2f);
			vertices[2] = new Vector3(fStartr_x, fStartr_y, fWidth / 2f);
			vertices[1] = new Vector3(fStartr_x, fStartr_y, -fWidth / 2f);
			vertices[0] = new Vector3(fStartR_x, fStartR_y, fWidth / 2f);
		}
		else
		{
			vertices[0] = new Vector3(fStartR_x, fStartR_y, -fWidth / 2f);
			vertices[1] = new Vector3(fStartr_x, fStartr_y, fWidth / 2f);
			vertices[2] = new Vector3(fStartr_x, fStartr_y, -fWidth / 2f);
			vertices[3] = new Vector3(fStartR_x, fStartR_y, fWidth / 2f);
		}
		// Bounds and normals are recomputed because the vertices were changed in place.
		meshFilterTest_Start.mesh.vertices = vertices;
		meshFilterTest_Start.mesh.RecalculateBounds();
		meshFilterTest_Start.mesh.RecalculateNormals();
		// The old collider is removed and a new one added so collision matches the reshaped cap.
		// DestroyImmediate makes the removal take effect before AddComponent. Non-convex keeps the
		// exact quad shape.
		if (meshFilterTest_Start.GetComponent<MeshCollider>() != null)
		{
			UnityEngine.Object.DestroyImmediate(meshFilterTest_Start.GetComponent<MeshCollider>());
		}
		gmeTest_Start.AddComponent<MeshCollider>().convex = false;

		// The highlight cap uses the opposite corner order from the solid cap in each branch, so
		// its faces point the other way.
		vertices = meshFilter_HL_Test_Start.mesh.vertices;
		if (fEndDeg > fStartDeg)
		{
			vertices[0] = new Vector3(fStartR_x, fStartR_y, -fWidth / 2f);
			vertices[1] = new Vector3(fStartr_x, fStartr_y, fWidth / 2f);
			vertices[2] = new Vector3(fStartr_x, fStartr_y, -fWidth / 2f);
			vertices[3] = new Vector3(fStartR_x, fStartR_y, fWidth / 2f);
		}
		else
		{
			vertices[3] = new Vector3(fStartR_x, fStartR_y, -fWidth / 2f);
			vertices[2] = new Vector3(fStartr_x, fStartr_y, fWidth / 2f);
			vertices[1] = new Vector3(fStartr_x, fStartr_y, -fWidth / 2f);
			vertices[0] = new Vector3(fStartR_x, fStartR_y, fWidth / 2f);
		}
		meshFilter_HL_Test_Start.mesh.vertices = vertices;
		meshFilter_HL_Test_Start.mesh.RecalculateBounds();
		meshFilter_HL_Test_Start.mesh.RecalculateNormals();

		// The end cap follows the same scheme at fEndDeg, with its orders swapped relative to the
		// start cap. This makes the two caps face opposite directions along the arc.
		vertices = meshFilterTest_End.mesh.vertices;
		if (fEndDeg > fStartDeg)
		{
			vertices[0] = new Vector3(fEndR_x, fEndR_y, -fWidth / 2f);
			vertices[1] = new Vector3(fEndr_x, fEndr_y, fWidth / 2f);
			vertices[2] = new Vector3(fEndr_x, fEndr_y, -fWidth / 2f);
			vertices[3] = new Vector3(fEndR_x, fEndR_y, fWidth / 2f);
		}
		else
		{
			vertices[3] = new Vector3(fEndR_x, fEndR_y, -fWidth / 2f);
			vertices[2] = new Vector3(fEndr_x, fEndr_y, fWidth / 2f);
			vertices[1] = new Vector3(fEndr_x, fEndr_y, -fWidth / 2f);
			vertices[0] = new Vector3(fEndR_x, fEndR_y, fWidth / 2f);
		}
		meshFilterTest_End.mesh.vertices = vertices;
		meshFilterTest_End.mesh.RecalculateBounds();
		meshFilterTest_End.mesh.RecalculateNormals();
		if (meshFilterTest_End.GetComponent<MeshCollider>() != null)
		{
			UnityEngine.Object.DestroyImmediate(meshFilterTest_End.GetComponent<MeshCollider>());
		}
		gmeTest_End.AddComponent<MeshCollider>().convex = false;

		vertices = meshFilter_HL_Test_End.mesh.vertices;
		if (fEndDeg > fStartDeg)
		{
			vertices[3] = new Vector3(fEndR_x, fEndR_y, -fWidth / 2f);
			vertices[2] = new Vector3(fEndr_x, fEndr_y, fWidth / 2f);
			vertices[1] = new Vector3(fEndr_x, fEndr_y, -fWidth / 2f);
			vertices[0] = new Vector3(fEndR_x, fEndR_y, fWidth / 2f);
		}
		else
		{
			vertices[0] = new Vector3(fEndR_x, fEndR_y, -fWidth / 2f);
			vertices[1] = new Vector3(fEndr_x, fEndr_y, fWidth / 2f);
			vertices[2] = new Vector3(fEndr_x, fEndr_y, -fWidth / 2f);
			vertices[3] = new Vector3(fEndR_x, fEndR_y, fWidth / 2f);
		}
		meshFilter_HL_Test_End.mesh.vertices = vertices;
		meshFilter_HL_Test_End.mesh.RecalculateBounds();
		meshFilter_HL_Test_End.mesh.RecalculateNormals();

		// The outer curved strip holds two vertices per sample, at +z and -z on radius fR. Each
		// pair of neighbouring samples forms one quad of two triangles, or six indices. With count
		// 62 that is 124 vertices and 366 indices.
		Vector3[] verticesOuter = new Vector3[count * 2];
		int[] trianglesOuter = new int[((count - 1) * 6)];
		for (int k = 0; k < count - 1; k++)
		{
			float deg = fromDeg + k;
			verticesOuter[k * 2] = new Vector3(fR * Mathf.Cos(deg * 0.017453292f), fR * Mathf.Sin(deg * 0.017453292f), fWidth / 2f);
			verticesOuter[k * 2 + 1] = new Vector3(fR * Mathf.Cos(deg * 0.017453292f), fR * Mathf.Sin(deg * 0.017453292f), -fWidth / 2f);
		}
		verticesOuter[(count - 1) * 2] = new Vector3(fR * Mathf.Cos(toDeg * 0.017453292f), fR * Mathf.Sin(toDeg * 0.017453292f), fWidth / 2f);
		verticesOuter[(count - 1) * 2 + 1] = new Vector3(fR * Mathf.Cos(toDeg * 0.017453292f), fR * Mathf.Sin(toDeg * 0.017453292f), -fWidth / 2f);
		// The quad between samples k and k+1 is built from triangles (2k, 2k+2, 2k+1) and (2k+1,
		// 2k+2, 2k+3).
		for (int k = 0; k < count - 1; k++)
		{
			trianglesOuter[k * 6] = k * 2;
			trianglesOuter[k * 6 + 1] = k * 2 + 2;
			trianglesOuter[k * 6 + 2] = k * 2 + 1;
			trianglesOuter[k * 6 + 3] = k * 2 + 1;
			trianglesOuter[k * 6 + 4] = k * 2 + 2;
			trianglesOuter[k * 6 + 5] = k * 2 + 3;
		}
		// Clear comes first because assigning a shorter vertex array while the old triangles still
		// point past its end would be rejected. The same arrays are then shared with the highlight
		// mesh.
		meshFilterTest_R.mesh.Clear();
		meshFilterTest_R.mesh.vertices = verticesOuter;
		meshFilterTest_R.mesh.triangles = trianglesOuter;
		meshFilterTest_R.mesh.RecalculateBounds();
		meshFilterTest_R.mesh.RecalculateNormals();
		if (gmeTest_R.GetComponent<MeshCollider>() != null)
		{
			UnityEngine.Object.DestroyImmediate(gmeTest_R.GetComponent<MeshCollider>());
		}
		gmeTest_R.AddComponent<MeshCollider>().convex = false;
		meshFilter_HL_Test_R.mesh.Clear();
		meshFilter_HL_Test_R.mesh.vertices = verticesOuter;
		meshFilter_HL_Test_R.mesh.triangles = trianglesOuter;
		meshFilter_HL_Test_R.mesh.RecalculateBounds();
		meshFilter_HL_Test_R.mesh.RecalculateNormals();

		// The inner strip is built the same way on radius fr.
		Vector3[] verticesInner = new Vector3[count * 2];
		int[] trianglesInner = new int[((count - 1) * 6)];
		for (int k = 0; k < count - 1; k++)
		{
			float deg = fromDeg + k;
			verticesInner[k * 2] = new Vector3(fr * Mathf.Cos(deg * 0.017453292f), fr * Mathf.Sin(deg * 0.017453292f), fWidth / 2f);
			verticesInner[k * 2 + 1] = new Vector3(fr * Mathf.Cos(deg * 0.017453292f), fr * Mathf.Sin(deg * 0.017453292f), -fWidth / 2f);
		}
		verticesInner[(count - 1) * 2] = new Vector3(fr * Mathf.Cos(toDeg * 0.017453292f), fr * Mathf.Sin(toDeg * 0.017453292f), fWidth / 2f);
		verticesInner[(count - 1) * 2 + 1] = new Vector3(fr * Mathf.Cos(toDeg * 0.017453292f), fr * Mathf.Sin(toDeg * 0.017453292f), -fWidth / 2f);
		// The index order is the reverse of the outer strip's. The inner surface's triangles
		// therefore wind the other way and face toward the centre, while the outer ones face away
		// from it.
		for (int k = 0; k < count - 1; k++)
		{
			trianglesInner[k * 6] = k * 2 + 1;
			trianglesInner[k * 6 + 1] = k * 2 + 2;
			trianglesInner[k * 6 + 2] = k * 2;
			trianglesInner[k * 6 + 3] = k * 2 + 3;
			trianglesInner[k * 6 + 4] = k * 2 + 2;
			trianglesInner[k * 6 + 5] = k * 2 + 1;
		}
		meshFilterTest_r.mesh.Clear();
		meshFilterTest_r.mesh.vertices = verticesInner;
		meshFilterTest_r.mesh.triangles = trianglesInner;
		meshFilterTest_r.mesh.RecalculateBounds();
		meshFilterTest_r.mesh.RecalculateNormals();
		if (gmeTest_r.GetComponent<MeshCollider>() != null)
		{
			UnityEngine.Object.DestroyImmediate(gmeTest_r.GetComponent<MeshCollider>());
		}
		gmeTest_r.AddComponent<MeshCollider>().convex = false;
		meshFilter_HL_Test_r.mesh.Clear();
		meshFilter_HL_Test_r.mesh.vertices = verticesInner;
		meshFilter_HL_Test_r.mesh.triangles = trianglesInner;
		meshFilter_HL_Test_r.mesh.RecalculateBounds();
		meshFilter_HL_Test_r.mesh.RecalculateNormals();

		// The front face is a flat ring strip at +z. Each sample contributes an outer and an inner
		// vertex, and it uses the same winding as the inner strip.
		Vector3[] verticesFront = new Vector3[count * 2];
		int[] trianglesFront = new int[((count - 1) * 6)];
		for (int k = 0; k < count - 1; k++)
		{
			float deg = fromDeg + k;
			verticesFront[k * 2] = new Vector3(fR * Mathf.Cos(deg * 0.017453292f), fR * Mathf.Sin(deg * 0.017453292f), fWidth / 2f);
			verticesFront[k * 2 + 1] = new Vector3(fr * Mathf.Cos(deg * 0.017453292f), fr * Mathf.Sin(deg * 0.017453292f), fWidth / 2f);
		}
		verticesFront[(count - 1) * 2] = new Vector3(fR * Mathf.Cos(toDeg * 0.017453292f), fR * Mathf.Sin(toDeg * 0.017453292f), fWidth / 2f);
		verticesFront[(count - 1) * 2 + 1] = new Vector3(fr * Mathf.Cos(toDeg * 0.017453292f), fr * Mathf.Sin(toDeg * 0.017453292f), fWidth / 2f);
		for (int k = 0; k < count - 1; k++)
		{
			trianglesFront[k * 6] = k * 2 + 1;
			trianglesFront[k * 6 + 1] = k * 2 + 2;
			trianglesFront[k * 6 + 2] = k * 2;
			trianglesFront[k * 6 + 3] = k * 2 + 3;
			trianglesFront[k * 6 + 4] = k * 2 + 2;
			trianglesFront[k * 6 + 5] = k * 2 + 1;
		}
		meshFilterTest_Front.mesh.Clear();
		meshFilterTest_Front.mesh.vertices = verticesFront;
		meshFilterTest_Front.mesh.triangles = trianglesFront;
		meshFilterTest_Front.mesh.RecalculateBounds();
		meshFilterTest_Front.mesh.RecalculateNormals();
		if (gmeTest_Front.GetComponent<MeshCollider>() != null)
		{
			UnityEngine.Object.DestroyImmediate(gmeTest_Front.GetComponent<MeshCollider>());
		}
		gmeTest_Front.AddComponent<MeshCollider>().convex = false;
		meshFilter_HL_Test_Front.mesh.Clear();
		meshFilter_HL_Test_Front.mesh.vertices = verticesFront;
		meshFilter_HL_Test_Front.mesh.triangles = trianglesFront;
		meshFilter_HL_Test_Front.mesh.RecalculateBounds();
		meshFilter_HL_Test_Front.mesh.RecalculateNormals();

		// The back face mirrors the front at -z and uses the outer strip's winding, so front and
		// back face opposite ways.
		Vector3[] verticesBack = new Vector3[count * 2];
		int[] trianglesBack = new int[((count - 1) * 6)];
		for (int k = 0; k < count - 1; k++)
		{
			float deg = fromDeg + k;
			verticesBack[k * 2] = new Vector3(fR * Mathf.Cos(deg * 0.017453292f), fR * Mathf.Sin(deg * 0.017453292f), -fWidth / 2f);
			verticesBack[k * 2 + 1] = new Vector3(fr * Mathf.Cos(deg * 0.017453292f), fr * Mathf.Sin(deg * 0.017453292f), -fWidth / 2f);
		}
		verticesBack[(count - 1) * 2] = new Vector3(fR * Mathf.Cos(toDeg * 0.017453292f), fR * Mathf.Sin(toDeg * 0.017453292f), -fWidth / 2f);
		verticesBack[(count - 1) * 2 + 1] = new Vector3(fr * Mathf.Cos(toDeg * 0.017453292f), fr * Mathf.Sin(toDeg * 0.017453292f), -fWidth / 2f);
		for (int k = 0; k < count - 1; k++)
		{
			trianglesBack[k * 6] = k * 2;
			trianglesBack[k * 6 + 1] = k * 2 + 2;
			trianglesBack[k * 6 + 2] = k * 2 + 1;
			trianglesBack[k * 6 + 3] = k * 2 + 1;
			trianglesBack[k * 6 + 4] = k * 2 + 2;
			trianglesBack[k * 6 + 5] = k * 2 + 3;
		}
		meshFilterTest_Back.mesh.Clear();
		meshFilterTest_Back.mesh.vertices = verticesBack;
		meshFilterTest_Back.mesh.triangles = trianglesBack;
		meshFilterTest_Back.mesh.RecalculateBounds();
		meshFilterTest_Back.mesh.RecalculateNormals();
		if (gmeTest_Back.GetComponent<MeshCollider>() != null)
		{
			UnityEngine.Object.DestroyImmediate(gmeTest_Back.GetComponent<MeshCollider>());
		}
		gmeTest_Back.AddComponent<MeshCollider>().convex = false;
		meshFilter_HL_Test_Back.mesh.Clear();
		meshFilter_HL_Test_Back.mesh.vertices = verticesBack;
		meshFilter_HL_Test_Back.mesh.triangles = trianglesBack;
		meshFilter_HL_Test_Back.mesh.RecalculateBounds();
		meshFilter_HL_Test_Back.mesh.RecalculateNormals();

		// The box is centred on the sampled XY extents in local space. Adding 0.001 to each scale
		// axis keeps it nonzero even when the width is 0 or every sample shares one x or y.
		gmeCube.transform.localPosition = new Vector3((minX + maxX) * 0.5f, (minY + maxY) * 0.5f, 0f);
		gmeCube.transform.localScale = new Vector3(maxX - minX + 0.001f, maxY - minY + 0.001f, fWidth + 0.001f);
	}
}
#pragma warning restore 414, 108, 114
