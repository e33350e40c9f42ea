// Stand-in for the Unity engine (UnityEngine): time, logging, input, IMGUI, application, player
// preferences (kept in memory) and the attributes the scripts carry.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float unscaledTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }
    }

    public enum KeyCode
    {
        A,
        D
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; internal set; }

        public static bool GetKeyUp(KeyCode key)
        {
            return EngineHost._keysUp.Contains(key);
        }
    }

    public static class GUILayout
    {
        /// <summary>
        /// True when the host clicked the button with this label for this OnGUI.
        /// </summary>
        public static bool Button(string text)
        {
            if (EngineHost._guiClick == text)
            {
                EngineHost._guiClick = null;
                return true;
            }
            return false;
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            // Unity opens the address in the system's handler, but this stub only logs it.
            Debug.Log("OpenURL: " + url);
        }
    }

    /// <summary>
    /// In memory only; DeleteAll clears it.
    /// </summary>
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            object value;
            return _values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            _values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            object value;
            return _values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            _values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return _values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            _values.Remove(key);
        }

        public static void DeleteAll()
        {
            _values.Clear();
        }

        /// <summary>
        /// Unity writes the preferences to disk here. This stub does nothing, so values last only
        /// while the process runs.
        /// </summary>
        public static void Save()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SpaceAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeAttribute : Attribute
    {
        /// <summary>
        /// Unity keeps min and max in public fields, but this stub drops both.
        /// </summary>
        public RangeAttribute(float min, float max)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }

    /// <summary>
    /// AddComponent adds these types first when the object lacks them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public Type m_Type1;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }

        public RequireComponent(Type requiredComponent, Type requiredComponent2)
        {
            m_Type0 = requiredComponent;
            m_Type1 = requiredComponent2;
        }
    }
}
