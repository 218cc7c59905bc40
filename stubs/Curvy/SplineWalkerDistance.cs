// Stand-in for Curvy's SplineWalkerDistance sample component: moves its object along a spline at Speed
// (units per second), forwards or backwards, from InitialDistance; at the ends it loops, stops or turns
// as Clamping says.
using UnityEngine;

public class SplineWalkerDistance : MonoBehaviour
{
    public CurvySpline Spline;
    public CurvyClamping Clamping = CurvyClamping.Loop;
    public bool SetOrientation = true;
    public float InitialDistance;
    public float Speed;
    public bool Forward = true;
    public float Distance;

    void Start() { Distance = InitialDistance; }

    void Update()
    {
        if (Spline == null || Spline.ControlPointCount < 2) return;
        float length = Spline.Length;
        Distance += Speed * Time.deltaTime * (Forward ? 1f : -1f);
        if (Distance < 0f || Distance > length)
        {
            if (Clamping == CurvyClamping.Loop) Distance = Mathf.Repeat(Distance, length);
            else
            {
                Distance = Mathf.Clamp(Distance, 0f, length);
                if (Clamping == CurvyClamping.PingPong) Forward = !Forward;
            }
        }
        transform.position = Spline.InterpolateByDistance(Distance, out Vector3 tangent);
        if (SetOrientation) transform.rotation = Quaternion.LookRotation(Forward ? tangent : -tangent);
    }
}
