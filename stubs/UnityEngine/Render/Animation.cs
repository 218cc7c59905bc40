// Engine stand-in: Animation and AnimationState (play by the clock for a clip's length; clips are not here, so 0),
// AnimationCurve (linear between keys), Keyframe, Gradient and its keys, WrapMode.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }

    public class AnimationState
    {
        public string name;
        public float speed = 1f, length, weight = 1f;
        public WrapMode wrapMode;
        internal bool playing;
        float startedAt, offset;
        internal void Start() { playing = true; startedAt = Time.time; offset = 0f; }
        public bool enabled { get { return playing; } set { if (value && !playing) Start(); playing = value; } }
        public float time
        {
            get { return playing ? offset + (Time.time - startedAt) * speed : offset; }
            set { offset = value; startedAt = Time.time; }
        }
        public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
        // A clip that does not loop plays until its length has passed (one of no length ends at the next frame).
        internal bool Running(WrapMode owner)
        {
            WrapMode m = wrapMode == WrapMode.Default ? owner : wrapMode;
            return playing && (m == WrapMode.Loop || m == WrapMode.PingPong || m == WrapMode.ClampForever || Math.Abs(time) <= length);
        }
    }

    public class Animation : Behaviour, IEnumerable<AnimationState>
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public WrapMode wrapMode;
        public bool playAutomatically = true;
        public string defaultClipName = "Default";

        internal override void ResetForClone(GameObject owner)
        {
            base.ResetForClone(owner);
            var copy = new Dictionary<string, AnimationState>();
            foreach (var s in states) copy[s.Key] = new AnimationState { name = s.Key, speed = s.Value.speed, length = s.Value.length, wrapMode = s.Value.wrapMode };
            states = copy;
        }

        public AnimationState this[string name]
        {
            get
            {
                // An unknown name creates and keeps an empty state here, where Unity's indexer
                // gives null.
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }
        public bool isPlaying { get { foreach (var s in states.Values) if (s.Running(wrapMode)) return true; return false; } }
        public bool IsPlaying(string name) { return states.TryGetValue(name, out var s) && s.Running(wrapMode); }
        public bool Play() { return Play(defaultClipName); }
        /// <summary>
        /// Play always returns true and starts a state even when no clip has that name; Unity
        /// returns false when there is no clip to play.
        /// </summary>
        public bool Play(string animation)
        {
            foreach (var s in states.Values) s.playing = false;
            this[animation].Start();
            return true;
        }
        /// <summary>
        /// The play mode is ignored: every state is stopped, whereas Unity's default mode stops
        /// only those on the same layer.
        /// </summary>
        public bool Play(PlayMode mode) { return Play(); }
        public bool Play(string animation, PlayMode mode) { return Play(animation); }
        /// <summary>
        /// There is no fade here: the clip switches at once, where Unity blends over the fade
        /// length.
        /// </summary>
        public void CrossFade(string animation) { Play(animation); }
        public void CrossFade(string animation, float fadeLength) { Play(animation); }
        public void Stop() { foreach (var s in states.Values) { s.playing = false; s.time = 0f; } }
        public void Stop(string name) { if (states.TryGetValue(name, out var s)) { s.playing = false; s.time = 0f; } }
        public void Rewind() { foreach (var s in states.Values) s.time = 0f; }
        public int GetClipCount() { return states.Count; }
        public IEnumerator<AnimationState> GetEnumerator() { return states.Values.GetEnumerator(); }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value) { this.time = time; this.value = value; inTangent = outTangent = 0f; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    [Serializable]
    public class AnimationCurve
    {
        List<Keyframe> list = new List<Keyframe>();
        /// <summary>
        /// Evaluate reads neither wrap mode nor the tangents; Unity repeats or ping-pongs a curve
        /// by these modes and shapes it with the tangents.
        /// </summary>
        public WrapMode preWrapMode, postWrapMode;
        public AnimationCurve() { }
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        public Keyframe[] keys
        {
            get { return list.ToArray(); }
            set { list = new List<Keyframe>(value ?? new Keyframe[0]); list.Sort((a, b) => a.time.CompareTo(b.time)); }
        }
        public int length { get { return list.Count; } }
        public Keyframe this[int index] { get { return list[index]; } }
        public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }
        public int AddKey(Keyframe key)
        {
            int i = list.FindIndex(k => k.time >= key.time);
            if (i >= 0 && list[i].time == key.time) return -1;
            if (i < 0) i = list.Count;
            list.Insert(i, key);
            return i;
        }
        // Linear between keys, held before the first and after the last.
        public float Evaluate(float time)
        {
            if (list.Count == 0) return 0f;
            if (time <= list[0].time) return list[0].value;
            for (int i = 1; i < list.Count; i++)
                if (time <= list[i].time)
                {
                    Keyframe a = list[i - 1], b = list[i];
                    return b.time > a.time ? a.value + (b.value - a.value) * (time - a.time) / (b.time - a.time) : b.value;
                }
            return list[list.Count - 1].value;
        }
        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        }
        /// <summary>
        /// Gives a straight line, where Unity's EaseInOut gives a smooth curve that is flat at both
        /// ends.
        /// </summary>
        public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd) { return Linear(timeStart, valueStart, timeEnd, valueEnd); }
    }

    public struct GradientColorKey
    {
        public Color color;
        public float time;
        public GradientColorKey(Color col, float time) { color = col; this.time = time; }
    }

    public struct GradientAlphaKey
    {
        public float alpha, time;
        public GradientAlphaKey(float alpha, float time) { this.alpha = alpha; this.time = time; }
    }

    [Serializable]
    public class Gradient
    {
        public GradientColorKey[] colorKeys = { new GradientColorKey(Color.white, 0f), new GradientColorKey(Color.white, 1f) };
        public GradientAlphaKey[] alphaKeys = { new GradientAlphaKey(1f, 0f), new GradientAlphaKey(1f, 1f) };
        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys) { this.colorKeys = colorKeys; this.alphaKeys = alphaKeys; }
        public Color Evaluate(float time)
        {
            var r = new AnimationCurve(); var g = new AnimationCurve(); var b = new AnimationCurve(); var a = new AnimationCurve();
            foreach (var k in colorKeys) { r.AddKey(k.time, k.color.r); g.AddKey(k.time, k.color.g); b.AddKey(k.time, k.color.b); }
            foreach (var k in alphaKeys) a.AddKey(k.time, k.alpha);
            return new Color(r.Evaluate(time), g.Evaluate(time), b.Evaluate(time), alphaKeys.Length > 0 ? a.Evaluate(time) : 1f);
        }
    }
}
