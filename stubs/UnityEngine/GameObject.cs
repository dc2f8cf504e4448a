// Stand-in for Unity's engine: GameObject (components, tags, activation, scene-wide lookups).
// The host drives the engine through EngineHost; lookups see only live, active scene objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;      // made by a prefab builder at registration: never in the scene
        internal bool pending;      // made inside a scene/prefab builder that has not returned yet
        internal bool keep;         // DontDestroyOnLoad
        internal Func<GameObject> prefabBuilder;
        bool active = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            transform = new Transform();
            transform.gameObject = this;
            components.Add(transform);
            EngineHost.Register(this);
        }

        /// <summary>
        /// Any string is accepted as a tag here, while Unity throws when the tag set is not defined
        /// in its tag manager.
        /// </summary>
        public string tag { get; set; }

        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            EngineHost.Refresh(this);
        }

        public bool CompareTag(string tag) => this.tag == tag;
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            components.Add(c);
            if (!isAsset && c is MonoBehaviour b)
            {
                EngineHost.behaviours.Add(b);
                EngineHost.Refresh(this);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c))
                    return c;
            return null;
        }

        // As Unity's default: this object and its active descendants.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            CollectComponents(this, found);
            return found.ToArray();
        }

        static void CollectComponents<T>(GameObject go, List<T> found)
        {
            foreach (Component c in go.components)
                if (c is T t)
                    found.Add(t);
            foreach (Transform child in go.transform.children)
                if (child.gameObject.activeSelf)
                    CollectComponents(child.gameObject, found);
        }

        // Calls the named method (private too, no argument) on every MonoBehaviour of this object.
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                if (c is MonoBehaviour b && !b.destroyed)
                {
                    var method = EngineHost.FindMethod(b.GetType(), methodName);
                    if (method != null)
                    {
                        received = true;
                        EngineHost.Invoke(b, method, null);
                    }
                }
            }
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>
        /// Only the whole name is matched here, while Unity reads a name containing '/' as a path
        /// down the hierarchy.
        /// </summary>
        public static GameObject Find(string name)
        {
            foreach (GameObject go in EngineHost.ActiveObjects())
                if (go.name == name)
                    return go;
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);

        /// <summary>
        /// A tag that is not defined just gives an empty array here, so FindWithTag gives null,
        /// while Unity throws a UnityException for such a tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject go in EngineHost.ActiveObjects())
                if (go.tag == tag)
                    found.Add(go);
            return found.ToArray();
        }
    }
}
