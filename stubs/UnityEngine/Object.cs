// Stand-in for the Unity engine (4.6 API): objects, game objects, components and scripts.
// Only the members the scripts in src/ and the example call; no renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        private string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // Destroyed objects compare equal to null, as Unity's do.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        public static Object Instantiate(Object original)
        {
            return Engine.Copy((GameObject)original, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The rotation is dropped and the clone keeps the original's transform apart from
            // position, unlike Unity, which gives the clone this rotation.
            return Engine.Copy((GameObject)original, position);
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj == null) return;
            Engine.ScheduleDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            go.kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeField = true;
        internal bool prefab;
        internal bool kept;
        internal bool dying;
        private readonly Transform ownTransform;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            ownTransform = new Transform();
            Attach(ownTransform);
            Engine.objects.Add(this);
        }

        public Transform transform { get { return ownTransform; } }
        public bool activeSelf { get { return activeField; } }
        public bool activeInHierarchy
        {
            get { return activeField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        // In the running scene: not destroyed, not a prefab, and active.
        internal bool live { get { return !destroyed && !prefab && activeInHierarchy; } }

        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Camera camera { get { return GetComponent<Camera>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        internal void Attach(Component c)
        {
            c.owner = this;
            c.order = Engine.nextOrder++;
            components.Add(c);
        }

        internal Component Add(Component c)
        {
            Attach(c);
            if (!Engine.building && live) Engine.Wake(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Add(new T());
        }

        public Component AddComponent(string className)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies()
                .Select(a => a.GetType("UnityEngine." + className) ?? a.GetType(className)).First(t => t != null);
            return Add((Component)Activator.CreateInstance(type));
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T && !c.destroyed) return (T)(object)c;
            return default(T);
        }

        public bool CompareTag(string t) { return tag == t; }

        public void SetActive(bool value)
        {
            if (activeField == value) return;
            activeField = value;
            // Deactivating calls no OnDisable here, unlike Unity, which calls OnDisable on the
            // enabled scripts of the object and its children.
            if (value && live)
                foreach (Component c in Engine.Subtree(this).SelectMany(g => g.components).ToList())
                {
                    if (!c.owner.live) continue;
                    if (!c.awoken) Engine.Wake(c);
                    else if (c is Behaviour && ((Behaviour)c).enabled) Engine.Call(c, "OnEnable");
                }
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        // Calls the method, private ones too, on every script of an active object; no receiver is an error.
        public void SendMessage(string methodName, object value)
        {
            if (!live) return;
            bool received = false;
            foreach (Component c in components.ToList())
                if (c is MonoBehaviour && Engine.Call(c, methodName, value)) received = true;
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string path)
        {
            // "/A/B" starts from a root; "A/B" from any object named A.
            bool fromRoot = path.StartsWith("/");
            string[] parts = path.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (GameObject g in Engine.Scene().Where(g => g.name == parts[0] && (!fromRoot || g.transform.parent == null)))
            {
                Transform t = parts.Length > 1 ? g.transform.Find(parts[1]) : g.transform;
                if (t != null && t.gameObject.live) return t.gameObject;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string t)
        {
            // A tag that is not defined gives null in this stub, unlike Unity, which throws.
            return Engine.Scene().FirstOrDefault(g => g.tag == t);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal int order;
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }

        public Rigidbody2D rigidbody2D { get { return owner.rigidbody2D; } }
        public Camera camera { get { return owner.camera; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public void SendMessage(string methodName) { owner.SendMessage(methodName); }
        public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

        // A copy made by Instantiate gets its own copies of whatever state it must not share.
        internal virtual void Copied() { }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field: setting it calls neither OnEnable nor OnDisable, whereas Unity's
        /// enabled property calls them when the value changes on an active object.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Pending { owner = this, method = methodName, time = Time.time + time });
        }

        public void CancelInvoke()
        {
            Engine.invokes.RemoveAll(i => i.owner == this);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName, 0).Invoke(this, null));
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!owner.live)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Engine.Pending p = new Engine.Pending { owner = this, routine = routine };
            if (Engine.Step(p)) Engine.routines.Add(p);
            return new Coroutine();
        }
    }

    public class Coroutine { }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
