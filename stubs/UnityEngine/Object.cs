// Stand-in for Unity's UnityEngine.Object: names, null semantics, destroy, instantiate, find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        int id = ++nextId;
        string objName = "";
        internal bool destroyed;

        public string name
        {
            get { return this is Component c && (object)c.gameObject != null ? c.gameObject.name : objName; }
            set
            {
                if (this is Component c && (object)c.gameObject != null)
                {
                    c.gameObject.name = value;
                }
                else
                {
                    objName = value;
                }
            }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
            if (an || bn)
            {
                return an && bn;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        /// <summary>
        /// Unity returns the name followed by the type in parentheses; this stub returns the name
        /// alone.
        /// </summary>
        public override string ToString() { return name; }
        public int GetInstanceID() { return id; }

        public static void Destroy(Object obj) { Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t)
        {
            if ((object)obj != null)
            {
                EngineHost.pendingDestroy.Add((obj, Time.time + t));
            }
        }

        public static void DestroyImmediate(Object obj) { EngineHost.DestroyNow(obj, true); }

        /// <summary>
        /// Here the root of the object's hierarchy is marked, even when the object is a child;
        /// Unity keeps only root objects and, for a child, warns and keeps nothing.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null)
            {
                go.transform.root.gameObject.dontDestroy = true;
            }
        }

        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static T[] FindObjectsOfType<T>() where T : Object { return FindAll(typeof(T)).Cast<T>().ToArray(); }
        public static Object FindObjectOfType(Type type) { return FindAll(type).FirstOrDefault(); }
        public static Object[] FindObjectsOfType(Type type) { return FindAll(type).ToArray(); }

        // Components (or GameObjects) of active scene objects, enabled or not, in creation order.
        static IEnumerable<Object> FindAll(Type type)
        {
            foreach (GameObject go in GameObject.AllActive)
            {
                // A type that GameObject derives from, such as Object itself, yields only
                // GameObjects here and no components, whereas Unity's search by Object also
                // returns components and other loaded objects.
                if (type.IsAssignableFrom(typeof(GameObject)))
                {
                    yield return go;
                    continue;
                }
                foreach (Component c in go.components.ToArray())
                {
                    if (type.IsInstanceOfType(c) && !c.destroyed)
                    {
                        yield return c;
                    }
                }
            }
        }

        public static Object Instantiate(Object original) { return Clone(original, null, false, null, null); }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, false, position, rotation); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Clone(original, parent, false, null, null); }
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Clone(original, parent, worldPositionStays, null, null); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, null, false, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Clone(original, parent, false, position, rotation); }

        static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            if (source == null)
            {
                // An object that is neither a GameObject nor a Component is copied field by field
                // and shallowly, unserialized fields included, whereas Unity copies its serialized
                // data.
                Object copy = (Object)original.MemberwiseClone();
                copy.destroyed = false;
                copy.id = ++nextId;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            EngineHost.deferDepth++;
            try
            {
                GameObject clone = CopyTree(source, map);
                clone.name = source.name + "(Clone)";
                foreach (var pair in map.ToArray())
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
                Transform st = source.transform, ct = clone.transform;
                if (parent != null)
                {
                    ct.SetParent(parent, false);
                    if (worldStays)
                    {
                        ct.SetPositionAndRotation(st.position, st.rotation);
                    }
                }
                if (position != null || parent == null)
                {
                    ct.SetPositionAndRotation(position ?? st.position, rotation ?? st.rotation);
                }
                foreach (Object o in map.Values)
                {
                    if (o is MonoBehaviour mb)
                    {
                        EngineHost.Refresh(mb);
                    }
                }
                return map[original];
            }
            finally
            {
                EngineHost.EndDefer();
            }
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, src.isSceneObject);
            go.activeSelfField = src.activeSelf;
            go.tag = src.tag;
            go.layer = src.layer;
            map[src] = go;
            foreach (Component c in src.components)
            {
                if (c is Transform t)
                {
                    if (t is RectTransform)
                    {
                        go.ReplaceTransform();
                    }
                    go.transform.localPosition = t.localPosition;
                    go.transform.localRotation = t.localRotation;
                    go.transform.localScale = t.localScale;
                    map[t] = go.transform;
                }
                else if (!c.destroyed)
                {
                    map[c] = go.AddComponentRaw(c.GetType());
                }
            }
            foreach (Transform child in src.transform.children)
            {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.SetParent(go.transform, false);
            }
            return go;
        }

        internal static bool IsEngineType(Type t)
        {
            string asm = t.Assembly.GetName().Name;
            return asm == "UnityEngine" || asm == "Plugins";
        }

        // Unity copies the serialized fields of a script; engine components keep their whole state in fields.
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            if (from is GameObject)
            {
                return;
            }
            if (from is Behaviour fb)
            {
                ((Behaviour)to).enabledField = fb.enabledField;
            }
            bool engine = IsEngineType(from.GetType());
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (engine || IsSerialized(f))
                    {
                        f.SetValue(to, CopyValue(f.GetValue(from), map, engine ? 0 : 1));
                    }
                }
            }
        }

        internal static bool IsSerialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute)))
            {
                return false;
            }
            return (f.IsPublic || f.IsDefined(typeof(SerializeField))) && CanSerialize(f.FieldType);
        }

        // The kinds of value Unity's serializer keeps (a Dictionary or a delegate is not one).
        static bool CanSerialize(Type t)
        {
            // Arrays and lists of arrays or lists pass here, but Unity's serializer keeps neither
            // a nested array nor a nested list.
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                return CanSerialize(t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0]);
            }
            if (typeof(Delegate).IsAssignableFrom(t))
            {
                return false;
            }
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || IsEngineType(t)
                || (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly);
        }

        // depth > 0 (or an engine one, as an event trigger's entry): also copies [Serializable] plain objects, as Unity's serializer does.
        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            switch (v)
            {
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out Object m) ? m : o;
                case UnityEventBase e:
                    UnityEventBase ce = e.CloneEvent();
                    for (int i = 0; i < ce.listeners.Count; i++)
                    {
                        ce.listeners[i] = Repoint(ce.listeners[i], map);
                    }
                    return ce;
                case Array a:
                    Array arr = (Array)a.Clone();
                    for (int i = 0; i < arr.Length; i++)
                    {
                        arr.SetValue(CopyValue(arr.GetValue(i), map, depth), i);
                    }
                    return arr;
                case IList l when v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>):
                    IList nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (object item in l)
                    {
                        nl.Add(CopyValue(item, map, depth));
                    }
                    return nl;
            }
            Type t = v.GetType();
            if (t.IsGenericType && (t.GetGenericTypeDefinition() == typeof(Dictionary<,>) || t.GetGenericTypeDefinition() == typeof(HashSet<>)))
            {
                Type[] ga = t.GetGenericArguments();
                Type from = ga.Length == 2 ? typeof(IDictionary<,>).MakeGenericType(ga) : typeof(IEnumerable<>).MakeGenericType(ga);
                return t.GetConstructor(new[] { from }).Invoke(new[] { v });
            }
            if ((depth > 0 || IsEngineType(t)) && depth < 8 && t.IsClass && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute)) && !typeof(Delegate).IsAssignableFrom(t))
            {
                object copy = Activator.CreateInstance(t, true);
                for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                {
                    foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        f.SetValue(copy, IsSerialized(f) ? CopyValue(f.GetValue(v), map, depth + 1) : f.GetValue(v));
                    }
                }
                return copy;
            }
            return v;
        }

        // A listener whose target is inside the copied tree calls the copy; so does one wired with an argument
        // (a closure over objects of the tree), as Unity retargets a persistent call with its argument.
        static Delegate Repoint(Delegate d, Dictionary<Object, Object> map)
        {
            if (d.Target is Object o && map.TryGetValue(o, out Object m) && d.GetInvocationList().Length == 1)
            {
                return Delegate.CreateDelegate(d.GetType(), m, d.Method);
            }
            if (d.Target != null && !(d.Target is Object) && d.Target.GetType().IsDefined(typeof(System.Runtime.CompilerServices.CompilerGeneratedAttribute), false))
            {
                object closure = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(d.Target, null);
                foreach (FieldInfo f in closure.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (f.GetValue(closure) is Object fo && map.TryGetValue(fo, out Object fm))
                    {
                        f.SetValue(closure, fm);
                    }
                }
                return Delegate.CreateDelegate(d.GetType(), closure, d.Method);
            }
            return d;
        }
    }
}
