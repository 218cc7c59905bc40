// Engine stand-in: Resources. A prefab is a JSON file under Resources/ beside the program
// ({"name", "active", "tag", "layer", "components": [{"type", "fields": {...}}], "children": [...]}; a field
// that points at an object inside the prefab names its path; an event field lists its persistent calls as
// [{"target": path, "type": component type, "method": name}]). Missing art comes back as a blank placeholder
// of the type asked for; a missing prefab gives null.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Load resolves a path under root one segment at a time, matching names while ignoring case.
    /// For a prefab it parses the JSON once per file and caches the built GameObject, so later
    /// loads return that same tree. Building runs in two passes: the whole hierarchy and its
    /// components are created first with their field values queued, then each value is set, so a
    /// path naming an object built later still resolves.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Type> artTypes = new Dictionary<string, Type>
        {
            { ".mat", typeof(Material) }, { ".png", typeof(Texture2D) }, { ".jpg", typeof(Texture2D) },
            { ".wav", typeof(AudioClip) }, { ".mp3", typeof(AudioClip) }, { ".shader", typeof(Shader) }, { ".renderTexture", typeof(RenderTexture) }
        };

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Locate(path + ".json");
            if (file != null && (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject) || typeof(Component).IsAssignableFrom(systemTypeInstance)))
            {
                if (!loaded.TryGetValue(file, out var prefab))
                    loaded[file] = prefab = LoadPrefab(file);
                return systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject) ? prefab : ((GameObject)prefab).GetComponent(systemTypeInstance);
            }
            if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(TextAsset))
            {
                // Text ships as a .txt file; a blank placeholder for art asked for with no type names its kind by its extension.
                string text = Locate(path + ".txt");
                if (text != null) return new TextAsset(File.ReadAllBytes(text)) { name = Path.GetFileName(path) };
                string dir = Locate(Path.GetDirectoryName(path));
                string marker = dir != null ? Folder(dir).Values.FirstOrDefault(f => string.Equals(Path.GetFileNameWithoutExtension(f), Path.GetFileName(path), StringComparison.OrdinalIgnoreCase)) : null;
                if (marker != null && artTypes.TryGetValue(Path.GetExtension(marker), out var artType)) systemTypeInstance = artType;
            }
            if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(GameObject) || typeof(Component).IsAssignableFrom(systemTypeInstance) || systemTypeInstance.IsAbstract)
                return null;
            // A new placeholder is made on every call, as is a TextAsset above, so two loads of
            // one path give different objects, unlike Unity, which returns the same asset each
            // time.
            var art = (Object)Activator.CreateInstance(systemTypeInstance, true);
            art.name = Path.GetFileName(path);
            return art;
        }
        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static Object[] LoadAll(string path, Type type)
        {
            string dir = Locate(path);
            if (dir == null || !Directory.Exists(dir)) return new Object[0];
            // Only prefab files in the folder are loaded, so text and art there are left out,
            // unlike Unity, which returns every asset of the type in that folder.
            return Directory.GetFiles(dir, "*.json").Select(f => Load(Path.Combine(path, Path.GetFileNameWithoutExtension(f)), type)).Where(o => o != null).ToArray();
        }
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Complete(); return op; }
        /// <summary>
        /// Does nothing in this stub; Unity unloads the given asset from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }

        /// <summary>The file or folder under root at this path, its names matched ignoring case as in the engine; null if none.</summary>
        static string Locate(string path)
        {
            string found = root;
            foreach (string part in path.Replace('\\', '/').Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                string exact = Path.Combine(found, part);
                if (File.Exists(exact) || Directory.Exists(exact)) found = exact;
                else if (!Folder(found).TryGetValue(part, out found)) return null;
            }
            return found;
        }

        // Each folder's entries by name, ignoring case, listed once: the shipped resources don't change while the program runs.
        static readonly Dictionary<string, Dictionary<string, string>> folders = new Dictionary<string, Dictionary<string, string>>();
        static Dictionary<string, string> Folder(string dir)
        {
            lock (folders)
            {
                if (!folders.TryGetValue(dir, out var names))
                {
                    folders[dir] = names = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    if (Directory.Exists(dir))
                        foreach (string f in Directory.EnumerateFileSystemEntries(dir)) names.TryAdd(Path.GetFileName(f), f);
                }
                return names;
            }
        }

        static GameObject LoadPrefab(string file)
        {
            using var doc = JsonDocument.Parse(File.ReadAllText(file));
            var fields = new List<(Component, JsonElement)>();
            GameObject root = Build(doc.RootElement, null, fields);
            foreach (var (comp, values) in fields)
                foreach (var p in values.EnumerateObject()) SetMember(comp, p.Name, p.Value, root);
            return root;
        }

        static GameObject Build(JsonElement e, Transform parent, List<(Component, JsonElement)> fields)
        {
            var go = new GameObject(e.TryGetProperty("name", out var n) ? n.GetString() : "GameObject", false) { isAsset = true };
            if (e.TryGetProperty("active", out var a)) go.activeSelfField = a.GetBoolean();
            if (e.TryGetProperty("tag", out var t)) go.tag = t.GetString();
            if (e.TryGetProperty("layer", out var l)) go.layer = l.GetInt32();
            if (parent != null) go.transform.SetParentRaw(parent);
            if (e.TryGetProperty("components", out var comps))
                foreach (var c in comps.EnumerateArray())
                {
                    Type type = FindType(c.GetProperty("type").GetString());
                    Component comp = type == typeof(Transform) ? go.transform : go.GetComponent(type) is Component existing && type.IsSealed ? existing : go.AddComponent(type);
                    if (c.TryGetProperty("fields", out var f)) fields.Add((comp, f));
                }
            if (e.TryGetProperty("children", out var children))
                foreach (var c in children.EnumerateArray()) Build(c, go.transform, fields);
            return go;
        }

        internal static Type FindType(string name)
        {
            lock (types)
            {
                if (types.TryGetValue(name, out var t)) return t;
                foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    Type[] all;
                    try { all = asm.GetTypes(); } catch (ReflectionTypeLoadException ex) { all = ex.Types.Where(x => x != null).ToArray(); }
                    t = all.FirstOrDefault(x => x.FullName == name) ?? all.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
                    if (t != null) break;
                }
                if (t == null) throw new TypeLoadException("No component type " + name);
                return types[name] = t;
            }
        }

        static void SetMember(object target, string member, JsonElement value, GameObject root)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo f = null; PropertyInfo p = null;
            for (Type t = target.GetType(); t != null && f == null && p == null; t = t.BaseType)
            {
                f = t.GetField(member, all | BindingFlags.DeclaredOnly);
                if (f == null) p = t.GetProperty(member, all | BindingFlags.DeclaredOnly);
            }
            if (f == null && p == null) throw new MissingMemberException(target.GetType().Name, member);
            Type type = f != null ? f.FieldType : p.PropertyType;
            object v = Convert(value, type, root);
            if (f != null) f.SetValue(target, v); else p.SetValue(target, v);
        }

        static object Convert(JsonElement value, Type type, GameObject root)
        {
            if (typeof(Object).IsAssignableFrom(type) && value.ValueKind == JsonValueKind.String)
            {
                string path = value.GetString();
                Transform t = path == "" || path == "." ? root.transform : root.transform.Find(path);
                if (t == null) return null;
                if (type == typeof(GameObject)) return t.gameObject;
                if (typeof(Component).IsAssignableFrom(type)) return t.gameObject.GetComponent(type);
                return null;
            }
            if (type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()))
            {
                var items = value.EnumerateArray().Select(x => Convert(x, type.GetElementType(), root)).ToArray();
                var arr = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) arr.SetValue(items[i], i);
                return arr;
            }
            if (typeof(Events.UnityEventBase).IsAssignableFrom(type) && value.ValueKind == JsonValueKind.Array)
            {
                // Persistent calls: [{"target": path, "type": component, "method": name}, ...].
                var ev = (Events.UnityEventBase)Activator.CreateInstance(type, true);
                foreach (var call in value.EnumerateArray())
                    ev.persistent.Add(((Object)Convert(call.GetProperty("target"), FindType(call.GetProperty("type").GetString()), root), call.GetProperty("method").GetString()));
                return ev;
            }
            if (type.IsEnum) return Enum.Parse(type, value.GetString());
            if (value.ValueKind == JsonValueKind.Array && (type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Vector4) || type == typeof(Color) || type == typeof(Quaternion)))
            {
                float[] v = value.EnumerateArray().Select(x => x.GetSingle()).ToArray();
                if (type == typeof(Vector2)) return new Vector2(v[0], v[1]);
                if (type == typeof(Vector3)) return new Vector3(v[0], v[1], v[2]);
                if (type == typeof(Vector4)) return new Vector4(v[0], v[1], v[2], v[3]);
                if (type == typeof(Quaternion)) return Quaternion.Euler(v[0], v[1], v[2]);
                return new Color(v[0], v[1], v[2], v.Length > 3 ? v[3] : 1f);
            }
            return JsonSerializer.Deserialize(value.GetRawText(), type, options);
        }
    }
}
