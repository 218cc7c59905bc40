// Stand-in for iTween (Bob Berkebile's tweening library): the calls the lab's scripts make. Each tween is an
// iTween component on its target that the player loop's Update advances over time; arguments come in a
// Hashtable (keys in any case: time, speed, delay, easetype, looptype, islocal, position/rotation/scale/
// color/alpha/amount, x/y/z, path, movetopath, orienttopath, lookahead, looktarget, name, from/to,
// onstart/onupdate/oncomplete with their target and params); callbacks go out with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// Six of the library's many ease types; any other name given as a string is logged and
    /// replaced by easeOutExpo, where iTween would ease with it.
    /// </summary>
    public enum EaseType { easeInQuad, easeInCubic, easeInOutCubic, easeInExpo, easeOutExpo, linear }
    /// <summary>
    /// The lowercase pingpong is extra to the library's enum; Init maps it to pingPong, so both
    /// spellings behave the same.
    /// </summary>
    public enum LoopType { none, loop, pingPong, pingpong }

    static readonly List<iTween> tweens = new List<iTween>();

    Hashtable args;
    string kind, method;
    float time = 1f, delay, waited, runningTime, percentage;
    bool running, disposed, reverse, isLocal;
    EaseType easeType = EaseType.easeOutExpo;
    LoopType loopType = LoopType.none;
    Vector3 v0, v1;
    Quaternion q0;
    Vector3[] path;
    float f0, f1, value;
    List<Material> mats = new List<Material>();
    List<Color> c0 = new List<Color>(), c1 = new List<Color>();

    public static Hashtable Hash(params object[] args)
    {
        if (args.Length % 2 != 0) { Debug.LogError("Tween Error: Hash requires an even number of arguments!"); return null; }
        var h = new Hashtable(args.Length / 2);
        for (int i = 0; i < args.Length; i += 2) h[args[i]] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }
    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", Clean(args).ContainsKey("path") ? "path" : "to"); }
    public static void MoveFrom(GameObject target, Vector3 position, float time) { MoveFrom(target, Hash("position", position, "time", time)); }
    // The From tweens put the object at the given place at once and tween it back to where it was.
    public static void MoveFrom(GameObject target, Hashtable args)
    {
        args = Clean(args);
        Transform tr = target.transform;
        bool local = args["islocal"] is bool il && il;
        Vector3 was = local ? tr.localPosition : tr.position, from = was;
        if (args["position"] is Transform pt) from = pt.position; else if (args["position"] is Vector3 pv) from = pv;
        if (local) tr.localPosition = from; else tr.position = from;
        args["position"] = was;
        Launch(target, args, "move", "to");
    }
    public static void RotateTo(GameObject target, Vector3 rotation, float time) { RotateTo(target, Hash("rotation", rotation, "time", time)); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, "rotate", "to"); }
    public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", "to"); }
    public static void ScaleFrom(GameObject target, Hashtable args)
    {
        args = Clean(args);
        Vector3 was = target.transform.localScale;
        if (args["scale"] is Transform st) target.transform.localScale = st.localScale; else if (args["scale"] is Vector3 sv) target.transform.localScale = sv;
        args["scale"] = was;
        Launch(target, args, "scale", "to");
    }
    public static void ShakePosition(GameObject target, Vector3 amount, float time) { ShakePosition(target, Hash("amount", amount, "time", time)); }
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, "shake", "position"); }
    public static void ShakeRotation(GameObject target, Vector3 amount, float time) { ShakeRotation(target, Hash("amount", amount, "time", time)); }
    public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, args, "shake", "rotation"); }
    public static void PunchRotation(GameObject target, Vector3 amount, float time) { Launch(target, Hash("amount", amount, "time", time), "punch", "rotation"); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, "value", "float"); }
    public static void FadeTo(GameObject target, Hashtable args)
    {
        args = Clean(args);
        if (args.ContainsKey("alpha")) args["a"] = args["alpha"]; else if (args.ContainsKey("amount")) args["a"] = args["amount"];
        ColorTo(target, args);
    }
    public static void ColorTo(GameObject target, Color color, float time) { ColorTo(target, Hash("color", color, "time", time)); }
    public static void ColorTo(GameObject target, Hashtable args)
    {
        args = Clean(args);
        if (!args.ContainsKey("easetype")) args["easetype"] = EaseType.linear;
        if (!(args["includechildren"] is bool ic) || ic)
            foreach (Transform child in target.transform)
            {
                var copy = (Hashtable)args.Clone();
                copy["ischild"] = true;
                ColorTo(child.gameObject, copy);
            }
        Launch(target, args, "color", "to");
    }

    // Called every frame by the scripts: eases the object a step towards the given position or rotation.
    public static void MoveUpdate(GameObject target, Vector3 position, float time)
    {
        float f = DampStep(time * 0.05f);
        target.transform.position = Vector3.Lerp(target.transform.position, position, f);
    }
    public static void RotateUpdate(GameObject target, Vector3 rotation, float time)
    {
        float f = DampStep(time * 0.05f);
        Vector3 e = target.transform.eulerAngles;
        target.transform.eulerAngles = new Vector3(e.x + Clerp(e.x, rotation.x, f), e.y + Clerp(e.y, rotation.y, f), e.z + Clerp(e.z, rotation.z, f));
    }

    public static void Stop() { foreach (var t in tweens.ToArray()) if (t != null) t.Dispose(); }
    public static void Stop(GameObject target) { foreach (var t in tweens.ToArray()) if (t != null && t.gameObject == target) t.Dispose(); }
    public static void StopByName(string name) { foreach (var t in tweens.ToArray()) if (t != null && name != null && name.Equals(t.args["name"])) t.Dispose(); }

    static Hashtable Clean(Hashtable args)
    {
        var h = new Hashtable(args.Count);
        foreach (DictionaryEntry e in args)
        {
            object v = e.Value;
            if (v is int || v is double) v = Convert.ToSingle(v);
            h[e.Key.ToString().ToLowerInvariant()] = v;
        }
        return h;
    }

    static void Launch(GameObject target, Hashtable args, string kind, string method)
    {
        if (target == null) return;
        var t = target.AddComponent<iTween>();
        t.Init(Clean(args), kind, method);
    }

    void Init(Hashtable a, string k, string m)
    {
        args = a; kind = k; method = m;
        tweens.Add(this);
        if (a.ContainsKey("time")) time = Num(a["time"], time);
        if (a.ContainsKey("delay")) delay = Num(a["delay"], 0f);
        isLocal = a["islocal"] is bool il && il;
        if (a["easetype"] is EaseType et) easeType = et;
        else if (a["easetype"] is string es && Enum.TryParse(es, true, out EaseType ep)) easeType = ep;
        else if (a.ContainsKey("easetype")) Debug.LogWarning("iTween: Unsupported easeType supplied! Default will be used.");
        if (a["looptype"] is LoopType lt) loopType = lt;
        else if (a["looptype"] is string ls && Enum.TryParse(ls, true, out LoopType lp)) loopType = lp;
        else if (a.ContainsKey("looptype")) Debug.LogWarning("iTween: Unsupported loopType supplied! Default will be used.");
        if (loopType == LoopType.pingpong) loopType = LoopType.pingPong;
    }

    void OnDestroy() { tweens.Remove(this); }

    void Dispose() { running = false; disposed = true; tweens.Remove(this); Destroy(this); }

    void Update()
    {
        if (args == null || disposed) return;
        if (!running)
        {
            // No ignoretimescale key is read: delay and running time always follow Time.deltaTime,
            // while iTween can run such tweens on unscaled time.
            waited += Time.deltaTime;
            if (waited < delay) return;
            TweenStart();
        }
        runningTime += Time.deltaTime;
        percentage = time <= 0f ? 1f : Mathf.Min(1f, runningTime / time);
        Apply(reverse ? 1f - percentage : percentage);
        CallBack("onupdate");
        if (disposed || percentage < 1f) return;
        if (loopType == LoopType.none) Dispose();
        else { runningTime = 0f; if (loopType == LoopType.pingPong) reverse = !reverse; }
        CallBack("oncomplete");
    }

    void TweenStart()
    {
        foreach (var other in GetComponents<iTween>())
            if (other != this && other.running && other.kind == kind && kind != "value") other.Dispose();
        running = true;
        Transform tr = transform;
        switch (kind)
        {
            case "move":
                v0 = v1 = isLocal ? tr.localPosition : tr.position;
                if (method == "path") { BuildPath(); break; }
                if (args["position"] is Transform pt) v1 = pt.position; else if (args["position"] is Vector3 pv) v1 = pv;
                v1 = Axes(v1);
                Speed(Vector3.Distance(v0, v1));
                break;
            case "rotate":
                v0 = v1 = isLocal ? tr.localEulerAngles : tr.eulerAngles;
                if (args["rotation"] is Transform rt) v1 = rt.eulerAngles;
                else if (args["rotation"] is Vector3 rv) v1 = rv;
                else if (args["rotation"] is Quaternion rq) v1 = rq.eulerAngles;
                v1 = Axes(v1);
                v1 = new Vector3(v0.x + Clerp(v0.x, v1.x, 1f), v0.y + Clerp(v0.y, v1.y, 1f), v0.z + Clerp(v0.z, v1.z, 1f));
                Speed(Vector3.Distance(v0, v1));
                break;
            case "scale":
                v0 = v1 = tr.localScale;
                if (args["scale"] is Transform st) v1 = st.localScale; else if (args["scale"] is Vector3 sv) v1 = sv;
                v1 = Axes(v1);
                Speed(Vector3.Distance(v0, v1));
                break;
            case "shake":
            case "punch":
                v0 = method == "position" ? (isLocal ? tr.localPosition : tr.position) : tr.eulerAngles;
                q0 = tr.localRotation;
                v1 = args["amount"] is Vector3 am ? am : Vector3.zero;
                v1 = Axes(v1);
                break;
            // Only each renderer material's main colour is tweened; iTween's ColorTo also colours
            // lights and can target other named colour properties of a material.
            case "color":
                foreach (var r in GetComponents<Renderer>())
                    foreach (var mat in r.materials)
                    {
                        mats.Add(mat);
                        Color from = mat.color, to = args["color"] is Color cc ? cc : from;
                        if (args.ContainsKey("r")) to.r = Num(args["r"], to.r);
                        if (args.ContainsKey("g")) to.g = Num(args["g"], to.g);
                        if (args.ContainsKey("b")) to.b = Num(args["b"], to.b);
                        if (args.ContainsKey("a")) to.a = Num(args["a"], to.a);
                        c0.Add(from); c1.Add(to);
                    }
                break;
            case "value":
                // Only numeric ends tween here; iTween's ValueTo also takes Vector2, Vector3,
                // Color and Rect values, and anything else here counts as 0.
                f0 = Num(args["from"], 0f); f1 = Num(args["to"], 0f);
                Speed(Mathf.Abs(f1 - f0));
                break;
        }
        CallBack("onstart");
    }

    Vector3 Axes(Vector3 v)
    {
        if (args.ContainsKey("x")) v.x = Num(args["x"], v.x);
        if (args.ContainsKey("y")) v.y = Num(args["y"], v.y);
        if (args.ContainsKey("z")) v.z = Num(args["z"], v.z);
        return v;
    }

    void Speed(float distance)
    {
        if (args.ContainsKey("speed") && IsNum(args["speed"])) time = Mathf.Abs(distance) / Num(args["speed"], 1f);
    }

    void BuildPath()
    {
        var given = new List<Vector3>();
        object p = args["path"];
        if (p is Vector3[] va) given.AddRange(va);
        else if (p is Transform[] ta) foreach (var t in ta) given.Add(t.position);
        else if (p is Vector3 one) given.Add(one);
        bool moveToPath = !args.ContainsKey("movetopath") || !(args["movetopath"] is bool mp) || mp;
        if (given.Count == 0 || (moveToPath && given[0] != v0)) given.Insert(0, v0);
        if (given.Count == 1) given.Add(given[0]);
        // control points of a Catmull-Rom spline through the nodes, with one more at each end
        path = new Vector3[given.Count + 2];
        for (int i = 0; i < given.Count; i++) path[i + 1] = given[i];
        path[0] = path[1] + (path[1] - path[2]);
        path[path.Length - 1] = path[path.Length - 2] + (path[path.Length - 2] - path[path.Length - 3]);
        float length = 0f;
        Vector3 prev = Interp(0f);
        for (int i = 1; i <= 20 * given.Count; i++) { Vector3 q = Interp(i / (20f * given.Count)); length += Vector3.Distance(prev, q); prev = q; }
        Speed(length);
    }

    Vector3 Interp(float t)
    {
        int sections = path.Length - 3;
        int cur = System.Math.Min((int)System.Math.Floor(t * sections), sections - 1);
        float u = t * sections - cur;
        Vector3 a = path[cur], b = path[cur + 1], c = path[cur + 2], d = path[cur + 3];
        return .5f * ((-a + 3f * b - 3f * c + d) * (u * u * u) + (2f * a - 5f * b + 4f * c - d) * (u * u) + (-a + c) * u + 2f * b);
    }

    void SetPos(Vector3 p) { if (isLocal) transform.localPosition = p; else transform.position = p; }

    void Apply(float t)
    {
        Transform tr = transform;
        float e = t >= 1f ? 1f : t <= 0f ? 0f : Ease(t);
        switch (kind)
        {
            case "move":
                if (path != null)
                {
                    SetPos(Interp(e));
                    if (args["orienttopath"] is bool o && o) tr.LookAt(Interp(Mathf.Min(1f, e + Num(args["lookahead"], .05f))));
                }
                else SetPos(Lerp(v0, v1, e));
                if (args["looktarget"] is Transform lt) tr.LookAt(lt);
                else if (args["looktarget"] is GameObject lg) tr.LookAt(lg.transform);
                else if (args["looktarget"] is Vector3 lv) tr.LookAt(lv);
                break;
            case "rotate":
                if (isLocal) tr.localEulerAngles = Lerp(v0, v1, e); else tr.eulerAngles = Lerp(v0, v1, e);
                break;
            case "scale":
                tr.localScale = Lerp(v0, v1, e);
                break;
            case "shake":
                float dim = 1f - t;
                Vector3 off = new Vector3(UnityEngine.Random.Range(-v1.x * dim, v1.x * dim), UnityEngine.Random.Range(-v1.y * dim, v1.y * dim), UnityEngine.Random.Range(-v1.z * dim, v1.z * dim));
                if (method == "position") SetPos(v0 + off); else tr.eulerAngles = v0 + off;
                break;
            case "punch":
                tr.localRotation = q0 * Quaternion.Euler(Punch(v1.x, t), Punch(v1.y, t), Punch(v1.z, t));
                break;
            case "value":
                value = Lerp(f0, f1, e);
                break;
            case "color":
                for (int i = 0; i < mats.Count; i++) if (mats[i] != null) mats[i].color = Lerp(c0[i], c1[i], e);
                break;
        }
    }

    float Ease(float t)
    {
        switch (easeType)
        {
            case EaseType.linear: return t;
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeInCubic: return t * t * t;
            case EaseType.easeInOutCubic: t *= 2f; if (t < 1f) return .5f * t * t * t; t -= 2f; return .5f * (t * t * t + 2f);
            case EaseType.easeInExpo: return Mathf.Pow(2f, 10f * (t - 1f));
            default: return -Mathf.Pow(2f, -10f * t) + 1f;
        }
    }

    static float Punch(float amplitude, float t)
    {
        if (t <= 0f || t >= 1f) return 0f;
        const float period = .3f;
        return amplitude * Mathf.Pow(2f, -10f * t) * Mathf.Sin(t * (2f * Mathf.PI) / period);
    }

    void CallBack(string type)
    {
        if (!args.ContainsKey(type) || args.ContainsKey("ischild")) return;
        GameObject target = args[type + "target"] as GameObject ?? gameObject;
        if (!(args[type] is string name)) { Debug.LogError("iTween Error: Callback method references must be passed as a String!"); Destroy(this); return; }
        object param = kind == "value" && type == "onupdate" ? value : args[type + "params"];
        target.SendMessage(name, param, SendMessageOptions.DontRequireReceiver);
    }

    static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
    static float Lerp(float a, float b, float t) { return a + (b - a) * t; }
    static Color Lerp(Color a, Color b, float t) { return new Color(Lerp(a.r, b.r, t), Lerp(a.g, b.g, t), Lerp(a.b, b.b, t), Lerp(a.a, b.a, t)); }
    static bool IsNum(object o) { return o is float || o is int || o is double; }
    static float Num(object o, float fallback) { return IsNum(o) ? Convert.ToSingle(o) : fallback; }

    // the part of the way that one frame of critical damping covers (SmoothDamp from rest)
    static float DampStep(float smoothTime)
    {
        float omega = 2f / Mathf.Max(0.0001f, smoothTime), x = omega * Time.deltaTime;
        return 1f - (1f + x) / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
    }
    static float DeltaAngle(float from, float to) { float d = Mathf.Repeat(to - from, 360f); return d > 180f ? d - 360f : d; }
    static float Clerp(float from, float to, float t) { return DeltaAngle(from, to) * t; }
}
