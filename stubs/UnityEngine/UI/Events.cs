// Engine stand-in: UnityEngine.Events (UnityEvent and UnityAction) with runtime listeners only.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase : IInstantiateClone
    {
        internal readonly List<Delegate> calls = new List<Delegate>();

        protected void Add(Delegate call) { if (call != null) calls.Add(call); }
        protected void Remove(Delegate call) { calls.RemoveAll(d => d.Equals(call)); }
        protected Delegate[] Snapshot() { return calls.ToArray(); }
        public void RemoveAllListeners() { calls.Clear(); }
        // A copied object gets a fresh event: runtime listeners are not copied, as in the engine.
        object IInstantiateClone.CloneForInstantiate() { return Activator.CreateInstance(GetType(), true); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }
        public void Invoke() { foreach (UnityAction a in Snapshot()) a(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in Snapshot()) a(arg0); }
    }
}
