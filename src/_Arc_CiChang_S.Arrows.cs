/*
 * Rebuilds a set of arrow objects that show a vector inside an arc-shaped region, and does nothing
 * new when none of the watched inputs have changed. ReFreshArrow recolours the edge line renderers
 * and compares labObj's current settings and the body scale with cached copies. Only when
 * something differs does it refresh the cache, send Set_bAllowRead to the other objects of types
 * 801–803 and 901–903, destroy the previous arrows and lay out new ones. Arrows sit on a grid of
 * rays parallel to the vector: a central ray, rows stepped sideways by floatDates[0] in both
 * directions, and optional columns off each row. Each arrow spans between the hits of two rays
 * cast forward and back onto the Paper_1 layer.
 */
using UnityEngine;

public partial class _Arc_CiChang_S : MonoBehaviour {
  /// <summary>
  /// Cached isVisible from the last rebuild; together with the other cached values it lets
  /// ReFreshArrow skip work when nothing has changed.
  /// </summary>
  bool bOldIsVisible;
// 画带指针圆圈
  void ReFreshArrow() {
    Vector3 _vecDir;
    Vector3 _vecPos;
    Vector3 _vecBack;
    Vector3 _vecFront;
    Vector3 _vecZero;
    Vector3 _vecOffset;
    Vector3 _vecCircle;
    // Sentinel meaning a ray found no Paper_1 surface; an arrow is made only when neither endpoint
    // still equals it.
    Vector3 _vecFar = new Vector3(9.99e+009f, 9.99e+009f, 9.99e+009f);
    int _iMainAxis;
    int _iSubAxis;
    float _fAngle;
    float _fStep;
    float _fOffset;
    float _fSubStep;
    float _fSubOffset;
    RaycastHit hit;
    int _iLayerMask;

    // The twelve edge colours are applied on every call, ahead of the unchanged check, so they
    // follow colorDates[0] even on calls that return early.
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

    // Returns without touching the arrows when every watched value equals its cached copy; Vector3
    // and Color use Unity's == operators, which compare approximately.
    if (colOld == labObj.colorDates[0] &&
        _VecOldScale == gmeBody.transform.localScale &&
        VecdNewtonVector == labObj.dNewtonVector[0] &&
        fOldFloatDates0 == labObj.floatDates[0] &&
        bOldboolDates0 == labObj.boolDates[0] &&
        bOldboolDates1 == labObj.boolDates[1] &&
        bOldboolDates2 == labObj.boolDates[2] &&
        _fOldLength == labObj.dLength &&
        _fOldR == labObj.dR &&
        _fOldWidth == labObj.dWidth &&
        _fOldDegLeft == labObj.dLeftDeg &&
        _fOldDegRight == labObj.dRightDeg &&
        bOldIsVisible == labObj.isVisible) return;

    SetLayerToTestPaper();
    // Every other object whose iNewtonType is 801–803 or 901–903 is sent Set_bAllowRead; the
    // object being refreshed is skipped.
    foreach (LabObjectNewton _arrow in NewtonCommon.labObjNewtons) {
      if ((_arrow.iNewtonType >= 801 && _arrow.iNewtonType <= 803) ||
          (_arrow.iNewtonType >= 901 && _arrow.iNewtonType <= 903)) {
        if (_arrow == labObj) continue;
        _arrow.gmeObj.SendMessage("Set_bAllowRead");
      }
    }
    // 记录旧值
    colOld = labObj.colorDates[0];
    // The cache is updated before the visibility returns below, so a hidden or zero-length state
    // is also remembered and is not rebuilt again until some input changes.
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

    // The local vector becomes a world direction, and the central ray starts from the object's
    // origin pushed 0.001 along that direction.
    _vecDir = base.transform.TransformVector(labObj.dNewtonVector[0]);
    _vecPos = base.transform.TransformPoint(0f, 0f, 0f) + _vecDir.normalized * 0.001f;
    _vecBack = _vecFar;
    _vecFront = _vecFar;
    _vecZero = Vector3.zero;
    _iLayerMask = 0;
    // Only Paper_1 colliders stop the rays, and each ray is cast up to 10000 units.
    _iLayerMask = 1 << LayerMask.NameToLayer("Paper_1");
    if (Physics.Raycast(_vecPos, _vecDir, out hit, 10000f, _iLayerMask)) {
      _vecFront = hit.point;
    }
    if (Physics.Raycast(_vecPos, -_vecDir, out hit, 10000f, _iLayerMask)) {
      _vecBack = hit.point;
    }
    // 清除原有arrow
    foreach (GameObject _gmeObj in gmeArrows) {
      // Old arrows are destroyed before the boolDates[0], isVisible and zero-length checks, so
      // turning any of these off clears the display.
      DestroyImmediate(_gmeObj);
    }
    gmeArrows.Clear();

    if (!labObj.boolDates[0]) return;
    if (!labObj.isVisible) return;
    if (labObj.dNewtonVector[0].magnitude == 0f) return;

    // ================================================ 画中心的指针
    if (IsInArc_Vector3(_vecPos)) {
      // An arrow is made only when both rays hit; it starts at the back hit, is turned with LookAt
      // towards the front hit, and is sized to the distance between them.
      if (_vecBack != _vecFar && _vecFront != _vecFar) {
        GameObject gmeArrow_0;
        gmeArrow_0 = Instantiate(Resources.Load("Prefab_Arrow"), _vecBack, Quaternion.identity) as GameObject;
        gmeArrow_0.transform.SetParent(base.gameObject.transform);
        // 朝向方向
        gmeArrow_0.transform.LookAt(_vecFront);
        float fLength_0;
        fLength_0 = Vector3.Distance(_vecBack, _vecFront);
        gmeArrow_0.GetComponent<_NewtonVector_S>().SetLength(fLength_0);
        gmeArrow_0.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
        gmeArrows.Add(gmeArrow_0);
      }
    }
    else {
      // Points that fail IsInArc_Vector3 are passed to Creat_Sub_Arrow with the same direction
      // instead.
      Creat_Sub_Arrow(_vecPos, _vecDir);
    }

    _vecOffset = _vecZero;
    _iMainAxis = 1;
    _fAngle = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0f, 1f, 0f));
    // Row direction: the vector is rotated 90° with Math3D.VectorRotateRound about Y, or about X
    // when the vector lies within 45° of the Y axis (angle under 45 or over 135).
    if (_fAngle < 45f || _fAngle > 135f) _iMainAxis = 2;
    _iSubAxis = 1;
    _fAngle = Vector3.Angle(labObj.dNewtonVector[0], new Vector3(0f, 0f, 1f));
    // Column direction comes from a cross product with Z, or with X when the vector lies within
    // 45° of Z, since a cross with a nearly parallel axis would be close to zero.
    if (_fAngle < 45f || _fAngle > 135f) _iSubAxis = 2;
    _fStep = labObj.floatDates[0];
    _fOffset = 0f;

    // Rows walk outward from the centre: with floatDates[0] = 0.5, offsets run 0, 0.5, 1.0, …
    // until a point fails IsInArc_OnlyWith_Z_R_Vector3, then -0.5, -1.0, … until one fails again,
    // and the method returns.
    while (true) {
      if (_iMainAxis == 1) {
        _vecOffset = _fOffset * Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized,
          Vector3.zero, new Vector3(0f, 1f, 0f), 90f);
      }
      else {
        _vecOffset = _fOffset * Math3D.VectorRotateRound(labObj.dNewtonVector[0].normalized,
          Vector3.zero, new Vector3(1f, 0f, 0f), 90f);
      }
      _vecPos = _vecOffset + base.gameObject.transform.position;

      if (IsInArc_OnlyWith_Z_R_Vector3(_vecPos)) {
        // ================================================ 画主方向上的指针
        if (_fOffset != 0f && labObj.boolDates[1]) {
          // Offset 0 is skipped because the central arrow was already drawn above; rows other than
          // the centre need boolDates[1].
          _vecBack = _vecFar;
          _vecFront = _vecFar;
          if (Physics.Raycast(_vecPos, _vecDir, out hit, 10000f, _iLayerMask)) {
            _vecFront = hit.point;
          }
          if (Physics.Raycast(_vecPos, -_vecDir, out hit, 10000f, _iLayerMask)) {
            _vecBack = hit.point;
          }
          if (IsInArc_Vector3(_vecPos)) {
            if (_vecBack != _vecFar && _vecFront != _vecFar) {
              GameObject gmeArrow_1;
              gmeArrow_1 = Instantiate(Resources.Load("Prefab_Arrow"), _vecBack, Quaternion.identity) as GameObject;
              gmeArrow_1.transform.SetParent(base.gameObject.transform);
              // 朝向方向
              gmeArrow_1.transform.LookAt(_vecFront);
              float fLength_1;
              fLength_1 = Vector3.Distance(_vecBack, _vecFront);
              gmeArrow_1.GetComponent<_NewtonVector_S>().SetLength(fLength_1);
              gmeArrow_1.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
              gmeArrows.Add(gmeArrow_1);
            }
          }
          else {
            Creat_Sub_Arrow(_vecPos, _vecDir);
          }
        }

        // ================================================ 画副方向上的指针
        if (labObj.boolDates[2] && labObj.floatDates[0] != 0f) {
          // Columns use the same spacing and walk out from the row point along the cross
          // direction, first positive then negative, in the same way as the rows.
          _fSubStep = labObj.floatDates[0];
          _vecCircle = _vecOffset;
          _fSubOffset = _fSubStep;
          while (true) {
            if (_iSubAxis == 1) {
              _vecCircle = _vecOffset + _fSubOffset * Vector3.Cross(labObj.dNewtonVector[0].normalized, new Vector3(0f, 0f, 1f));
            }
            else {
              _vecCircle = _vecOffset + _fSubOffset * Vector3.Cross(labObj.dNewtonVector[0].normalized, new Vector3(1f, 0f, 0f));
            }
            _vecPos = _vecCircle + base.gameObject.transform.position;

            if (IsInArc_OnlyWith_Z_R_Vector3(_vecPos)) {
              _vecBack = _vecFar;
              _vecFront = _vecFar;
              if (Physics.Raycast(_vecPos, _vecDir, out hit, 10000f, _iLayerMask)) {
                _vecFront = hit.point;
              }
              if (Physics.Raycast(_vecPos, -_vecDir, out hit, 10000f, _iLayerMask)) {
                _vecBack = hit.point;
              }
              if (IsInArc_Vector3(_vecPos)) {
                if (_vecBack != _vecFar && _vecFront != _vecFar) {
                  GameObject gmeArrow_2;
                  gmeArrow_2 = Instantiate(Resources.Load("Prefab_Arrow"), _vecBack, Quaternion.identity) as GameObject;
                  gmeArrow_2.transform.SetParent(base.gameObject.transform);
                  // 朝向方向
                  gmeArrow_2.transform.LookAt(_vecFront);
                  float fLength_2;
                  fLength_2 = Vector3.Distance(_vecBack, _vecFront);
                  gmeArrow_2.GetComponent<_NewtonVector_S>().SetLength(fLength_2);
                  gmeArrow_2.GetComponent<_NewtonVector_S>().SetColor(labObj.colorDates[0]);
                  gmeArrows.Add(gmeArrow_2);
                }
              }
              else {
                Creat_Sub_Arrow(_vecPos, _vecDir);
              }
            }
            else if (_fSubStep > 0f) {
              // 反向继续
              _fSubStep = -labObj.floatDates[0];
              // Restarting at 0 and then adding the negative step makes the next point -step, so
              // the row point itself is not processed twice.
              _vecCircle = _vecOffset;
              _fSubOffset = 0f;
            }
            else if (_fSubStep < 0f) {
              // The second exit from the region ends this row's columns.
              break;
            }
            _fSubOffset += _fSubStep;
          }
        }
      }
      else if (_fStep > 0f) {
        // 反向继续
        _fStep = -labObj.floatDates[0];
        // Same turnaround for rows: the next row is at -step, so the central row is not repeated.
        _vecOffset = _vecZero;
        _fOffset = 0f;
      }
      else if (_fStep < 0f) {
        return;
      }

      // Without main-direction arrows or with zero spacing, only the row through the centre is processed.
      if (!labObj.boolDates[1] || _fStep == 0f) return;
      // Each pass moves one step further in the current direction.
      _fOffset += _fStep;
    }
  }
}
