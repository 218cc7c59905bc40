// Engine stand-in: UnityEngine.Object, the base of scene objects and assets; Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Instantiate copies a lone object member by member. For a GameObject or component it clones
    /// the whole hierarchy instead, recording each original-to-copy pair in a map. It then rewrites
    /// each copied component's object references, arrays and lists through that map so they point
    /// inside the copy, and values implementing IInstantiateClone rebuild themselves from the same
    /// map. Only after that is the new tree registered and awakened.
    /// </summary>
    internal interface IInstantiateClone
    {
        object CloneForInstantiate(Dictionary<Object, Object> map);
    }

    public class Object
    {
        static int nextId = 1;
        int instanceId = nextId++;
        internal bool destroyed;
        string m_name = "";
        public HideFlags hideFlags;

        public string name
        {
            get { return this is Component c && c.gameObject != null ? c.gameObject.name : m_name; }
            set { if (this is Component c && c.gameObject != null) c.gameObject.name = value; else m_name = value; }
        }

        public int GetInstanceID() { return instanceId; }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return instanceId; }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }

        // ---- Instantiate ----
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Clone(original, parent, worldPositionStays, null, null);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Clone(original, null, false, position, rotation);
        }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            return (T)Clone(original, parent, false, position, rotation);
        }
        public static Object Instantiate(Object original) { return Clone(original, null, false, null, null); }
        public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false, null, null); }
        public static Object Instantiate(Object original, Transform parent, bool worldPositionStays) { return Clone(original, parent, worldPositionStays, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, false, position, rotation); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, parent, false, position, rotation); }

        static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion? rotation)
        {
            if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                Object copy = (Object)original.MemberwiseClone();
                copy.instanceId = nextId++;
                copy.m_name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject newGo = CloneTree(srcGo, map);
            newGo.name = srcGo.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Value is Component comp && !(comp is Transform)) Remap(comp, map);
            Transform t = newGo.transform;
            if (parent != null) t.SetParent(parent, worldPositionStays);
            if (position.HasValue) { t.position = position.Value; t.rotation = rotation.Value; }
            EngineLoop.Register(newGo, true);
            EngineLoop.AwakeTree(newGo);
            return original is GameObject ? (Object)newGo : map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, false);
            go.tag = src.tag; go.layer = src.layer; go.activeSelfField = src.activeSelfField;
            map[src] = go;
            Transform st = src.transform;
            foreach (var c in src.components)
            {
                if (c is Transform tr)
                {
                    Transform nt = tr is RectTransform ? (Transform)go.ReplaceTransform<RectTransform>() : go.transform;
                    nt.CopyLocalFrom(tr);
                    map[c] = nt;
                    continue;
                }
                // Every instance field is copied, private and unserialized ones included, whereas
                // Unity copies serialized data only and leaves other fields at their defaults.
                var nc = (Component)c.MemberwiseClone();
                nc.ResetForClone(go);
                go.components.Add(nc);
                nc.OnEngineAdded();
                map[c] = nc;
            }
            foreach (Transform child in st.children.ToList())
            {
                GameObject cg = CloneTree(child.gameObject, map);
                cg.transform.SetParentRaw(go.transform);
            }
            return go;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        internal static FieldInfo[] InstanceFields(Type type)
        {
            lock (fieldCache)
            {
                if (fieldCache.TryGetValue(type, out var f)) return f;
                var list = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                    list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
                return fieldCache[type] = list.ToArray();
            }
        }

        static void Remap(Component comp, Dictionary<Object, Object> map)
        {
            foreach (var f in InstanceFields(comp.GetType()))
            {
                if (f.IsInitOnly && f.FieldType.IsValueType) continue;
                object v = f.GetValue(comp);
                if (v == null) continue;
                if (v is Object o) { if (map.TryGetValue(o, out var n)) f.SetValue(comp, n); }
                else if (v is IInstantiateClone ic) f.SetValue(comp, ic.CloneForInstantiate(map));
                else if (v is Array arr && !f.FieldType.GetElementType().IsPrimitive)
                {
                    var na = (Array)arr.Clone();
                    for (int i = 0; i < na.Length; i++)
                        if (na.GetValue(i) is Object e && map.TryGetValue(e, out var ne)) na.SetValue(ne, i);
                    f.SetValue(comp, na);
                }
                else if (v is IList list && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
                {
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in list) nl.Add(e is Object eo && map.TryGetValue(eo, out var ne) ? ne : e);
                    f.SetValue(comp, nl);
                }
            }
        }

        // ---- Destroy ----
        public static void Destroy(Object obj) { Destroy(obj, 0f); }
        public static void Destroy(Object obj, float t)
        {
            if (IsNull(obj)) return;
            EngineLoop.ScheduleDestroy(obj, t);
        }
        public static void DestroyImmediate(Object obj) { DestroyImmediate(obj, false); }
        /// <summary>
        /// allowDestroyingAssets is ignored here; Unity refuses to destroy an asset unless it is
        /// true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (IsNull(obj)) return;
            EngineLoop.DestroyNow(obj);
        }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroy = true;
        }

        // ---- Find ----
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }
        public static Object[] FindObjectsOfType(Type type)
        {
            var result = new List<Object>();
            foreach (var go in EngineLoop.AllObjects)
            {
                if (!go.activeInHierarchy) continue;
                // Asking for Object gives only the active GameObjects here, while Unity with
                // typeof(Object) also returns their components.
                if (type.IsAssignableFrom(typeof(GameObject))) { result.Add(go); continue; }
                foreach (var c in go.components)
                    if (type.IsInstanceOfType(c) && (!(c is Behaviour b) || b.enabled)) result.Add(c);
            }
            return result.ToArray();
        }
    }
}
