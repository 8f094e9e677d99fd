// Stand-in for Unity's scenes and prefab serialization (Unity engine): placeholder filling of serialized fields, and Instantiate's cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// A null serialized field of a new component gets a blank placeholder: a child named after the
    /// field (found or created) for Component/GameObject, a blank asset for Sprite/Texture2D,
    /// elements for arrays and Lists, a filled instance for [Serializable] classes.
    /// </summary>
    internal static class Placeholders
    {
        private const int MaxDepth = 6;
        private const int DefaultObjectCount = 10;
        private const int DefaultAssetCount = 100;
        private static int s_depth;
        private static readonly Dictionary<Type, FieldInfo[]> s_serialized = new Dictionary<Type, FieldInfo[]>();

        // ---- which fields ----

        /// <summary>Public or [SerializeField]; not static, [NonSerialized], readonly or const.</summary>
        internal static bool IsSerializedField(FieldInfo f)
        {
            return !f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false)
                && (f.IsPublic || f.IsDefined(typeof(SerializeField), true));
        }

        /// <summary>The serialized fields of the type and its bases, down to (not including) the engine base classes.</summary>
        internal static FieldInfo[] SerializedFields(Type type)
        {
            if (s_serialized.TryGetValue(type, out var fields))
            {
                return fields;
            }
            var list = new List<FieldInfo>();
            for (var t = type; t != null && !IsEngineBase(t); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (IsSerializedField(f))
                    {
                        list.Add(f);
                    }
                }
            }
            fields = list.ToArray();
            s_serialized[type] = fields;
            return fields;
        }

        internal static bool IsEngineBase(Type t)
        {
            return t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour)
                || t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(RectTransform);
        }

        internal static bool IsObjectType(Type t) => t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);

        internal static bool IsBlankAsset(Type t)
        {
            return t == typeof(Sprite) || t == typeof(Texture2D) || t == typeof(Texture);
        }

        /// <summary>A user [Serializable] class Unity would serialize: not generic, not from the BCL, not a Unity Object.</summary>
        internal static bool IsSerializableClass(Type t)
        {
            return t.IsClass && !t.IsAbstract && !t.IsGenericType && t != typeof(string)
                && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
                && t.Assembly != typeof(object).Assembly
                && t.IsDefined(typeof(SerializableAttribute), false);
        }

        /// <summary>Element type of a T[] or List&lt;T&gt;, else null.</summary>
        internal static Type ElementType(Type t)
        {
            if (t.IsArray && t.GetArrayRank() == 1)
            {
                return t.GetElementType();
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                return t.GetGenericArguments()[0];
            }
            return null;
        }

        /// <summary>GetComponent of these adds them when missing: UnityEngine / UnityEngine.UI components of the stand-in.</summary>
        internal static bool AddsOnLookup(Type t)
        {
            if (t.Assembly != typeof(Object).Assembly || t.IsAbstract || !typeof(Component).IsAssignableFrom(t) || IsEngineBase(t))
            {
                return false;
            }
            if (t.Namespace != "UnityEngine" && t.Namespace != "UnityEngine.UI")
            {
                return false;
            }
            return !typeof(Collider2D).IsAssignableFrom(t) && t != typeof(Rigidbody2D) && t != typeof(Camera)
                && t != typeof(AudioSource) && t != typeof(ParticleSystem);
        }

        // ---- filling ----

        internal static void Fill(Component c)
        {
            if (c is Transform)
            {
                return;
            }
            FillObject(c, c.m_gameObject);
        }

        private static void FillObject(object target, GameObject owner)
        {
            if (s_depth >= MaxDepth)
            {
                return;
            }
            s_depth++;
            try
            {
                foreach (var f in SerializedFields(target.GetType()))
                {
                    if (f.FieldType.IsValueType || f.GetValue(target) != null)
                    {
                        continue;
                    }
                    var value = MakeValue(f.FieldType, f.Name, owner, -1);
                    if (value != null)
                    {
                        f.SetValue(target, value);
                    }
                }
            }
            finally
            {
                s_depth--;
            }
        }

        /// <summary>Refills one collection field with exactly count elements (a view's Field=#N).</summary>
        internal static void FillCount(object target, FieldInfo f, GameObject owner, int count)
        {
            f.SetValue(target, MakeValue(f.FieldType, f.Name, owner, count));
        }

        /// <summary>The placeholder for a field of type t named name (count: collection size, -1 = default).</summary>
        private static object MakeValue(Type t, string name, GameObject owner, int count)
        {
            if (IsObjectType(t))
            {
                var child = BindChild(owner, name);
                return t == typeof(GameObject) ? child : (object)GetOrAdd(child, t);
            }
            if (IsBlankAsset(t))
            {
                return BlankAsset(t, name);
            }
            var elem = ElementType(t);
            if (elem != null)
            {
                var items = MakeElements(elem, name, owner, count);
                if (items == null)
                {
                    return null;
                }
                if (t.IsArray)
                {
                    var array = Array.CreateInstance(elem, items.Count);
                    for (int i = 0; i < items.Count; i++)
                    {
                        array.SetValue(items[i], i);
                    }
                    return array;
                }
                var list = (IList)Activator.CreateInstance(t);
                foreach (var item in items)
                {
                    list.Add(item);
                }
                return list;
            }
            if (IsSerializableClass(t))
            {
                // Its fields bind under a descendant named after the field when there is one, so
                // two such fields with inner fields of the same name get their own objects.
                var instance = NewInstance(t);
                var holder = FindDescendant(owner.m_transform, name);
                FillObject(instance, holder != null ? holder.m_gameObject : owner);
                return instance;
            }
            return null;
        }

        private static List<object> MakeElements(Type elem, string name, GameObject owner, int count)
        {
            var items = new List<object>();
            if (IsObjectType(elem))
            {
                var holder = FindDescendant(owner.m_transform, name);
                if (holder == null)
                {
                    holder = NewChild(owner.m_transform, name);
                    if (count < 0)
                    {
                        count = DefaultObjectCount;
                    }
                }
                int n = count >= 0 ? count : holder.childCount;
                for (int i = 0; i < n; i++)
                {
                    var child = holder.GetChild(i).m_gameObject;
                    items.Add(elem == typeof(GameObject) ? child : (object)GetOrAdd(child, elem));
                }
                return items;
            }
            if (IsBlankAsset(elem))
            {
                int n = count >= 0 ? count : DefaultAssetCount;
                for (int i = 0; i < n; i++)
                {
                    items.Add(BlankAsset(elem, name + "_" + i));
                }
                return items;
            }
            if (elem.IsPrimitive || elem.IsEnum || elem == typeof(string) || elem.IsValueType || IsSerializableClass(elem))
            {
                for (int i = 0; i < Math.Max(0, count); i++)
                {
                    if (elem == typeof(string))
                    {
                        items.Add("");
                    }
                    else if (elem.IsValueType)
                    {
                        items.Add(Activator.CreateInstance(elem));
                    }
                    else
                    {
                        var instance = NewInstance(elem);
                        FillObject(instance, owner);
                        items.Add(instance);
                    }
                }
                return items;
            }
            return null;
        }

        private static Component GetOrAdd(GameObject go, Type t)
        {
            return go.FindComponent(t) ?? (t.IsAbstract || t.IsInterface ? null : go.AddComponentInternal(t, true, true));
        }

        internal static Object BlankAsset(Type t, string name)
        {
            if (t == typeof(Sprite))
            {
                return Sprite.Blank(name);
            }
            return new Texture2D(2, 2) { name = name };
        }

        internal static object NewInstance(Type t)
        {
            try
            {
                return Activator.CreateInstance(t, true);
            }
            catch (MissingMethodException)
            {
                return RuntimeHelpers.GetUninitializedObject(t);
            }
        }

        /// <summary>A descendant with that name: direct children first, then breadth-first.</summary>
        internal static Transform FindDescendant(Transform root, string name)
        {
            var queue = new Queue<Transform>(root.m_children);
            while (queue.Count > 0)
            {
                var t = queue.Dequeue();
                if (t.name == name)
                {
                    return t;
                }
                foreach (var c in t.m_children)
                {
                    queue.Enqueue(c);
                }
            }
            return null;
        }

        private static GameObject BindChild(GameObject owner, string name)
        {
            return (FindDescendant(owner.m_transform, name) ?? NewChild(owner.m_transform, name)).m_gameObject;
        }

        /// <summary>A new blank, active child (the last sibling).</summary>
        internal static Transform NewChild(Transform parent, string name)
        {
            var go = new GameObject(name);
            go.m_transform.SetParent(parent, false);
            return go.m_transform;
        }
    }

    /// <summary>
    /// Instantiate: each component is created anew (field initialisers run), then its serialized
    /// fields are copied; references into the original hierarchy point to the clone's counterparts.
    /// </summary>
    internal static class Cloner
    {
        private const int MaxDepth = 10;
        private static readonly Dictionary<Type, FieldInfo[]> s_copied = new Dictionary<Type, FieldInfo[]>();

        internal static Object Clone(Object original, Transform parent, bool worldPositionStays, bool hasPose, Vector3 position, Quaternion rotation)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject ?? (original as Component)?.m_gameObject;
            if (source == null)
            {
                return original.CloneAsset();
            }

            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var root = CopyTree(source.m_transform, map);
            root.m_isTemplate = true; // no messages while it is being built
            root.name = source.name + "(Clone)";

            foreach (var pair in new List<KeyValuePair<Object, Object>>(map))
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, pair.Value, map, 0);
                }
            }

            var t = root.m_transform;
            Vector3 worldPos = source.m_transform.position;
            Quaternion worldRot = source.m_transform.rotation;
            t.SetParent(parent, false);
            if (hasPose)
            {
                t.position = position;
                t.rotation = rotation;
            }
            else if (parent == null || worldPositionStays)
            {
                t.position = worldPos;
                t.rotation = worldRot;
            }
            root.m_isTemplate = false;
            if (root.IsLive)
            {
                PlayerLoop.Activate(root);
            }
            return map[original];
        }

        private static GameObject CopyTree(Transform from, Dictionary<Object, Object> map)
        {
            var fromGo = from.m_gameObject;
            var go = new GameObject(fromGo.name);
            go.m_isTemplate = true;
            go.tag = fromGo.tag;
            go.layer = fromGo.layer;
            go.m_activeSelf = fromGo.m_activeSelf;
            var to = go.m_transform;
            var src = (RectTransform)from;
            to.m_localPosition = src.m_localPosition;
            to.m_localRotation = src.m_localRotation;
            to.m_localScale = src.m_localScale;
            to.m_sizeDelta = src.m_sizeDelta;
            to.m_anchorMin = src.m_anchorMin;
            to.m_anchorMax = src.m_anchorMax;
            to.m_pivot = src.m_pivot;
            map[fromGo] = go;
            map[from] = to;
            foreach (var c in fromGo.m_components)
            {
                if (c is Transform || c.m_destroyed)
                {
                    continue;
                }
                var copy = go.AttachNew(c.GetType());
                if (c is Behaviour b)
                {
                    ((Behaviour)copy).m_enabled = b.m_enabled;
                }
                map[c] = copy;
            }
            foreach (var child in from.m_children)
            {
                if (child.m_gameObject.m_destroyed)
                {
                    continue;
                }
                var childCopy = CopyTree(child, map);
                childCopy.m_isTemplate = false;
                childCopy.m_transform.m_parent = to;
                to.m_children.Add(childCopy.m_transform);
            }
            return go;
        }

        /// <summary>
        /// Serialized fields of user types, plus every non-[NonSerialized] field of the engine
        /// stand-ins' own components (their state lives in private fields).
        /// </summary>
        private static FieldInfo[] CopiedFields(Type type)
        {
            if (s_copied.TryGetValue(type, out var fields))
            {
                return fields;
            }
            var list = new List<FieldInfo>();
            for (var t = type; t != null && !Placeholders.IsEngineBase(t); t = t.BaseType)
            {
                bool engine = t.Assembly == typeof(Object).Assembly && t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
                foreach (var f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (engine ? !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly : Placeholders.IsSerializedField(f) && IsSerializable(f.FieldType))
                    {
                        list.Add(f);
                    }
                }
            }
            fields = list.ToArray();
            s_copied[type] = fields;
            return fields;
        }

        private static bool IsSerializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
            {
                return true;
            }
            if (t.IsValueType)
            {
                return (t.Assembly == typeof(Object).Assembly && t.Namespace == "UnityEngine")
                    || (t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false));
            }
            var elem = Placeholders.ElementType(t);
            if (elem != null)
            {
                return Placeholders.ElementType(elem) == null && IsSerializable(elem);
            }
            return Placeholders.IsSerializableClass(t);
        }

        private static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            foreach (var f in CopiedFields(from.GetType()))
            {
                f.SetValue(to, CopyValue(f.GetValue(from), map, depth));
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            switch (value)
            {
                // A null field stays null in the clone, whereas Unity's serializer gives a
                // [Serializable] class field a new instance and turns a null array or List into an
                // empty one.
                case null:
                    return null;
                case Object o:
                    return map.TryGetValue(o, out var mapped) ? mapped : o;
                case string _:
                    return value;
                case Array array:
                    var arrayCopy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                    for (int i = 0; i < array.Length; i++)
                    {
                        arrayCopy.SetValue(CopyValue(array.GetValue(i), map, depth), i);
                    }
                    return arrayCopy;
            }
            var type = value.GetType();
            if (type.IsValueType)
            {
                return value;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in (IList)value)
                {
                    list.Add(CopyValue(item, map, depth));
                }
                return list;
            }
            if (Placeholders.IsSerializableClass(type) && depth < MaxDepth)
            {
                var copy = Placeholders.NewInstance(type);
                CopyFields(value, copy, map, depth + 1);
                return copy;
            }
            return value;
        }
    }
}
