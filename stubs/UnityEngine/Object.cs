// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Behaviour,
// MonoBehaviour, ScriptableObject, Transform and RectTransform. A plain engine that holds the
// hierarchy and hands the scripts' messages to EngineHost; it draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine owns. A destroyed object compares equal to null, as in Unity.
    /// </summary>
    public class Object
    {
        internal bool _destroyed;

        public virtual string name { get; set; }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Serializer.Clone(original, null, false, null);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            return (T)Serializer.Clone(original, parent, worldPositionStays, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = (T)Serializer.Clone(original, null, false, position);
            Serializer.TransformOf(copy).localRotation = rotation;
            return copy;
        }

        /// <summary>
        /// The object goes at the end of the frame, as in Unity.
        /// </summary>
        public static void Destroy(Object obj)
        {
            EngineHost.QueueDestroy(obj);
        }

        /// <summary>
        /// Keeps the object's whole hierarchy across scene loads. A child is moved to the root
        /// first, so the scene root it sat under can go without it.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            Transform transform = Serializer.TransformOf(target);
            if (transform == null)
            {
                return;
            }
            transform.SetParent(null);
            transform.gameObject._kept = true;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a._destroyed;
            bool bNull = ReferenceEquals(b, null) || b._destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }

    /// <summary>
    /// A data asset. Resources.Load fills one from JSON.
    /// </summary>
    public class ScriptableObject : Object
    {
        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject instance = (ScriptableObject)Activator.CreateInstance(type, true);
            // The instance is named after its type here; in Unity a newly created instance's name
            // is empty.
            instance.name = type.Name;
            return instance;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        internal bool _kept;

        /// <summary>
        /// A new object is an active root of the scene.
        /// </summary>
        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool isRoot)
        {
            this.name = name;
            // Every object gets a RectTransform here, where Unity gives a plain Transform, so
            // GetComponent<RectTransform>() finds one on any object in this stub.
            RectTransform transform = new RectTransform();
            transform._gameObject = this;
            _components.Add(transform);
            if (isRoot)
            {
                EngineHost._roots.Add(this);
            }
        }

        public Transform transform
        {
            get { return (Transform)_components[0]; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                Transform parent = transform._parent;
                return _activeSelf && !_destroyed && (parent == null || parent.gameObject.activeInHierarchy);
            }
        }

        /// <summary>
        /// Wakes or disables the scripts of the hierarchy when its active state in the scene changes.
        /// </summary>
        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            _activeSelf = value;
            EngineHost.ActiveChanged(this, wasActive);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// What the type's [RequireComponent] asks for is added first. The new component's
        /// UnityEvent fields are created, and it wakes at once if the object is active.
        /// </summary>
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type required in new[] { require.m_Type0, require.m_Type1 })
                {
                    if (required != null && GetComponent(required) == null)
                    {
                        AddComponent(required);
                    }
                }
            }

            Component component = (Component)Activator.CreateInstance(type, true);
            component._gameObject = this;
            Serializer.CreateEvents(component);
            _components.Add(component);
            if (activeInHierarchy)
            {
                EngineHost.Wake(component);
            }
            return component;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component component in _components)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public T[] GetComponents<T>()
        {
            List<T> result = new List<T>();
            foreach (Component component in _components)
            {
                if (component is T found)
                {
                    result.Add(found);
                }
            }
            return result.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] found = GetComponentsInChildren<T>(includeInactive);
            return found.Length > 0 ? found[0] : default(T);
        }

        /// <summary>
        /// This object and its descendants, depth first; inactive ones only when asked for.
        /// </summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> result = new List<T>();
            Collect(this, includeInactive, result);
            return result.ToArray();
        }

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> result)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            result.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform._children)
            {
                Collect(child.gameObject, includeInactive, result);
            }
        }

        /// <summary>
        /// Finds an active object by name, or by a path of names from a root such as "A/B".
        /// </summary>
        public static GameObject Find(string name)
        {
            string[] parts = name.Split('/');
            foreach (GameObject root in EngineHost._roots.ToArray())
            {
                // A name without a slash matches only a root object here, unlike Unity, whose Find
                // returns an active object of that name at any depth.
                if (root.activeInHierarchy && root.name == parts[0])
                {
                    Transform current = root.transform;
                    for (int i = 1; i < parts.Length && current != null; i++)
                    {
                        Transform next = null;
                        foreach (Transform child in current._children)
                        {
                            if (next == null && child.gameObject.activeSelf && child.name == parts[i])
                            {
                                next = child;
                            }
                        }
                        current = next;
                    }
                    if (current != null)
                    {
                        return current.gameObject;
                    }
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject _gameObject;
        internal bool _awoken;
        internal bool _started;

        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject.transform; }
        }

        public override string name
        {
            get { return _gameObject.name; }
            set { _gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return _gameObject.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return _gameObject.GetComponentsInChildren<T>(includeInactive);
        }
    }

    public class Behaviour : Component
    {
        internal bool _enabled = true;
        internal bool _isEnabledCalled;

        /// <summary>
        /// Switching a woken script on or off sends OnEnable or OnDisable.
        /// </summary>
        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value)
                {
                    return;
                }
                _enabled = value;
                if (_awoken && _gameObject.activeInHierarchy)
                {
                    EngineHost.SetEnabledCalled(this, value);
                }
            }
        }

        public bool isActiveAndEnabled
        {
            get { return _enabled && !_destroyed && _gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Nothing checks the object here: the routine runs to its first yield even on an
            // inactive object, where Unity logs an error and does not start it.
            return EngineHost.StartCoroutine(this, routine);
        }
    }

    /// <summary>
    /// Place in the hierarchy. The world position is the sum of the local positions up the chain;
    /// rotation and scale don't move children here.
    /// </summary>
    public class Transform : Component
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }

        public Transform parent
        {
            get { return _parent; }
        }

        public int childCount
        {
            get { return _children.Count; }
        }

        public Transform GetChild(int index)
        {
            return _children[index];
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            Vector3 world = position;
            bool wasActive = gameObject.activeInHierarchy;
            if (_parent != null)
            {
                _parent._children.Remove(this);
            }
            else
            {
                EngineHost._roots.Remove(gameObject);
            }

            _parent = parent;
            if (parent != null)
            {
                parent._children.Add(this);
            }
            else
            {
                EngineHost._roots.Add(gameObject);
            }

            if (worldPositionStays)
            {
                position = world;
            }
            EngineHost.ActiveChanged(gameObject, wasActive);
        }
    }

    public class RectTransform : Transform
    {
    }
}
