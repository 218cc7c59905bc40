// Engine stand-in: the player loop. EngineLoop.Run(n) plays n frames: Start, FixedUpdate and physics,
// Update, coroutines and Invoke, LateUpdate, end of frame, then destroys and scene loads.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Keeps a static list of registered GameObjects and sends MonoBehaviour messages by
    /// reflection, caching each method lookup by type, name and argument count. ComponentAdded,
    /// ActiveChanged, EnabledChanged and ParentChanged compare before and after states to send
    /// Awake, OnEnable and OnDisable, while Start waits for the next frame. Destroy requests sit in
    /// a list with their due time until the end of a frame, when DestroyNow sends OnDisable and
    /// OnDestroy and unlinks the objects.
    /// </summary>
    public static class EngineLoop
    {
        internal enum Phase { Start, Fixed, Update, EndOfFrame }
        internal sealed class InvokeTimer
        {
            public readonly string method; public float time; public readonly float repeat;
            public InvokeTimer(string method, float time, float repeat) { this.method = method; this.time = time; this.repeat = repeat; }
        }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
        static float fixedAccumulator;
        internal static int frame;

        internal static List<GameObject> AllObjects { get { return objects; } }

        static EngineLoop()
        {
            // As in the engine, an exception on a thread that a script started is logged and the player goes on.
            try { System.Runtime.ExceptionServices.ExceptionHandling.SetUnhandledExceptionHandler(e => { Debug.LogException(e); return true; }); }
            catch (InvalidOperationException) { }
        }

        /// <summary>Plays the given number of frames.</summary>
        public static void Run(int frames = 1)
        {
            for (int i = 0; i < frames; i++) Frame();
        }

        /// <summary>Destroys every object and resets time, input and the scene, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray()) if (go.transform.parent == null) DestroyNow(go);
            objects.Clear(); toDestroy.Clear();
            fixedAccumulator = 0; frame = 0; mouseOver = mousePressed = null;
            Time.Reset(); Input.Reset(); Screen.Reset(); LayerMask.Reset(); SceneManager.Reset(); PlayerPrefs.DeleteAll();
        }

        static void Frame()
        {
            frame++;
            Time.BeginFrame();
            Input.BeginFrame();
            RunStarts();
            SendMouseEvents();
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                foreach (var mb in Active()) Call(mb, "FixedUpdate");
                // WaitForFixedUpdate coroutines resume here, before Physics.Simulate, whereas
                // Unity resumes them after its internal physics update.
                StepCoroutines(Phase.Fixed);
                if (Physics.autoSimulation) Physics.Simulate(Time.fixedDeltaTime);
                Time.inFixedStep = false;
            }
            foreach (var mb in Active()) Call(mb, "Update");
            RunInvokes();
            StepCoroutines(Phase.Update);
            foreach (var mb in Active()) Call(mb, "LateUpdate");
            StepCoroutines(Phase.EndOfFrame);
            for (int i = 0; i < toDestroy.Count; i++)
            {
                var pair = toDestroy[i];
                if (pair.Value <= Time.time) { toDestroy.RemoveAt(i--); if (pair.Key) DestroyNow(pair.Key); }
            }
            SceneManager.ProcessPending();
        }

        // OnMouseEnter/Over/Exit/Down/Drag/Up/UpAsButton go to the collider under the mouse, seen from Camera.main.
        static GameObject mouseOver, mousePressed;
        static void SendMouseEvents()
        {
            GameObject hit = null;
            Camera cam = Camera.main;
            if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out RaycastHit h, cam.farClipPlane))
                hit = h.collider.gameObject;
            if (mouseOver != hit)
            {
                if (mouseOver) mouseOver.SendMessage("OnMouseExit", SendMessageOptions.DontRequireReceiver);
                if (hit) hit.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
                mouseOver = hit;
            }
            if (hit) hit.SendMessage("OnMouseOver", SendMessageOptions.DontRequireReceiver);
            if (Input.GetMouseButtonDown(0) && hit)
            {
                mousePressed = hit;
                hit.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
            }
            else if (Input.GetMouseButton(0) && mousePressed) mousePressed.SendMessage("OnMouseDrag", SendMessageOptions.DontRequireReceiver);
            if (Input.GetMouseButtonUp(0) && mousePressed)
            {
                mousePressed.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
                if (mousePressed == hit) hit.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
                mousePressed = null;
            }
        }

        static void RunStarts()
        {
            for (int guard = 0; guard < 10; guard++)
            {
                var pending = Active().Where(m => !m.started).ToList();
                if (pending.Count == 0) return;
                foreach (var mb in pending)
                {
                    if (mb.started || !mb.isActiveAndEnabled) continue;
                    mb.started = true;
                    Call(mb, "Start");
                }
            }
        }

        static List<MonoBehaviour> Behaviours(bool onlyEnabled)
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in objects.ToArray())
            {
                if (!go.activeInHierarchy) continue;
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed && mb.awoken && (!onlyEnabled || mb.enabled)) list.Add(mb);
            }
            return list;
        }
        static IEnumerable<MonoBehaviour> Active()
        {
            foreach (var mb in Behaviours(true)) if (mb.isActiveAndEnabled && !mb.destroyed) yield return mb;
        }

        static void StepCoroutines(Phase phase)
        {
            foreach (var mb in Behaviours(false))
                foreach (var co in mb.coroutines.ToArray())
                    if (mb.gameObject != null && mb.gameObject.activeInHierarchy) co.Step(phase);
        }

        static void RunInvokes()
        {
            foreach (var mb in Behaviours(false))
                foreach (var inv in mb.invokes.ToArray())
                {
                    if (inv.time > Time.time + 1e-5f || mb.destroyed) continue;
                    if (inv.repeat > 0) inv.time += inv.repeat; else mb.invokes.Remove(inv);
                    CallMessage(mb, inv.method, null);
                }
        }

        // ---- messages ----
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            lock (methods)
            {
                if (methods.TryGetValue((type, name, args), out var m)) return m;
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
                return methods[(type, name, args)] = m;
            }
        }
        internal static void Call(MonoBehaviour mb, string name)
        {
            var m = FindMethod(mb.GetType(), name, 0);
            if (m == null) return;
            try
            {
                object r = m.Invoke(mb, null);
                if (r is System.Collections.IEnumerator e && mb.gameObject.activeInHierarchy) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
        internal static bool CallMessage(MonoBehaviour mb, string name, object value)
        {
            var m = FindMethod(mb.GetType(), name, 1);
            if (m != null && value != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(value)) m = null;
            m = m ?? FindMethod(mb.GetType(), name, 0);
            if (m == null) return false;
            try
            {
                object r = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { value } : null);
                if (r is System.Collections.IEnumerator e) mb.StartCoroutine(e);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        // ---- registration and activation ----
        internal static void Register(GameObject go, bool recursive)
        {
            objects.Add(go);
            if (recursive) foreach (var c in go.transform.children) Register(c.gameObject, true);
        }
        internal static int RootIndex(Transform t) { return objects.Where(o => o.transform.parent == null).ToList().IndexOf(t.gameObject); }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy) Wake(mb);
        }
        static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && mb.isActiveAndEnabled && !mb.destroyed) Call(mb, "OnEnable");
        }
        internal static void AwakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            var all = go.GetComponentsInChildren<MonoBehaviour>(false);
            foreach (var mb in all) if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            foreach (var mb in all) if (mb.isActiveAndEnabled) Call(mb, "OnEnable");
        }
        internal static HashSet<MonoBehaviour> ActiveStates(GameObject go)
        {
            return new HashSet<MonoBehaviour>(go.GetComponentsInChildren<MonoBehaviour>(true).Where(m => m.isActiveAndEnabled));
        }
        internal static void ActiveChanged(GameObject go, HashSet<MonoBehaviour> before)
        {
            if (go.isAsset) return;
            foreach (var mb in go.GetComponentsInChildren<MonoBehaviour>(true))
            {
                bool now = mb.isActiveAndEnabled, was = before.Contains(mb);
                if (!mb.gameObject.activeInHierarchy) mb.StopAllCoroutines();
                if (now && !was)
                {
                    if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
                    if (mb.isActiveAndEnabled) Call(mb, "OnEnable");
                }
                else if (!now && was) Call(mb, "OnDisable");
                else if (!mb.awoken && mb.gameObject.activeInHierarchy) { mb.awoken = true; Call(mb, "Awake"); }
            }
        }
        internal static void ParentChanged(Transform t, HashSet<MonoBehaviour> before) { ActiveChanged(t.gameObject, before); }
        internal static void EnabledChanged(Behaviour b, bool was)
        {
            if (!(b is MonoBehaviour mb) || b.gameObject == null || b.gameObject.isAsset) return;
            bool now = mb.isActiveAndEnabled;
            if (now && !was) Wake(mb);
            else if (!now && was) Call(mb, "OnDisable");
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float t) { toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                var all = go.GetComponentsInChildren<Component>(true);
                foreach (var c in all)
                    if (c is MonoBehaviour mb)
                    {
                        if (mb.isActiveAndEnabled) Call(mb, "OnDisable");
                        if (mb.awoken) Call(mb, "OnDestroy");
                        mb.StopAllCoroutines();
                    }
                foreach (var c in all) { c.destroyed = true; if (c.gameObject != null) c.gameObject.destroyed = true; }
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                foreach (var c in all) if (c is Transform t) objects.Remove(t.gameObject);
                go.destroyed = true;
                objects.Remove(go);
            }
            else if (obj is Component c)
            {
                if (c is Transform) { Debug.LogError("Can't destroy Transform component of '" + c.name + "'."); return; }
                if (c is MonoBehaviour mb)
                {
                    if (mb.isActiveAndEnabled) Call(mb, "OnDisable");
                    if (mb.awoken) Call(mb, "OnDestroy");
                    mb.StopAllCoroutines();
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }
    }
}
