// Engine stand-in: Material (keeps what is set, so Get returns it) and Shader.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        readonly HashSet<string> keywords = new HashSet<string>();
        readonly Dictionary<string, string> tags = new Dictionary<string, string>();
        int queue = -1;
        public Shader shader;

        public Material() { shader = Shader.Find("Standard"); }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            shader = source.shader; name = source.name; queue = source.queue;
            props = new Dictionary<string, object>(source.props);
            keywords = new HashSet<string>(source.keywords);
            tags = new Dictionary<string, string>(source.tags);
        }

        T Get<T>(string key, T fallback) { return props.TryGetValue(key, out var v) && v is T t ? t : fallback; }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
        public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
        /// <summary>
        /// Without a set queue this gives 2000 whatever the shader's renderQueue is; in Unity, -1
        /// means the shader's own queue.
        /// </summary>
        public int renderQueue { get { return queue >= 0 ? queue : 2000; } set { queue = value; } }
        public string[] shaderKeywords { get { return new List<string>(keywords).ToArray(); } set { keywords.Clear(); foreach (var k in value) keywords.Add(k); } }

        /// <summary>
        /// True for any name set on this material, and for _Color and _MainTex; Unity answers from
        /// the shader's declared properties.
        /// </summary>
        public bool HasProperty(string name) { return props.ContainsKey(name) || name == "_Color" || name == "_MainTex"; }
        public bool HasProperty(int id) { return HasProperty(Shader.NameOf(id)); }
        public void SetColor(string name, Color value) { props[name] = value; }
        public void SetColor(int id, Color value) { SetColor(Shader.NameOf(id), value); }
        public Color GetColor(string name) { return Get(name, name == "_Color" ? Color.white : default(Color)); }
        public Color GetColor(int id) { return GetColor(Shader.NameOf(id)); }
        public void SetFloat(string name, float value) { props[name] = value; }
        public void SetFloat(int id, float value) { SetFloat(Shader.NameOf(id), value); }
        public float GetFloat(string name) { return props.TryGetValue(name, out var v) ? (v is int i ? i : Get(name, 0f)) : 0f; }
        public float GetFloat(int id) { return GetFloat(Shader.NameOf(id)); }
        public void SetInt(string name, int value) { props[name] = (float)value; }
        public void SetInt(int id, int value) { SetInt(Shader.NameOf(id), value); }
        public int GetInt(string name) { return (int)GetFloat(name); }
        public void SetVector(string name, Vector4 value) { props[name] = value; }
        public void SetVector(int id, Vector4 value) { SetVector(Shader.NameOf(id), value); }
        public Vector4 GetVector(string name) { return props.TryGetValue(name, out var v) && v is Color c ? new Vector4(c.r, c.g, c.b, c.a) : Get(name, default(Vector4)); }
        public Vector4 GetVector(int id) { return GetVector(Shader.NameOf(id)); }
        public void SetTexture(string name, Texture value) { props[name] = value; }
        public void SetTexture(int id, Texture value) { SetTexture(Shader.NameOf(id), value); }
        public Texture GetTexture(string name) { return Get<Texture>(name, null); }
        public Texture GetTexture(int id) { return GetTexture(Shader.NameOf(id)); }
        public void SetTextureOffset(string name, Vector2 value) { props[name + "_ST.offset"] = value; }
        public Vector2 GetTextureOffset(string name) { return Get(name + "_ST.offset", Vector2.zero); }
        public void SetTextureScale(string name, Vector2 value) { props[name + "_ST.scale"] = value; }
        public Vector2 GetTextureScale(string name) { return Get(name + "_ST.scale", new Vector2(1f, 1f)); }
        public void EnableKeyword(string keyword) { keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return keywords.Contains(keyword); }
        public void SetOverrideTag(string tag, string value) { tags[tag] = value; }
        /// <summary>
        /// searchFallbacks is ignored and only tags set through SetOverrideTag are found; Unity
        /// also reads the shader's own tags.
        /// </summary>
        public string GetTag(string tag, bool searchFallbacks) { return tags.TryGetValue(tag, out var v) ? v : ""; }
        /// <summary>
        /// Nothing is drawn or bound; the call only reports success.
        /// </summary>
        public bool SetPass(int pass) { return true; }
        public void CopyPropertiesFromMaterial(Material mat)
        {
            foreach (var p in mat.props) props[p.Key] = p.Value;
        }
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        static readonly List<string> ids = new List<string>();
        public int renderQueue = 2000;
        public bool isSupported { get { return true; } }

        // Shaders are not in the project; Find gives one stand-in shader for each name.
        public static Shader Find(string name)
        {
            lock (shaders)
            {
                // A name with no matching shader still gets a new one here, where Unity's Find
                // returns null.
                if (!shaders.TryGetValue(name ?? "", out var s)) shaders[name ?? ""] = s = new Shader { name = name };
                return s;
            }
        }
        public static int PropertyToID(string name)
        {
            lock (ids)
            {
                int i = ids.IndexOf(name);
                if (i < 0) { ids.Add(name); i = ids.Count - 1; }
                return i + 1;
            }
        }
        internal static string NameOf(int id) { lock (ids) return id > 0 && id <= ids.Count ? ids[id - 1] : "#" + id; }
    }
}
