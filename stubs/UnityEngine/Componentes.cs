// Stand-in for Unity's engine: the components, messages and services that the game's scripts use.
// Nothing is drawn; Debug.Log and AudioSource.Play (the stand-in for the sound device) write on
// standard output.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Return }

    /// <summary>Keys by the engine's names ("a", "space", "return"), as the host presses them.</summary>
    public class Input
    {
        public static bool GetKeyDown(string name) { return Host.down.Contains(name); }
        public static bool GetKeyUp(string name) { return Host.up.Contains(name); }
        public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString().ToLowerInvariant()); }
    }

    public class Material : Object
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class SpriteRenderer : Component
    {
        public Material material { get; set; } = new Material();
        public Color color { get; set; } = new Color(1, 1, 1, 1);
        public Vector2 size { get; set; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
    }

    public class SphereCollider : Behaviour
    {
        public float radius { get; set; } = 0.5f;
    }

    public class Collision
    {
        internal Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    /// <summary>
    /// This stub's Collision2D carries no data, unlike Unity's, which gives the other collider, its
    /// gameObject and the contact points.
    /// </summary>
    public class Collision2D { }

    public class Animator : Behaviour { }
    public class Canvas : Behaviour { }
    public class Camera : Behaviour { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public void Play() { Console.WriteLine("sound: " + clip.name); }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }

    public class HideInInspector : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : MonoBehaviour
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class InputField : MonoBehaviour
    {
        public string text { get; set; } = "";
    }

    public class Slider : MonoBehaviour
    {
        float valor;
        public bool wholeNumbers { get; set; }
        protected void Awake() { }
        /// <summary>
        /// The setter stores any value as given, unlike Unity's Slider, which clamps it between
        /// minValue and maxValue and rounds it when wholeNumbers is set.
        /// </summary>
        public virtual float value { get { return valor; } set { valor = value; } }
    }
}
