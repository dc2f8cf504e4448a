// Stand-in for Unity's engine: Component, Behaviour, MonoBehaviour and Transform.
// The host drives the engine through EngineHost, which calls the script messages by name.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject == null ? null : gameObject.transform;

        public override string name
        {
            get { return gameObject == null ? base.name : gameObject.name; }
            set
            {
                if (gameObject == null)
                    base.name = value;
                else
                    gameObject.name = value;
            }
        }

        public string tag
        {
            get { return gameObject.tag; }
            set { gameObject.tag = value; }
        }

        public Camera camera => GetComponent<Camera>();
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (gameObject != null)
                    EngineHost.Refresh(gameObject);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;   // Awake was called
        internal bool on;       // OnEnable was called and OnDisable not since
        internal bool started;  // Start was called

        public MonoBehaviour()
        {
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (gameObject != null && !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            return EngineHost.StartRoutine(this, routine);
        }
    }

    // World position/rotation follow the parent chain; parent scale is ignored.
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value, true); }
        }

        /// <summary>
        /// With worldPositionStays, this stub keeps only world position and rotation and leaves
        /// localScale unchanged. Unity also adjusts localScale to keep the world scale.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            if ((object)parentTransform != null)
                parentTransform.children.Remove(this);
            parentTransform = newParent;
            if ((object)newParent != null)
                newParent.children.Add(this);
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
            EngineHost.Refresh(gameObject);
        }

        public Transform root
        {
            get
            {
                Transform t = this;
                while ((object)t.parentTransform != null)
                    t = t.parentTransform;
                return t;
            }
        }

        /// <summary>
        /// An index out of range throws ArgumentOutOfRangeException from the list in this stub,
        /// unlike Unity, which throws a UnityException.
        /// </summary>
        public Transform GetChild(int index) => children[index];

        // A child by name, or a path of names separated by '/'.
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                Transform next = null;
                foreach (Transform child in t.children)
                    if (child.name == part)
                    {
                        next = child;
                        break;
                    }
                if (next == null)
                    return null;
                t = next;
            }
            return t;
        }

        public Vector3 position
        {
            get
            {
                if ((object)parentTransform == null)
                    return localPosition;
                return parentTransform.position + parentTransform.rotation * localPosition;
            }
            set
            {
                if ((object)parentTransform == null)
                    localPosition = value;
                else
                    localPosition = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
            }
        }

        public Quaternion rotation
        {
            get
            {
                if ((object)parentTransform == null)
                    return localRotation;
                return parentTransform.rotation * localRotation;
            }
            set
            {
                if ((object)parentTransform == null)
                    localRotation = value;
                else
                    localRotation = Quaternion.Inverse(parentTransform.rotation) * value;
            }
        }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 direction = worldPosition - position;
            if (direction.sqrMagnitude > 0f)
                rotation = Quaternion.LookRotation(direction);
        }
    }
}
