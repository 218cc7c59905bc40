// Stand-in for Curvy's SplinePathCloneBuilder: fills its object with copies of the Source objects laid one
// after another along the spline (each Gap plus its depth apart, facing along the spline); it rebuilds when
// the spline changes, or when Refresh is called.
using UnityEngine;

public class SplinePathCloneBuilder : MonoBehaviour
{
    public CurvySpline Spline;
    public GameObject[] Source = new GameObject[0];
    public float Gap;
    public bool AutoRefresh = true;
    int builtVersion;

    void Update()
    {
        if (AutoRefresh && Spline != null && Spline.Version != builtVersion) Refresh(false);
    }

    public void Refresh(bool force)
    {
        if (Spline == null || Source == null || Source.Length == 0) return;
        if (!force && Spline.Version == builtVersion) return;
        builtVersion = Spline.Version;
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            Transform old = transform.GetChild(i);
            old.SetParent(null);
            Destroy(old.gameObject);
        }
        float length = Spline.Length, distance = 0f;
        for (int n = 0; distance <= length && n < 1000; n++)
        {
            GameObject source = Source[n % Source.Length];
            if (source == null) break;
            Vector3 p = Spline.InterpolateByDistance(distance, out Vector3 tangent);
            GameObject clone = Instantiate(source, p, Quaternion.LookRotation(tangent), transform);
            clone.name = source.name + n;
            var r = source.GetComponentInChildren<Renderer>();
            float step = Gap + (r != null ? r.bounds.size.z : 0f);
            if (step <= 0f) break;
            distance += step;
        }
    }
}
