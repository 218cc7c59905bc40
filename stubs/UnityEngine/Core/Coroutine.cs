// Engine stand-in: coroutines and what they yield on.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Runs a coroutine as a stack of enumerators: Step advances the top one, pushes any
    /// IEnumerator it yields, pops finished ones, and the last yielded value decides in which
    /// EngineLoop phase Ready lets the next step run.
    /// </summary>
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly IEnumerator Root;
        internal bool done;
        object waitingOn;
        float waitUntil;
        int yieldFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; Root = routine; stack.Push(routine); }

        internal string MethodName
        {
            get { string n = Root.GetType().Name; int a = n.IndexOf('<'), b = n.IndexOf('>'); return a >= 0 && b > a ? n.Substring(a + 1, b - a - 1) : n; }
        }

        bool Ready(EngineLoop.Phase phase)
        {
            if (phase == EngineLoop.Phase.Start) return true;
            switch (waitingOn)
            {
                case WaitForEndOfFrame _: return phase == EngineLoop.Phase.EndOfFrame;
                case WaitForFixedUpdate _: return phase == EngineLoop.Phase.Fixed;
                case WaitForSeconds ws: return phase == EngineLoop.Phase.Update && Time.time >= waitUntil - 1e-5f;
                case Coroutine c: return phase == EngineLoop.Phase.Update && c.done;
                case AsyncOperation op: return phase == EngineLoop.Phase.Update && op.isDone;
                case CustomYieldInstruction cy: return phase == EngineLoop.Phase.Update && !cy.keepWaiting;
                default: return phase == EngineLoop.Phase.Update && EngineLoop.frame > yieldFrame;
            }
        }

        internal void Step(EngineLoop.Phase phase)
        {
            if (done || !Ready(phase)) return;
            while (true)
            {
                IEnumerator top = stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (done) return;
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0) { Stop(); return; }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested) { stack.Push(nested); continue; }
                waitingOn = current;
                yieldFrame = EngineLoop.frame;
                if (current is WaitForSeconds ws) waitUntil = Time.time + ws.seconds;
                return;
            }
        }

        internal void Stop() { done = true; owner.coroutines.Remove(this); }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        public float waitTime;
        float until = -1f;
        public WaitForSecondsRealtime(float time) { waitTime = time; }
        public override bool keepWaiting
        {
            get
            {
                if (until < 0) until = Time.realtimeSinceStartup + waitTime;
                if (Time.realtimeSinceStartup < until) return true;
                until = -1f;
                return false;
            }
        }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return !predicate(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting { get { return predicate(); } }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        public bool isDone { get { return done; } }
        /// <summary>
        /// Progress jumps straight from 0 to 1 here, whereas Unity reports values in between as the
        /// operation advances.
        /// </summary>
        public float progress { get { return done ? 1f : 0f; } }
        public bool allowSceneActivation = true;
        public int priority;
        public event Action<AsyncOperation> completed;
        internal void Complete() { done = true; completed?.Invoke(this); }
    }
}
