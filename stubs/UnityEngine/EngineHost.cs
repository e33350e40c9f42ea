// Stand-in for the Unity engine's player loop. EngineHost is this stand-in's own host-facing class,
// not a Unity name: the host program runs the frames through it, feeds the pointer, keys and IMGUI
// clicks, sets serialized fields as a scene file would, and registers prefabs and the scene builder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> _roots = new List<GameObject>();
        internal static readonly Dictionary<string, GameObject> _prefabs = new Dictionary<string, GameObject>();
        internal static readonly HashSet<KeyCode> _keysUp = new HashSet<KeyCode>();
        internal static string _guiClick;

        private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        private static readonly List<Object> _destroyQueue = new List<Object>();
        private static readonly Dictionary<string, MethodInfo> _messages = new Dictionary<string, MethodInfo>();
        private static readonly Dictionary<Type, int> _executionOrder = new Dictionary<Type, int>();
        private static Action<string> _sceneBuilder;
        private static string _sceneToLoad;
        private static int _frame;

        /// <summary>
        /// Runs one frame: Start where due, Update, physics, coroutines, OnGUI, then the end of the
        /// frame (a scene load, then destroys).
        /// </summary>
        public static void Step(float deltaTime)
        {
            _frame++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Time.unscaledTime += deltaTime;

            foreach (Behaviour behaviour in ActiveBehaviours())
            {
                if (!behaviour._started && behaviour.isActiveAndEnabled)
                {
                    behaviour._started = true;
                    IEnumerator routine = Send(behaviour, "Start") as IEnumerator;
                    if (routine != null)
                    {
                        StartCoroutine((MonoBehaviour)behaviour, routine);
                    }
                }
            }

            foreach (Behaviour behaviour in ActiveBehaviours())
            {
                if (behaviour._started && behaviour.isActiveAndEnabled)
                {
                    Send(behaviour, "Update");
                }
            }

            foreach (GameObject root in _roots.ToArray())
            {
                foreach (Rigidbody2D body in root.GetComponentsInChildren<Rigidbody2D>())
                {
                    body.Move(deltaTime);
                }
            }

            foreach (Coroutine coroutine in _coroutines.ToArray())
            {
                if (coroutine._owner == null || !coroutine._owner.gameObject.activeInHierarchy)
                {
                    _coroutines.Remove(coroutine);
                }
                else if (coroutine._frame < _frame && Time.time >= coroutine._resumeAt)
                {
                    Advance(coroutine);
                }
            }

            foreach (Behaviour behaviour in ActiveBehaviours())
            {
                if (behaviour.isActiveAndEnabled)
                {
                    Send(behaviour, "OnGUI");
                }
            }
            _guiClick = null;
            _keysUp.Clear();

            EndOfFrame();
        }

        /// <summary>
        /// Sets Input.mousePosition.
        /// </summary>
        public static void SetPointer(Vector3 position)
        {
            Input.mousePosition = position;
        }

        /// <summary>
        /// The key reads as released (Input.GetKeyUp) during the next frame.
        /// </summary>
        public static void ReleaseKey(KeyCode key)
        {
            _keysUp.Add(key);
        }

        /// <summary>
        /// GUILayout.Button with this label returns true once, in the next OnGUI.
        /// </summary>
        public static void ClickGui(string label)
        {
            _guiClick = label;
        }

        /// <summary>
        /// Sets a field by name, whatever its access, as a scene file would.
        /// </summary>
        public static void SetField(object target, string name, object value)
        {
            FieldInfo field = Serializer.FindField(target.GetType(), name);
            if (field == null)
            {
                throw new MissingFieldException(target.GetType().Name, name);
            }
            field.SetValue(target, value);
        }

        /// <summary>
        /// The project's script execution order: scripts with a lower number get their messages
        /// first; unlisted ones count as 0.
        /// </summary>
        public static void SetExecutionOrder(Type script, int order)
        {
            _executionOrder[script] = order;
        }

        /// <summary>
        /// A prefab is a hierarchy kept under an inactive object; JSON assets name it.
        /// </summary>
        public static void RegisterPrefab(string name, GameObject prefab)
        {
            _prefabs[name] = prefab;
        }

        /// <summary>
        /// SceneManager.LoadScene hands the scene's name to this builder.
        /// </summary>
        public static void SetSceneBuilder(Action<string> builder)
        {
            _sceneBuilder = builder;
        }

        internal static void LoadScene(string sceneName)
        {
            _sceneToLoad = sceneName;
        }

        internal static void QueueDestroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !_destroyQueue.Contains(obj))
            {
                _destroyQueue.Add(obj);
            }
        }

        /// <summary>
        /// A scene loads first, so what its scripts destroy while waking goes before its first
        /// frame.
        /// </summary>
        private static void EndOfFrame()
        {
            if (_sceneToLoad != null)
            {
                string sceneName = _sceneToLoad;
                _sceneToLoad = null;
                foreach (GameObject root in _roots.ToArray())
                {
                    if (!root._kept)
                    {
                        DestroyNow(root);
                    }
                }
                _sceneBuilder(sceneName);
            }

            Object[] queue = _destroyQueue.ToArray();
            _destroyQueue.Clear();
            foreach (Object obj in queue)
            {
                DestroyNow(obj);
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj._destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            if (!ReferenceEquals(go, null))
            {
                if (go.activeInHierarchy)
                {
                    Disable(go);
                }
                go.transform.SetParent(null);
                _roots.Remove(go);
                MarkDestroyed(go);
            }
            else if (!ReferenceEquals(component, null))
            {
                Sleep(component);
                component.gameObject._components.Remove(component);
                component._destroyed = true;
            }
            else
            {
                obj._destroyed = true;
            }
        }

        private static void MarkDestroyed(GameObject go)
        {
            go._destroyed = true;
            foreach (Component component in go._components)
            {
                component._destroyed = true;
            }
            foreach (Transform child in go.transform._children)
            {
                MarkDestroyed(child.gameObject);
            }
        }

        /// <summary>
        /// Called after anything that may change whether the object is active in the scene.
        /// </summary>
        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            bool isActive = go.activeInHierarchy;
            if (!wasActive && isActive)
            {
                Enable(go);
            }
            else if (wasActive && !isActive)
            {
                Disable(go);
            }
        }

        private static void Enable(GameObject go)
        {
            foreach (Component component in InExecutionOrder(go.GetComponentsInChildren<Component>()))
            {
                Wake(component);
            }
        }

        private static IEnumerable<T> InExecutionOrder<T>(IEnumerable<T> components)
        {
            return components.OrderBy(component =>
            {
                int order;
                return _executionOrder.TryGetValue(component.GetType(), out order) ? order : 0;
            }).ToArray();
        }

        private static void Disable(GameObject go)
        {
            foreach (Component component in go._components.ToArray())
            {
                Sleep(component);
            }
            foreach (Transform child in go.transform._children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Disable(child.gameObject);
                }
            }
        }

        /// <summary>
        /// Awake once, then OnEnable if the script is enabled, while its object stays active.
        /// </summary>
        internal static void Wake(Component component)
        {
            if (component._destroyed || !component.gameObject.activeInHierarchy)
            {
                return;
            }
            if (!component._awoken)
            {
                component._awoken = true;
                Send(component, "Awake");
            }
            Behaviour behaviour = component as Behaviour;
            if (!ReferenceEquals(behaviour, null) && behaviour._enabled && !behaviour._isEnabledCalled && behaviour.gameObject.activeInHierarchy)
            {
                SetEnabledCalled(behaviour, true);
            }
        }

        /// <summary>
        /// OnDisable for a script that had OnEnable.
        /// </summary>
        private static void Sleep(Component component)
        {
            Behaviour behaviour = component as Behaviour;
            if (!ReferenceEquals(behaviour, null) && behaviour._isEnabledCalled)
            {
                SetEnabledCalled(behaviour, false);
            }
        }

        internal static void SetEnabledCalled(Behaviour behaviour, bool isEnabled)
        {
            behaviour._isEnabledCalled = isEnabled;
            Send(behaviour, isEnabled ? "OnEnable" : "OnDisable");
        }

        private static IEnumerable<Behaviour> ActiveBehaviours()
        {
            List<Behaviour> result = new List<Behaviour>();
            foreach (GameObject root in _roots.ToArray())
            {
                result.AddRange(root.GetComponentsInChildren<Behaviour>());
            }
            return InExecutionOrder(result);
        }

        /// <summary>
        /// Calls the script's message method by name, whatever its access, as Unity does. An
        /// exception is printed and the frame goes on.
        /// </summary>
        private static object Send(Component component, string message)
        {
            Type type = component.GetType();
            string key = type.FullName + "." + message;
            MethodInfo method;
            if (!_messages.TryGetValue(key, out method))
            {
                for (Type t = type; method == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                {
                    method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                _messages[key] = method;
            }
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(component, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("Exception in " + component + "." + message + ": " + e.InnerException);
                return null;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(owner, routine);
            Advance(coroutine);
            if (!coroutine._done)
            {
                _coroutines.Add(coroutine);
            }
            return coroutine;
        }

        /// <summary>
        /// Runs the routine to its next yield: null waits a frame, WaitForSeconds scaled time.
        /// </summary>
        private static void Advance(Coroutine coroutine)
        {
            coroutine._frame = _frame;
            bool hasNext;
            try
            {
                hasNext = coroutine._routine.MoveNext();
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception in coroutine of " + coroutine._owner + ": " + e);
                hasNext = false;
            }
            if (!hasNext)
            {
                coroutine._done = true;
                _coroutines.Remove(coroutine);
                return;
            }
            WaitForSeconds wait = coroutine._routine.Current as WaitForSeconds;
            coroutine._resumeAt = wait != null ? Time.time + wait._seconds : float.MinValue;
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour _owner;
        internal readonly IEnumerator _routine;
        internal int _frame;
        internal float _resumeAt;
        internal bool _done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            _owner = owner;
            _routine = routine;
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float _seconds;

        public WaitForSeconds(float seconds)
        {
            _seconds = seconds;
        }
    }
}
