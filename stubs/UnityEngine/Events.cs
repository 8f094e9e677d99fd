// Stand-in for UnityEngine.Events (Unity engine): UnityEvent and UnityAction; listener exceptions go to PlayerLoop.Exceptions.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] internal readonly List<Delegate> m_listeners = new List<Delegate>();

        public void RemoveAllListeners() => m_listeners.Clear();

        /// <summary>Calls a snapshot of the listeners; an exception is logged and recorded, the others still run.</summary>
        protected void InvokeAll(Action<Delegate> call)
        {
            foreach (var listener in m_listeners.ToArray())
            {
                try
                {
                    call(listener);
                }
                catch (Exception e)
                {
                    PlayerLoop.Report(e);
                }
            }
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => m_listeners.Add(call);
        public void Invoke() => InvokeAll(d => ((UnityAction)d)());
    }
}
