// Stand-in for UnityEngine.Component and Behaviour (Unity engine): the link to the GameObject, enabled.
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        [NonSerialized] internal GameObject m_gameObject;
        /// <summary>Awake has run (or, for a non-script component, it has been live once).</summary>
        [NonSerialized] internal bool m_awoken;

        internal override bool Exists => !m_destroyed && m_gameObject != null && !m_gameObject.m_destroyed;

        public GameObject gameObject => m_gameObject;
        public Transform transform => m_gameObject?.m_transform;

        public string tag
        {
            get => m_gameObject.tag;
            set => m_gameObject.tag = value;
        }

        public bool CompareTag(string tag) => m_gameObject.CompareTag(tag);

        public T GetComponent<T>() => m_gameObject.GetComponent<T>();
        public T[] GetComponents<T>() => m_gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>() => m_gameObject.GetComponentInChildren<T>();
    }

    public class Behaviour : Component
    {
        [NonSerialized] internal bool m_enabled = true;
        /// <summary>OnEnable has run and OnDisable has not run since.</summary>
        [NonSerialized] internal bool m_onEnabled;

        public bool enabled
        {
            get => m_enabled;
            set
            {
                if (m_enabled == value)
                {
                    return;
                }
                m_enabled = value;
                // On a destroyed behaviour the new value is kept without any callback; Unity
                // throws MissingReferenceException there instead.
                if (m_destroyed || !m_awoken || m_gameObject == null || !m_gameObject.IsLive)
                {
                    return;
                }
                if (value)
                {
                    PlayerLoop.CallOnEnable(this);
                }
                else
                {
                    PlayerLoop.CallOnDisable(this);
                }
            }
        }

        public bool isActiveAndEnabled => m_enabled && !m_destroyed && m_gameObject != null && m_gameObject.activeInHierarchy;
    }
}
