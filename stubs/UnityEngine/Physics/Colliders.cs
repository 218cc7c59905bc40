// Part of the engine stand-in (UnityEngine): colliders as shapes in world space for ray and overlap queries, and PhysicMaterial.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Box, sphere, capsule and mesh colliders answer ray, closest-point and bounds queries in
    /// world space, built from the transform's position, rotation and lossy scale. Box, sphere and
    /// capsule use exact formulas, and a mesh is tested triangle by triangle. A newly added
    /// collider fits itself to the object's MeshFilter mesh unless it was cloned. The box fits to
    /// the mesh bounds, the sphere to their largest extent, and the mesh collider takes the mesh.
    /// </summary>
    public enum PhysicMaterialCombine { Average = 0, Multiply = 1, Minimum = 2, Maximum = 3 }

    public class PhysicMaterial : Object
    {
        public float dynamicFriction = 0.6f, staticFriction = 0.6f, bounciness;
        public PhysicMaterialCombine frictionCombine, bounceCombine;
        public PhysicMaterial() { }
        public PhysicMaterial(string name) { this.name = name; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        PhysicMaterial m_Material;
        bool m_OwnsMaterial, m_Cloned;

        // The engine hands each collider its own copy of the material on first access.
        public PhysicMaterial material
        {
            get
            {
                if (!m_OwnsMaterial)
                {
                    var m = new PhysicMaterial((m_Material != null ? m_Material.name : "Default") + " (Instance)");
                    if (m_Material != null) { m.dynamicFriction = m_Material.dynamicFriction; m.staticFriction = m_Material.staticFriction; m.bounciness = m_Material.bounciness; m.frictionCombine = m_Material.frictionCombine; m.bounceCombine = m_Material.bounceCombine; }
                    m_Material = m; m_OwnsMaterial = true;
                }
                return m_Material;
            }
            set { m_Material = value; m_OwnsMaterial = value != null; }
        }

        internal float Bounciness { get { return m_Material != null ? m_Material.bounciness : 0f; } }
        internal PhysicMaterial Material { get { return m_Material; } }

        public Bounds bounds { get { GetAabb(out var min, out var max); return new Bounds((min + max) * 0.5f, max - min); } }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            Vector3 d = ray.direction.normalized;
            if (d == Vector3.zero || !Intersect(ray.origin, d, out float t, out Vector3 n) || t > maxDistance) return false;
            hitInfo = new RaycastHit { point = ray.origin + d * t, normal = n, distance = t, collider = this };
            return true;
        }

        // Entry distance of a ray from outside (unit direction); a ray starting inside hits nothing, as in the engine.
        internal virtual bool Intersect(Vector3 o, Vector3 d, out float t, out Vector3 normal) { t = 0; normal = Vector3.zero; return false; }
        internal virtual Vector3 ClosestPoint(Vector3 p) { return transform.position; }
        internal virtual void GetAabb(out Vector3 min, out Vector3 max) { min = max = transform.position; }

        internal override void ResetForClone(GameObject owner) { base.ResetForClone(owner); m_OwnsMaterial = false; m_Cloned = true; }
        internal override void OnEngineAdded()
        {
            if (m_Cloned) { m_Cloned = false; return; }
            Mesh mesh = FilterMesh();
            if (mesh != null && mesh.vertexCount > 0) FitTo(mesh);
        }
        internal virtual void FitTo(Mesh mesh) { }
        internal Mesh FilterMesh() { var f = GetComponent<MeshFilter>(); return f != null ? f.sharedMesh : null; }

        internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
        internal static float MaxAbs(Vector3 v) { return Math.Max(Math.Abs(v.x), Math.Max(Math.Abs(v.y), Math.Abs(v.z))); }
        internal static Vector3 Min(Vector3 a, Vector3 b) { return new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z)); }
        internal static Vector3 Max(Vector3 a, Vector3 b) { return new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z)); }

        // Ray against a sphere from outside: nearest non-negative entry.
        internal static bool RaySphere(Vector3 o, Vector3 d, Vector3 c, float r, out float t)
        {
            t = 0;
            Vector3 m = o - c;
            float b = Vector3.Dot(m, d), cc = Vector3.Dot(m, m) - r * r;
            if (cc > 0f && b > 0f) return false;
            float disc = b * b - cc;
            if (disc < 0f) return false;
            t = -b - (float)Math.Sqrt(disc);
            return t >= 0f;
        }

        internal static Vector3 ClosestOnSegment(Vector3 p, Vector3 a, Vector3 b)
        {
            Vector3 ab = b - a;
            float len2 = Vector3.Dot(ab, ab);
            if (len2 <= 0f) return a;
            return a + ab * Math.Clamp(Vector3.Dot(p - a, ab) / len2, 0f, 1f);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        void World(out Vector3 c, out Quaternion rot, out Vector3 e)
        {
            c = transform.TransformPoint(center); rot = transform.rotation;
            Vector3 s = transform.lossyScale;
            e = Abs(new Vector3(size.x * s.x, size.y * s.y, size.z * s.z)) * 0.5f;
        }

        internal override bool Intersect(Vector3 o, Vector3 d, out float t, out Vector3 normal)
        {
            t = 0; normal = Vector3.zero;
            World(out Vector3 c, out Quaternion rot, out Vector3 e);
            Quaternion inv = Quaternion.Inverse(rot);
            Vector3 lo = inv * (o - c), ld = inv * d;
            float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
            int axis = -1; float sign = 0f;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ld[i]) < 1e-12f)
                {
                    if (Math.Abs(lo[i]) > e[i]) return false;
                    continue;
                }
                float t1 = (-e[i] - lo[i]) / ld[i], t2 = (e[i] - lo[i]) / ld[i];
                if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
                if (t1 > tNear) { tNear = t1; axis = i; sign = ld[i] > 0f ? -1f : 1f; }
                if (t2 < tFar) tFar = t2;
                if (tNear > tFar) return false;
            }
            if (axis < 0 || tNear < 0f) return false;
            Vector3 ln = Vector3.zero; ln[axis] = sign;
            t = tNear; normal = rot * ln;
            return true;
        }

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            World(out Vector3 c, out Quaternion rot, out Vector3 e);
            Vector3 l = Quaternion.Inverse(rot) * (p - c);
            for (int i = 0; i < 3; i++) l[i] = Math.Clamp(l[i], -e[i], e[i]);
            return c + rot * l;
        }

        internal override void GetAabb(out Vector3 min, out Vector3 max)
        {
            World(out Vector3 c, out Quaternion rot, out Vector3 e);
            Vector3 h = Abs(rot * new Vector3(e.x, 0, 0)) + Abs(rot * new Vector3(0, e.y, 0)) + Abs(rot * new Vector3(0, 0, e.z));
            min = c - h; max = c + h;
        }

        internal override void FitTo(Mesh mesh) { Bounds b = mesh.bounds; center = b.center; size = b.size; }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        float WorldRadius { get { return Math.Abs(radius) * MaxAbs(transform.lossyScale); } }

        internal override bool Intersect(Vector3 o, Vector3 d, out float t, out Vector3 normal)
        {
            Vector3 c = transform.TransformPoint(center);
            float r = WorldRadius;
            normal = Vector3.zero;
            if (!RaySphere(o, d, c, r, out t)) return false;
            normal = (o + d * t - c).normalized;
            return true;
        }

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 c = transform.TransformPoint(center), v = p - c;
            float r = WorldRadius, m = v.magnitude;
            return m <= r ? p : c + v * (r / m);
        }

        internal override void GetAabb(out Vector3 min, out Vector3 max)
        {
            Vector3 c = transform.TransformPoint(center), r = Vector3.one * WorldRadius;
            min = c - r; max = c + r;
        }

        internal override void FitTo(Mesh mesh) { Bounds b = mesh.bounds; center = b.center; radius = MaxAbs(b.extents); }
    }

    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;
        public int direction = 1;

        void World(out Vector3 a, out Vector3 b, out float r)
        {
            Vector3 s = Abs(transform.lossyScale), axis = Vector3.zero;
            axis[direction] = 1f;
            float along = s[direction], across = Math.Max(s[(direction + 1) % 3], s[(direction + 2) % 3]);
            r = Math.Abs(radius) * across;
            float half = Math.Max(0f, Math.Abs(height) * along * 0.5f - r);
            Vector3 c = transform.TransformPoint(center), u = transform.rotation * axis;
            a = c - u * half; b = c + u * half;
        }

        internal override bool Intersect(Vector3 o, Vector3 d, out float t, out Vector3 normal)
        {
            World(out Vector3 a, out Vector3 b, out float r);
            t = float.PositiveInfinity; normal = Vector3.zero;
            if ((o - ClosestOnSegment(o, a, b)).sqrMagnitude <= r * r) return false;
            Vector3 ab = b - a;
            float len = ab.magnitude;
            if (len > 0f)
            {
                Vector3 u = ab / len, w = o - a;
                Vector3 dd = d - u * Vector3.Dot(d, u), ww = w - u * Vector3.Dot(w, u);
                float qa = Vector3.Dot(dd, dd), qb = Vector3.Dot(dd, ww), qc = Vector3.Dot(ww, ww) - r * r, disc = qb * qb - qa * qc;
                if (qa > 1e-12f && disc >= 0f)
                {
                    float tc = (-qb - (float)Math.Sqrt(disc)) / qa, proj = Vector3.Dot(w + d * tc, u);
                    if (tc >= 0f && proj >= 0f && proj <= len) { t = tc; normal = (o + d * tc - (a + u * proj)).normalized; }
                }
            }
            foreach (Vector3 c in new[] { a, b })
                if (RaySphere(o, d, c, r, out float ts) && ts < t) { t = ts; normal = (o + d * ts - c).normalized; }
            return t < float.PositiveInfinity;
        }

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            World(out Vector3 a, out Vector3 b, out float r);
            Vector3 q = ClosestOnSegment(p, a, b), v = p - q;
            float m = v.magnitude;
            return m <= r ? p : q + v * (r / m);
        }

        internal override void GetAabb(out Vector3 min, out Vector3 max)
        {
            World(out Vector3 a, out Vector3 b, out float r);
            Vector3 rv = Vector3.one * r;
            min = Min(a, b) - rv; max = Max(a, b) + rv;
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
        /// <summary>
        /// Nothing here reads this flag, so a convex mesh collider is still tested against its own
        /// triangles. Unity tests a convex one against its convex hull instead.
        /// </summary>
        public bool convex;

        internal override void FitTo(Mesh mesh) { if (sharedMesh == null) sharedMesh = mesh; }

        // World-space vertices of the mesh, or null without one.
        Vector3[] WorldVertices(out int[] tris)
        {
            Mesh mesh = sharedMesh != null ? sharedMesh : FilterMesh();
            tris = null;
            if (mesh == null || mesh.vertexCount == 0) return null;
            Matrix4x4 m = transform.localToWorldMatrix;
            Vector3[] v = mesh.RawVertices, w = new Vector3[v.Length];
            for (int i = 0; i < v.Length; i++) w[i] = m.MultiplyPoint3x4(v[i]);
            tris = mesh.RawTriangles;
            return w;
        }

        // Triangles are one-sided: a ray hits the side that their clockwise winding faces, as the engine's queries do.
        internal override bool Intersect(Vector3 o, Vector3 d, out float t, out Vector3 normal)
        {
            t = float.PositiveInfinity; normal = Vector3.zero;
            Vector3[] w = WorldVertices(out int[] tris);
            if (w == null) return false;
            Vector3 s = transform.lossyScale;
            float flip = s.x * s.y * s.z < 0f ? -1f : 1f;
            for (int i = 0; i + 2 < tris.Length; i += 3)
            {
                int i0 = tris[i], i1 = tris[i + 1], i2 = tris[i + 2];
                if (i0 >= w.Length || i1 >= w.Length || i2 >= w.Length) continue;
                Vector3 v0 = w[i0], e1 = w[i1] - v0, e2 = w[i2] - v0;
                Vector3 n = Vector3.Cross(e1, e2) * flip;
                if (Vector3.Dot(n, d) >= 0f) continue;
                Vector3 p = Vector3.Cross(d, e2);
                float det = Vector3.Dot(e1, p);
                if (Math.Abs(det) < 1e-20f) continue;
                Vector3 sv = o - v0;
                float u = Vector3.Dot(sv, p) / det;
                if (u < 0f || u > 1f) continue;
                Vector3 q = Vector3.Cross(sv, e1);
                float v = Vector3.Dot(d, q) / det;
                if (v < 0f || u + v > 1f) continue;
                float tt = Vector3.Dot(e2, q) / det;
                if (tt >= 0f && tt < t) { t = tt; normal = n.normalized; }
            }
            return t < float.PositiveInfinity;
        }

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Vector3[] w = WorldVertices(out int[] tris);
            if (w == null) return transform.position;
            Vector3 best = w[0]; float bestD = float.PositiveInfinity;
            for (int i = 0; i + 2 < tris.Length; i += 3)
            {
                if (tris[i] >= w.Length || tris[i + 1] >= w.Length || tris[i + 2] >= w.Length) continue;
                Vector3 q = ClosestOnTriangle(p, w[tris[i]], w[tris[i + 1]], w[tris[i + 2]]);
                float dd = (q - p).sqrMagnitude;
                if (dd < bestD) { bestD = dd; best = q; }
            }
            return best;
        }

        internal override void GetAabb(out Vector3 min, out Vector3 max)
        {
            Vector3[] w = WorldVertices(out _);
            if (w == null) { min = max = transform.position; return; }
            min = max = w[0];
            foreach (var v in w) { min = Min(min, v); max = Max(max, v); }
        }

        static Vector3 ClosestOnTriangle(Vector3 p, Vector3 a, Vector3 b, Vector3 c)
        {
            Vector3 ab = b - a, ac = c - a, ap = p - a;
            float d1 = Vector3.Dot(ab, ap), d2 = Vector3.Dot(ac, ap);
            if (d1 <= 0f && d2 <= 0f) return a;
            Vector3 bp = p - b;
            float d3 = Vector3.Dot(ab, bp), d4 = Vector3.Dot(ac, bp);
            if (d3 >= 0f && d4 <= d3) return b;
            float vc = d1 * d4 - d3 * d2;
            if (vc <= 0f && d1 >= 0f && d3 <= 0f) return a + ab * (d1 / (d1 - d3));
            Vector3 cp = p - c;
            float d5 = Vector3.Dot(ab, cp), d6 = Vector3.Dot(ac, cp);
            if (d6 >= 0f && d5 <= d6) return c;
            float vb = d5 * d2 - d1 * d6;
            if (vb <= 0f && d2 >= 0f && d6 <= 0f) return a + ac * (d2 / (d2 - d6));
            float va = d3 * d6 - d5 * d4;
            if (va <= 0f && d4 - d3 >= 0f && d5 - d6 >= 0f) return b + (c - b) * ((d4 - d3) / (d4 - d3 + d5 - d6));
            float den = 1f / (va + vb + vc);
            return a + ab * (vb * den) + ac * (vc * den);
        }
    }
}
