// Stand-in for Curvy (the spline package, 1.x API): a spline of control points (child objects that carry a
// CurvySplineSegment, world positions), walked by distance. The curve between control points is taken
// straight (a polyline), which is plain enough for the wires and flows the lab lays along splines.
using System.Collections.Generic;
using UnityEngine;

public enum CurvyClamping { Clamp, Loop, PingPong }

public class CurvySplineSegment : MonoBehaviour
{
    public Vector3 Position { get { return transform.position; } set { transform.position = value; } }
}

public class CurvySpline : MonoBehaviour
{
    List<CurvySplineSegment> points;

    public List<CurvySplineSegment> ControlPoints
    {
        get
        {
            if (points == null)
            {
                points = new List<CurvySplineSegment>();
                foreach (Transform child in transform)
                {
                    var seg = child.GetComponent<CurvySplineSegment>();
                    if (seg != null) points.Add(seg);
                }
            }
            return points;
        }
    }

    public int ControlPointCount { get { return ControlPoints.Count; } }

    public CurvySplineSegment[] Add(params Vector3[] controlPoints)
    {
        var added = new CurvySplineSegment[controlPoints.Length];
        for (int i = 0; i < controlPoints.Length; i++)
        {
            var go = new GameObject("CP" + ControlPoints.Count.ToString("0000"));
            go.transform.SetParent(transform, false);
            added[i] = go.AddComponent<CurvySplineSegment>();
            added[i].Position = controlPoints[i];
            ControlPoints.Add(added[i]);
        }
        return added;
    }

    public void Delete(CurvySplineSegment controlPoint)
    {
        ControlPoints.Remove(controlPoint);
        if (controlPoint != null) Destroy(controlPoint.gameObject);
    }

    // ---- used by the walker and the builders below ----
    internal float Length
    {
        get
        {
            float l = 0f;
            for (int i = 1; i < ControlPoints.Count; i++) l += Vector3.Distance(ControlPoints[i - 1].Position, ControlPoints[i].Position);
            return l;
        }
    }

    /// <summary>World position and direction at a distance along the spline (clamped to its ends).</summary>
    internal Vector3 InterpolateByDistance(float distance, out Vector3 tangent)
    {
        var cps = ControlPoints;
        tangent = Vector3.forward;
        if (cps.Count == 0) return transform.position;
        if (cps.Count == 1) return cps[0].Position;
        for (int i = 1; i < cps.Count; i++)
        {
            Vector3 a = cps[i - 1].Position, b = cps[i].Position;
            float seg = Vector3.Distance(a, b);
            if (seg > 0f) tangent = (b - a) / seg;
            if (distance <= seg || i == cps.Count - 1) return seg > 0f ? Vector3.Lerp(a, b, Mathf.Clamp01(distance / seg)) : b;
            distance -= seg;
        }
        return cps[cps.Count - 1].Position;
    }

    // changes when a control point is added, removed or moved
    internal int Version
    {
        get
        {
            int h = ControlPoints.Count;
            foreach (var cp in ControlPoints) if (cp != null) h = h * 31 + cp.Position.GetHashCode();
            return h;
        }
    }
}
