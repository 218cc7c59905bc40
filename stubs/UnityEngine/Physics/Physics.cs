// Part of the engine stand-in (UnityEngine): Physics queries over the live colliders, the fixed-step simulation, RaycastHit, LayerMask, Collision.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Scene queries walk every active object's enabled colliders, filtered by layer and trigger
    /// setting. Simulate steps each Rigidbody, then pushes moving bodies apart and sends collision
    /// and trigger messages. It finds each step's new, ongoing and ended pairs by comparing them
    /// with the pairs of the last step. Contacts and triggers are judged by axis-aligned bounds,
    /// not by the shapes themselves as in Unity.
    /// </summary>
    public enum QueryTriggerInteraction { UseGlobal = 0, Ignore = 1, Collide = 2 }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public struct LayerMask
    {
        int m_Mask;
        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { return new LayerMask { m_Mask = intVal }; }

        // The project's layers: the engine's built-in names, "Scene" on 3 (CameraMain_S picks scene objects with mask 59, layers
        // 0, 1, 3, 4, 5), then each further name on the next free layer from 8 as first asked.
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "Scene", "Water", "UI", "", "",
            "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

        public static int NameToLayer(string layerName)
        {
            if (string.IsNullOrEmpty(layerName)) return -1;
            lock (names)
            {
                int i = System.Array.IndexOf(names, layerName);
                if (i >= 0) return i;
                // Unity returns -1 for a name that is not set in the project. Here an unknown name
                // takes the first free layer from 8 instead, and gives -1 only once layers 8 to 31
                // are all taken.
                for (i = 8; i < 32; i++) if (names[i] == "") { names[i] = layerName; return i; }
                return -1;
            }
        }
        internal static void Reset() { lock (names) for (int i = 8; i < 32; i++) names[i] = ""; }
        public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? names[layer] : ""; }
        public static int GetMask(params string[] layerNames)
        {
            int mask = 0;
            foreach (var n in layerNames) { int l = NameToLayer(n); if (l != -1) mask |= 1 << l; }
            return mask;
        }
    }

    public static class Physics
    {
        const int DefaultRaycastLayers = ~4, AllLayers = -1;
        const float Inf = float.PositiveInfinity;

        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        public static float defaultContactOffset = 0.01f;
        public static bool queriesHitTriggers = true;
        public static bool autoSimulation = true;

        internal static IEnumerable<Collider> Colliders(int layerMask, QueryTriggerInteraction q)
        {
            bool triggers = q == QueryTriggerInteraction.Collide || (q == QueryTriggerInteraction.UseGlobal && queriesHitTriggers);
            var objects = EngineLoop.AllObjects;
            for (int i = 0; i < objects.Count; i++)
            {
                GameObject go = objects[i];
                if ((layerMask & (1 << go.layer)) == 0 || !go.activeInHierarchy) continue;
                foreach (var c in go.components)
                    if (c is Collider col && col.enabled && !col.destroyed && (triggers || !col.isTrigger)) yield return col;
            }
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Inf, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            hitInfo = default;
            bool found = false;
            foreach (var c in Colliders(layerMask, queryTriggerInteraction))
                if (c.Raycast(ray, out RaycastHit h, found ? hitInfo.distance : maxDistance) && (!found || h.distance < hitInfo.distance)) { hitInfo = h; found = true; }
            return found;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Inf, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask, queryTriggerInteraction);
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            return Raycast(new Ray(start, end - start), out hitInfo, (end - start).magnitude, layerMask, queryTriggerInteraction);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers, QueryTriggerInteraction queryTriggerInteraction = QueryTriggerInteraction.UseGlobal)
        {
            var result = new List<Collider>();
            foreach (var c in Colliders(layerMask, queryTriggerInteraction))
                if ((c.ClosestPoint(position) - position).sqrMagnitude <= radius * radius) result.Add(c);
            return result.ToArray();
        }

        // One fixed step of the rigid bodies: forces, gravity, drag and constraints, then motion; bodies do not collide.
        public static void Simulate(float step)
        {
            var objects = EngineLoop.AllObjects;
            for (int i = 0; i < objects.Count; i++)
            {
                GameObject go = objects[i];
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.components) if (c is Rigidbody rb && !rb.destroyed) rb.Step(step);
            }
            ResolveCollisions();
            SendTriggerEvents();
        }

        // Plain collision response: a moving body that overlaps another collider's bounds is pushed out along the axis of
        // least overlap and loses its speed into it (kept in part by bounciness) and, by friction, some of its speed
        // along it; OnCollisionEnter/Stay/Exit follow.
        static HashSet<(Collider, Collider)> colliding = new HashSet<(Collider, Collider)>();
        static void ResolveCollisions()
        {
            // No layer collision matrix is consulted here or for triggers, so every pair is tested
            // whatever its layers. Unity skips layer pairs that its matrix turns off.
            var all = new List<Collider>(Colliders(-1, QueryTriggerInteraction.Ignore));
            var now = new HashSet<(Collider, Collider)>();
            foreach (var a in all)
            {
                var rb = a.GetComponentInParent<Rigidbody>();
                if (rb == null || rb.isKinematic) continue;
                foreach (var b in all)
                {
                    if (b == a || b.GetComponentInParent<Rigidbody>() == rb) continue;
                    a.GetAabb(out var amin, out var amax); b.GetAabb(out var bmin, out var bmax);
                    int k = -1; float least = float.MaxValue;
                    for (int i = 0; i < 3; i++)
                    {
                        float o = Mathf.Min(amax[i], bmax[i]) - Mathf.Max(amin[i], bmin[i]);
                        if (o <= 0f) { k = -1; break; }
                        if (o < least) { least = o; k = i; }
                    }
                    if (k < 0) continue;
                    Vector3 n = Vector3.zero;
                    n[k] = amin[k] + amax[k] < bmin[k] + bmax[k] ? -1f : 1f;
                    rb.transform.position += n * least;
                    float vn = Vector3.Dot(rb.velocity, n);
                    if (vn < 0f)
                    {
                        float dvn = -(1f + Mathf.Max(a.Bounciness, b.Bounciness)) * vn;
                        rb.velocity += dvn * n;
                        // Sliding friction: the combined dynamic friction times the normal speed change comes off the
                        // tangential speed of the contact point, which it never reverses. A sphere free to turn takes part
                        // of it as spin (a solid sphere, I = 2/5·m·r²: the point slows 3.5 times as fast as the centre).
                        bool rolls = a is SphereCollider && (rb.constraints & RigidbodyConstraints.FreezeRotation) == 0;
                        Vector3 r = -n * ((amax.x - amin.x) * 0.5f);
                        Vector3 vc = rb.velocity + (rolls ? Vector3.Cross(rb.angularVelocity, r) : Vector3.zero);
                        Vector3 vt = vc - Vector3.Dot(vc, n) * n;
                        float j = Mathf.Min(DynamicFriction(a.Material, b.Material) * dvn, vt.magnitude / (rolls ? 3.5f : 1f));
                        if (j > 0f)
                        {
                            rb.velocity -= vt.normalized * j;
                            if (rolls) rb.angularVelocity += Vector3.Cross(r, -vt.normalized * j) / (0.4f * r.sqrMagnitude);
                        }
                    }
                    now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
                }
            }
            foreach (var p in now) SendCollision(p, colliding.Contains(p) ? "OnCollisionStay" : "OnCollisionEnter");
            foreach (var p in colliding) if (!now.Contains(p) && p.Item1 && p.Item2) SendCollision(p, "OnCollisionExit");
            colliding = now;
        }
        // The two materials' dynamic friction combined as the engine does: by the mode of higher priority (Average <
        // Minimum < Multiply < Maximum); a collider without a material has the default one (0.6, Average).
        static readonly PhysicMaterial defaultMaterial = new PhysicMaterial("Default");
        static readonly int[] priority = { 0, 2, 1, 3 };
        static float DynamicFriction(PhysicMaterial a, PhysicMaterial b)
        {
            a = a ?? defaultMaterial; b = b ?? defaultMaterial;
            var mode = priority[(int)a.frictionCombine] >= priority[(int)b.frictionCombine] ? a.frictionCombine : b.frictionCombine;
            switch (mode)
            {
                case PhysicMaterialCombine.Multiply: return a.dynamicFriction * b.dynamicFriction;
                case PhysicMaterialCombine.Minimum: return Mathf.Min(a.dynamicFriction, b.dynamicFriction);
                case PhysicMaterialCombine.Maximum: return Mathf.Max(a.dynamicFriction, b.dynamicFriction);
                default: return (a.dynamicFriction + b.dynamicFriction) * 0.5f;
            }
        }
        static void SendCollision((Collider, Collider) p, string message)
        {
            SendToBody(p.Item1, message, new Collision { collider = p.Item2 });
            SendToBody(p.Item2, message, new Collision { collider = p.Item1 });
        }
        // As in the engine, the message goes to the collider's object and to its Rigidbody's object when that is another one.
        static void SendToBody(Collider c, string message, object value)
        {
            c.gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
            var rb = c.GetComponentInParent<Rigidbody>();
            if (rb != null && rb.gameObject != c.gameObject) rb.gameObject.SendMessage(message, value, SendMessageOptions.DontRequireReceiver);
        }

        // OnTriggerEnter/Stay/Exit for pairs whose bounds overlap, where one is a trigger and one has a Rigidbody.
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static void SendTriggerEvents()
        {
            var all = new List<Collider>(Colliders(-1, QueryTriggerInteraction.Collide));
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if ((!a.isTrigger && !b.isTrigger) || a.gameObject == b.gameObject) continue;
                    if (a.GetComponentInParent<Rigidbody>() == null && b.GetComponentInParent<Rigidbody>() == null) continue;
                    a.GetAabb(out var amin, out var amax); b.GetAabb(out var bmin, out var bmax);
                    if (amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y && amin.z <= bmax.z && bmin.z <= amax.z)
                        now.Add((a, b));
                }
            foreach (var p in now) SendPair(p, touching.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var p in touching) if (!now.Contains(p) && p.Item1 && p.Item2) SendPair(p, "OnTriggerExit");
            touching = now;
        }
        static void SendPair((Collider, Collider) p, string message)
        {
            SendToBody(p.Item1, message, p.Item2);
            SendToBody(p.Item2, message, p.Item1);
        }
    }
}
