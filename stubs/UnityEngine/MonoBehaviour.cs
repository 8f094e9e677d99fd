// Stand-in for UnityEngine.MonoBehaviour (Unity engine): coroutines, yield instructions.
using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool m_started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            return PlayerLoop.StartCoroutine(this, routine, null);
        }

        /// <summary>Runs the IEnumerator method of that name (public or private); StopCoroutine(name) stops it.</summary>
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);

        public Coroutine StartCoroutine(string methodName, object value)
        {
            var method = Messages.Find(GetType(), methodName, value != null ? 1 : 0);
            if (method == null || !typeof(IEnumerator).IsAssignableFrom(method.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine;
            try
            {
                routine = (IEnumerator)method.Invoke(this, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (Exception e)
            {
                PlayerLoop.Report(e);
                return null;
            }
            return PlayerLoop.StartCoroutine(this, routine, methodName);
        }

        public void StopCoroutine(string methodName) => PlayerLoop.StopCoroutines(this, c => c.m_methodName == methodName);
    }

    public class YieldInstruction
    {
    }

    /// <summary>Resumes once Time.time has advanced by the given seconds. May be cached and yielded again.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    /// <summary>Resumes at the end of the frame, after the triggers.</summary>
    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    /// <summary>A running coroutine; yield it to wait until it finishes.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_owner;
        internal IEnumerator m_routine;
        internal string m_methodName;
        internal bool m_done;

        // What the routine waits for since it last yielded.
        internal WaitKind m_wait;
        internal long m_until;
        internal int m_yieldFrame;
        internal Coroutine m_child;

        internal enum WaitKind
        {
            NextFrame,
            Seconds,
            EndOfFrame,
            Child,
        }
    }
}
