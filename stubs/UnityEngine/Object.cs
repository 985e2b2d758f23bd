// Stand-in for the Unity engine (not Unity's code): objects, components and the scene's live objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();

        // Clones the object with its children and components (field values copied); the copy starts on the next frame.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Casts the original to GameObject, so cloning a component throws InvalidCastException
            // here, unlike Unity, which clones the component's whole object.
            var copy = ((GameObject)(Object)original).Clone(position);
            copy.name += "(Clone)";
            return (T)(Object)copy;
        }

        public static void Destroy(GameObject obj)
        {
            // Takes effect at once in this stub, whereas Unity destroys the object at the end of
            // the frame.
            obj.destroyed = true;
            obj.transform.parent = null;
            GameObject.live.Remove(obj);
            foreach (var c in obj.components) c.destroyed = true;
            foreach (var child in obj.transform.children.ToList()) Destroy(child.gameObject);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string name;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            var found = GetComponent<T>();
            foreach (var child in transform.children)
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        // Both search the live objects, the newest first.
        public static GameObject FindGameObjectWithTag(string tag) => live.LastOrDefault(g => g.tag == tag);
        public static GameObject Find(string name) => live.LastOrDefault(g => g.name == name);

        internal GameObject Clone(Vector3 position)
        {
            var copy = new GameObject(name) { tag = tag };
            copy.transform.position = position;
            foreach (var c in components.Where(c => !(c is Transform)))
                copy.components.Add(c.CopyTo(copy));
            foreach (var child in transform.children)
                child.gameObject.Clone(position + (child.position - transform.position)).transform.parent = copy.transform;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        internal Component CopyTo(GameObject owner)
        {
            // A shallow copy, so reference fields still point at the original's objects, whereas
            // Unity's Instantiate redirects references to the original's own hierarchy onto the
            // clone.
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            if (c is MonoBehaviour b) b.started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 position;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public void Translate(float x, float y, float z)
        {
            position += new Vector3(x, y, z);
        }
    }
}
