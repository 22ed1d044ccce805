// Stand-in for Unity's Component, Behaviour and MonoBehaviour (coroutines, Invoke, messages).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public bool CompareTag(string t) { return gameObject.CompareTag(t); }
        public void SendMessage(string method) { gameObject.SendMessage(method); }
        public void SendMessage(string method, object value) { gameObject.SendMessage(method, value); }
        public void SendMessage(string method, object value, SendMessageOptions options) { gameObject.SendMessage(method, value, options); }
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;

        public bool enabled
        {
            get { return enabledField; }
            set
            {
                if (enabledField != value)
                {
                    enabledField = value;
                    if (this is MonoBehaviour mb)
                    {
                        EngineHost.Refresh(mb);
                    }
                }
            }
        }

        public bool isActiveAndEnabled { get { return enabledField && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, live;   // live: OnEnable ran and OnDisable has not

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy || !gameObject.InScene)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return EngineHost.StartRoutine(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = EngineHost.FindMethod(GetType(), methodName, 1) ?? EngineHost.FindMethod(GetType(), methodName, 0);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            if (!gameObject.activeInHierarchy || !gameObject.InScene)
            {
                return StartCoroutine((IEnumerator)null);
            }
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
            return EngineHost.StartRoutine(this, routine, methodName);
        }

        public void StopCoroutine(IEnumerator routine) { EngineHost.StopRoutines(this, c => c.routine == routine); }
        public void StopCoroutine(Coroutine routine) { EngineHost.StopRoutines(this, c => c == routine); }
        public void StopCoroutine(string methodName) { EngineHost.StopRoutines(this, c => c.methodName == methodName); }
        public void StopAllCoroutines() { EngineHost.StopRoutines(this, c => true); }

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            // No range check on repeatRate here: a negative rate fires once and a zero rate
            // repeats every 0.001 seconds (see RunInvokes), whereas Unity throws an exception for
            // a repeat rate that small.
            EngineHost.invokes.Add(new EngineHost.Invocation { owner = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        public void CancelInvoke() { EngineHost.invokes.RemoveAll(i => ReferenceEquals(i.owner, this)); }
        public void CancelInvoke(string methodName) { EngineHost.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName); }
        public bool IsInvoking(string methodName) { return EngineHost.invokes.Exists(i => ReferenceEquals(i.owner, this) && i.method == methodName); }
        public static void print(object message) { Debug.Log(message); }
    }
}
