// Stand-in for the Unity player loop: the scene's objects, scene loads, lifecycle messages (Awake, Start,
// Update, OnDestroy), Invoke, coroutines, Destroy and Instantiate. The host drives it through this class.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static bool loading;
        private static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        private static string pendingScene;
        private static readonly List<Invocation> invokes = new List<Invocation>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        public static Action<string> SceneLoaded;
        public static bool QuitRequested { get; internal set; }
        internal static int frame;

        private class Invocation { public MonoBehaviour target; public string method; public double due; public float repeat; }
        private class Routine { public MonoBehaviour owner; public IEnumerator it; public object wait; public double until; }

        public static void RegisterScene(string name, Action builder) { builders[name] = builder; }
        internal static void Register(GameObject go) { scene.Add(go); }

        internal static bool buildingAssets;

        /// <summary>Builds assets (prefabs): objects out of the scene that never get Awake, Start or Update.</summary>
        public static GameObject BuildAsset(Func<GameObject> build)
        {
            bool was = buildingAssets;
            buildingAssets = true;
            try { return build(); }
            finally { buildingAssets = was; }
        }

        /// <summary>Live scene objects, roots first in creation order, each followed by its children.</summary>
        public static IEnumerable<GameObject> Roots { get { return scene.Where(g => g.transform.parent == null).ToList(); } }

        internal static void RequestScene(string name) { pendingScene = name; }

        public static void LoadNow(string name)
        {
            pendingScene = null;
            if (!builders.ContainsKey(name)) { Debug.Log("Scene '" + name + "' couldn't be loaded: it is not in the build"); return; }
            foreach (GameObject go in Roots) if (!go.keep) DestroyNow(go);
            loading = true;
            try { builders[name](); }
            finally { loading = false; }
            foreach (GameObject go in scene.ToList()) if (!go.destroyed && go.activeInHierarchy) AwakeObject(go);
            SceneLoaded?.Invoke(name);
            StartPass();
        }

        /// <summary>Runs one frame: Starts, Updates, due invokes, coroutines, then destroys and a pending scene load.</summary>
        public static void Frame()
        {
            frame++;
            StartPass();
            foreach (Component c in Live())
            {
                if (Runs(c) && c.started) Send(c, "Update");
            }
            double now = Time.time + 1e-4;
            foreach (Invocation inv in invokes.ToList())
            {
                if (inv.due > now || !invokes.Contains(inv)) continue;
                if (!Object.Alive(inv.target)) { invokes.Remove(inv); continue; }
                if (inv.repeat < 0) invokes.Remove(inv); else inv.due += Math.Max(inv.repeat, 1e-3);
                Send(inv.target, inv.method);
            }
            foreach (Routine r in routines.ToList()) Step(r);
            foreach (var d in destroys.ToList())
            {
                if (d.Value > now) continue;
                destroys.Remove(d);
                DestroyNow(d.Key);
            }
            Input.EndFrame();
            if (pendingScene != null) LoadNow(pendingScene);
        }

        private static List<Component> Live() { return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.ToList()).ToList(); }

        private static void StartPass()
        {
            foreach (Component c in Live())
            {
                if (Runs(c) && !c.started) { c.started = true; Send(c, "Start"); }
            }
        }

        private static bool Runs(Component c)
        {
            return Object.Alive(c) && c.awoken && c.gameObject.activeInHierarchy && !(c is Behaviour b && !b.enabled);
        }

        /// <summary>Calls a message by name (private ones too) and prints what it throws, as Unity does.</summary>
        public static void Send(Component c, string message)
        {
            MethodInfo m = Find(c.GetType(), message);
            if (m == null) return;
            // The return value is dropped, so a Start written as an IEnumerator never runs its
            // body here, whereas Unity runs such a Start as a coroutine.
            try { m.Invoke(c, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        private static MethodInfo Find(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(mi => mi.Name == name && mi.GetParameters().Length == 0);
            }
            methods[key] = found;
            return found;
        }

        internal static void AwakeComponent(Component c)
        {
            if (c.awoken) return;
            c.awoken = true;
            if (c is Animator a) a.EnterDefault();
            // Only Awake is sent on waking; unlike Unity, OnEnable and OnDisable are never sent,
            // on activation, deactivation or a change of enabled.
            Send(c, "Awake");
        }

        private static void AwakeObject(GameObject go)
        {
            foreach (Component c in go.components.ToList()) if (!go.destroyed) AwakeComponent(c);
        }

        /// <summary>An object became active in the hierarchy: awake what never woke, animators restart.</summary>
        internal static void Activated(GameObject go)
        {
            if (go.asset || loading) return;
            foreach (Component c in go.components.ToList())
            {
                if (c is Animator a && c.awoken) a.EnterDefault();
                AwakeComponent(c);
            }
            foreach (Transform child in go.transform.children.ToList())
            {
                if (child.gameObject.activeSelf) Activated(child.gameObject);
            }
        }

        internal static void AddInvoke(MonoBehaviour target, string method, float time, float repeat)
        {
            invokes.Add(new Invocation { target = target, method = method, due = Time.time + time, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour target, string method)
        {
            invokes.RemoveAll(i => ReferenceEquals(i.target, target) && i.method == method);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator it)
        {
            var r = new Routine { owner = owner, it = it };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        private static void Step(Routine r)
        {
            // Only destruction stops a routine: unlike Unity, deactivating the owner's GameObject
            // does not stop its coroutines here.
            if (!Object.Alive(r.owner)) { routines.Remove(r); return; }
            if (r.wait is WaitForSeconds && Time.time + 1e-4 < r.until) return;
            // Any other yielded value, such as the Coroutine that StartCoroutine returns, waits
            // only one frame here, where Unity waits for that nested coroutine to finish.
            if (r.wait is AsyncOperation op && !op.isDone) return;
            bool more;
            try { more = r.it.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { routines.Remove(r); return; }
            r.wait = r.it.Current;
            if (r.wait is WaitForSeconds w) r.until = Time.time + w.seconds;
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            destroys.Add(new KeyValuePair<Object, double>(obj, Time.time + delay));
        }

        private static void DestroyNow(Object obj)
        {
            if (!Object.Alive(obj)) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (Component c in go.components.ToList()) DestroyComponent(c);
                go.transform.children.Clear();
                if (go.transform.parentField != null) go.transform.parentField.children.Remove(go.transform);
                go.destroyed = true;
                scene.Remove(go);
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        private static void DestroyComponent(Component c)
        {
            if (c.awoken && !c.destroyed) Send(c, "OnDestroy");
            c.destroyed = true;
        }

        /// <summary>Copies an object (or a component's object) with its children and components; references that
        /// pointed inside the original point inside the copy. The copy is a root scene object.</summary>
        internal static Object Clone(Object original)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(src, null, map);
            foreach (object o in map.Values.ToList()) if (o is Component c) Remap(c, c.GetType(), map);
            foreach (object o in map.Values.ToList()) if (o is Component c) c.OnCloned();
            if (!loading && copy.activeInHierarchy) Activated(copy);
            return (Object)map[original];
        }

        private static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name);
            go.components.Clear();
            go.tag = src.tag;
            go.activeSelfField = src.activeSelfField;
            map[src] = go;
            foreach (Component comp in src.components)
            {
                // A memberwise copy carries over every field, private and non-serialized ones too,
                // where Unity's Instantiate carries over only serialized fields.
                Component c = comp.ShallowCopy();
                c.gameObject = go;
                c.awoken = c.started = false;
                map[comp] = c;
                go.components.Add(c);
            }
            Transform t = go.transform;
            t.children = new List<Transform>();
            t.parentField = parent;
            if (parent != null) parent.children.Add(t);
            foreach (Transform child in src.transform.children) CopyTree(child.gameObject, t, map);
            return go;
        }

        private static void Remap(object target, Type type, Dictionary<object, object> map)
        {
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.Name == "parentField" || f.Name == "children") continue;
                    object v = f.GetValue(target);
                    object nv = MapValue(v, map);
                    if (!ReferenceEquals(v, nv)) f.SetValue(target, nv);
                }
            }
        }

        private static object MapValue(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object && map.TryGetValue(v, out object mapped)) return mapped;
            if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
            {
                var copy = (Array)arr.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(MapValue(copy.GetValue(i), map), i);
                return copy;
            }
            Type type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && typeof(Object).IsAssignableFrom(type.GetGenericArguments()[0]))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)v) list.Add(MapValue(item, map));
                return list;
            }
            if (v is UnityEventBase ev) return ev.CloneMapped(o => map.TryGetValue(o, out object m) ? m : o);
            // Any other value, including a plain serializable class that holds object references,
            // is shared with the original here, while Unity gives the copy its own instance with
            // the references inside remapped.
            return v;
        }

        /// <summary>Ends the process's game: every object destroyed (OnDestroy runs), all timers dropped.</summary>
        public static void Shutdown()
        {
            // OnDestroy runs for each awoken component, but OnApplicationQuit, which Unity sends
            // before quitting, is never sent here.
            foreach (GameObject go in Roots) DestroyNow(go);
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
        }
    }
}
