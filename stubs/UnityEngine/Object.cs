// Stand-in for Unity's engine: the base Object (names, ids, Instantiate, Destroy, and Unity's rule that a
// destroyed object compares equal to null). The host drives the engine through EngineHost.
using System.Globalization;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        readonly int id = ++lastId;
        string objectName;
        internal bool destroyed;

        /// <summary>
        /// The name of a destroyed object can still be read and set here, while Unity throws a
        /// MissingReferenceException for that.
        /// </summary>
        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        public int GetInstanceID() => id;

        public override string ToString()
        {
            return destroyed ? "null" : string.Format(CultureInfo.InvariantCulture, "{0} ({1})", name, GetType().FullName);
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            return o != null ? this == o : other == null && destroyed;
        }

        public override int GetHashCode() => id;
        static bool IsNull(Object o) => (object)o == null || o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
                return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static Object Instantiate(Object original)
        {
            return EngineHost.Instantiate(original, false, Vector3.zero, Quaternion.identity);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return EngineHost.Instantiate(original, true, position, rotation);
        }

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if ((object)obj != null)
                EngineHost.QueueDestroy(obj, t);
        }

        public static void DestroyObject(Object obj) => Destroy(obj, 0f);

        // Keeps the root object of the target (a GameObject or a component's object) across LoadLevel.
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target is Component c ? c.gameObject : null);
            if (!IsNull(go))
                go.transform.root.gameObject.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in EngineHost.ActiveObjects())
                foreach (Component c in go.components)
                    if (c is T found)
                        return found;
            return null;
        }
    }
}
