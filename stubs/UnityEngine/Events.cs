// Stand-in for Unity's UnityEngine.Events: listener lists with 0 and 1 arguments (editor-wired ones first).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal List<Delegate> listeners = new List<Delegate>();
        // The first ones, added while a scene builder runs, stand for the handlers wired in the editor:
        // Unity calls those first, and Instantiate copies only those.
        internal int persistent;

        // As in Unity, only the listeners added at run time go; the editor-wired ones stay.
        public void RemoveAllListeners()
        {
            listeners.RemoveRange(persistent, listeners.Count - persistent);
        }

        internal UnityEventBase CloneEvent()
        {
            UnityEventBase copy = (UnityEventBase)Activator.CreateInstance(GetType(), true);
            copy.listeners = listeners.GetRange(0, persistent);
            copy.persistent = persistent;
            return copy;
        }

        internal void Add(Delegate d)
        {
            if (d != null)
            {
                listeners.Insert(EngineHost.IsBuilding ? persistent++ : listeners.Count, d);
            }
        }

        internal void Remove(Delegate d)
        {
            for (int i = listeners.Count - 1; i >= persistent; i--)
            {
                if (listeners[i].Equals(d)) listeners.RemoveAt(i);
            }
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
