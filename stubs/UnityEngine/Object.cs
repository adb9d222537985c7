// Stand-in for the Unity engine: objects, components and game objects, without rendering or
// physics. Every GameObject made joins the scene that PlayerLoop plays.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; } = "";

        // As in Unity, a destroyed object reads as null.
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        /// <summary>
        /// Copies the object, its children and their components field by field; references inside
        /// the copied hierarchy point to the copies.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            var copy = ((GameObject)original).Copy(copies);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            var components = copies.Values.OfType<Component>().Where(c => c is not Transform).ToList();
            foreach (var component in components)
                for (var type = component.GetType(); type != typeof(Object); type = type.BaseType)
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (field.GetValue(component) is Object value && copies.TryGetValue(value, out var inCopy))
                            field.SetValue(component, inCopy);
            foreach (var script in components.OfType<MonoBehaviour>())
                PlayerLoop.Call(script, "Awake", null);
            return copy;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) => PlayerLoop.destroys.Add(obj);

        internal Object Clone() => (Object)MemberwiseClone();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public AudioSource audio => GetComponent<AudioSource>();
        public GUIText guiText => GetComponent<GUIText>();
        public Renderer renderer => GetComponent<Renderer>();

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        /// <summary>Looks on this object, then up its parents.</summary>
        public T GetComponentInParent<T>() where T : Component
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T found)
                    return found;
            return null;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public GUIText guiText => GetComponent<GUIText>();
        public Renderer renderer => GetComponent<Renderer>();

        public GameObject()
        {
            name = "New Game Object";
            transform = Attach(new Transform());
            PlayerLoop.scene.Add(this);
        }

        internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Finds an active object of the scene by name.</summary>
        public static GameObject Find(string name) => PlayerLoop.scene.Find(g => g.name == name && g.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>Adds the component; a script's Awake runs at once.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = Attach(new T());
            // Awake runs at once even on an inactive object, unlike Unity, which waits until the
            // object is first active. SetActive here only sets the flag and calls nothing.
            if (component is MonoBehaviour script)
                PlayerLoop.Call(script, "Awake", null);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>The components of this object and its descendants, active ones only.</summary>
        public T[] GetComponentsInChildren<T>() where T : Component
        {
            if (!activeInHierarchy)
                return new T[0];
            return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        /// <summary>Calls the method, public or not, on each enabled script of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            // Disabled scripts are skipped, scripts on inactive objects are still called, and a
            // method that no script has is ignored silently. Unity also calls disabled scripts,
            // sends nothing to inactive objects, and with this overload logs an error when no
            // script receives the message.
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                if (script.enabled)
                    PlayerLoop.Call(script, methodName, value);
        }

        T Attach<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal GameObject Copy(Dictionary<Object, Object> copies)
        {
            var copy = new GameObject { name = name, tag = tag, activeSelf = activeSelf };
            copies[this] = copy;
            copies[transform] = copy.transform;
            foreach (var component in components.Where(c => c is not Transform))
                copies[component] = copy.Attach((Component)component.Clone());
            foreach (var child in transform.children)
                child.gameObject.Copy(copies).transform.parent = copy.transform;
            copy.transform.CopyLocal(transform);
            return copy;
        }
    }
}
