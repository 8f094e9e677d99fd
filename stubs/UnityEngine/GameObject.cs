// Stand-in for UnityEngine.GameObject (Unity engine): components, activation, tags, Find, SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1,
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal readonly RectTransform m_transform;
        internal bool m_activeSelf = true;
        /// <summary>Set on the root of a prefab template (and on a clone while it is being built).</summary>
        internal bool m_isTemplate;
        private string m_tag = "Untagged";

        /// <summary>Stand-in only: raised once when the object is really destroyed.</summary>
        public event Action Destroyed;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, even outside UI, while a new GameObject in
            // Unity gets a plain Transform.
            m_transform = new RectTransform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            PlayerLoop.s_objects.Add(this);
        }

        public Transform transform => m_transform;
        /// <summary>
        /// Any int is kept here; Unity accepts only layers 0 to 31 and logs an error for others.
        /// </summary>
        public int layer { get; set; }

        public string tag
        {
            get => m_tag;
            // Any non-empty string is accepted, whereas Unity throws when the tag is not defined
            // in the project.
            set => m_tag = string.IsNullOrEmpty(value) ? "Untagged" : value;
        }

        /// <summary>
        /// Plain string equality: an undefined tag simply gives false, where Unity logs an error
        /// for it.
        /// </summary>
        public bool CompareTag(string tag) => m_tag == tag;

        public bool activeSelf => m_activeSelf;

        public bool activeInHierarchy
        {
            get
            {
                for (var t = (Transform)m_transform; t != null; t = t.m_parent)
                {
                    if (!t.m_gameObject.m_activeSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>Part of a prefab template (from Resources.Load): never gets messages, never found.</summary>
        internal bool IsTemplate
        {
            get
            {
                for (var t = (Transform)m_transform; t != null; t = t.m_parent)
                {
                    if (t.m_gameObject.m_isTemplate)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>In the running scene and active: receives messages.</summary>
        internal bool IsLive => !m_destroyed && !IsTemplate && activeInHierarchy;

        public void SetActive(bool value)
        {
            if (m_activeSelf == value || m_destroyed)
            {
                return;
            }
            bool wasLive = IsLive;
            m_activeSelf = value;
            bool nowLive = IsLive;
            if (wasLive != nowLive)
            {
                PlayerLoop.LiveChanged(this, nowLive);
            }
        }

        internal void RaiseDestroyed()
        {
            var handler = Destroyed;
            Destroyed = null;
            if (handler == null)
            {
                return;
            }
            try
            {
                handler();
            }
            catch (Exception e)
            {
                PlayerLoop.Report(e);
            }
        }

        // ---- Components ----

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType) => AddComponentInternal(componentType, true, true);

        /// <summary>fill: placeholder filling of its serialized fields; messages: Awake/OnEnable when live.</summary>
        internal Component AddComponentInternal(Type type, bool fill, bool messages)
        {
            if (type == typeof(Transform) || type == typeof(RectTransform))
            {
                return m_transform;
            }
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsGenericTypeDefinition)
            {
                Debug.LogError("AddComponent: cannot add a component of type " + type);
                return null;
            }
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (req.m_Type0 != null && FindComponent(req.m_Type0) == null)
                {
                    AddComponentInternal(req.m_Type0, fill, messages);
                }
            }
            var c = AttachNew(type);
            if (fill)
            {
                // Unity leaves unassigned object references of a new component null; this stub
                // binds them to placeholder children and blank assets instead.
                Placeholders.Fill(c);
            }
            if (messages && IsLive && !c.m_destroyed)
            {
                PlayerLoop.Awaken(c);
            }
            return c;
        }

        /// <summary>A new component of that type, with no placeholders and no messages.</summary>
        internal Component AttachNew(Type type)
        {
            Component c;
            try
            {
                c = (Component)Activator.CreateInstance(type, true);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                throw e.InnerException;
            }
            c.m_gameObject = this;
            m_components.Add(c);
            PlayerLoop.Register(c);
            return c;
        }

        /// <summary>Looks only; never adds.</summary>
        internal Component FindComponent(Type type)
        {
            foreach (var c in m_components)
            {
                if (!c.m_destroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>On a placeholder, an engine component (Text, Image, Button, ...) is added when missing.</summary>
        public Component GetComponent(Type type)
        {
            var c = FindComponent(type);
            // Unity's GetComponent returns null for a missing component instead of adding one.
            if (c == null && !m_destroyed && Placeholders.AddsOnLookup(type))
            {
                c = AddComponentInternal(type, true, true);
            }
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in m_components.ToArray())
            {
                if (!c.m_destroyed && c is T t)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default;
        }

        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<Component>();
            CollectInChildren(m_transform, typeof(T), includeInactive, list);
            var result = new T[list.Count];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = (T)(object)list[i];
            }
            return result;
        }

        private static void CollectInChildren(Transform t, Type type, bool includeInactive, List<Component> list)
        {
            var go = t.m_gameObject;
            if (go.m_destroyed || (!includeInactive && !go.activeInHierarchy))
            {
                return;
            }
            foreach (var c in go.m_components)
            {
                if (!c.m_destroyed && type.IsInstanceOfType(c))
                {
                    list.Add(c);
                }
            }
            foreach (var child in t.m_children.ToArray())
            {
                CollectInChildren(child, type, includeInactive, list);
            }
        }

        public T GetComponentInParent<T>()
        {
            for (var t = (Transform)m_transform; t != null; t = t.m_parent)
            {
                // Inactive ancestors are searched too, while Unity's GetComponentInParent without
                // includeInactive skips inactive objects.
                var c = t.m_gameObject.FindComponent(typeof(T));
                if (c != null)
                {
                    return (T)(object)c;
                }
            }
            return default;
        }

        // ---- Messages ----

        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);

        /// <summary>Calls the method of that name (public or private) on every MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var c in m_components.ToArray())
            {
                if (c is MonoBehaviour mb && !mb.m_destroyed)
                {
                    received |= Messages.Send(mb, methodName, value, true);
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        /// <summary>SendMessage to this object and every descendant.</summary>
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            // The options argument is ignored and no receiver is required anywhere, so no error is
            // logged where Unity would log one for RequireReceiver.
            SendMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
            foreach (var child in m_transform.m_children.ToArray())
            {
                child.m_gameObject.BroadcastMessage(methodName, parameter, SendMessageOptions.DontRequireReceiver);
            }
        }

        // ---- Find ----

        /// <summary>
        /// An active scene object by name, or by path "A/B" (each segment the parent of the next;
        /// a leading "/" means the first segment is a root).
        /// </summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            bool rooted = name.StartsWith("/");
            var parts = name.Trim('/').Split('/');
            foreach (var go in PlayerLoop.s_objects.ToArray())
            {
                if (go.m_destroyed || go.name != parts[parts.Length - 1] || go.IsTemplate || !go.activeInHierarchy)
                {
                    continue;
                }
                Transform t = go.m_transform;
                bool ok = true;
                for (int i = parts.Length - 2; i >= 0 && ok; i--)
                {
                    t = t.m_parent;
                    ok = t != null && t.m_gameObject.name == parts[i];
                }
                if (ok && (!rooted || t.m_parent == null))
                {
                    return go;
                }
            }
            return null;
        }
    }
}
