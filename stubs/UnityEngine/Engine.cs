// Stand-in for the Unity engine's player loop: scenes built by registered builders, level loads,
// frames of 0.02 s, messages, Invoke, coroutines and destroys. Not part of Unity's API: the
// example drives it the way Unity's player and its scene files drive the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float time;
            public int frame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        internal static readonly List<Pending> routines = new List<Pending>();
        private static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static int nextOrder;
        internal static bool building;
        internal static string pendingLevel;
        private static int frameCount;

        public const float FrameTime = 0.02f;
        public static readonly List<string> Log = new List<string>();
        public static bool Echo = true;
        public static bool QuitRequested;

        public static void RegisterLevel(string name, Action build) { levels[name] = build; }

        // Keeps the object and its children out of the scene: no messages, not found, only copied.
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject g in Subtree(go)) g.prefab = true;
            return go;
        }

        public static IEnumerable<GameObject> Roots()
        {
            return objects.Where(g => !g.prefab && !g.destroyed && g.transform.parent == null).ToList();
        }

        internal static IEnumerable<GameObject> Scene() { return objects.Where(g => g.live).ToList(); }

        internal static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform.children.ToList())
                foreach (GameObject g in Subtree(child.gameObject)) yield return g;
        }

        internal static void Write(string line)
        {
            Log.Add(line);
            if (Echo) Console.WriteLine(line);
        }

        // Every object is destroyed and time, input, physics and saved data start afresh.
        public static void Reset()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToList()) DestroyNow(g);
            objects.Clear();
            invokes.Clear();
            routines.Clear();
            destroys.Clear();
            pendingLevel = null;
            QuitRequested = false;
            Log.Clear();
            Time.Reset();
            Input.Reset();
            Physics2D.Reset();
            PlayerPrefs.Reload();
            Application.loadedLevelName = "";
        }

        public static void LoadLevel(string name)
        {
            pendingLevel = null;
            Action build;
            if (!levels.TryGetValue(name, out build))
            {
                Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) DestroyNow(g);
            Application.loadedLevelName = name;
            Time.timeSinceLevelLoad = 0;
            Write("Loaded level " + name);
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (Component c in objects.ToList().SelectMany(g => g.components.ToList()))
                if (!c.awoken && c.owner.live) Wake(c);
        }

        public static void Frame()
        {
            frameCount++;
            Input.BeginFrame();
            Time.BeginFrame();
            for (int pass = 0; pass < 10; pass++)
            {
                List<Component> unstarted = Scripts().Where(c => !c.started && c.awoken && !c.owner.dying).ToList();
                if (unstarted.Count == 0) break;
                foreach (Component c in unstarted)
                    if (c.owner.live && !c.started)
                    {
                        c.started = true;
                        Call(c, "Start");
                    }
            }
            if (Time.timeScale > 0)
            {
                // FixedUpdate and the physics step run exactly once per frame here, whereas Unity
                // runs them zero or more times per frame to keep pace with its fixed timestep.
                Broadcast("FixedUpdate");
                Physics2D.Step();
            }
            Broadcast("Update");
            foreach (Pending p in invokes.ToList())
            {
                if (p.owner.destroyed) invokes.Remove(p);
                else if (p.owner.owner.live && Time.time >= p.time - 0.0001f)
                {
                    invokes.Remove(p);
                    Call(p.owner, p.method);
                }
            }
            foreach (Pending p in routines.ToList())
            {
                if (p.owner.destroyed || !p.owner.owner.live) routines.Remove(p);
                else if (frameCount >= p.frame && Time.time >= p.time - 0.0001f && !Step(p)) routines.Remove(p);
            }
            Broadcast("LateUpdate");
            Broadcast("OnGUI");
            foreach (KeyValuePair<Object, float> d in destroys.ToList())
                if (Time.time >= d.Value - 0.0001f)
                {
                    destroys.Remove(d);
                    if (d.Key is GameObject) DestroyNow((GameObject)d.Key);
                    else DestroyNow((Component)d.Key);
                }
            if (pendingLevel != null) LoadLevel(pendingLevel);
        }

        private static IEnumerable<Component> Scripts()
        {
            return objects.Where(g => g.live).SelectMany(g => g.components)
                .Where(c => c is MonoBehaviour && ((Behaviour)c).enabled).OrderBy(c => c.order).ToList();
        }

        private static void Broadcast(string method)
        {
            foreach (Component c in Scripts())
                if (c.started && !c.destroyed && c.owner.live && ((Behaviour)c).enabled) Call(c, method);
        }

        // Runs a coroutine to its next yield; false when it has ended.
        internal static bool Step(Pending p)
        {
            try
            {
                if (!p.routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Debug.LogError(e.ToString());
                return false;
            }
            WaitForSeconds wait = p.routine.Current as WaitForSeconds;
            p.time = wait != null ? Time.time + wait.seconds : 0;
            p.frame = frameCount + 1;
            return true;
        }

        internal static MethodInfo Method(Type type, string name, int args)
        {
            string key = type.FullName + "." + name + "/" + args;
            MethodInfo found;
            if (!methods.TryGetValue(key, out found))
            {
                for (Type t = type; t != null && found == null; t = t.BaseType)
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args);
                methods[key] = found;
            }
            return found;
        }

        // Calls a script's method by name, with the value when it takes one; false when it has none.
        internal static bool Call(Component c, string name, object value = null)
        {
            MethodInfo m = Method(c.GetType(), name, 1);
            object[] args = new[] { value };
            if (m == null || value == null && Method(c.GetType(), name, 0) != null)
            {
                m = Method(c.GetType(), name, 0);
                args = null;
            }
            if (m == null) return false;
            try { m.Invoke(c, args); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException.ToString()); }
            return true;
        }

        internal static void Wake(Component c)
        {
            c.awoken = true;
            Call(c, "Awake");
            if (c is Behaviour && ((Behaviour)c).enabled && c.owner.live) Call(c, "OnEnable");
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            GameObject go = obj as GameObject;
            if (go != null && t <= 0) go.dying = true;
            destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            List<GameObject> all = Subtree(go).ToList();
            foreach (Component c in all.SelectMany(g => g.components).ToList())
                if (c.awoken && c is MonoBehaviour) Call(c, "OnDestroy");
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            foreach (GameObject g in all)
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
                objects.Remove(g);
            }
        }

        internal static void DestroyNow(Component c)
        {
            if (c.destroyed) return;
            if (c.awoken && c is MonoBehaviour) Call(c, "OnDestroy");
            c.destroyed = true;
            c.owner.components.Remove(c);
        }

        // Instantiate: copies the hierarchy and every component's fields, re-pointing references
        // into the copied hierarchy at the copies, and puts the copy in the scene active.
        internal static GameObject Copy(GameObject original, Vector3? position)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(original, null, map);
            copy.name = original.name + "(Clone)";
            // The clone is made active even when the original is inactive; Unity instead keeps the
            // original's active state on the clone.
            copy.activeField = true;
            if (position.HasValue) copy.transform.position = position.Value;
            foreach (Component c in map.Values.OfType<Component>())
                foreach (FieldInfo f in Fields(c.GetType()))
                {
                    object v = f.GetValue(c);
                    Object o = v as Object;
                    if (o != null && map.ContainsKey(o)) f.SetValue(c, map[o]);
                    Array a = v as Array;
                    if (a != null && a.Cast<object>().Any(e => e is Object && map.ContainsKey((Object)e)))
                    {
                        Array b = (Array)a.Clone();
                        for (int i = 0; i < b.Length; i++)
                        {
                            Object e = b.GetValue(i) as Object;
                            if (e != null && map.ContainsKey(e)) b.SetValue(map[e], i);
                        }
                        f.SetValue(c, b);
                    }
                }
            if (!building)
                foreach (Component c in map.Values.OfType<Component>().OrderBy(c => c.order).ToList())
                    if (!c.awoken && c.owner.live) Wake(c);
            return copy;
        }

        private static GameObject CopyTree(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.layer = original.layer;
            copy.activeField = original.activeField;
            map[original] = copy;
            map[original.transform] = copy.transform;
            copy.transform.parentTransform = parent;
            if (parent != null) parent.children.Add(copy.transform);
            copy.transform.localPositionField = original.transform.localPositionField;
            copy.transform.localScaleField = original.transform.localScaleField;
            foreach (Component c in original.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, including private and unserialized ones, and
                // leaves lists, dictionaries and arrays shared with the original unless Copied or
                // the remapping in Copy replaces them; Unity's Instantiate copies serialized
                // fields and gives the clone its own collections.
                Component d = (Component)Clone.Invoke(c, null);
                d.awoken = false;
                d.started = false;
                d.Copied();
                copy.Attach(d);
                map[c] = d;
            }
            foreach (Transform child in original.transform.children) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        private static readonly MethodInfo Clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        private static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }
    }
}
