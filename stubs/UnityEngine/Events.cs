// Stand-in for Unity's event module (UnityEngine.Events): UnityEvent with runtime listeners.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        protected List<Delegate> calls = new List<Delegate>();

        public void RemoveAllListeners() { calls.Clear(); }

        /// <summary>For Instantiate: a copy whose listeners on objects of the original point at the copy's.</summary>
        internal UnityEventBase CloneMapped(Func<object, object> map)
        {
            var copy = (UnityEventBase)MemberwiseClone();
            copy.calls = calls.Select(d => d.Target == null ? d : Delegate.CreateDelegate(d.GetType(), map(d.Target), d.Method)).ToList();
            return copy;
        }
    }

    public class UnityEvent : UnityEventBase
    {
        /// <summary>
        /// This UnityEvent has no RemoveListener, unlike Unity's, which has one; here only
        /// RemoveAllListeners takes listeners off.
        /// </summary>
        public void AddListener(UnityAction call) { calls.Add(call); }
        public void Invoke() { foreach (UnityAction a in calls.ToList()) a(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) { calls.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { calls.Remove(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> a in calls.ToList()) a(arg0); }
    }
}
