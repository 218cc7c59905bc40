// Engine stand-in: UnityEngine.Events (UnityEvent and UnityAction): runtime listeners, and the persistent calls that a
// prefab wires (a target component and its method, called by name with the event's argument if the method takes one).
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
        internal readonly List<(Object target, string method)> persistent = new List<(Object, string)>();

        protected void Add(Delegate call) { if (call != null) calls.Add(call); }
        protected void Remove(Delegate call) { calls.RemoveAll(d => d.Equals(call)); }
        protected Delegate[] Snapshot() { return calls.ToArray(); }
        protected void InvokePersistent(object[] args)
        {
            foreach (var (target, method) in persistent.ToArray())
            {
                if (!target) continue;
                var m = target.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                m.Invoke(target, m.GetParameters().Length == 0 ? null : args);
            }
        }
        public void RemoveAllListeners() { calls.Clear(); }
        // A copied object gets a fresh event: runtime listeners are not copied, as in the engine; persistent calls are, pointing into the copy.
        object IInstantiateClone.CloneForInstantiate(Dictionary<Object, Object> map)
        {
            var copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            foreach (var (target, method) in persistent) copy.persistent.Add((target != null && map.TryGetValue(target, out var t) ? t : target, method));
            return copy;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) { Add(call); }
        public void RemoveListener(UnityAction call) { Remove(call); }
        public void Invoke() { InvokePersistent(null); foreach (UnityAction a in Snapshot()) a(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { Add(call); }
        public void RemoveListener(UnityAction<T0> call) { Remove(call); }
        public void Invoke(T0 arg0) { InvokePersistent(new object[] { arg0 }); foreach (UnityAction<T0> a in Snapshot()) a(arg0); }
    }
}
