// Plain stand-in for the Unity engine's objects (Object, GameObject, Component, Behaviour,
// Transform): not the engine, only the members the game's scripts and the host call, written from
// those calls. Engine.cs runs the frames.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return o != null; }

        /// <summary>
        /// Clones a GameObject with copies of its components, at root, keeping activeSelf.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = original as GameObject;
            var clone = new GameObject(source.name + "(Clone)") { tag = source.tag, activeSelf = source.activeSelf };
            foreach (var component in source.components)
            {
                if (component is Transform) continue;
                var copy = component.Copy();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            return clone as T;
        }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.doomed.Add(obj as GameObject ?? ((Component)obj).gameObject);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<RectTransform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Acts only while it and all its parents are active.
        /// </summary>
        internal bool acting
        {
            get { return !destroyed && activeSelf && (transform.parent is null || transform.parent.gameObject.acting); }
        }

        public void SetActive(bool value)
        {
            if (!value && acting) Engine.Disable(this);
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
                if (component is T found) return found;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName)
        {
            foreach (var component in components.ToArray()) Engine.Send(component, methodName);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.acting && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.Find(o => o.acting && o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        /// <summary>
        /// Searches the object itself first, then its parents.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (var t = transform; !(t is null); t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        internal virtual Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Transform parent { get; private set; }

        public Vector3 position
        {
            get { return parent is null ? localPosition : parent.rotation * localPosition + parent.position; }
            set { localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent is null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        /// <summary>
        /// Keeps the world position and rotation, as Unity does by default.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parent = newParent;
            position = p;
            rotation = r;
        }

        /// <summary>
        /// Rotates in the object's own axes, by degrees.
        /// </summary>
        public void Rotate(float x, float y, float z)
        {
            localRotation = localRotation * Quaternion.Euler(x, y, z);
        }

        /// <summary>
        /// Moves in the object's own axes.
        /// </summary>
        public void Translate(float x, float y, float z)
        {
            position = position + rotation * new Vector3(x, y, z);
        }
    }

    public class RectTransform : Transform
    {
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// The UI is a screen-space overlay: world x and y are the screen point.
        /// </summary>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            return new Vector2(worldPoint.x, worldPoint.y);
        }
    }
}
