// Engine stand-in: Renderer and its kinds (MeshRenderer, LineRenderer, TrailRenderer), MeshFilter, UnityEngine.Rendering enums.
using System;
using System.Collections.Generic;
using UnityEngine.Rendering;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] mats = new Material[0];
        bool instanced;
        public bool enabled = true;
        public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
        public bool receiveShadows = true;
        public LightProbeUsage lightProbeUsage = LightProbeUsage.BlendProbes;
        public ReflectionProbeUsage reflectionProbeUsage = ReflectionProbeUsage.BlendProbes;
        public int sortingOrder, sortingLayerID;
        public string sortingLayerName = "Default";
        /// <summary>
        /// isVisible here only combines enabled and activeInHierarchy; in Unity it is true only
        /// while some camera renders the renderer.
        /// </summary>
        public bool isVisible { get { return enabled && gameObject != null && gameObject.activeInHierarchy; } }

        internal override void ResetForClone(GameObject owner) { base.ResetForClone(owner); instanced = false; }

        public Material sharedMaterial
        {
            get { return mats.Length > 0 ? mats[0] : null; }
            set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; }
        }
        public Material[] sharedMaterials
        {
            get { return (Material[])mats.Clone(); }
            set { mats = value == null ? new Material[0] : (Material[])value.Clone(); }
        }
        public Material material
        {
            get { Instance(); return mats[0]; }
            set { sharedMaterial = value; instanced = true; }
        }
        public Material[] materials
        {
            get { Instance(); return (Material[])mats.Clone(); }
            set { sharedMaterials = value; instanced = true; }
        }
        // The first read of material(s) gives this renderer its own copies, as in the engine; with none a default one.
        void Instance()
        {
            if (mats.Length == 0) { mats = new[] { new Material() }; instanced = true; }
            if (instanced) return;
            instanced = true;
            for (int i = 0; i < mats.Length; i++)
                if (mats[i] != null) mats[i] = new Material(mats[i]) { name = mats[i].name + " (Instance)" };
        }

        public Bounds bounds
        {
            get
            {
                Transform t = transform;
                MeshFilter mf = GetComponent<MeshFilter>();
                Mesh mesh = mf != null ? mf.sharedMesh : null;
                Bounds local = mesh != null ? mesh.bounds : LocalBounds();
                Vector3 c = local.center, e = local.extents;
                var corners = new Vector3[8];
                for (int i = 0; i < 8; i++)
                    corners[i] = t.TransformPoint(c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z));
                return Enclose(corners);
            }
        }
        internal virtual Bounds LocalBounds() { return new Bounds(Vector3.zero, Vector3.zero); }
        internal static Bounds Enclose(Vector3[] points)
        {
            Vector3 min = points[0], max = points[0];
            foreach (var p in points)
            {
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
            return new Bounds((min + max) * 0.5f, max - min);
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] points = { Vector3.zero, new Vector3(0, 0, 1) };
        public bool useWorldSpace = true, loop;
        public float startWidth = 1f, endWidth = 1f, widthMultiplier = 1f;
        public Color startColor = Color.white, endColor = Color.white;
        public int numCapVertices, numCornerVertices;
        public Gradient colorGradient = new Gradient();
        public AnimationCurve widthCurve = new AnimationCurve();

        public int positionCount
        {
            get { return points.Length; }
            set { Array.Resize(ref points, Math.Max(0, value)); }
        }
        public void SetVertexCount(int count) { positionCount = count; }
        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= points.Length) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
            points[index] = position;
        }
        public Vector3 GetPosition(int index) { return index >= 0 && index < points.Length ? points[index] : Vector3.zero; }
        public void SetPositions(Vector3[] positions) { for (int i = 0; i < positions.Length && i < points.Length; i++) points[i] = positions[i]; }
        public int GetPositions(Vector3[] positions)
        {
            int n = Math.Min(positions.Length, points.Length);
            Array.Copy(points, positions, n);
            return n;
        }
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
        internal override Bounds LocalBounds()
        {
            if (points.Length == 0) return base.LocalBounds();
            return Enclose(Array.ConvertAll(points, p => useWorldSpace ? transform.InverseTransformPoint(p) : p));
        }
    }

    public class TrailRenderer : Renderer
    {
        public float time = 5f, startWidth = 1f, endWidth = 1f, widthMultiplier = 1f, minVertexDistance = 0.1f;
        public Color startColor = Color.white, endColor = Color.white;
        public bool emitting = true, autodestruct;
        /// <summary>
        /// Clear does nothing in this stub, whereas Unity's TrailRenderer.Clear removes all points
        /// of the trail.
        /// </summary>
        public void Clear() { }
    }

    public class MeshFilter : Component
    {
        Mesh shared;
        bool instanced;
        internal override void ResetForClone(GameObject owner) { base.ResetForClone(owner); instanced = false; }
        public Mesh sharedMesh { get { return shared; } set { shared = value; instanced = false; } }
        // As in the engine, reading mesh gives this filter its own copy of the shared mesh (or a new empty one).
        public Mesh mesh
        {
            get
            {
                if (!instanced) { shared = shared == null ? new Mesh() : Object.Instantiate(shared); instanced = true; }
                return shared;
            }
            set { shared = value; instanced = true; }
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
    public enum LightProbeUsage { Off, BlendProbes, UseProxyVolume = 4, CustomProvided }
    public enum ReflectionProbeUsage { Off, BlendProbes, BlendProbesAndSkybox, Simple }
    public enum LightShadowResolution { FromQualitySettings = -1, Low, Medium, High, VeryHigh }
    public enum BlendMode { Zero, One, DstColor, SrcColor, OneMinusDstColor, SrcAlpha, OneMinusSrcColor, DstAlpha, OneMinusDstAlpha, SrcAlphaSaturate, OneMinusSrcAlpha }
    public enum CullMode { Off, Front, Back }
    public enum CompareFunction { Disabled, Never, Less, Equal, LessEqual, Greater, NotEqual, GreaterEqual, Always }
    public enum RenderQueue { Background = 1000, Geometry = 2000, AlphaTest = 2450, GeometryLast = 2500, Transparent = 3000, Overlay = 4000 }
}
