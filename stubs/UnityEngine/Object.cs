// Stands in for the Unity engine, which can't be had here: objects, components and behaviours.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in the engine, a destroyed object compares equal to null.
        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => base.GetHashCode();

        // Takes the object and its components out of the scene at once.
        public static void Destroy(Object obj)
        {
            // Unity destroys the object only after the current Update loop, not at once.
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                Host.Objects.Remove(go);
                foreach (Component c in go.components) c.destroyed = true;
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        /// <summary>
        /// Any string is accepted here, while Unity throws when an undefined tag is assigned.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.Objects.Add(this);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        // Awake runs when the component is added.
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this, name = name };
            components.Add(c);
            (c as MonoBehaviour)?.Call("Awake");
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;

        // The stand-in has no rotation, so both spaces move alike.
        public void Translate(Vector3 translation, Space relativeTo) { position = position + translation; }
    }

    public enum Space { World }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void Call(string method)
        {
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new System.Type[0], null)?.Invoke(this, null);
        }

        public void StartCoroutine(IEnumerator routine) { Host.Resume(this, routine); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class RequireComponent : System.Attribute
    {
        /// <summary>
        /// The type is dropped, so AddComponent adds nothing more, whereas Unity adds the required
        /// component along with it.
        /// </summary>
        public RequireComponent(System.Type type) { }
    }
}
