/*
 * Rebuilds the force arrows drawn through a region whenever the lab object's data changes.
 * ReFreshArrow first recolors the edge lines, then compares the object's color, vector, body
 * scale, sizes, angles, flags and visibility with cached copies and stops if none changed. On a
 * change it notifies some other lab objects, updates the cache, destroys the old arrows and, if
 * the object is enabled, visible and has a nonzero vector, casts rays along the vector to find
 * where each arrow starts and ends. Arrows form a grid of parallel lines: a center line, optional
 * sideways rows and optional columns in each row.
 */
using UnityEngine;

public partial class _Arc_DianChang_S : MonoBehaviour
{
    /// <summary>
    /// Cached visibility, compared with labObj.isVisible so that showing or hiding the object
    /// forces a rebuild.
    /// </summary>
    private bool bOldIsVisible;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]//不让编译器内联优化
    private void ReFreshArrow()
    {
        // The edge colors are set before the change check, so they follow colorDates[0] on every
        // call even when the arrows are not rebuilt.
        lineRenderEdgeArc_Front_R.material.color = labObj.colorDates[0];
        lineRenderEdgeArc_Back_R.material.color = labObj.colorDates[0];
        lineRenderEdgeArc_Front_r.material.color = labObj.colorDates[0];
        lineRenderEdgeArc_Back_r.material.color = labObj.colorDates[0];
        lineRenderEdgeStartXY_Front.material.color = labObj.colorDates[0];
        lineRenderEdgeStartXY_Back.material.color = labObj.colorDates[0];
        lineRenderEdgeEndXY_Front.material.color = labObj.colorDates[0];
        lineRenderEdgeEndXY_Back.material.color = labObj.colorDates[0];
        lineRenderEdgeStartZ_R.material.color = labObj.colorDates[0];
        lineRenderEdgeStartZ_r.material.color = labObj.colorDates[0];
        lineRenderEdgeEndZ_R.material.color = labObj.colorDates[0];
        lineRenderEdgeEndZ_r.material.color = labObj.colorDates[0];

        // Only the values listed here are compared, so moving or rotating this transform alone
        // does not rebuild the arrows.
        if (colOld == labObj.colorDates[0]
            && _VecOldScale == gmeBody.transform.localScale
            && VecdNewtonVector == labObj.dNewtonVector[0]
            && fOldFloatDates0 == labObj.floatDates[0]
            && bOldboolDates0 == labObj.boolDates[0]
            && bOldboolDates1 == labObj.boolDates[1]
            && bOldboolDates2 == labObj.boolDates[2]
            && _fOldLength == labObj.dLength
            && _fOldR == labObj.dR
            && _fOldWidth == labObj.dWidth
            && _fOldDegLeft == labObj.dLeftDeg
            && _fOldDegRight == labObj.dRightDeg
            && bOldIsVisible == labObj.isVisible)
            return;

        // Called on every rebuild, before the raycasts below.
        SetLayerToTestPaper();
        foreach (LabObjectNewton item in NewtonCommon.labObjNewtons)
        {
            if (item != labObj)
            {
                // Every other lab object with a type code in 801–803 or 901–903 gets a SendMessage
                // call; this object is skipped.
                if ((item.iNewtonType >= 801 && item.iNewtonType <= 803) || (item.iNewtonType >= 901 && item.iNewtonType <= 903))
                    item.gmeObj.SendMessage(LableManager_SW._WFEFK41924ll86S5r42B());
            }
        }

        // The cache is updated before the visibility and zero-vector checks, so a disabled or
        // hidden state is recorded too and is not rebuilt again until something changes.
        colOld = labObj.colorDates[0];
        _VecOldScale = gmeBody.transform.localScale;
        VecdNewtonVector = labObj.dNewtonVector[0];
        fOldFloatDates0 = labObj.floatDates[0];
        bOldboolDates0 = labObj.boolDates[0];
        bOldboolDates1 = labObj.boolDates[1];
        bOldboolDates2 = labObj.boolDates[2];
        _fOldLength = labObj.dLength;
        _fOldR = labObj.dR;
        _fOldWidth = labObj.dWidth;
        _fOldDegLeft = labObj.dLeftDeg;
        _fOldDegRight = labObj.dRightDeg;
        bOldIsVisible = labObj.isVisible;

        // The force direction is turned into world space with this transform's rotation and scale,
        // and the first sample point sits 0.001 units along it from the local origin.
        Vector3 vecStart = base.transform.TransformVector(labObj.dNewtonVector[0]);
        Vector3 vecTemp = base.transform.TransformPoint(0f, 0f, 0f) + vecStart.normalized * 0.001f;
        // 9.99e+9 on every axis marks "no hit"; an arrow is only spawned when both ends were
        // replaced by real hit points.
        Vector3 vecResultStart = new Vector3(9.99e+9f, 9.99e+9f, 9.99e+9f);
        Vector3 vecResultEnd = new Vector3(9.99e+9f, 9.99e+9f, 9.99e+9f);
        Vector3 vecCenter = Vector3.zero;
        RaycastHit rAll = new RaycastHit();//储存击中点的变量
        int layer = 0;
        layer = 1 << LayerMask.NameToLayer(CommonFunction._W1CxUC7RW_Gfr_N3Rie());

        // Rays run up to 10000 units each way on the single layer in the mask: the forward hit
        // becomes the arrow's end and the backward hit its start.
        if (Physics.Raycast(vecTemp, vecStart, out rAll, 10000f, layer))
            vecResultEnd = rAll.point;
        if (Physics.Raycast(vecTemp, -vecStart, out rAll, 10000f, layer))
            vecResultStart = rAll.point;

        // Old arrows are removed before the early returns, so turning the arrows off or hiding the
        // object leaves none behind.
        foreach (GameObject item in gmeArrows)
        {
            DestroyImmediate(item);
        }
        gmeArrows.Clear();

        if (labObj.boolDates[0] != true || !labObj.isVisible)
            return;
        if (labObj.dNewtonVector[0].magnitude == 0f)
            return;

        // A point inside the arc gets one arrow spanning the two hits, pointed at the end with
        // LookAt and sized to their distance; a point outside goes to Creat_Sub_Arrow with the
        // point and direction.
        if (IsInArc_Vector3(vecTemp))
        {
            if (vecResultStart != new Vector3(9.99e+9f, 9.99e+9f, 9.99e+9f) && vecResultEnd != new Vector3(9.99e+9f, 9.99e+9f, 9.99e+9f))
            {
                GameObject _Arrow_3 = Instantiate(Resources.Load(class_0_Prefabs_31_3_LabObj_RouWo_Para_19.instance_of_class_0_Prefabs_31_3_LabObj_RouWo_Para_19._9wLkE4zCLy1TBTMP9Kz(10116)), vecResultStart, Quaternion.identity) as GameObject;
                _Arrow_3.transform.SetParent(gameObject.transform);
                _Arrow_3.transform.LookAt(vecResultEnd);
                _Arrow_3.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(vecResultStart, vecResultEnd));
                _Arrow_3.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                gmeArrows.Add(_Arrow_3);
            }
        }
        else
        {
            Creat_Sub_Arrow(vecTemp, vecStart);
        }

        Vector3 vecOffset = vecCenter;
        int iRotateAxis = 1;
        // If the vector lies within 45° of the Y axis (either way), the sideways offset comes from
        // rotating about X, otherwise about Y.
        float fAngle = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0f, 1f, 0f));
        if (fAngle < 45f || fAngle > 135f)
            iRotateAxis = 2;
        int iCrossAxis = 1;
        // The column direction is vector × Z, or vector × X when the vector is within 45° of Z;
        // e.g. (0,1,0) is 90° from Z, so it uses (0,1,0) × (0,0,1) = (1,0,0).
        fAngle = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0f, 0f, 1f));
        if (fAngle < 45f || fAngle > 135f)
            iCrossAxis = 2;

        // Rows are spaced by floatDates[0]: with 0.5 the offsets go 0, 0.5, 1.0 … until a point
        // leaves the region, then −0.5, −1.0 … until it leaves again.
        float fStepOut = labObj.floatDates[0];
        float fOffsetOut = 0f;
        while (true)
        {
            if (iRotateAxis == 1)
                vecOffset = fOffsetOut * Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized, Vector3.zero, new Vector3(0f, 1f, 0f), 90f);
            else
                vecOffset = fOffsetOut * Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized, Vector3.zero, new Vector3(1f, 0f, 0f), 90f);
            vecTemp = vecOffset + base.gameObject.transform.position;

            if (IsInArc_OnlyWith_Z_R_Vector3(vecTemp))
            {
                // Offset 0 is the center line already drawn above, so only other rows are drawn
                // here, and only when boolDates[1] is set.
                if (fOffsetOut != 0f && labObj.boolDates[1])
                {
                    vecResultStart = new Vector3(9.99e+9f, 9.99e+9f, 9.99e+9f);
                    vecResultEnd = new Vector3(9.99e+9f, 9.99e+9f, 9.99e+9f);
                    if (Physics.Raycast(vecTemp, vecStart, out rAll, 10000f, layer))
                        vecResultEnd = rAll.point;
                    if (Physics.Raycast(vecTemp, -vecStart, out rAll, 10000f, layer))
                        vecResultStart = rAll.point;

                    if (IsInArc_Vector3(vecTemp))
                    {
                        if (vecResultStart != new Vector3(9.99e+9f, 9.99e+9f, 9.99e+9f) && vecResultEnd != new Vector3(9.99e+9f, 9.99e+9f, 9.99e+9f))
                        {
                            GameObject _Arrow_3 = Instantiate(Resources.Load(class_0_Prefabs_31_3_LabObj_RouWo_Para_19.instance_of_class_0_Prefabs_31_3_LabObj_RouWo_Para_19._9wLkE4zCLy1TBTMP9Kz(10116)), vecResultStart, Quaternion.identity) as GameObject;
                            _Arrow_3.transform.SetParent(gameObject.transform);
                            _Arrow_3.transform.LookAt(vecResultEnd);
                            _Arrow_3.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(vecResultStart, vecResultEnd));
                            _Arrow_3.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                            gmeArrows.Add(_Arrow_3);
                        }
                    }
                    else
                    {
                        Creat_Sub_Arrow(vecTemp, vecStart);
                    }
                }

                // Columns are walked only when boolDates[2] is set and the step is nonzero, since
                // a zero step would never leave the region.
                if (labObj.boolDates[2] && labObj.floatDates[0] != 0f)
                {
                    float fStepIn = labObj.floatDates[0];
                    Vector3 vecInner = vecOffset;
                    float fOffsetIn = fStepIn;
                    // Columns start at one step, not at 0, and after the flip the reset to 0 is
                    // followed by adding the negative step, so the row's own line is never redrawn
                    // here.
                    while (true)
                    {
                        if (iCrossAxis == 1)
                            vecInner = vecOffset + fOffsetIn * Vector3.Cross(labObj.dNewtonVector[0].normalized, new Vector3(0f, 0f, 1f));
                        else
                            vecInner = vecOffset + fOffsetIn * Vector3.Cross(labObj.dNewtonVector[0].normalized, new Vector3(1f, 0f, 0f));
                        vecTemp = vecInner + base.gameObject.transform.position;

                        if (IsInArc_OnlyWith_Z_R_Vector3(vecTemp))
                        {
                            vecResultStart = new Vector3(9.99e+9f, 9.99e+9f, 9.99e+9f);
                            vecResultEnd = new Vector3(9.99e+9f, 9.99e+9f, 9.99e+9f);
                            if (Physics.Raycast(vecTemp, vecStart, out rAll, 10000f, layer))
                                vecResultEnd = rAll.point;
                            if (Physics.Raycast(vecTemp, -vecStart, out rAll, 10000f, layer))
                                vecResultStart = rAll.point;

                            if (IsInArc_Vector3(vecTemp))
                            {
                                if (vecResultStart != new Vector3(9.99e+9f, 9.99e+9f, 9.99e+9f) && vecResultEnd != new Vector3(9.99e+9f, 9.99e+9f, 9.99e+9f))
                                {
                                    GameObject _Arrow_3 = Instantiate(Resources.Load(class_0_Prefabs_31_3_LabObj_RouWo_Para_19.instance_of_class_0_Prefabs_31_3_LabObj_RouWo_Para_19._9wLkE4zCLy1TBTMP9Kz(10116)), vecResultStart, Quaternion.identity) as GameObject;
                                    _Arrow_3.transform.SetParent(gameObject.transform);
                                    _Arrow_3.transform.LookAt(vecResultEnd);
                                    _Arrow_3.GetComponent<_NewtonVector_S>().SetLength(Vector3.Distance(vecResultStart, vecResultEnd));
                                    _Arrow_3.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                                    gmeArrows.Add(_Arrow_3);
                                }
                            }
                            else
                            {
                                Creat_Sub_Arrow(vecTemp, vecStart);
                            }
                        }
                        else if (fStepIn > 0f)
                        {
                            // Leaving the region on the positive side turns the walk around to run
                            // from the row outward in the negative direction.
                            fStepIn = -labObj.floatDates[0];
                            vecInner = vecOffset;
                            fOffsetIn = 0f;
                        }
                        else if (fStepIn < 0f)
                        {
                            // Leaving the region while stepping negatively ends this row's
                            // columns; with a negative floatDates[0] only that one side is walked.
                            break;
                        }
                        fOffsetIn += fStepIn;
                    }
                }
            }
            else if (fStepOut > 0f)
            {
                // The same turn-around as for columns, applied to the rows.
                fStepOut = -labObj.floatDates[0];
                vecOffset = vecCenter;
                fOffsetOut = 0f;
            }
            else if (fStepOut < 0f)
            {
                // Leaving the region on the negative side ends the whole rebuild.
                return;
            }

            // Without boolDates[1] or with a zero step, only the center row (and its columns) is
            // built; a zero step would otherwise repeat the same offset forever.
            if (!labObj.boolDates[1] || fStepOut == 0f)
                return;
            fOffsetOut += fStepOut;
        }
    }
}
