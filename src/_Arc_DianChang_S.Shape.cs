/*
 * Rebuilds the geometry of a ring segment from the parameters in labObj: an arc between two angles
 * with outer radius fR and inner radius fr, lying in the local XY plane and extruded along local z
 * by fWidth. Refresh first scales the parameters into instance fields and works out the corner
 * points at both ends. It then samples the arc once per whole degree and writes those samples into
 * the edge line renderers, the four curved or flat surface meshes and a running bounding box. Each
 * main mesh gets a rebuilt MeshCollider, and its highlight twin gets the same vertex data. Finally
 * a cube is fitted around the whole shape.
 */
using UnityEngine;

public partial class _Arc_DianChang_S : MonoBehaviour
{
#region Refresh 圆环，圆弧的数据
    /// <summary>
    /// 刷新 圆环，圆弧的数据；
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Refresh()
    {
        IsInArc_Vector3(new Vector3(1f, -0.00001f, 0f));

        // Lab coordinates and lengths are divided by NewtonCommon.dScale to get Unity units, while
        // the rotation angles pass through unscaled.
        transform.position = new Vector3((float)(labObj.x / NewtonCommon.dScale), (float)(labObj.y / NewtonCommon.dScale), (float)(labObj.z / NewtonCommon.dScale));

        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        fR = (float)(labObj.dLength / NewtonCommon.dScale);

        fr = (float)(labObj.dR / NewtonCommon.dScale);

        fStartDeg = (float)labObj.dLeftDeg;
        fEndDeg = (float)labObj.dRightDeg;

        // Each angle is pushed 0.001° further out in its own direction, so the span grows by
        // 0.002° and keeps its sign. For example, 0 and 90 become -0.001 and 90.001, while 90 and
        // 0 become 90.001 and -0.001. Equal angles are left as they are.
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

        // These are the corners where the start and end radii meet the outer and inner circles.
        // They are computed from the widened angles and reused by the edge lines and the end-cap
        // quads.
        fStartR_x = fR * Mathf.Cos(fStartDeg * Mathf.Deg2Rad);
        fStartR_y = fR * Mathf.Sin(fStartDeg * Mathf.Deg2Rad);

        fStartr_x = fr * Mathf.Cos(fStartDeg * Mathf.Deg2Rad);
        fStartr_y = fr * Mathf.Sin(fStartDeg * Mathf.Deg2Rad);

        fEndR_x = fR * Mathf.Cos(fEndDeg * Mathf.Deg2Rad);
        fEndR_y = fR * Mathf.Sin(fEndDeg * Mathf.Deg2Rad);

        fEndr_x = fr * Mathf.Cos(fEndDeg * Mathf.Deg2Rad);
        fEndr_y = fr * Mathf.Sin(fEndDeg * Mathf.Deg2Rad);

        // The inner curved surface is shown only when the raw inner radius is nonzero. With dR ==
        // 0 the inner circle shrinks to the centre point, but its mesh and collider are still
        // rebuilt further down.
        if (labObj.dR != 0)
        {
            gmeTest_r.SetActive(true);
        }
        else
        {
            gmeTest_r.SetActive(false);
        }

        // This test uses the raw labObj angles, not the widened ones. A span of 360° or more is
        // treated as a closed ring, so both end caps and their eight edge lines are hidden. The
        // cap meshes below are still updated.
        if (Mathf.Abs((float)(labObj.dLeftDeg - labObj.dRightDeg)) >= 360f)
        {
            #region  360°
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
            #endregion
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

            // At each end there are four edges: the radial edges on the front (+z) and back (-z)
            // faces, and the edges running along the width at the outer and inner radius. All of
            // them use the corners computed above.
            lineRenderEdgeStartXY_Front.SetPosition(0, new Vector3(fStartR_x, fStartR_y,  fWidth / 2));
            lineRenderEdgeStartXY_Front.SetPosition(1, new Vector3(fStartr_x, fStartr_y,  fWidth / 2));

            lineRenderEdgeStartXY_Back.SetPosition(0, new Vector3(fStartR_x, fStartR_y, -fWidth / 2));
            lineRenderEdgeStartXY_Back.SetPosition(1, new Vector3(fStartr_x, fStartr_y, -fWidth / 2));

            lineRenderEdgeStartZ_R.SetPosition(0, new Vector3(fStartR_x, fStartR_y, -fWidth / 2));
            lineRenderEdgeStartZ_R.SetPosition(1, new Vector3(fStartR_x, fStartR_y,  fWidth / 2));

            lineRenderEdgeStartZ_r.SetPosition(0, new Vector3(fStartr_x, fStartr_y, -fWidth / 2));
            lineRenderEdgeStartZ_r.SetPosition(1, new Vector3(fStartr_x, fStartr_y,  fWidth / 2));

            lineRenderEdgeEndXY_Front.SetPosition(0, new Vector3(fEndR_x, fEndR_y, fWidth / 2));
            lineRenderEdgeEndXY_Front.SetPosition(1, new Vector3(fEndr_x, fEndr_y, fWidth / 2));

            lineRenderEdgeEndXY_Back.SetPosition(0, new Vector3(fEndR_x, fEndR_y, -fWidth / 2));
            lineRenderEdgeEndXY_Back.SetPosition(1, new Vector3(fEndr_x, fEndr_y, -fWidth / 2));

            lineRenderEdgeEndZ_R.SetPosition(0, new Vector3(fEndR_x, fEndR_y, -fWidth / 2));
            lineRenderEdgeEndZ_R.SetPosition(1, new Vector3(fEndR_x, fEndR_y,  fWidth / 2));

            lineRenderEdgeEndZ_r.SetPosition(0, new Vector3(fEndr_x, fEndr_y, -fWidth / 2));
            lineRenderEdgeEndZ_r.SetPosition(1, new Vector3(fEndr_x, fEndr_y,  fWidth / 2));
        }

        #region 弧 边线
        // These are sentinels for the bounding box in the XY plane. The first sampled point
        // replaces them, because every sample is far inside ±1e9.
        float fMinX = 1e+9f;
        float fMaxX = -1e+9f;
        float fMinY = 1e+9f;
        float fMaxY = -1e+9f;

        float fMinDeg;
        float fMaxDeg;
        // The samples always run from the smaller angle up to the larger one, so the strip winding
        // further down does not depend on which end is the start.
        if (fStartDeg <= fEndDeg)
        {
            fMinDeg = fStartDeg;
            fMaxDeg = fEndDeg;
        }
        else
        {
            fMinDeg = fEndDeg;
            fMaxDeg = fStartDeg;
        }

        // Truncating the span gives one sample per whole degree starting at fMinDeg, plus one
        // final sample placed exactly at fMaxDeg. For -0.001..90.001 the span is 90.002, so iCount
        // = 90 + 2 = 92. Samples 0..90 fall at -0.001..89.999 and sample 91 falls at 90.001. For
        // equal angles iCount is 2, and both samples share one angle.
        int iCount = (int)(fMaxDeg - fMinDeg) + 2;

        lineRenderEdgeArc_Front_R.SetVertexCount(iCount);
        lineRenderEdgeArc_Front_r.SetVertexCount(iCount);
        lineRenderEdgeArc_Back_R.SetVertexCount(iCount);
        lineRenderEdgeArc_Back_r.SetVertexCount(iCount);

        int iLineIndex = 0;
        for (int k = 0; k < iCount; k++)
        {
            // Only the last sample is pinned to fMaxDeg, so the arc always ends exactly at the far
            // edge even when the span is not a whole number of degrees.
            float fDeg = k < iCount - 1 ? fMinDeg + k : fMaxDeg;

            float fOuterX = fR * Mathf.Cos(fDeg * Mathf.Deg2Rad);
            float fInnerX = fr * Mathf.Cos(fDeg * Mathf.Deg2Rad);
            float fOuterY = fR * Mathf.Sin(fDeg * Mathf.Deg2Rad);
            float fInnerY = fr * Mathf.Sin(fDeg * Mathf.Deg2Rad);

            // Both the outer and inner points feed the box. Because the extremes are taken only
            // from the sampled points, a bulge lying between two samples can stick out slightly.
            if (fOuterX < fMinX)
            {
                fMinX = fOuterX;
            }
            if (fOuterX > fMaxX)
            {
                fMaxX = fOuterX;
            }

            if (fInnerX < fMinX)
            {
                fMinX = fInnerX;
            }
            if (fInnerX > fMaxX)
            {
                fMaxX = fInnerX;
            }

            if (fOuterY < fMinY)
            {
                fMinY = fOuterY;
            }
            if (fOuterY > fMaxY)
            {
                fMaxY = fOuterY;
            }

            if (fInnerY < fMinY)
            {
                fMinY = fInnerY;
            }
            if (fInnerY > fMaxY)
            {
                fMaxY = fInnerY;
            }

            lineRenderEdgeArc_Front_R.SetPosition(iLineIndex, new Vector3(fOuterX, fOuterY, fWidth / 2));
            lineRenderEdgeArc_Front_r.SetPosition(iLineIndex, new Vector3(fInnerX, fInnerY, fWidth / 2));
            lineRenderEdgeArc_Back_R.SetPosition(iLineIndex, new Vector3(fOuterX, fOuterY, -fWidth / 2));
            lineRenderEdgeArc_Back_r.SetPosition(iLineIndex, new Vector3(fInnerX, fInnerY, -fWidth / 2));
            iLineIndex++;
        }
        #endregion

        #region 起始端
        // The end cap keeps the existing vertex array and triangle list of its mesh and only moves
        // the first four vertices, so that mesh must already have at least four. Swapping the z
        // signs between the two branches flips the cap's winding, keeping it facing out of the
        // shape whichever way the arc runs.
        Vector3[] vert = meshFilterTest_Start.mesh.vertices;

        if (fEndDeg > fStartDeg)
        {
            vert[0] = new Vector3(fStartR_x, fStartR_y,  fWidth / 2);
            vert[1] = new Vector3(fStartr_x, fStartr_y, -fWidth / 2);
            vert[2] = new Vector3(fStartr_x, fStartr_y,  fWidth / 2);
            vert[3] = new Vector3(fStartR_x, fStartR_y, -fWidth / 2);
        }
        else
        {
            vert[0] = new Vector3(fStartR_x, fStartR_y, -fWidth / 2);
            vert[1] = new Vector3(fStartr_x, fStartr_y,  fWidth / 2);
            vert[2] = new Vector3(fStartr_x, fStartr_y, -fWidth / 2);
            vert[3] = new Vector3(fStartR_x, fStartR_y,  fWidth / 2);
        }

        // Mesh.vertices returns a copy, so the edited array has to be assigned back. The bounds
        // and normals are then recalculated to match the moved points.
        meshFilterTest_Start.mesh.vertices = vert;
        meshFilterTest_Start.mesh.RecalculateBounds();
        meshFilterTest_Start.mesh.RecalculateNormals();

        // The old collider is removed at once, and a new MeshCollider is added so that it reads
        // the reshaped mesh. Destroy would defer the removal to the end of the frame.
        if (meshFilterTest_Start.GetComponent<MeshCollider>() != null)
        {
            DestroyImmediate(meshFilterTest_Start.GetComponent<MeshCollider>());
        }
        gmeTest_Start.AddComponent<MeshCollider>().convex = false;

        // The highlight cap uses the opposite z order from the main cap in both branches, so its
        // faces point the other way. It gets no collider.
        vert = meshFilter_HL_Test_Start.mesh.vertices;

        if (fEndDeg > fStartDeg)
        {
            vert[0] = new Vector3(fStartR_x, fStartR_y, -fWidth / 2);
            vert[1] = new Vector3(fStartr_x, fStartr_y,  fWidth / 2);
            vert[2] = new Vector3(fStartr_x, fStartr_y, -fWidth / 2);
            vert[3] = new Vector3(fStartR_x, fStartR_y,  fWidth / 2);
        }
        else
        {
            vert[0] = new Vector3(fStartR_x, fStartR_y,  fWidth / 2);
            vert[1] = new Vector3(fStartr_x, fStartr_y, -fWidth / 2);
            vert[2] = new Vector3(fStartr_x, fStartr_y,  fWidth / 2);
            vert[3] = new Vector3(fStartR_x, fStartR_y, -fWidth / 2);
        }

        meshFilter_HL_Test_Start.mesh.vertices = vert;
        meshFilter_HL_Test_Start.mesh.RecalculateBounds();
        meshFilter_HL_Test_Start.mesh.RecalculateNormals();
        #endregion

        #region 结束端
        // The end cap mirrors the start cap: in each branch its z order is reversed relative to
        // the start cap, because it closes the opposite end of the shape.
        vert = meshFilterTest_End.mesh.vertices;

        if (fEndDeg > fStartDeg)
        {
            vert[0] = new Vector3(fEndR_x, fEndR_y, -fWidth / 2);
            vert[1] = new Vector3(fEndr_x, fEndr_y,  fWidth / 2);
            vert[2] = new Vector3(fEndr_x, fEndr_y, -fWidth / 2);
            vert[3] = new Vector3(fEndR_x, fEndR_y,  fWidth / 2);
        }
        else
        {
            vert[0] = new Vector3(fEndR_x, fEndR_y,  fWidth / 2);
            vert[1] = new Vector3(fEndr_x, fEndr_y, -fWidth / 2);
            vert[2] = new Vector3(fEndr_x, fEndr_y,  fWidth / 2);
            vert[3] = new Vector3(fEndR_x, fEndR_y, -fWidth / 2);
        }

        meshFilterTest_End.mesh.vertices = vert;
        meshFilterTest_End.mesh.RecalculateBounds();
        meshFilterTest_End.mesh.RecalculateNormals();

        if (meshFilterTest_End.GetComponent<MeshCollider>() != null)
        {
            DestroyImmediate(meshFilterTest_End.GetComponent<MeshCollider>());
        }
        gmeTest_End.AddComponent<MeshCollider>().convex = false;

        vert = meshFilter_HL_Test_End.mesh.vertices;

        if (fEndDeg > fStartDeg)
        {
            vert[0] = new Vector3(fEndR_x, fEndR_y,  fWidth / 2);
            vert[1] = new Vector3(fEndr_x, fEndr_y, -fWidth / 2);
            vert[2] = new Vector3(fEndr_x, fEndr_y,  fWidth / 2);
            vert[3] = new Vector3(fEndR_x, fEndR_y, -fWidth / 2);
        }
        else
        {
            vert[0] = new Vector3(fEndR_x, fEndR_y, -fWidth / 2);
            vert[1] = new Vector3(fEndr_x, fEndr_y,  fWidth / 2);
            vert[2] = new Vector3(fEndr_x, fEndr_y, -fWidth / 2);
            vert[3] = new Vector3(fEndR_x, fEndR_y,  fWidth / 2);
        }

        meshFilter_HL_Test_End.mesh.vertices = vert;
        meshFilter_HL_Test_End.mesh.RecalculateBounds();
        meshFilter_HL_Test_End.mesh.RecalculateNormals();
        #endregion

        #region Side面 R
        // The outer curved surface is a strip with two vertices per sample, one at +z and one at
        // -z. Each pair of neighbouring samples makes a quad of six indices, so 92 samples give
        // 184 vertices and 546 indices.
        Vector3[] vertR = new Vector3[iCount * 2];
        int[] triR = new int[(iCount - 1) * 6];

        for (int k = 0; k < iCount; k++)
        {
            float fDeg = k < iCount - 1 ? fMinDeg + k : fMaxDeg;

            vertR[k * 2]     = new Vector3(fR * Mathf.Cos(fDeg * Mathf.Deg2Rad), fR * Mathf.Sin(fDeg * Mathf.Deg2Rad),  fWidth / 2);
            vertR[k * 2 + 1] = new Vector3(fR * Mathf.Cos(fDeg * Mathf.Deg2Rad), fR * Mathf.Sin(fDeg * Mathf.Deg2Rad), -fWidth / 2);
        }

        for (int k = 0; k < iCount - 1; k++)
        {
            // Sample k uses vertices 2k (front) and 2k+1 (back). The quad is split into the
            // triangles (2k, 2k+2, 2k+1) and (2k+1, 2k+2, 2k+3).
            triR[k * 6]     = k * 2;
            triR[k * 6 + 1] = k * 2 + 2;
            triR[k * 6 + 2] = k * 2 + 1;
            triR[k * 6 + 3] = k * 2 + 1;
            triR[k * 6 + 4] = k * 2 + 2;
            triR[k * 6 + 5] = k * 2 + 3;
        }

        // Clear comes first because the new vertex array may be shorter than the one the old
        // triangle list indexes. Assigning it before replacing the triangles would then fail.
        meshFilterTest_R.mesh.Clear();
        meshFilterTest_R.mesh.vertices = vertR;
        meshFilterTest_R.mesh.triangles = triR;
        meshFilterTest_R.mesh.RecalculateBounds();
        meshFilterTest_R.mesh.RecalculateNormals();

        if (gmeTest_R.GetComponent<MeshCollider>() != null)
        {
            DestroyImmediate(gmeTest_R.GetComponent<MeshCollider>());
        }
        gmeTest_R.AddComponent<MeshCollider>().convex = false;

        meshFilter_HL_Test_R.mesh.Clear();
        meshFilter_HL_Test_R.mesh.vertices = vertR;
        meshFilter_HL_Test_R.mesh.triangles = triR;
        meshFilter_HL_Test_R.mesh.RecalculateBounds();
        meshFilter_HL_Test_R.mesh.RecalculateNormals();
        #endregion

        #region Side面 r
        Vector3[] vertr = new Vector3[iCount * 2];
        int[] trir = new int[(iCount - 1) * 6];

        for (int k = 0; k < iCount; k++)
        {
            float fDeg = k < iCount - 1 ? fMinDeg + k : fMaxDeg;

            vertr[k * 2]     = new Vector3(fr * Mathf.Cos(fDeg * Mathf.Deg2Rad), fr * Mathf.Sin(fDeg * Mathf.Deg2Rad),  fWidth / 2);
            vertr[k * 2 + 1] = new Vector3(fr * Mathf.Cos(fDeg * Mathf.Deg2Rad), fr * Mathf.Sin(fDeg * Mathf.Deg2Rad), -fWidth / 2);
        }

        for (int k = 0; k < iCount - 1; k++)
        {
            // The inner surface lists each triangle in reverse order compared with the outer one,
            // so its normals point toward the centre rather than away from it.
            trir[k * 6]     = k * 2 + 1;
            trir[k * 6 + 1] = k * 2 + 2;
            trir[k * 6 + 2] = k * 2;
            trir[k * 6 + 3] = k * 2 + 3;
            trir[k * 6 + 4] = k * 2 + 2;
            trir[k * 6 + 5] = k * 2 + 1;
        }

        meshFilterTest_r.mesh.Clear();
        meshFilterTest_r.mesh.vertices = vertr;
        meshFilterTest_r.mesh.triangles = trir;
        meshFilterTest_r.mesh.RecalculateBounds();
        meshFilterTest_r.mesh.RecalculateNormals();

        if (gmeTest_r.GetComponent<MeshCollider>() != null)
        {
            DestroyImmediate(gmeTest_r.GetComponent<MeshCollider>());
        }
        gmeTest_r.AddComponent<MeshCollider>().convex = false;

        meshFilter_HL_Test_r.mesh.Clear();
        meshFilter_HL_Test_r.mesh.vertices = vertr;
        meshFilter_HL_Test_r.mesh.triangles = trir;
        meshFilter_HL_Test_r.mesh.RecalculateBounds();
        meshFilter_HL_Test_r.mesh.RecalculateNormals();
        #endregion

        #region Front面
        // Front-face vertices pair the outer and inner point of each sample at z = +fWidth/2.
        // Together they make a flat ring strip with the same index layout as the side strips.
        Vector3[] vertFront = new Vector3[iCount * 2];
        int[] triFront = new int[(iCount - 1) * 6];

        for (int k = 0; k < iCount; k++)
        {
            float fDeg = k < iCount - 1 ? fMinDeg + k : fMaxDeg;

            vertFront[k * 2]     = new Vector3(fR * Mathf.Cos(fDeg * Mathf.Deg2Rad), fR * Mathf.Sin(fDeg * Mathf.Deg2Rad), fWidth / 2);
            vertFront[k * 2 + 1] = new Vector3(fr * Mathf.Cos(fDeg * Mathf.Deg2Rad), fr * Mathf.Sin(fDeg * Mathf.Deg2Rad), fWidth / 2);
        }

        for (int k = 0; k < iCount - 1; k++)
        {
            // The front face uses the reversed triangle order and the back face uses the forward
            // order. This makes the two flat faces point in opposite directions along z.
            triFront[k * 6]     = k * 2 + 1;
            triFront[k * 6 + 1] = k * 2 + 2;
            triFront[k * 6 + 2] = k * 2;
            triFront[k * 6 + 3] = k * 2 + 3;
            triFront[k * 6 + 4] = k * 2 + 2;
            triFront[k * 6 + 5] = k * 2 + 1;
        }

        meshFilterTest_Front.mesh.Clear();
        meshFilterTest_Front.mesh.vertices = vertFront;
        meshFilterTest_Front.mesh.triangles = triFront;
        meshFilterTest_Front.mesh.RecalculateBounds();
        meshFilterTest_Front.mesh.RecalculateNormals();

        if (gmeTest_Front.GetComponent<MeshCollider>() != null)
        {
            DestroyImmediate(gmeTest_Front.GetComponent<MeshCollider>());
        }
        gmeTest_Front.AddComponent<MeshCollider>().convex = false;

        meshFilter_HL_Test_Front.mesh.Clear();
        meshFilter_HL_Test_Front.mesh.vertices = vertFront;
        meshFilter_HL_Test_Front.mesh.triangles = triFront;
        meshFilter_HL_Test_Front.mesh.RecalculateBounds();
        meshFilter_HL_Test_Front.mesh.RecalculateNormals();
        #endregion

        #region Back面
        Vector3[] vertBack = new Vector3[iCount * 2];
        int[] triBack = new int[(iCount - 1) * 6];

        for (int k = 0; k < iCount; k++)
        {
            float fDeg = k < iCount - 1 ? fMinDeg + k : fMaxDeg;

            vertBack[k * 2]     = new Vector3(fR * Mathf.Cos(fDeg * Mathf.Deg2Rad), fR * Mathf.Sin(fDeg * Mathf.Deg2Rad), -fWidth / 2);
            vertBack[k * 2 + 1] = new Vector3(fr * Mathf.Cos(fDeg * Mathf.Deg2Rad), fr * Mathf.Sin(fDeg * Mathf.Deg2Rad), -fWidth / 2);
        }

        for (int k = 0; k < iCount - 1; k++)
        {
            triBack[k * 6]     = k * 2;
            triBack[k * 6 + 1] = k * 2 + 2;
            triBack[k * 6 + 2] = k * 2 + 1;
            triBack[k * 6 + 3] = k * 2 + 1;
            triBack[k * 6 + 4] = k * 2 + 2;
            triBack[k * 6 + 5] = k * 2 + 3;
        }

        meshFilterTest_Back.mesh.Clear();
        meshFilterTest_Back.mesh.vertices = vertBack;
        meshFilterTest_Back.mesh.triangles = triBack;
        meshFilterTest_Back.mesh.RecalculateBounds();
        meshFilterTest_Back.mesh.RecalculateNormals();

        if (gmeTest_Back.GetComponent<MeshCollider>() != null)
        {
            DestroyImmediate(gmeTest_Back.GetComponent<MeshCollider>());
        }
        gmeTest_Back.AddComponent<MeshCollider>().convex = false;

        meshFilter_HL_Test_Back.mesh.Clear();
        meshFilter_HL_Test_Back.mesh.vertices = vertBack;
        meshFilter_HL_Test_Back.mesh.triangles = triBack;
        meshFilter_HL_Test_Back.mesh.RecalculateBounds();
        meshFilter_HL_Test_Back.mesh.RecalculateNormals();
        #endregion

        // The cube is centred on the sampled XY box and at z 0, since all the geometry is
        // symmetric about z = 0. Each size is padded by 0.001, so no axis collapses to zero when
        // the width is 0 or the arc is degenerate.
        gmeCube.transform.localPosition = new Vector3((fMinX + fMaxX) * 0.5f, (fMinY + fMaxY) * 0.5f, 0);
        gmeCube.transform.localScale    = new Vector3((fMaxX - fMinX) + 0.001f, (fMaxY - fMinY) + 0.001f, fWidth + 0.001f);
    }
#endregion
}
