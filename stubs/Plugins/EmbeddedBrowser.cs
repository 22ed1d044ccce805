// Stand-in for the ZenFulcrum Embedded Browser plug-in: no page is shown; calls into the page are recorded and the host plays the page's calls back.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;

namespace ZenFulcrum.EmbeddedBrowser
{
    public delegate void JSCallback(JSONNode args);

    public interface IPromise<T>
    {
        IPromise<T> Then(Action<T> onResolved);
    }

    // Already resolved: handlers run at once.
    public class Promise<T> : IPromise<T>
    {
        readonly T value;

        public Promise(T value) { this.value = value; }

        public IPromise<T> Then(Action<T> onResolved)
        {
            onResolved(value);
            return this;
        }
    }

    // A JSON value: null, string, number, bool, an array (JSONNode[]) or an object (Dictionary<string, JSONNode>).
    public class JSONNode
    {
        public object Value { get; }

        public JSONNode(object value = null) { Value = value; }

        public static implicit operator JSONNode(string v) { return new JSONNode(v); }
        public static implicit operator JSONNode(int v) { return new JSONNode(v); }
        public static implicit operator JSONNode(float v) { return new JSONNode(v); }
        public static implicit operator JSONNode(bool v) { return new JSONNode(v); }

        public bool IsNull { get { return Value == null; } }

        public int Count
        {
            get { return Value is JSONNode[] a ? a.Length : Value is Dictionary<string, JSONNode> d ? d.Count : 0; }
        }

        public JSONNode this[int index]
        {
            get { return Value is JSONNode[] a && index >= 0 && index < a.Length ? a[index] ?? new JSONNode() : new JSONNode(); }
        }

        public JSONNode this[string key]
        {
            get { return Value is Dictionary<string, JSONNode> d && d.TryGetValue(key, out JSONNode n) ? n ?? new JSONNode() : new JSONNode(); }
        }

        public string AsJSON
        {
            get
            {
                if (Value is JSONNode[] a)
                {
                    return "[" + string.Join(",", a.Select(n => (n ?? new JSONNode()).AsJSON)) + "]";
                }
                if (Value is Dictionary<string, JSONNode> d)
                {
                    return "{" + string.Join(",", d.Select(p => JsonConvert.ToString(p.Key) + ":" + (p.Value ?? new JSONNode()).AsJSON)) + "}";
                }
                return JsonConvert.ToString(Value);
            }
        }
    }

    public class Browser : MonoBehaviour
    {
        readonly Dictionary<string, JSCallback> registered = new Dictionary<string, JSCallback>();

        public string LastCall;   // "name(arg1, arg2)", each argument as JSON text

        /// <summary>
        /// This stub only records and logs the call, and its promise is already resolved with a
        /// null node, so Then handlers run at once. The Embedded Browser instead runs the function
        /// in the page and resolves later with its return value.
        /// </summary>
        public IPromise<JSONNode> CallFunction(string name, params JSONNode[] arguments)
        {
            LastCall = name + "(" + string.Join(", ", arguments.Select(a => (a ?? new JSONNode()).AsJSON)) + ")";
            Debug.Log("[Browser] " + LastCall);
            return new Promise<JSONNode>(new JSONNode());
        }

        public void RegisterFunction(string name, JSCallback callback) { registered[name] = callback; }

        // Host-facing: the page calls a registered function with one string argument.
        public bool CallRegistered(string name, string arg)
        {
            if (!registered.TryGetValue(name, out JSCallback callback))
            {
                return false;
            }
            callback(new JSONNode(new JSONNode[] { arg }));
            return true;
        }
    }
}
