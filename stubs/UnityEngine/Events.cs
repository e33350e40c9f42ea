// Stand-in for the Unity engine's UnityEngine.Events: UnityEvent and its listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>
    /// Listeners in the order they were added. Instantiate copies them, pointing those bound to
    /// the copied hierarchy at the copies.
    /// </summary>
    [Serializable]
    public abstract class UnityEventBase
    {
        internal readonly List<Delegate> _calls = new List<Delegate>();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call)
        {
            _calls.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            _calls.Remove(call);
        }

        public void Invoke()
        {
            foreach (Delegate call in _calls.ToArray())
            {
                ((UnityAction)call)();
            }
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call)
        {
            _calls.Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            _calls.Remove(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (Delegate call in _calls.ToArray())
            {
                ((UnityAction<T0>)call)(arg0);
            }
        }
    }
}
