// Stand-in for Unity's engine: objects, components and the scene's hierarchy, with only the
// members that the game's scripts call. Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string nombre;
        public virtual string name { get { return nombre; } set { nombre = value; } }

        internal virtual Object Copy() { return (Object)MemberwiseClone(); }

        /// <summary>
        /// Copies the original's object with its components and children, placed at the root;
        /// references inside the copy point into the copy. Awake runs before it returns.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var go = original as GameObject ?? ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = go.CopyTree(map);
            foreach (var o in map.Values)
                for (var t = o.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                        if (f.GetValue(o) is Object v && map.TryGetValue(v, out var inside)) f.SetValue(o, inside);
            copy.transform.position = go.transform.position;
            copy.transform.rotation = go.transform.rotation;
            if (copy.activeInHierarchy) Host.Awaken(copy);
            return (T)map[original];
        }

        /// <summary>Takes effect at the end of the frame; then OnDestroy is called.</summary>
        public static void Destroy(GameObject obj) { Host.destroyed.Add(obj); }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (activeInHierarchy) Host.Awaken(this); else Host.Halt(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        Component AddComponent(Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(r.type.IsInstanceOfType)) AddComponent(r.type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy) Host.Awaken(this);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>The object's components of type T, then its children's.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            // Inactive children and their components are included here, unlike Unity's
            // GetComponentsInChildren without includeInactive, which leaves inactive objects out.
            return components.OfType<T>().Concat(transform.children.SelectMany(t => t.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        internal GameObject CopyTree(Dictionary<Object, Object> map)
        {
            var g = (GameObject)Copy();
            map[this] = g;
            g.components = components.Select(c => { var k = (Component)c.Copy(); k.gameObject = g; map[c] = k; return k; }).ToList();
            g.transform = (Transform)map[transform];
            foreach (var child in transform.children) child.gameObject.CopyTree(map).transform.Attach(g.transform);
            Host.objects.Add(g);
            return g;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        internal override Object Copy()
        {
            var m = (MonoBehaviour)base.Copy();
            m.awoken = m.started = false;
            m.coroutines = new List<Coroutine>();
            return m;
        }

        /// <summary>Runs the routine up to its first yield; the frames resume it.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { routine = routine };
            if (Host.Step(c)) coroutines.Add(c);
            return c;
        }
    }

    public sealed class Coroutine
    {
        internal IEnumerator routine;
        internal double wake;
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Position, turn about z and scale, kept relative to the parent.</summary>
    public class Transform : Component
    {
        Transform padre;
        internal List<Transform> children = new List<Transform>();
        float angle;
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        internal override Object Copy()
        {
            var t = (Transform)base.Copy();
            t.padre = null;
            t.children = new List<Transform>();
            return t;
        }

        internal void Attach(Transform parent)
        {
            padre?.children.Remove(this);
            padre = parent;
            parent?.children.Add(this);
        }

        public Transform parent
        {
            get { return padre; }
            set
            {
                // Setting the parent keeps the local position and angle, so the world position
                // changes. Unity's transform.parent keeps the world position instead.
                Attach(value);
                if (gameObject.activeInHierarchy) Host.Awaken(gameObject); else Host.Halt(gameObject);
            }
        }

        public Vector3 position
        {
            // World position ignores every parent's localScale, unlike Unity, where a scaled
            // parent also scales its children's offsets.
            get { return padre == null ? localPosition : padre.position + padre.rotation * localPosition; }
            set { localPosition = padre == null ? value : Quaternion.Euler(0, 0, -padre.rotation.angle) * (value - padre.position); }
        }

        public Quaternion rotation
        {
            get { return Quaternion.Euler(0, 0, padre == null ? angle : padre.rotation.angle + angle); }
            set { angle = value.angle - (padre == null ? 0 : padre.rotation.angle); }
        }

        public Vector3 localEulerAngles
        {
            get { return new Vector3(0, 0, Mathf.Repeat(angle, 360)); }
            set { angle = value.z; }
        }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
    }
}
