// Stand-in for UnityEngine.Object (Unity engine): names, "fake null" after Destroy, Instantiate, Destroy, FindObjectsOfType.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int s_nextId;

        [NonSerialized] internal int m_id = ++s_nextId;
        [NonSerialized] internal bool m_destroyed;
        [NonSerialized] private string m_name;

        /// <summary>A component's name is its GameObject's name, as in Unity.</summary>
        public string name
        {
            get
            {
                // After Destroy the name can still be read in this stub, while Unity throws for a
                // destroyed object.
                if (this is Component c)
                {
                    return c.m_gameObject != null ? c.m_gameObject.name : "";
                }
                return m_name ?? "";
            }
            set
            {
                if (this is Component c)
                {
                    if (c.m_gameObject != null)
                    {
                        c.m_gameObject.name = value;
                    }
                    return;
                }
                m_name = value;
            }
        }

        /// <summary>False once destroyed; such an object compares equal to null.</summary>
        internal virtual bool Exists => !m_destroyed;

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = x is null || !x.Exists;
            bool yNull = y is null || !y.Exists;
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static implicit operator bool(Object exists) => !(exists == null);

        public override bool Equals(object other)
        {
            if (other is Object o)
            {
                return this == o;
            }
            return other == null && !Exists;
        }

        public override int GetHashCode() => m_id;

        public override string ToString() => Exists ? name + " (" + GetType().FullName + ")" : "null";

        // ---- Instantiate ----

        public static T Instantiate<T>(T original) where T : Object => (T)Cloner.Clone(original, null, false, false, default, default);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, false, false, default, default);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Cloner.Clone(original, parent, worldPositionStays, false, default, default);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Cloner.Clone(original, parent, false, true, position, rotation);

        // ---- Destroy ----

        /// <summary>Takes effect at the end of the current frame (or t seconds later).</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj == null)
            {
                return;
            }
            PlayerLoop.QueueDestroy(obj, t);
        }

        /// <summary>There is only one scene, so nothing to do.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        // ---- Find ----

        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType<T>(false);

        public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object
        {
            var found = FindAll(typeof(T), includeInactive);
            var result = new T[found.Count];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = (T)found[i];
            }
            return result;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            var found = FindAll(typeof(T), false);
            return found.Count > 0 ? (T)found[0] : null;
        }

        /// <summary>Scene objects only (no prefab templates), active ones unless includeInactive.</summary>
        private static List<Object> FindAll(Type type, bool includeInactive)
        {
            var result = new List<Object>();
            foreach (var go in PlayerLoop.s_objects.ToArray())
            {
                if (go.m_destroyed || go.IsTemplate || (!includeInactive && !go.activeInHierarchy))
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    result.Add(go);
                    continue;
                }
                foreach (var c in go.m_components)
                {
                    if (type.IsInstanceOfType(c) && !c.m_destroyed)
                    {
                        result.Add(c);
                    }
                }
            }
            return result;
        }

        /// <summary>A copy of a plain asset (Sprite, Texture2D, ...), used by Instantiate.</summary>
        internal Object CloneAsset()
        {
            var copy = (Object)MemberwiseClone();
            copy.m_id = ++s_nextId;
            copy.m_name = name + "(Clone)";
            return copy;
        }
    }
}
