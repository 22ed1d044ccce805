// Stand-in for Unity's UnityEngine.Events: runtime listener lists with 0 and 1 arguments.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal List<Delegate> listeners = new List<Delegate>();

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        internal UnityEventBase CloneEvent()
        {
            UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            copy.listeners = new List<Delegate>(listeners);
            return copy;
        }

        internal void Add(Delegate d)
        {
            if (d != null)
            {
                listeners.Add(d);
            }
        }

        internal void Remove(Delegate d)
        {
            listeners.RemoveAll(x => x.Equals(d));
        }

        // Listeners run over a snapshot; one that throws is logged and the rest still run.
        internal void InvokeAll(Action<Delegate> call)
        {
            foreach (Delegate d in listeners.ToArray())
            {
                try
                {
                    call(d);
                }
                catch (Exception e)
                {
                    EngineHost.LogException(e);
                }
            }
        }
    }

    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            Remove(call);
        }

        public void Invoke()
        {
            InvokeAll(d => ((UnityAction)d)());
        }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            Remove(call);
        }

        public void Invoke(T0 arg0)
        {
            InvokeAll(d => ((UnityAction<T0>)d)(arg0));
        }
    }
}
