// Stand-in for UnityEngine.Transform and RectTransform (Unity engine): hierarchy, local/world pose, sibling order, Find.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform m_parent;
        [NonSerialized] internal readonly List<Transform> m_children = new List<Transform>();
        [NonSerialized] internal Vector3 m_localPosition;
        [NonSerialized] internal Quaternion m_localRotation = Quaternion.identity;
        [NonSerialized] internal Vector3 m_localScale = Vector3.one;

        internal Transform()
        {
        }

        // ---- Hierarchy ----

        public Transform parent
        {
            get => m_parent;
            set => SetParent(value, true);
        }

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (ReferenceEquals(p, m_parent))
            {
                return;
            }
            for (var t = p; t != null; t = t.m_parent)
            {
                if (ReferenceEquals(t, this))
                {
                    throw new InvalidOperationException("SetParent: cannot parent " + name + " under its own child.");
                }
            }
            Vector3 wp = position;
            Quaternion wr = rotation;
            Vector3 ws = lossyScale;
            var go = m_gameObject;
            bool wasLive = go.IsLive;
            m_parent?.m_children.Remove(this);
            m_parent = p;
            p?.m_children.Add(this);
            if (worldPositionStays)
            {
                position = wp;
                rotation = wr;
                localScale = p == null ? ws : Divide(ws, p.lossyScale);
            }
            bool nowLive = go.IsLive;
            if (wasLive != nowLive)
            {
                PlayerLoop.LiveChanged(go, nowLive);
            }
        }

        public int childCount => m_children.Count;

        /// <summary>Placeholder lookup: an index past the last child creates blank children up to it.</summary>
        public Transform GetChild(int index)
        {
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(index), "Transform child out of bounds");
            }
            // Unity throws for an index at or past childCount, but here each new child is named
            // after its index. So GetChild(2) on a childless transform makes "0", "1" and "2" and
            // returns the last.
            while (m_children.Count <= index)
            {
                Placeholders.NewChild(this, m_children.Count.ToString());
            }
            return m_children[index];
        }

        /// <summary>Placeholder lookup: missing children along the path are created (blank, active).</summary>
        public Transform Find(string n)
        {
            if (n == null)
            {
                return null;
            }
            var t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                Transform next = null;
                foreach (var c in t.m_children)
                {
                    if (c.name == part)
                    {
                        next = c;
                        break;
                    }
                }
                // Unity's Find gives null for a missing name, but here the missing child is
                // created, so null comes back only for a null argument.
                t = next ?? Placeholders.NewChild(t, part);
            }
            return t;
        }

        /// <summary>
        /// A root reports 0, whereas Unity gives its place among the scene's root objects.
        /// </summary>
        public int GetSiblingIndex() => m_parent != null ? m_parent.m_children.IndexOf(this) : 0;

        public void SetSiblingIndex(int index)
        {
            if (m_parent == null)
            {
                return;
            }
            var list = m_parent.m_children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
        }

        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        /// <summary>Enumerates a snapshot of the direct children.</summary>
        public IEnumerator GetEnumerator() => m_children.ToArray().GetEnumerator();

        // ---- Pose ----

        public Vector3 localPosition
        {
            get => m_localPosition;
            set => m_localPosition = value;
        }

        public Quaternion localRotation
        {
            get => m_localRotation;
            set => m_localRotation = value;
        }

        public Vector3 localScale
        {
            get => m_localScale;
            set => m_localScale = value;
        }

        public Vector3 position
        {
            get => m_parent != null ? m_parent.TransformPoint(m_localPosition) : m_localPosition;
            set => m_localPosition = m_parent != null ? m_parent.InverseTransformPoint(value) : value;
        }

        public Quaternion rotation
        {
            get => m_parent != null ? m_parent.rotation * m_localRotation : m_localRotation;
            set => m_localRotation = m_parent != null ? Quaternion.Inverse(m_parent.rotation) * value : value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 localEulerAngles
        {
            get => m_localRotation.eulerAngles;
            set => m_localRotation = Quaternion.Euler(value);
        }

        public Vector3 lossyScale => m_parent != null ? Vector3.Scale(m_parent.lossyScale, m_localScale) : m_localScale;

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = m_localRotation * Vector3.Scale(m_localScale, p) + m_localPosition;
            return m_parent != null ? m_parent.TransformPoint(v) : v;
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 v = m_parent != null ? m_parent.InverseTransformPoint(p) : p;
            return Divide(Quaternion.Inverse(m_localRotation) * (v - m_localPosition), m_localScale);
        }

        internal static Vector3 Divide(Vector3 a, Vector3 b)
        {
            return new Vector3(b.x != 0f ? a.x / b.x : 0f, b.y != 0f ? a.y / b.y : 0f, b.z != 0f ? a.z / b.z : 0f);
        }
    }

    /// <summary>Every GameObject's transform is a RectTransform. World position == screen position.</summary>
    public sealed class RectTransform : Transform
    {
        [NonSerialized] internal Vector2 m_sizeDelta = new Vector2(100f, 100f);
        [NonSerialized] internal Vector2 m_anchorMin = new Vector2(0.5f, 0.5f);
        [NonSerialized] internal Vector2 m_anchorMax = new Vector2(0.5f, 0.5f);
        [NonSerialized] internal Vector2 m_pivot = new Vector2(0.5f, 0.5f);

        internal RectTransform()
        {
        }

        /// <summary>The local position's x and y.</summary>
        public Vector2 anchoredPosition
        {
            // Unity measures this from the anchors, but here anchorMin and anchorMax are stored
            // and never affect any position.
            get => new Vector2(m_localPosition.x, m_localPosition.y);
            set => m_localPosition = new Vector3(value.x, value.y, m_localPosition.z);
        }

        public Vector2 sizeDelta
        {
            get => m_sizeDelta;
            set => m_sizeDelta = value;
        }

        public Vector2 anchorMin
        {
            get => m_anchorMin;
            set => m_anchorMin = value;
        }

        public Vector2 anchorMax
        {
            get => m_anchorMax;
            set => m_anchorMax = value;
        }

        public Vector2 offsetMin
        {
            get => anchoredPosition - Vector2.Scale(m_sizeDelta, m_pivot);
            set
            {
                Vector2 offset = value - offsetMin;
                m_sizeDelta -= offset;
                anchoredPosition += Vector2.Scale(offset, Vector2.one - m_pivot);
            }
        }

        public Vector2 offsetMax
        {
            get => anchoredPosition + Vector2.Scale(m_sizeDelta, Vector2.one - m_pivot);
            set
            {
                Vector2 offset = value - offsetMax;
                m_sizeDelta += offset;
                anchoredPosition += Vector2.Scale(offset, m_pivot);
            }
        }

        /// <summary>Bottom-left, top-left, top-right, bottom-right: position ± sizeDelta × lossyScale / 2.</summary>
        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            if (fourCornersArray == null || fourCornersArray.Length < 4)
            {
                Debug.LogError("Calling GetWorldCorners with an array that is null or has less than 4 elements.");
                return;
            }
            // The corners are centred on position and ignore pivot and rotation, whereas Unity
            // places them from the pivot and rotates them. For a 100×100 rect at (0,0) with unit
            // scale, they come out at ±50 on each axis.
            Vector3 c = position;
            Vector3 s = lossyScale;
            float hx = m_sizeDelta.x * s.x / 2f;
            float hy = m_sizeDelta.y * s.y / 2f;
            fourCornersArray[0] = new Vector3(c.x - hx, c.y - hy, c.z);
            fourCornersArray[1] = new Vector3(c.x - hx, c.y + hy, c.z);
            fourCornersArray[2] = new Vector3(c.x + hx, c.y + hy, c.z);
            fourCornersArray[3] = new Vector3(c.x + hx, c.y - hy, c.z);
        }
    }
}
