// Stand-in for the Unity engine (UnityEngine): the part of its serializer that Instantiate and
// JsonUtility use. Public and [SerializeField] fields are serialized; readonly and
// [NonSerialized] ones are not.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Serializer
    {
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<Type, List<FieldInfo>> _fields = new Dictionary<Type, List<FieldInfo>>();

        /// <summary>
        /// The serialized fields of a type and its bases, the engine's own bases left out.
        /// </summary>
        internal static List<FieldInfo> SerializedFields(Type type)
        {
            List<FieldInfo> fields;
            if (_fields.TryGetValue(type, out fields))
            {
                return fields;
            }
            fields = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object) && !IsEngineBase(t); t = t.BaseType)
            {
                foreach (FieldInfo field in t.GetFields(Declared))
                {
                    bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), true);
                    if (serialized && !field.IsInitOnly && !field.IsLiteral && !field.IsNotSerialized)
                    {
                        fields.Add(field);
                    }
                }
            }
            _fields[type] = fields;
            return fields;
        }

        private static bool IsEngineBase(Type type)
        {
            return type == typeof(Object) || type == typeof(Component) || type == typeof(Behaviour)
                || type == typeof(MonoBehaviour) || type == typeof(ScriptableObject);
        }

        /// <summary>
        /// A field by name on the type or one of its bases, whatever its access.
        /// </summary>
        internal static FieldInfo FindField(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, Declared);
                if (field != null)
                {
                    return field;
                }
            }
            return null;
        }

        /// <summary>
        /// Unity's serializer never leaves a serialized UnityEvent null.
        /// </summary>
        internal static void CreateEvents(object target)
        {
            foreach (FieldInfo field in SerializedFields(target.GetType()))
            {
                if (typeof(UnityEventBase).IsAssignableFrom(field.FieldType) && !field.FieldType.IsAbstract && field.GetValue(target) == null)
                {
                    field.SetValue(target, Activator.CreateInstance(field.FieldType, true));
                }
            }
        }

        internal static Transform TransformOf(Object obj)
        {
            GameObject go = obj as GameObject;
            if (!ReferenceEquals(go, null))
            {
                return go.transform;
            }
            Component component = obj as Component;
            return ReferenceEquals(component, null) ? null : component.transform;
        }

        /// <summary>
        /// Copies the whole hierarchy of a GameObject or Component. References to objects inside
        /// the copied hierarchy point at the copies; the copy wakes if it lands in an active place.
        /// </summary>
        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position)
        {
            Transform source = TransformOf(original);
            // Unity's Object.Instantiate also clones other Objects, such as a ScriptableObject;
            // this stub accepts only GameObjects and Components and throws for the rest.
            if (source == null)
            {
                throw new ArgumentException("Only GameObjects and Components can be instantiated here", "original");
            }

            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> sources = new List<Component>();
            GameObject copy = CopyTree(source.gameObject, map, sources);
            copy.name = source.gameObject.name + "(Clone)";

            foreach (Component component in sources)
            {
                Component target = (Component)map[component];
                foreach (FieldInfo field in SerializedFields(component.GetType()))
                {
                    object value;
                    if (TryCopy(field.GetValue(component), map, out value))
                    {
                        field.SetValue(target, value);
                    }
                }
                Behaviour behaviour = component as Behaviour;
                if (!ReferenceEquals(behaviour, null))
                {
                    ((Behaviour)target)._enabled = behaviour._enabled;
                }
            }

            Vector3 world = source.position;
            if (parent != null)
            {
                copy.transform._parent = parent;
                parent._children.Add(copy.transform);
            }
            else
            {
                EngineHost._roots.Add(copy);
            }
            // With a parent and worldPositionStays, Unity keeps the copy's world rotation and
            // scale as well as its position; here only the position is restored, and rotation and
            // scale stay as local values copied from the source.
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
            }
            else if (parent == null || worldPositionStays)
            {
                copy.transform.position = world;
            }

            EngineHost.ActiveChanged(copy, false);
            return (Object)map[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<object, object> map, List<Component> sources)
        {
            GameObject copy = new GameObject(source.name, false);
            copy._activeSelf = source._activeSelf;
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;

            for (int i = 1; i < source._components.Count; i++)
            {
                Component component = source._components[i];
                Component target = (Component)Activator.CreateInstance(component.GetType(), true);
                target._gameObject = copy;
                copy._components.Add(target);
                map[component] = target;
                sources.Add(component);
            }

            foreach (Transform child in source.transform._children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map, sources);
                childCopy.transform._parent = copy.transform;
                copy.transform._children.Add(childCopy.transform);
            }
            return copy;
        }

        /// <summary>
        /// The copy of one serialized value. False for a kind the serializer doesn't keep, which
        /// then starts fresh in the copy.
        /// </summary>
        private static bool TryCopy(object value, Dictionary<object, object> map, out object copy)
        {
            copy = value;
            // Unity's serializer never leaves a field of a [Serializable] class null, so its copy
            // gets a fresh instance; here null stays null. Any value type is also copied as it is,
            // where Unity skips a custom struct that lacks [Serializable].
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return true;
            }

            if (value is Object)
            {
                object mapped;
                if (map.TryGetValue(value, out mapped))
                {
                    copy = mapped;
                }
                return true;
            }

            UnityEventBase unityEvent = value as UnityEventBase;
            if (unityEvent != null)
            {
                UnityEventBase eventCopy = (UnityEventBase)Activator.CreateInstance(value.GetType(), true);
                // Unity's Instantiate copies only persistent listeners set up in the Inspector,
                // not ones added at run time with AddListener; this stub copies every listener in
                // _calls and points those aimed at the copied hierarchy at their copies.
                foreach (Delegate call in unityEvent._calls)
                {
                    object target = null;
                    bool isMapped = call.Target != null && map.TryGetValue(call.Target, out target);
                    eventCopy._calls.Add(isMapped ? Delegate.CreateDelegate(call.GetType(), target, call.Method) : call);
                }
                copy = eventCopy;
                return true;
            }

            Array array = value as Array;
            if (array != null)
            {
                Array arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    object element;
                    if (TryCopy(array.GetValue(i), map, out element))
                    {
                        arrayCopy.SetValue(element, i);
                    }
                }
                copy = arrayCopy;
                return true;
            }

            Type type = value.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList listCopy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    object element;
                    listCopy.Add(TryCopy(item, map, out element) ? element : null);
                }
                copy = listCopy;
                return true;
            }

            if (type.IsDefined(typeof(SerializableAttribute), false))
            {
                object objectCopy = Activator.CreateInstance(type, true);
                foreach (FieldInfo field in SerializedFields(type))
                {
                    object fieldValue;
                    if (TryCopy(field.GetValue(value), map, out fieldValue))
                    {
                        field.SetValue(objectCopy, fieldValue);
                    }
                }
                copy = objectCopy;
                return true;
            }
            return false;
        }
    }
}
