// Stand-in for the Unity player loop: the host API (scene builders, prefabs, frames) and the core's runtime state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float due, rate;   // rate < 0: once
        }

        internal sealed class SceneLoad
        {
            public string name;
            public LoadSceneMode mode;
            public AsyncOperation op;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<(Object obj, float due)> pendingDestroy = new List<(Object, float)>();
        internal static readonly List<SceneLoad> pendingLoads = new List<SceneLoad>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<string> sceneNames = new List<string>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
        static readonly List<GameObject> prefabRoots = new List<GameObject>();
        static readonly List<MonoBehaviour> deferred = new List<MonoBehaviour>();
        static readonly HashSet<MonoBehaviour> deferredSet = new HashSet<MonoBehaviour>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static int deferDepth;
        static int building, fixedSteps;
        static bool endOfFramePhase;

        public static bool IsBuilding { get { return building > 0; } }
        public static bool QuitRequested { get; private set; }
        public static int FrameCount { get { return Time.frameCount; } }
        public static void RequestQuit() { QuitRequested = true; }

        public static void RegisterScene(string name, Action builder)
        {
            if (!scenes.ContainsKey(name))
            {
                sceneNames.Add(name);
            }
            scenes[name] = builder;
        }

        public static void RegisterPrefab(string resourcesPath, Func<GameObject> builder) { prefabs[resourcesPath] = builder; }

        public static GameObject NewPrefab(string name)
        {
            var go = new GameObject(name, true) { prefabRoot = true };
            objects.Remove(go);
            prefabRoots.Add(go);
            return go;
        }

        internal static GameObject BuildPrefab(string path)
        {
            GameObject result = null;
            if (prefabs.TryGetValue(path, out Func<GameObject> builder))
            {
                Build(() => result = builder());
            }
            return result;
        }

        // While a builder runs, Awake/OnEnable wait until everything it made is in place.
        static void Build(Action builder)
        {
            building++;
            deferDepth++;
            try
            {
                builder();
            }
            catch (Exception e)
            {
                LogException(e);
            }
            finally
            {
                building--;
                EndDefer();
            }
        }

        public static void LoadScene(string name)
        {
            SceneManager.LoadScene(name);
            Frame();
        }

        public static void Run(float seconds)
        {
            float end = Time.unscaledTime + seconds - 0.0001f;
            for (int cap = (int)(seconds * 60) + 10; Time.unscaledTime < end && cap > 0 && !QuitRequested; cap--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            ProcessLoads();
            Input.BeginFrame();
            Physics2D.DispatchMouseEvents();
            RunStarts();
            // This stub caps catch-up at ten fixed steps per frame, while Unity bounds the number
            // of fixed steps through Time.maximumDeltaTime.
            for (int n = 0; Time.fixedTimeD <= Time.timeD && n < 10; n++)
            {
                Time.inFixedStep = true;
                ForLive("FixedUpdate");
                Physics2D.Step(Time.fixedDeltaTime);
                Time.inFixedStep = false;
                fixedSteps++;
                Time.fixedTimeD += Time.fixedDeltaTime;
                Resume(c => c.wait is WaitForFixedUpdate && fixedSteps > c.fixedStep);
            }
            RunStarts();
            ForLive("Update");
            RunInvokes();
            Resume(Ready);
            ForLive("LateUpdate");
            endOfFramePhase = true;
            Resume(c => c.wait is WaitForEndOfFrame && !(c.endOfFramePhase && c.frame == Time.frameCount));
            endOfFramePhase = false;
            ProcessDestroys();
            ProcessLoads();
            Time.Advance();
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.Concat(prefabRoots).ToArray())
            {
                MarkDestroyed(go);
            }
            objects.Clear();
            prefabRoots.Clear();
            behaviours.Clear();
            pendingDestroy.Clear();
            pendingLoads.Clear();
            invokes.Clear();
            coroutines.ForEach(c => c.done = true);
            coroutines.Clear();
            deferred.Clear();
            pendingFills.Clear();
            deferredSet.Clear();
            deferDepth = building = fixedSteps = 0;
            QuitRequested = false;
            SceneManager.active = "";
            Time.Reset();
            Input.Clear();
            Physics2D.Clear();
        }

        // ---- lifecycle ----

        static void RunStarts()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.live && !mb.started)
                {
                    mb.started = true;
                    Call(mb, "Start", null);
                }
            }
        }

        static void ForLive(string message)
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
            {
                if (mb.live && mb.started && !mb.destroyed)
                {
                    Call(mb, message, null);
                }
            }
        }

        internal static void Refresh(IEnumerable<MonoBehaviour> list)
        {
            foreach (MonoBehaviour mb in list)
            {
                Refresh(mb);
            }
        }

        // Brings a behaviour's Awake/OnEnable/OnDisable up to date with its object's state.
        internal static void Refresh(MonoBehaviour mb)
        {
            if (deferDepth > 0)
            {
                if (deferredSet.Add(mb))
                {
                    deferred.Add(mb);
                }
                return;
            }
            GameObject go = mb.gameObject;
            bool active = !mb.destroyed && go.InScene && go.activeInHierarchy;
            if (active && !mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake", null);
                active = !mb.destroyed && go.InScene && go.activeInHierarchy;
            }
            if (active && mb.enabledField && !mb.live)
            {
                mb.live = true;
                Call(mb, "OnEnable", null);
            }
            else if ((!active || !mb.enabledField) && mb.live)
            {
                mb.live = false;
                Call(mb, "OnDisable", null);
            }
            if (!active)
            {
                StopRoutines(mb, c => true);
            }
        }

        internal static void EndDefer()
        {
            if (--deferDepth > 0)
            {
                return;
            }
            Component[] fills = pendingFills.ToArray();
            pendingFills.Clear();
            foreach (Component c in fills)
            {
                if (c != null) Fill(c, c.GetType(), c, 0);
            }
            while (deferred.Count > 0)
            {
                MonoBehaviour[] batch = deferred.ToArray();
                deferred.Clear();
                deferredSet.Clear();
                foreach (MonoBehaviour mb in batch)
                {
                    Refresh(mb);
                }
            }
        }

        // A serialized field that the scene would have set gets a placeholder (DESIGN.md, "Scenes and prefabs");
        // while a builder runs, only once it is done, so the values it sets are kept.
        static readonly List<Component> pendingFills = new List<Component>();

        internal static void FillSerializedFields(Component c)
        {
            if (deferDepth > 0)
            {
                pendingFills.Add(c);
                return;
            }
            Fill(c, c.GetType(), c, 0);
        }

        static void Fill(object target, Type type, Component owner, int depth)
        {
            for (Type t = type; t != null && t != typeof(object) && !Object.IsEngineType(t); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (Object.IsSerialized(f) && f.GetValue(target) == null)
                    {
                        object v = Placeholder(f, owner, depth);
                        if (v != null)
                        {
                            f.SetValue(target, v);
                        }
                    }
                }
            }
        }

        static object Placeholder(FieldInfo f, Component owner, int depth)
        {
            Type ft = f.FieldType;
            if (ft == typeof(string))
            {
                return "";
            }
            if (ft.IsArray)
            {
                // Unity serializes one-dimensional arrays only.
                return ft.GetArrayRank() == 1 ? Array.CreateInstance(ft.GetElementType(), 0) : null;
            }
            if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Activator.CreateInstance(ft);
            }
            // Unlike Unity, where an unassigned object reference stays null, this gives a child
            // object named after the field (or that child's built-in component) or a blank asset;
            // fields marked HideInInspector, abstract or script component types, and fields of
            // nested plain objects (owner null) stay null.
            if (typeof(Object).IsAssignableFrom(ft))
            {
                if (owner == null || f.IsDefined(typeof(HideInInspector)))
                {
                    return null;
                }
                if (ft == typeof(GameObject))
                {
                    return Child(owner, f.Name);
                }
                if (typeof(Component).IsAssignableFrom(ft))
                {
                    return Object.IsEngineType(ft) && !ft.IsAbstract ? Child(owner, f.Name).GetComponent(ft) : null;
                }
                return Object.IsEngineType(ft) || typeof(ScriptableObject).IsAssignableFrom(ft) ? Resources.Blank(ft, f.Name) : null;
            }
            bool plain = ft.IsClass && !ft.IsAbstract && (typeof(UnityEventBase).IsAssignableFrom(ft) || ft.IsDefined(typeof(SerializableAttribute)))
                && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null;
            if (!plain || depth > 5)
            {
                return null;
            }
            object o = Activator.CreateInstance(ft, true);
            Fill(o, ft, null, depth + 1);
            return o;
        }

        // The child of that name the builder already made, else a new one.
        static GameObject Child(Component owner, string name)
        {
            foreach (Transform t in owner.transform)
            {
                if (t.name == name) return t.gameObject;
            }
            var go = new GameObject(name, true);
            go.transform.SetParent(owner.transform, false);
            return go;
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            if (!methods.TryGetValue((type, name, argc), out MethodInfo m))
            {
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
                {
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length == argc);
                }
                methods[(type, name, argc)] = m;
            }
            return m;
        }

        // Calls a message by name (private too); with an argument a one-parameter method is preferred.
        internal static bool Call(MonoBehaviour mb, string name, object arg)
        {
            Type type = mb.GetType();
            MethodInfo m = FindMethod(type, name, 1);
            object[] args = null;
            if (m != null)
            {
                Type pt = m.GetParameters()[0].ParameterType;
                if (arg == null || pt.IsInstanceOfType(arg))
                {
                    args = new[] { arg == null && pt.IsValueType ? Activator.CreateInstance(pt) : arg };
                }
                else if (arg is IConvertible && pt.IsPrimitive)
                {
                    args = new[] { Convert.ChangeType(arg, pt) };
                }
            }
            if (args == null || (arg == null && FindMethod(type, name, 0) != null))
            {
                m = FindMethod(type, name, 0);
                args = null;
            }
            if (m == null)
            {
                return false;
            }
            try
            {
                if (m.Invoke(mb, args) is IEnumerator routine)
                {
                    mb.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            return true;
        }

        internal static void LogException(Exception e)
        {
            // Only the exception's type, message and top stack line are logged, as an error, where
            // Unity logs the whole exception with its full stack trace.
            string top = e.StackTrace?.Split('\n')[0].Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + (string.IsNullOrEmpty(top) ? "" : "\n  " + top));
        }

        // ---- coroutines and invokes ----

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                LogException(e);
                more = false;
            }
            if (c.done)
            {
                return;
            }
            if (!more)
            {
                c.done = true;
                foreach (Coroutine w in c.waiters.ToArray())
                {
                    if (!w.done)
                    {
                        Step(w);
                    }
                }
                return;
            }
            object y = c.routine.Current;
            c.frame = Time.frameCount;
            if (y is IEnumerator nested)
            {
                y = StartRoutine(c.owner, nested, null);
            }
            c.wait = y;
            if (y is WaitForSeconds ws)
            {
                c.until = Time.time + ws.seconds;
            }
            else if (y is WaitForFixedUpdate)
            {
                c.fixedStep = fixedSteps;
            }
            else if (y is WaitForEndOfFrame)
            {
                c.endOfFramePhase = endOfFramePhase;
            }
            else if (y is Coroutine child)
            {
                if (child.done)
                {
                    c.wait = null;
                }
                else
                {
                    child.waiters.Add(c);
                }
            }
        }

        static bool Ready(Coroutine c)
        {
            switch (c.wait)
            {
                case WaitForSeconds _:
                    return Time.time >= c.until && Time.frameCount > c.frame;
                case AsyncOperation op:
                    return op.isDone && Time.frameCount > c.frame;
                case Coroutine _:
                case WaitForFixedUpdate _:
                case WaitForEndOfFrame _:
                    return false;
                default:
                    return Time.frameCount > c.frame;
            }
        }

        static void Resume(Func<Coroutine, bool> ready)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && ready(c))
                {
                    Step(c);
                }
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void StopRoutines(MonoBehaviour owner, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!c.done && ReferenceEquals(c.owner, owner) && which(c))
                {
                    c.done = true;
                    foreach (Coroutine w in c.waiters)
                    {
                        w.wait = null;
                        w.frame = Time.frameCount;
                    }
                }
            }
        }

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.ToArray())
            {
                for (int n = 0; n < 10 && Time.time >= i.due && invokes.Contains(i); n++)
                {
                    if (i.rate < 0 || i.owner.destroyed)
                    {
                        invokes.Remove(i);
                    }
                    else
                    {
                        i.due += Math.Max(i.rate, 0.001f);
                    }
                    if (!i.owner.destroyed && !Call(i.owner, i.method, null))
                    {
                        Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
                        invokes.Remove(i);
                    }
                }
            }
        }

        // ---- destroy and scene loads ----

        static void ProcessDestroys()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                var due = pendingDestroy.Where(p => p.due <= Time.time).ToList();
                if (due.Count == 0)
                {
                    break;
                }
                pendingDestroy.RemoveAll(p => p.due <= Time.time);
                foreach (var p in due)
                {
                    DestroyNow(p.obj, false);
                }
            }
            Prune();
        }

        static void Prune()
        {
            objects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
        }

        internal static void DestroyNow(Object obj, bool immediate)
        {
            if (obj == null)
            {
                return;
            }
            if (obj is GameObject go)
            {
                List<MonoBehaviour> all = go.Behaviours(true);
                foreach (MonoBehaviour mb in all)
                {
                    if (mb.live)
                    {
                        mb.live = false;
                        Call(mb, "OnDisable", null);
                    }
                }
                foreach (MonoBehaviour mb in all)
                {
                    if (mb.awoken && !mb.destroyed)
                    {
                        Call(mb, "OnDestroy", null);
                    }
                }
                go.transform.parentT?.children.Remove(go.transform);
                MarkDestroyed(go);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour mb)
                {
                    if (mb.live)
                    {
                        mb.live = false;
                        Call(mb, "OnDisable", null);
                    }
                    if (mb.awoken)
                    {
                        Call(mb, "OnDestroy", null);
                    }
                    StopRoutines(mb, r => true);
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else
            {
                obj.destroyed = true;
            }
            if (immediate)
            {
                Prune();
            }
        }

        static void MarkDestroyed(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components)
            {
                c.destroyed = true;
                if (c is MonoBehaviour mb)
                {
                    mb.live = false;
                    StopRoutines(mb, r => true);
                }
            }
            foreach (Transform t in go.transform.children)
            {
                MarkDestroyed(t.gameObject);
            }
        }

        static void ProcessLoads()
        {
            while (pendingLoads.Count > 0)
            {
                SceneLoad load = pendingLoads[0];
                if (load.op != null && !load.op.allowSceneActivation)
                {
                    load.op.SetProgress(0.9f);
                    return;
                }
                pendingLoads.RemoveAt(0);
                if (load.mode == LoadSceneMode.Single)
                {
                    foreach (GameObject go in objects.ToArray())
                    {
                        if (go.InScene && go.transform.parentT == null && !go.dontDestroy)
                        {
                            DestroyNow(go, false);
                        }
                    }
                    objects.RemoveAll(g => g.destroyed || g.IsAsset);
                    behaviours.RemoveAll(b => b.destroyed || b.gameObject.IsAsset);
                    Prune();
                    SceneManager.active = load.name;
                }
                // The scene comes from its registered builder, run in one go, so a load with an
                // operation reaches Complete within this one call once activation is allowed;
                // Unity instead loads a scene asset, and an asynchronous load can run over several
                // frames.
                Build(scenes[load.name]);
                try
                {
                    load.op?.Complete();
                }
                catch (Exception e)
                {
                    LogException(e);
                }
            }
        }
    }
}
