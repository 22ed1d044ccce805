// Stand-in for Unity's UnityEngine.GameObject: components, activity, messages and look-ups.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfField = true;
        internal bool isSceneObject;   // made by a builder, cloned from one or made on demand under one
        internal bool prefabRoot;      // EngineHost.NewPrefab: an asset kept out of the scene
        internal bool dontDestroy;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, EngineHost.IsBuilding)
        {
        }

        // Scene objects carry a RectTransform, so UI code finds one wherever the scene would have had it.
        internal GameObject(string name, bool sceneObject)
        {
            this.name = name;
            isSceneObject = sceneObject;
            transform = sceneObject ? new RectTransform { gameObject = this } : new Transform { gameObject = this };
            components.Add(transform);
            EngineHost.objects.Add(this);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get { return activeSelfField; } }
        public bool activeInHierarchy { get { return activeSelfField && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); } }
        internal bool IsAsset { get { return transform.root.gameObject.prefabRoot; } }
        internal bool InScene { get { return !destroyed && !IsAsset; } }

        internal static IEnumerable<GameObject> AllActive
        {
            get { return EngineHost.objects.ToArray().Where(g => g.InScene && g.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelfField == value)
            {
                return;
            }
            List<MonoBehaviour> tree = Behaviours(true);
            activeSelfField = value;
            EngineHost.Refresh(tree);
        }

        // Behaviours of this object and (when asked) its whole subtree, parent first.
        internal List<MonoBehaviour> Behaviours(bool tree)
        {
            var list = new List<MonoBehaviour>();
            foreach (Component c in components)
            {
                if (c is MonoBehaviour mb)
                {
                    list.Add(mb);
                }
            }
            if (tree)
            {
                foreach (Transform t in transform.children)
                {
                    list.AddRange(t.gameObject.Behaviours(true));
                }
            }
            return list;
        }

        /// <summary>
        /// Compares the text only, so a tag that is not defined just gives false here; Unity logs
        /// an error for a tag that is not defined.
        /// </summary>
        public bool CompareTag(string t) { return tag == t; }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    return c;
                }
            }
            // Unity returns null when no component matches, but here a live scene object adds a
            // new concrete component of a type IsEngineType accepts, so such look-ups on scene
            // objects do not come back empty.
            if (isSceneObject && !destroyed && typeof(Component).IsAssignableFrom(type) && IsEngineType(type) && !type.IsAbstract)
            {
                return AddComponent(type);
            }
            return null;
        }

        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }

        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }

        public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            list.AddRange(go.GetComponents<T>());
            foreach (Transform t in go.transform.children)
            {
                Collect(t.gameObject, includeInactive, list);
            }
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parentT)
            {
                T[] found = t.gameObject.GetComponents<T>();
                if (found.Length > 0)
                {
                    return found[0];
                }
            }
            return default(T);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform))
                {
                    ReplaceTransform();
                }
                return transform;
            }
            if (typeof(EventSystems.UIBehaviour).IsAssignableFrom(type) || type == typeof(Canvas))
            {
                ReplaceTransform();
            }
            Component c = AddComponentRaw(type);
            if (isSceneObject && c is MonoBehaviour && !IsEngineType(type))
            {
                EngineHost.FillSerializedFields(c);
            }
            if (c is MonoBehaviour mb)
            {
                EngineHost.Refresh(mb);
            }
            return c;
        }

        internal Component AddComponentRaw(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb)
            {
                EngineHost.behaviours.Add(mb);
            }
            return c;
        }

        // UI objects carry a RectTransform in place of the Transform; the hierarchy and local values stay.
        internal void ReplaceTransform()
        {
            Transform old = transform;
            if (old is RectTransform)
            {
                return;
            }
            var rt = new RectTransform { gameObject = this };
            rt.localPosition = old.localPosition;
            rt.localRotation = old.localRotation;
            rt.localScale = old.localScale;
            rt.parentT = old.parentT;
            if (old.parentT != null)
            {
                old.parentT.children[old.parentT.children.IndexOf(old)] = rt;
            }
            rt.children.AddRange(old.children);
            foreach (Transform c in rt.children)
            {
                c.parentT = rt;
            }
            components[components.IndexOf(old)] = rt;
            transform = rt;
            old.destroyed = true;
        }

        public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string method, object value, SendMessageOptions options)
        {
            if (!activeInHierarchy)
            {
                return;
            }
            bool received = false;
            foreach (MonoBehaviour mb in Behaviours(false))
            {
                received |= EngineHost.Call(mb, method, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + method + " has no receiver!");
            }
        }

        internal void SendMessageAll(string method, object arg) { SendMessage(method, arg, SendMessageOptions.DontRequireReceiver); }

        // "name", "a/b" (a at any depth) or "/a/b" (a is a root); only active objects are found.
        public static GameObject Find(string name)
        {
            if (!name.Contains("/"))
            {
                return AllActive.FirstOrDefault(g => g.name == name);
            }
            bool rooted = name.StartsWith("/");
            string[] steps = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (GameObject g in AllActive)
            {
                if (g.name == steps[0] && (!rooted || g.transform.parentT == null))
                {
                    Transform t = g.transform;
                    for (int i = 1; i < steps.Length && t != null; i++)
                    {
                        t = t.children.FirstOrDefault(c => c.name == steps[i]);
                    }
                    if (t != null && t.gameObject.activeInHierarchy)
                    {
                        return t.gameObject;
                    }
                }
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        /// <summary>
        /// A tag that is not defined gives null here, and an empty array from
        /// FindGameObjectsWithTag; Unity throws a UnityException for a tag that is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return AllActive.FirstOrDefault(g => g.tag == tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return AllActive.Where(g => g.tag == tag).ToArray(); }
    }
}
