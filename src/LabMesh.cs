/*
 * Builds Unity meshes for bodies of revolution around the y axis from a height and radius profile.
 * Variants add a radial bulge over a band of angles on two profile rows, build a fixed dome with
 * randomly jittered but still joined corners, or cut an existing mesh with a plane and close the
 * cut with a strip. Every builder gives each triangle its own three vertices, so the vertex and
 * index arrays have equal length and a running face counter places both. RingPoint, Grow, FindBand
 * and SetQuadTriangles are shared by the builders. CreatCutMesh reads such meshes three indices at
 * a time and relies on RingPoint producing shapes that mirror across z = 0.
 */
using System;
using UnityEngine;
using System.Runtime.CompilerServices;

public static class LabMesh
{
    /// <summary>
    /// Radial offsets for profile rows 6 and 7, indexed by the band FindBand returns and multiplied
    /// by initMeshScale in Grow. ShellStartSteps is ShellMiddleSteps shifted one band later
    /// (Start[b] equals Middle[b-1]). So a row-7 quad's lower-left corner gets the offset that the
    /// previous band's row-6 quad gave its upper-right corner at the same angle, and the shared
    /// ring stays continuous.
    /// </summary>
    private static readonly float[] ShellStartSteps = { 0f, 0.0005f, 0.001f, 0.0015f, 0.002f, 0.003f, 0.002f, 0.0015f, 0.001f, 0.0005f };
    private static readonly float[] ShellMiddleSteps = { 0.0005f, 0.001f, 0.0015f, 0.002f, 0.003f, 0.002f, 0.0015f, 0.001f, 0.0005f, 0f };
    private static readonly float[] ShellUpperSteps = { 0.001f, 0.003f, 0.005f, 0.007f, 0.008f, 0.007f, 0.005f, 0.003f, 0.001f, 0f };
    /// <summary>
    /// Rim offsets for the top fan in CreatMeshShaoBei. TopFarSteps[b] equals TopNearSteps[b+1], so
    /// one fan triangle's far vertex and the next triangle's near vertex, which sit at the same
    /// angle, get the same offset. TopNearSteps[i] also equals ShellUpperSteps[i-1], which matches
    /// the row-7 upper ring when that ring is the top one.
    /// </summary>
    private static readonly float[] TopNearSteps = { 0f, 0.001f, 0.003f, 0.005f, 0.007f, 0.008f, 0.007f, 0.005f, 0.003f, 0.001f, 0f };
    private static readonly float[] TopFarSteps = { 0.001f, 0.003f, 0.005f, 0.007f, 0.008f, 0.007f, 0.005f, 0.003f, 0.001f, 0f, 0f };

    /// <summary>
    /// Builds a surface of revolution in which HRStep[row,0] is the height and HRStep[row,1] the
    /// radius of ring row, for rows 0 to heightCount-1. The side has one quad per angular step
    /// between neighbouring rings, and optional fans close the first ring (bottom) and the last
    /// ring (top). Only side vertices get UVs. Cap vertices keep (0,0).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static public Mesh CreatMesh(int heightCount, float degStep, float[,] HRStep, bool isAroud, bool isTop, bool isBottom)
    {
        int row;
        float turnStep, nowH, nextH, nowR, nextR, minH, maxH, angle;
        int aroundCount = 0, topCount = 0, bottomCount = 0, total;
        Vector3[] vertices;
        Vector2[] uv;
        int[] triangles;
        int face;
        Mesh mesh;

        // Degrees to radians, e.g. 10 degrees gives about 0.1745.
        turnStep = degStep * Mathf.PI / 180;
        minH = HRStep[0, 0];
        maxH = HRStep[heightCount - 1, 0];

        // With N = (int)(360/degStep) steps, each step between two rings is a quad of 2 triangles
        // times 3 vertices. For example, degStep 10 and heightCount 5 give 36*6*4 = 864. A
        // non-divisor such as 7 truncates to 51 steps. Each cap is a fan of N-1 triangles.
        if (isAroud) aroundCount = (int)(360f / degStep) * 2 * 3 * (heightCount - 1);
        if (isTop) topCount = ((int)(360f / degStep) - 1) * 3;
        if (isBottom) bottomCount = ((int)(360f / degStep) - 1) * 3;
        total = aroundCount + topCount + bottomCount;

        vertices = new Vector3[total];
        uv = new Vector2[total];
        // One index per vertex, since no vertex is shared between triangles.
        triangles = new int[total];
        face = 0;

        if (isAroud)
        {
            row = 0;
            while (row < heightCount - 1)
            {
                angle = 0f;
                while (angle < 2 * Mathf.PI - turnStep)//按角度步进要生成面
                {
                    nowH = HRStep[row, 0];
                    nextH = HRStep[row + 1, 0];
                    nowR = HRStep[row, 1];
                    nextR = HRStep[row + 1, 1];

                    // Six vertices per quad, each quad taking two triangles: 0 and 1 on the lower
                    // ring at angle and angle+turnStep, 2 and 3 on the upper ring. Vertices 4 and
                    // 5 repeat the positions of 2 and 0.
                    vertices[face * 6] = RingPoint(angle, nowR, nowH);
                    vertices[face * 6 + 1] = RingPoint(angle + turnStep, nowR, nowH);
                    vertices[face * 6 + 2] = RingPoint(angle + turnStep, nextR, nextH);
                    vertices[face * 6 + 3] = RingPoint(angle, nextR, nextH);
                    vertices[face * 6 + 4] = RingPoint(angle + turnStep, nextR, nextH);
                    vertices[face * 6 + 5] = RingPoint(angle, nowR, nowH);

                    // u is the fraction of a full turn, and v is the height normalised between the
                    // first and last rows, so those two heights must differ. For example, minH 0,
                    // maxH 2 and a ring at height 0.5 give v 0.25, and angle π gives u 0.5.
                    uv[face * 6] = new Vector2(angle / (Mathf.PI * 2), (nowH - minH) / (maxH - minH));
                    uv[face * 6 + 1] = new Vector2((angle + turnStep) / (Mathf.PI * 2), (nowH - minH) / (maxH - minH));
                    uv[face * 6 + 2] = new Vector2((angle + turnStep) / (Mathf.PI * 2), (nextH - minH) / (maxH - minH));
                    uv[face * 6 + 3] = new Vector2(angle / (Mathf.PI * 2), (nextH - minH) / (maxH - minH));
                    uv[face * 6 + 4] = new Vector2((angle + turnStep) / (Mathf.PI * 2), (nextH - minH) / (maxH - minH));
                    uv[face * 6 + 5] = new Vector2(angle / (Mathf.PI * 2), (nowH - minH) / (maxH - minH));

                    SetQuadTriangles(triangles, face);

                    face = face + 1;
                    angle = angle + turnStep;
                }
                row = row + 1;
            }
            // face has been counting quads, and the caps index by triangles (face*3). Doubling
            // face turns, for example, 10 quads into 20 triangles, and 20*3 = 60 = 10*6, so the
            // caps continue exactly where the side quads ended.
            face = face * 2;
        }

        if (isBottom)
        {
            nowH = HRStep[0, 0];
            nowR = HRStep[0, 1];
            angle = 0f;
            // The fan runs for steps k while k < N - 1.5, that is k = 0 to N-2, giving N-1
            // triangles to match bottomCount. Each triangle joins the rim point at angle 0 to the
            // points at steps k+1 and k+2, so the last one ends at N steps, back at angle 0. The
            // extra half step keeps accumulated float error from adding or dropping a triangle.
            while (angle < 2 * Mathf.PI - 1.5 * turnStep)//按角度步进要生成面
            {
                vertices[face * 3] = RingPoint(0f, nowR, nowH);
                vertices[face * 3 + 1] = RingPoint(angle + turnStep, nowR, nowH);
                vertices[face * 3 + 2] = RingPoint(angle + 2f * turnStep, nowR, nowH);
                // Bottom triangles keep vertex order. The top cap below swaps the last two
                // indices, so the two caps face opposite ways.
                triangles[face * 3] = face * 3;
                triangles[face * 3 + 1] = face * 3 + 1;
                triangles[face * 3 + 2] = face * 3 + 2;
                face = face + 1;
                angle = angle + turnStep;
            }
        }

        if (isTop)
        {
            nowH = HRStep[heightCount - 1, 0];
            nowR = HRStep[heightCount - 1, 1];
            angle = 0f;
            while (angle < 2 * Mathf.PI - 1.5 * turnStep)//按角度步进要生成面
            {
                vertices[face * 3] = RingPoint(0f, nowR, nowH);
                vertices[face * 3 + 1] = RingPoint(angle + turnStep, nowR, nowH);
                vertices[face * 3 + 2] = RingPoint(angle + 2f * turnStep, nowR, nowH);
                triangles[face * 3] = face * 3;
                triangles[face * 3 + 1] = face * 3 + 2;
                triangles[face * 3 + 2] = face * 3 + 1;
                face = face + 1;
                angle = angle + turnStep;
            }
        }

        mesh = new Mesh();
        //将新计算的点坐标信息存储到网格对象中去
        mesh.Clear();
        // Vertices are assigned before triangles because Unity checks triangle indices against the
        // current vertex count. With no shared vertices, RecalculateNormals gives each triangle
        // flat shading.
        mesh.vertices = vertices;
        mesh.uv = uv;
        mesh.triangles = triangles;
        mesh.Optimize();
        mesh.RecalculateNormals();

        return mesh;
    }

    /// <summary>
    /// Same ring and cap layout as CreatMesh but without UVs. Over a band of angles around π (the
    /// −x side), it pushes the radius of profile rows 6 and 7 and of the top rim outward by the
    /// table offsets times initMeshScale. The bulge therefore needs heightCount of at least 9 for
    /// row 7 to exist.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static public Mesh CreatMeshShaoBei(int heightCount, float degStep, float[,] HRStep, bool isAroud, bool isTop, bool isBottom, float initMeshScale)
    {
        int row, band;
        float turnStep, nowH, nextH, nowR, nextR, angle;
        float startStep, endStep, upperStep;
        int aroundCount = 0, topCount = 0, bottomCount = 0, total;
        Vector3[] vertices;
        int[] triangles;
        int face;
        Mesh mesh;

        turnStep = degStep * Mathf.PI / 180;

        if (isAroud) aroundCount = (int)(360f / degStep) * 2 * 3 * (heightCount - 1);
        if (isTop) topCount = ((int)(360f / degStep) - 1) * 3;
        if (isBottom) bottomCount = ((int)(360f / degStep) - 1) * 3;
        total = aroundCount + topCount + bottomCount;

        vertices = new Vector3[total];
        triangles = new int[total];
        face = 0;

        if (isAroud)
        {
            row = 0;
            while (row < heightCount - 1)
            {
                angle = 0f;
                while (angle < 2 * Mathf.PI - turnStep)//按角度步进要生成面
                {
                    nowH = HRStep[row, 0];
                    nextH = HRStep[row + 1, 0];
                    nowR = HRStep[row, 1];
                    nextR = HRStep[row + 1, 1];

                    // band -1 and zero steps mean an ordinary quad. Only rows 6 and 7 look up a
                    // band.
                    band = -1;
                    startStep = 0f;
                    endStep = 0f;
                    upperStep = 0f;
                    if (row == 6)
                    {
                        // Worked example with degStep 10: π is step 18, and band b is the open
                        // interval from step 12.5+b to 13.5+b. The quad starting at step 13+b
                        // therefore gets band b, so bands 0 to 9 cover steps 13 to 22.
                        band = FindBand(angle, turnStep, -5.5, 10);
                        if (band >= 0)
                        {
                            // Row 6 moves only its upper-right corner, the ring it shares with row
                            // 7, keeping its lower edge on row 6's own ring.
                            upperStep = ShellMiddleSteps[band];
                        }
                    }
                    else if (row == 7)
                    {
                        band = FindBand(angle, turnStep, -5.5, 10);
                        if (band >= 0)
                        {
                            startStep = ShellStartSteps[band];
                            endStep = ShellMiddleSteps[band];
                            upperStep = ShellUpperSteps[band];
                        }
                    }

                    if (band >= 0)
                    {
                        // Row 7 moves its lower corners by the Start/Middle offsets, which equal
                        // what row 6 gave that ring, and its upper-right corner by
                        // ShellUpperSteps.
                        vertices[face * 6] = RingPoint(angle, Grow(nowR, startStep, initMeshScale), nowH);
                        vertices[face * 6 + 1] = RingPoint(angle + turnStep, Grow(nowR, endStep, initMeshScale), nowH);
                        vertices[face * 6 + 2] = RingPoint(angle + turnStep, Grow(nextR, upperStep, initMeshScale), nextH);
                        // Upper-left is copied from the previous quad's vertex 4, its upper-right
                        // corner at this quad's starting angle, so the raised upper edge stays
                        // joined. With degStep 10, band quads start at step 13, so that slot
                        // belongs to the preceding quad of the same row.
                        vertices[face * 6 + 3] = vertices[face * 6 - 2];
                        vertices[face * 6 + 4] = vertices[face * 6 + 2];
                        vertices[face * 6 + 5] = vertices[face * 6];
                    }
                    else
                    {
                        vertices[face * 6] = RingPoint(angle, nowR, nowH);
                        vertices[face * 6 + 1] = RingPoint(angle + turnStep, nowR, nowH);
                        vertices[face * 6 + 2] = RingPoint(angle + turnStep, nextR, nextH);
                        vertices[face * 6 + 3] = RingPoint(angle, nextR, nextH);
                        vertices[face * 6 + 4] = RingPoint(angle + turnStep, nextR, nextH);
                        vertices[face * 6 + 5] = RingPoint(angle, nowR, nowH);
                    }

                    SetQuadTriangles(triangles, face);

                    face = face + 1;
                    angle = angle + turnStep;
                }
                row = row + 1;
            }
            face = face * 2;
        }

        if (isBottom)
        {
            nowH = HRStep[0, 0];
            nowR = HRStep[0, 1];
            angle = 0f;
            while (angle < 2 * Mathf.PI - 1.5 * turnStep)//按角度步进要生成面
            {
                vertices[face * 3] = RingPoint(0f, nowR, nowH);
                vertices[face * 3 + 1] = RingPoint(angle + turnStep, nowR, nowH);
                vertices[face * 3 + 2] = RingPoint(angle + 2f * turnStep, nowR, nowH);
                triangles[face * 3] = face * 3;
                triangles[face * 3 + 1] = face * 3 + 1;
                triangles[face * 3 + 2] = face * 3 + 2;
                face = face + 1;
                angle = angle + turnStep;
            }
        }

        if (isTop)
        {
            nowH = HRStep[heightCount - 1, 0];
            nowR = HRStep[heightCount - 1, 1];
            angle = 0f;
            while (angle < 2 * Mathf.PI - 1.5 * turnStep)//按角度步进要生成面
            {
                startStep = 0f;
                endStep = 0f;
                // Band b here is the fan triangle at step 12+b (offset -6.5, 11 bands). With
                // degStep 10 that covers steps 12 to 22, one step earlier than the side bands, so
                // rim points at steps 13 to 23 can move.
                band = FindBand(angle, turnStep, -6.5, 11);
                if (band >= 0)
                {
                    startStep = TopNearSteps[band];
                    endStep = TopFarSteps[band];
                }

                vertices[face * 3] = RingPoint(0f, nowR, nowH);
                // Near and far rim points each take their own offset. The fan centre at angle 0
                // never moves.
                vertices[face * 3 + 1] = RingPoint(angle + turnStep, Grow(nowR, startStep, initMeshScale), nowH);
                vertices[face * 3 + 2] = RingPoint(angle + 2f * turnStep, Grow(nowR, endStep, initMeshScale), nowH);
                triangles[face * 3] = face * 3;
                triangles[face * 3 + 1] = face * 3 + 2;
                triangles[face * 3 + 2] = face * 3 + 1;
                face = face + 1;
                angle = angle + turnStep;
            }
        }

        // No UVs are set, so this mesh has none.
        mesh = new Mesh();
        //将新计算的点坐标信息存储到网格对象中去
        mesh.Clear();
        mesh.vertices = vertices;
        mesh.triangles = triangles;
        mesh.Optimize();
        mesh.RecalculateNormals();
        return mesh;
    }

    /// <summary>
    /// Builds the side of a fixed dome of revolution with polar UVs. degStep is forced to 6
    /// degrees, and the profile is computed here, so the HRStep and heightCount arguments are not
    /// used for geometry. Corners that coincide are found and moved together by a small random
    /// jitter before the mesh is built.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static public Mesh CreatSolidMesh(int heightCount, float degStep, float[,] HRStep, bool isAroud, bool isTop, bool isBottom)
    {
        float uvScale = 1f;
        degStep = 6f;
        float turnStep = degStep * Mathf.PI / 180;
        float curveScale = 1f;
        float curveDivisor = 0.04f;
        float maxRadius = 0.05f;
        // Chosen so the rim is at height 0: h(r) = heightOffset - sqrt(1 + r²/0.04). r = 0.05
        // gives 0, and r = 0 gives about 1.0308 - 1 = 0.0308.
        float heightOffset = Mathf.Sqrt(1f + maxRadius * maxRadius / curveDivisor) * curveScale;
        float radiusStep = 0.005f;
        // (int)((0.05+1e-5)/0.005)+1 = 10+1 = 11 rows, for radii 0.05 down to 0. The 1e-5 keeps
        // float rounding from truncating to 9.
        float[,] profile = new float[(int)((maxRadius + 1e-05) / radiusStep) + 1, 3];
        int row;
        float radius;
        float totalLength;
        float nowH, nextH, nowR, nextR, nowLength, nextLength, angle;
        int aroundCount = 0, topCount = 0, bottomCount = 0, total;
        Vector3[] vertices;
        Vector2[] uv;
        int[] triangles;
        int face;
        Mesh mesh;

        row = 0;
        radius = maxRadius;
        // Stopping half a step below zero makes sure the r ≈ 0 row is included despite subtraction
        // drift. Row 0 is the rim and the last row is the centre.
        while (radius > -0.5 * radiusStep)
        {
            profile[row, 1] = radius;
            profile[row, 0] = -Mathf.Sqrt(1f + radius * radius / curveDivisor) * curveScale + heightOffset;
            row = row + 1;
            radius = radius - radiusStep;
        }
        heightCount = row;

        totalLength = 0f;
        // Walks from the centre outward, summing segment lengths of the profile curve.
        // profile[row,2] is the curve length from the centre to that ring. The last row keeps 0,
        // and totalLength ends as the centre-to-rim length.
        row = heightCount - 2;
        while (row >= 0)
        {
            totalLength += Mathf.Sqrt((profile[row + 1, 1] - profile[row, 1]) * (profile[row + 1, 1] - profile[row, 1]) + (profile[row + 1, 0] - profile[row, 0]) * (profile[row + 1, 0] - profile[row, 0]));
            profile[row, 2] = totalLength;
            row = row - 1;
        }

        if (isAroud) aroundCount = (int)(2 * Mathf.PI / turnStep) * 2 * 3 * (heightCount - 1);
        if (isTop) topCount = ((int)(2 * Mathf.PI / turnStep) - 1) * 3;
        if (isBottom) bottomCount = ((int)(2 * Mathf.PI / turnStep) - 1) * 3;
        total = aroundCount + topCount + bottomCount;

        vertices = new Vector3[total];
        uv = new Vector2[total];
        triangles = new int[total];
        face = 0;

        if (isAroud)
        {
            row = 0;
            while (row < heightCount - 1)
            {
                angle = 0f;
                // The half-step margin lets the steps run all the way around, up to the one that
                // ends at 2π.
                while (angle < 2 * Mathf.PI - 0.5f * turnStep)//按角度步进要生成面
                {
                    nowH = profile[row, 0];
                    nextH = profile[row + 1, 0];
                    nowR = profile[row, 1];
                    nextR = profile[row + 1, 1];
                    nowLength = profile[row, 2];
                    nextLength = profile[row + 1, 2];

                    vertices[face * 6] = RingPoint(angle, nowR, nowH);
                    vertices[face * 6 + 1] = RingPoint(angle + turnStep, nowR, nowH);
                    vertices[face * 6 + 2] = RingPoint(angle + turnStep, nextR, nextH);
                    vertices[face * 6 + 3] = RingPoint(angle, nextR, nextH);
                    vertices[face * 6 + 4] = RingPoint(angle + turnStep, nextR, nextH);
                    vertices[face * 6 + 5] = RingPoint(angle, nowR, nowH);

                    // Polar mapping: the centre (length 0) maps to UV (0.5,0.5), and the rim maps
                    // to distance 0.5*uvScale from it in the direction of angle. Curve length
                    // therefore spreads linearly across a disc texture.
                    uv[face * 6] = new Vector2(0.5f + uvScale * 0.5f * (nowLength / totalLength) * Mathf.Cos(angle), 0.5f + uvScale * 0.5f * (nowLength / totalLength) * Mathf.Sin(angle));
                    uv[face * 6 + 1] = new Vector2(0.5f + uvScale * 0.5f * (nowLength / totalLength) * Mathf.Cos(angle + turnStep), 0.5f + uvScale * 0.5f * (nowLength / totalLength) * Mathf.Sin(angle + turnStep));
                    uv[face * 6 + 2] = new Vector2(0.5f + uvScale * 0.5f * (nextLength / totalLength) * Mathf.Cos(angle + turnStep), 0.5f + uvScale * 0.5f * (nextLength / totalLength) * Mathf.Sin(angle + turnStep));
                    uv[face * 6 + 3] = new Vector2(0.5f + uvScale * 0.5f * (nextLength / totalLength) * Mathf.Cos(angle), 0.5f + uvScale * 0.5f * (nextLength / totalLength) * Mathf.Sin(angle));
                    uv[face * 6 + 4] = new Vector2(0.5f + uvScale * 0.5f * (nextLength / totalLength) * Mathf.Cos(angle + turnStep), 0.5f + uvScale * 0.5f * (nextLength / totalLength) * Mathf.Sin(angle + turnStep));
                    uv[face * 6 + 5] = new Vector2(0.5f + uvScale * 0.5f * (nowLength / totalLength) * Mathf.Cos(angle), 0.5f + uvScale * 0.5f * (nowLength / totalLength) * Mathf.Sin(angle));

                    SetQuadTriangles(triangles, face);

                    face = face + 1;
                    angle = angle + turnStep;
                }
                row = row + 1;
            }
            face = face * 2;
        }

        // sameAs[i] is the lowest earlier index whose position matches vertex i within 1e-6 on
        // every axis, or -1 if vertex i is the first at its position.
        int[] sameAs = new int[total];
        int index, other;
        for (index = 0; index < total; index++)
        {
            sameAs[index] = -1;
        }
        // A comparison over all pairs, quadratic in total. All centre-ring vertices have radius 0,
        // so they coincide and share one root. Starting at 3 leaves the first triangle's vertices
        // as roots.
        for (index = 3; index < total; index++)
        {
            for (other = 0; other < index; other++)
            {
                if (sameAs[index] == -1
                    && Mathf.Abs(vertices[index].x - vertices[other].x) < 1e-6
                    && Mathf.Abs(vertices[index].y - vertices[other].y) < 1e-6
                    && Mathf.Abs(vertices[index].z - vertices[other].z) < 1e-6)
                {
                    sameAs[index] = other;
                }
            }
        }

        // Each root moves by a uniform amount in about ±0.00075 per axis, from Random.value in
        // [0,1].
        float jitter = 0.0015f;
        for (index = 0; index < total; index++)
        {
            // Duplicates are skipped. The inner loop below gives them their root's moved position,
            // so triangles sharing a corner stay joined.
            if (sameAs[index] != -1)
            {
                continue;
            }
            vertices[index] = new Vector3(
                vertices[index].x + UnityEngine.Random.value * jitter - jitter / 2f,
                vertices[index].y + UnityEngine.Random.value * jitter - jitter / 2f,
                vertices[index].z + UnityEngine.Random.value * jitter - jitter / 2f);
            for (other = index + 1; other < total; other++)
            {
                if (sameAs[other] == index)
                {
                    vertices[other] = vertices[index];
                }
            }
        }

        mesh = new Mesh();
        //将新计算的点坐标信息存储到网格对象中去
        mesh.Clear();
        mesh.vertices = vertices;
        mesh.uv = uv;
        mesh.triangles = triangles;
        mesh.Optimize();
        mesh.RecalculateNormals();
        return mesh;
    }

    /// <summary>
    /// Adds an intersection point to crossVertices for the cut section. Points with negative z are
    /// dropped, because the section is rebuilt later by mirroring the z ≥ 0 half. A point with the
    /// same x and y as the last entry replaces it only if its z is larger. Only the last entry is
    /// compared, so repeats further back are kept. Callers here ignore the return value.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static bool IsExistForCrossVertices(Vector3[] crossVertices, ref int crossCount, Vector3 tmpCross)
    {
        if (tmpCross.z < 0f)
        {
            return true;
        }
        if (crossCount == 0)
        {
            crossVertices[crossCount++] = tmpCross;
            return true;
        }

        Vector3 last = crossVertices[crossCount - 1];
        if (Mathf.Abs(last.x - tmpCross.x) < 1e-6f && Mathf.Abs(last.y - tmpCross.y) < 1e-6f)
        {
            if (Mathf.Abs(last.z - tmpCross.z) < 1e-6f || tmpCross.z < last.z)
            {
                return true;
            }
            if (tmpCross.z > last.z)
            {
                crossVertices[crossCount - 1] = tmpCross;
                return false;
            }
        }

        crossVertices[crossCount++] = tmpCross;
        return false;
    }

    /// <summary>
    /// Cuts initMesh with a plane and writes the kept part, plus a strip filling the cut, into
    /// mesh, which is cleared and reused. The plane passes through cutPlanePosition at cutPlaneDeg
    /// in the xy plane and runs almost parallel to z. iDirect's sign picks which side is kept.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    static public Mesh CreatCutMesh(int iDirect, float cutPlaneDeg, Vector3 cutPlanePosition, Mesh initMesh, Mesh mesh)
    {
        float planeX = cutPlanePosition.x;
        float planeY = cutPlanePosition.y;
        float planeRad = cutPlaneDeg / 180f * Mathf.PI;
        float slope = Mathf.Tan(planeRad);
        // Normal (tanθ, -1, 1e-7) with planeD gives tanθ·x − y + planeD = 0 at planeX, planeY. For
        // example, θ = 45 degrees through (1,0) keeps points by the sign of x − y − 1.
        float normalX = slope;
        float normalY = -1f;
        float normalZ = 1e-07f;
        float planeD = planeY - slope * planeX;
        Vector3 planeNormal = new Vector3(normalX, normalY, normalZ);

        // Past ±90 degrees the direction along the line reverses while the normal's y part stays
        // −1. Flipping iDirect keeps the chosen side tied to the rotated plane.
        if ((cutPlaneDeg >= 90f && cutPlaneDeg <= 180f) || (cutPlaneDeg >= -180f && cutPlaneDeg <= -90f))
        {
            iDirect = -iDirect;
        }

        int vertexCount = initMesh.vertexCount;
        Vector3[] initVertices = initMesh.vertices;
        int[] initTriangles = initMesh.triangles;
        // Each input triangle emits at most six vertices, twice its three. The buffers are trimmed
        // to count at the end.
        Vector3[] cutVertices = new Vector3[vertexCount * 2];
        int[] cutTriangles = new int[vertexCount * 2];
        Vector3[] crossVertices = new Vector3[vertexCount];
        int crossCount = 0;
        int count = 0;
        int index;
        Vector3 v0, v1, v2, cross;
        float side0, side1, side2;

        // Steps through triangles three indices at a time up to vertexCount. This assumes the
        // index list is as long as the vertex list, as in meshes whose triangles each use their
        // own vertices.
        for (index = 0; index < vertexCount; index += 3)
        {
            v0 = initVertices[initTriangles[index]];
            v1 = initVertices[initTriangles[index + 1]];
            v2 = initVertices[initTriangles[index + 2]];
            // Signed distance times iDirect: positive is kept, negative is removed, and zero
            // counts as on the plane.
            side0 = (v0.x * normalX + v0.y * normalY + v0.z * normalZ + planeD) * iDirect;
            side1 = (v1.x * normalX + v1.y * normalY + v1.z * normalZ + planeD) * iDirect;
            side2 = (v2.x * normalX + v2.y * normalY + v2.z * normalZ + planeD) * iDirect;

            if (side0 < 0f && side1 < 0f && side2 < 0f)
            {
                continue;
            }

            cutVertices[count] = v0;
            cutVertices[count + 1] = v1;
            cutVertices[count + 2] = v2;
            cutTriangles[count] = count;
            cutTriangles[count + 1] = count + 1;
            cutTriangles[count + 2] = count + 2;

            // Clipping cases. If exactly one corner is on the removed side, the kept quad becomes
            // two triangles (count grows by an extra 3). If two corners are removed, the triangle
            // shrinks toward the kept corner. With zeros, the first matching case in order wins.
            if (!(side0 > 0f && side1 > 0f && side2 > 0f))
            {
                cross = Vector3.zero;
                // v0 is cut off. Triangle one is (cross on v0–v2, v1, v2) and triangle two is
                // (cross on v0–v1, v1, cross on v0–v2).
                if (side0 <= 0f && side1 >= 0f && side2 >= 0f)
                {
                    cross = Math3D.CrossPointOfLineAndPlane(v0, v2 - v0, cutPlanePosition, planeNormal);
                    IsExistForCrossVertices(crossVertices, ref crossCount, cross);
                    cutVertices[count] = cross;
                    cross = Math3D.CrossPointOfLineAndPlane(v0, v1 - v0, cutPlanePosition, planeNormal);
                    IsExistForCrossVertices(crossVertices, ref crossCount, cross);
                    cutVertices[count + 3] = cross;
                    cutVertices[count + 4] = cutVertices[count + 1];
                    cutVertices[count + 5] = cutVertices[count];
                    cutTriangles[count + 3] = count + 3;
                    cutTriangles[count + 4] = count + 4;
                    cutTriangles[count + 5] = count + 5;
                    count += 3;
                }
                else if (side0 >= 0f && side1 <= 0f && side2 <= 0f)
                {
                    cross = Math3D.CrossPointOfLineAndPlane(v0, v1 - v0, cutPlanePosition, planeNormal);
                    IsExistForCrossVertices(crossVertices, ref crossCount, cross);
                    cutVertices[count + 1] = cross;
                    cross = Math3D.CrossPointOfLineAndPlane(v0, v2 - v0, cutPlanePosition, planeNormal);
                    IsExistForCrossVertices(crossVertices, ref crossCount, cross);
                    cutVertices[count + 2] = cross;
                }
                else if (side2 <= 0f && side1 >= 0f && side0 >= 0f)
                {
                    // v2 is cut off. The triangles become (v0, v1, cross on v1–v2) and (v0, cross
                    // on v1–v2, cross on v0–v2).
                    cross = Math3D.CrossPointOfLineAndPlane(v2, v2 - v1, cutPlanePosition, planeNormal);
                    IsExistForCrossVertices(crossVertices, ref crossCount, cross);
                    cutVertices[count + 2] = cross;
                    cross = Math3D.CrossPointOfLineAndPlane(v2, v2 - v0, cutPlanePosition, planeNormal);
                    IsExistForCrossVertices(crossVertices, ref crossCount, cross);
                    cutVertices[count + 3] = cutVertices[count];
                    cutVertices[count + 4] = cutVertices[count + 2];
                    cutVertices[count + 5] = cross;
                    cutTriangles[count + 3] = count + 3;
                    cutTriangles[count + 4] = count + 4;
                    cutTriangles[count + 5] = count + 5;
                    count += 3;
                }
                else if (side2 >= 0f && side1 <= 0f && side0 <= 0f)
                {
                    // Only v2 is kept, and v0 and v1 move to the crossings on their edges with v2.
                    cross = Math3D.CrossPointOfLineAndPlane(v2, v2 - v0, cutPlanePosition, planeNormal);
                    IsExistForCrossVertices(crossVertices, ref crossCount, cross);
                    cutVertices[count] = cross;
                    cross = Math3D.CrossPointOfLineAndPlane(v2, v2 - v1, cutPlanePosition, planeNormal);
                    IsExistForCrossVertices(crossVertices, ref crossCount, cross);
                    cutVertices[count + 1] = cross;
                }
                else if (side1 <= 0f && side0 >= 0f && side2 >= 0f)
                {
                    // v1 is cut off. The triangles become (v0, cross on v0–v1, v2) and (cross on
                    // v0–v1, cross on v1–v2, v2).
                    cross = Math3D.CrossPointOfLineAndPlane(v1, v1 - v0, cutPlanePosition, planeNormal);
                    IsExistForCrossVertices(crossVertices, ref crossCount, cross);
                    cutVertices[count + 1] = cross;
                    cross = Math3D.CrossPointOfLineAndPlane(v1, v2 - v1, cutPlanePosition, planeNormal);
                    IsExistForCrossVertices(crossVertices, ref crossCount, cross);
                    cutVertices[count + 3] = cutVertices[count + 1];
                    cutVertices[count + 4] = cross;
                    cutVertices[count + 5] = cutVertices[count + 2];
                    cutTriangles[count + 3] = count + 3;
                    cutTriangles[count + 4] = count + 4;
                    cutTriangles[count + 5] = count + 5;
                    count += 3;
                }
                else if (side1 >= 0f && side0 <= 0f && side2 <= 0f)
                {
                    // Only v1 is kept, and v0 and v2 move to the crossings on their edges with v1.
                    cross = Math3D.CrossPointOfLineAndPlane(v1, v1 - v0, cutPlanePosition, planeNormal);
                    IsExistForCrossVertices(crossVertices, ref crossCount, cross);
                    cutVertices[count] = cross;
                    cross = Math3D.CrossPointOfLineAndPlane(v1, v2 - v1, cutPlanePosition, planeNormal);
                    IsExistForCrossVertices(crossVertices, ref crossCount, cross);
                    cutVertices[count + 2] = cross;
                }
            }
            count += 3;
        }

        // Orders the section points along the axis the cut line runs closer to: x for slopes
        // within 45 degrees of horizontal, y otherwise. The direction depends on the quadrant, so
        // neighbours in the list are neighbours along the cut.
        float absDeg = Mathf.Abs(cutPlaneDeg);
        if (absDeg <= 45f || (absDeg > 135f && absDeg <= 180f))
        {
            SortCrossVertices(crossVertices, crossCount, 0, true);
        }
        else if ((cutPlaneDeg >= 0f && cutPlaneDeg < 90f) || (cutPlaneDeg > -180f && cutPlaneDeg <= -90f))
        {
            SortCrossVertices(crossVertices, crossCount, 1, true);
        }
        else
        {
            SortCrossVertices(crossVertices, crossCount, 1, false);
        }

        // Each pair of consecutive section points and their z-mirrored copies form a quad spanning
        // z to −z. This closes the cut because RingPoint shapes mirror across z = 0.
        for (index = 0; index < crossCount - 1; index++)
        {
            cutVertices[count] = crossVertices[index];
            cutVertices[count + 1] = new Vector3(crossVertices[index + 1].x, crossVertices[index + 1].y, -crossVertices[index + 1].z);
            cutVertices[count + 2] = new Vector3(crossVertices[index].x, crossVertices[index].y, -crossVertices[index].z);
            cutVertices[count + 3] = crossVertices[index + 1];
            cutVertices[count + 4] = new Vector3(crossVertices[index + 1].x, crossVertices[index + 1].y, -crossVertices[index + 1].z);
            cutVertices[count + 5] = crossVertices[index];
            // The winding follows iDirect after the flip above, so the strip faces out of the kept
            // side.
            if (iDirect == 1)
            {
                cutTriangles[count] = count + 2;
                cutTriangles[count + 1] = count + 1;
                cutTriangles[count + 2] = count;
                cutTriangles[count + 3] = count + 5;
                cutTriangles[count + 4] = count + 4;
                cutTriangles[count + 5] = count + 3;
            }
            else
            {
                cutTriangles[count] = count;
                cutTriangles[count + 1] = count + 1;
                cutTriangles[count + 2] = count + 2;
                cutTriangles[count + 3] = count + 3;
                cutTriangles[count + 4] = count + 4;
                cutTriangles[count + 5] = count + 5;
            }
            count += 6;
        }

        Vector3[] finalVertices = new Vector3[count];
        int[] finalTriangles = new int[count];
        for (index = 0; index < count; index++)
        {
            finalVertices[index] = cutVertices[index];
            finalTriangles[index] = cutTriangles[index];
        }

        // The result goes into the caller's mesh, while initMesh is only read.
        mesh.Clear();
        mesh.vertices = finalVertices;
        mesh.triangles = finalTriangles;
        mesh.Optimize();
        mesh.RecalculateNormals();
        return mesh;
    }

    /// <summary>
    /// Point on a horizontal circle around the y axis. Angle 0 is +x, and angle π/2 is +z.
    /// </summary>
    private static Vector3 RingPoint(float angle, float radius, float height)
    {
        return new Vector3(Mathf.Cos(angle) * radius, height, Mathf.Sin(angle) * radius);
    }

    /// <summary>
    /// A zero step returns the radius untouched whatever the scale. Otherwise the radius grows by
    /// step*scale, e.g. 0.003*2 adds 0.006.
    /// </summary>
    private static float Grow(float radius, float step, float scale)
    {
        if (step == 0f)
        {
            return radius;
        }
        return radius + step * scale;
    }

    /// <summary>
    /// Returns the first band b whose open interval, π + turnStep·(firstLow+b) to π +
    /// turnStep·(firstLow+b+1), contains angle, or -1. Fractional firstLow values such as -5.5 keep
    /// step angles off the interval ends.
    /// </summary>
    private static int FindBand(float angle, float turnStep, double firstLow, int bandCount)
    {
        for (int band = 0; band < bandCount; band++)
        {
            if (angle > Mathf.PI + turnStep * (firstLow + band) && angle < Mathf.PI + turnStep * (firstLow + band + 1))
            {
                return band;
            }
        }
        return -1;
    }

    /// <summary>
    /// Fills the six indices of quad face. The first triangle is reversed (2,1,0) and the second
    /// kept (3,4,5), so both face the same way given the corner order the builders use.
    /// </summary>
    private static void SetQuadTriangles(int[] triangles, int face)
    {
        triangles[face * 6] = face * 6 + 2;
        triangles[face * 6 + 1] = face * 6 + 1;
        triangles[face * 6 + 2] = face * 6;
        triangles[face * 6 + 3] = face * 6 + 3;
        triangles[face * 6 + 4] = face * 6 + 4;
        triangles[face * 6 + 5] = face * 6 + 5;
    }

    /// <summary>
    /// Selection sort on one component (0 for x, 1 for y) of the first count points, in place. It
    /// is quadratic and does not keep the order of equal values.
    /// </summary>
    private static void SortCrossVertices(Vector3[] points, int count, int axis, bool descending)
    {
        for (int index = 0; index < count - 1; index++)
        {
            int best = index;
            float bestValue = points[index][axis];
            for (int other = index + 1; other < count; other++)
            {
                if (descending ? points[other][axis] > bestValue : points[other][axis] < bestValue)
                {
                    bestValue = points[other][axis];
                    best = other;
                }
            }
            if (best != index)
            {
                Vector3 swap = points[index];
                points[index] = points[best];
                points[best] = swap;
            }
        }
    }
}
