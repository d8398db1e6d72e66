// Stand-in for Unity's engine: the player's loop. The host (the scene example, or a test) runs one
// frame at a time and presses and releases keys; messages are found by reflection, as the engine does.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<GameObject> destroyed = new List<GameObject>();
        internal static HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();
        static HashSet<string> nextDown = new HashSet<string>(), nextUp = new HashSet<string>();
        static HashSet<(Component, Component)> contacts = new HashSet<(Component, Component)>();
        static Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();
        internal static double time;
        internal static int frame;

        /// <summary>GetKeyDown(key) is true during the next frame.</summary>
        public static void Press(string key) { nextDown.Add(key); }

        /// <summary>GetKeyUp(key) is true during the next frame.</summary>
        public static void Release(string key) { nextUp.Add(key); }

        /// <summary>Removes every object at once, as loading a new scene does.</summary>
        public static void NewScene()
        {
            foreach (var go in objects.Where(o => o.transform.parent == null).ToList()) Remove(go);
            destroyed.Clear();
            contacts.Clear();
            nextDown.Clear();
            nextUp.Clear();
        }

        /// <summary>One frame of the given length: Start, Update, contacts, coroutines, then destruction.</summary>
        public static void Frame(float seconds)
        {
            frame++;
            time += seconds;
            Time.deltaTime = seconds;
            (down, nextDown, up, nextUp) = (nextDown, new HashSet<string>(), nextUp, new HashSet<string>());
            foreach (var b in Live<MonoBehaviour>().Where(b => !b.started))
                if (b.enabled && b.gameObject.activeInHierarchy) { b.started = true; Send(b, "Start"); }
            foreach (var b in Live<MonoBehaviour>())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, "Update");
            Contacts();
            foreach (var b in Live<MonoBehaviour>())
                foreach (var c in b.coroutines.ToList())
                    if (c.frame < frame && c.wake <= time && b.coroutines.Contains(c) && !Step(c)) b.coroutines.Remove(c);
            while (destroyed.Count > 0)
            {
                Remove(destroyed[0]);
                destroyed.RemoveAt(0);
            }
        }

        /// <summary>The components of type T on objects that are active in the hierarchy.</summary>
        static List<T> Live<T>()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        /// <summary>Pairs of enabled colliders that begin to overlap send their enter messages.</summary>
        static void Contacts()
        {
            var colliders = Live<Behaviour>().Where(c => (c is CircleCollider2D || c is SphereCollider) && c.enabled).ToList<Component>();
            var now = new HashSet<(Component, Component)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Component a = colliders[i], b = colliders[j];
                    var d = a.transform.position - b.transform.position;
                    if (a is CircleCollider2D) d.z = 0;
                    if (a.GetType() != b.GetType() || d.magnitude >= Radius(a) + Radius(b)) continue;
                    now.Add((a, b));
                    if (contacts.Contains((a, b))) continue;
                    if (a is CircleCollider2D ca && (ca.isTrigger || ((CircleCollider2D)b).isTrigger))
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else if (a is CircleCollider2D)
                    {
                        Send(a.gameObject, "OnCollisionEnter2D", new Collision2D());
                        Send(b.gameObject, "OnCollisionEnter2D", new Collision2D());
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject));
                        Send(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject));
                    }
                }
            contacts = now;
        }

        static float Radius(Component c) { return c is CircleCollider2D k ? k.radius : ((SphereCollider)c).radius; }

        /// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
        internal static bool Step(Coroutine c)
        {
            if (!c.routine.MoveNext()) return false;
            c.frame = frame;
            c.wake = time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }

        /// <summary>Awake, once, for the behaviours of an object that is active in the hierarchy, and its children.</summary>
        internal static void Awaken(GameObject go)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                if (!b.awoken && go.activeInHierarchy) { b.awoken = true; Send(b, "Awake"); }
            foreach (var t in go.transform.children.ToList())
                if (t.gameObject.activeInHierarchy) Awaken(t.gameObject);
        }

        /// <summary>Stops the coroutines of an object that is no longer active, and its children's.</summary>
        internal static void Halt(GameObject go)
        {
            foreach (var b in go.GetComponentsInChildren<MonoBehaviour>()) b.coroutines.Clear();
        }

        static void Remove(GameObject go)
        {
            if (!objects.Contains(go)) return;
            go.transform.Attach(null);
            foreach (var o in go.GetComponentsInChildren<Transform>().Select(t => t.gameObject)) objects.Remove(o);
            foreach (var b in go.GetComponentsInChildren<MonoBehaviour>().Where(b => b.awoken))
            {
                b.coroutines.Clear();
                Send(b, "OnDestroy");
            }
        }

        static void Send(GameObject go, string message, object argument)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList()) Send(b, message, argument);
        }

        static void Send(MonoBehaviour b, string message, object argument = null)
        {
            var type = b.GetType();
            if (!methods.TryGetValue((type, message), out var m))
            {
                for (var t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(type, message)] = m;
            }
            m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { argument }, null);
        }
    }
}
