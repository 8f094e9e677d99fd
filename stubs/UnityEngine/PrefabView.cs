// Stand-in for UnityEngine.Resources and prefab assets (Unity engine): reads prefab views (*.prefab text) and text assets from Resources.RootPath.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>Stand-in only: the folder src/Resources is copied to.</summary>
        public static string RootPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        private static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();

        /// <summary>
        /// GameObject: the prefab view &lt;path&gt;.prefab as a template (null when absent); a component
        /// type: that component on it; TextAsset: &lt;path&gt;.txt; Sprite/Texture2D: a
        /// blank asset named after the last path segment.
        /// </summary>
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path, Type systemTypeInstance)
        {
            var key = systemTypeInstance.FullName + ":" + path;
            if (s_cache.TryGetValue(key, out var cached) && cached != null)
            {
                return cached;
            }
            Object result = null;
            if (systemTypeInstance == typeof(GameObject))
            {
                // Unity loads a serialized prefab asset here, but this stub builds a template
                // GameObject by parsing the text file <path>.prefab under RootPath, and gives null
                // when that file does not exist.
                result = PrefabView.Load(path);
            }
            else if (typeof(Component).IsAssignableFrom(systemTypeInstance))
            {
                result = Load<GameObject>(path)?.m_components.Find(systemTypeInstance.IsInstanceOfType);
            }
            else if (systemTypeInstance == typeof(TextAsset))
            {
                result = LoadText(path);
            }
            else if (Placeholders.IsBlankAsset(systemTypeInstance))
            {
                // A Sprite or Texture2D comes back blank, named after the last path segment, even
                // when no asset lies at the path, whereas Unity gives null for a missing asset.
                // Because it is never null, it is also cached.
                result = Placeholders.BlankAsset(systemTypeInstance, LastSegment(path));
            }
            else if (systemTypeInstance == typeof(Object))
            {
                // For the base Object type only a prefab view or a .txt file is tried, so any
                // other asset kind that Unity would load gives null here.
                result = (Object)PrefabView.Load(path) ?? LoadText(path);
            }
            if (result != null)
            {
                s_cache[key] = result;
            }
            return result;
        }

        private static TextAsset LoadText(string path)
        {
            var file = Path.Combine(RootPath, path + ".txt");
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) { name = LastSegment(path) } : null;
        }

        internal static string LastSegment(string path)
        {
            int i = path.LastIndexOf('/');
            return i >= 0 ? path.Substring(i + 1) : path;
        }

        internal static void ClearCache()
        {
            s_cache.Clear();
        }
    }

    /// <summary>
    /// Builds a template GameObject from a prefab view. Each line is "&lt;object path&gt; : &lt;entry&gt;, ...";
    /// an entry is a component type name with optional "(field=value; ...)", or tag=, inactive, pos=, size=.
    /// </summary>
    internal static class PrefabView
    {
        private static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();

        private sealed class Values
        {
            public Component Target;
            public List<KeyValuePair<string, string>> Members = new List<KeyValuePair<string, string>>();
            public int Line;
        }

        internal static GameObject Load(string path)
        {
            var file = Path.Combine(Resources.RootPath, path + ".prefab");
            if (!File.Exists(file))
            {
                return null;
            }
            var root = new GameObject(Resources.LastSegment(path));
            root.m_isTemplate = true;
            var objects = new Dictionary<string, GameObject> { ["."] = root };
            var entries = new List<KeyValuePair<GameObject, string>>();
            var lines = new List<int>();

            // 1. all objects (with tag, inactive, pos, size)
            var text = File.ReadAllLines(file);
            for (int n = 0; n < text.Length; n++)
            {
                var line = text[n].Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                int colon = line.IndexOf(':');
                if (colon < 0)
                {
                    throw Error(file, n, "expected '<object path> : <entries>'");
                }
                var go = GetObject(objects, root, line.Substring(0, colon).Trim());
                foreach (var entry in SplitTopLevel(line.Substring(colon + 1), ','))
                {
                    var e = entry.Trim();
                    if (e.Length == 0)
                    {
                        continue;
                    }
                    if (e == "inactive")
                    {
                        go.SetActive(false);
                    }
                    else if (e.StartsWith("tag="))
                    {
                        go.tag = e.Substring(4).Trim();
                    }
                    else if (e.StartsWith("pos="))
                    {
                        go.m_transform.localPosition = (Vector3)ParseValue(e.Substring(4), typeof(Vector3));
                    }
                    else if (e.StartsWith("size="))
                    {
                        go.m_transform.sizeDelta = (Vector2)ParseValue(e.Substring(5), typeof(Vector2));
                    }
                    else
                    {
                        entries.Add(new KeyValuePair<GameObject, string>(go, e));
                        lines.Add(n);
                    }
                }
            }

            // 2. all components, no placeholders yet
            var values = new List<Values>();
            for (int i = 0; i < entries.Count; i++)
            {
                var go = entries[i].Key;
                var e = entries[i].Value;
                int paren = e.IndexOf('(');
                var typeName = (paren >= 0 ? e.Substring(0, paren) : e).Trim();
                var type = ResolveType(typeName) ?? throw Error(file, lines[i], "no component type named " + typeName);
                // A type named twice on one object reuses the first instance, so both field lists
                // land on one component, whereas a Unity prefab can hold several components of the
                // same type.
                var component = go.m_components.Find(c => c.GetType() == type) ?? go.AddComponentInternal(type, false, false);
                if (paren >= 0)
                {
                    int close = e.LastIndexOf(')');
                    var v = new Values { Target = component, Line = lines[i] };
                    foreach (var member in (close > paren ? e.Substring(paren + 1, close - paren - 1) : e.Substring(paren + 1)).Split(';'))
                    {
                        int eq = member.IndexOf('=');
                        if (eq > 0)
                        {
                            v.Members.Add(new KeyValuePair<string, string>(member.Substring(0, eq).Trim(), member.Substring(eq + 1).Trim()));
                        }
                        else if (member.Trim().Length > 0)
                        {
                            throw Error(file, lines[i], "expected field=value in " + e);
                        }
                    }
                    values.Add(v);
                }
            }

            // 3. placeholders for every component, bound to the view's own children
            var all = new List<GameObject>();
            PlayerLoop.CollectTree(root.m_transform, all);
            foreach (var go in all)
            {
                foreach (var c in go.m_components.ToArray())
                {
                    Placeholders.Fill(c);
                }
            }

            // 4. the field values
            foreach (var v in values)
            {
                foreach (var m in v.Members)
                {
                    try
                    {
                        SetMember(v.Target, m.Key, m.Value);
                    }
                    catch (Exception ex) when (!(ex is InvalidDataException))
                    {
                        throw Error(file, v.Line, v.Target.GetType().Name + "." + m.Key + "=" + m.Value + ": " + ex.Message);
                    }
                }
            }
            return root;
        }

        private static InvalidDataException Error(string file, int line, string message)
        {
            return new InvalidDataException(file + ":" + (line + 1) + ": " + message);
        }

        private static GameObject GetObject(Dictionary<string, GameObject> objects, GameObject root, string path)
        {
            if (path.Length == 0 || path == ".")
            {
                return root;
            }
            var current = root;
            var sofar = "";
            foreach (var part in path.Split('/'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                sofar = sofar.Length == 0 ? part : sofar + "/" + part;
                if (!objects.TryGetValue(sofar, out var next))
                {
                    next = Placeholders.NewChild(current.m_transform, part).m_gameObject;
                    objects[sofar] = next;
                }
                current = next;
            }
            return current;
        }

        private static List<string> SplitTopLevel(string s, char separator)
        {
            var parts = new List<string>();
            int depth = 0, start = 0;
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] == '(')
                {
                    depth++;
                }
                else if (s[i] == ')')
                {
                    depth--;
                }
                else if (s[i] == separator && depth == 0)
                {
                    parts.Add(s.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(s.Substring(start));
            return parts;
        }

        /// <summary>A component type by simple name: the assembly "Game" first, then the others.</summary>
        internal static Type ResolveType(string name)
        {
            if (s_types.TryGetValue(name, out var found))
            {
                return found;
            }
            var assemblies = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            assemblies.Sort((a, b) => (a.GetName().Name == "Game" ? 0 : 1).CompareTo(b.GetName().Name == "Game" ? 0 : 1));
            foreach (var assembly in assemblies)
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (var t in types)
                {
                    if (t != null && t.Name == name && !t.IsAbstract && !t.IsGenericType && typeof(Component).IsAssignableFrom(t))
                    {
                        s_types[name] = t;
                        return t;
                    }
                }
            }
            return null;
        }

        /// <summary>A field or property (any visibility) of the component, set from the view's text.</summary>
        private static void SetMember(Component target, string name, string text)
        {
            for (var t = target.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                var f = t.GetField(name, flags);
                if (f != null)
                {
                    if (text.StartsWith("#") && Placeholders.ElementType(f.FieldType) != null)
                    {
                        Placeholders.FillCount(target, f, target.m_gameObject, int.Parse(text.Substring(1), CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        f.SetValue(target, ParseValue(text, f.FieldType));
                    }
                    return;
                }
                var p = t.GetProperty(name, flags);
                if (p != null && p.CanWrite)
                {
                    p.SetValue(target, ParseValue(text, p.PropertyType));
                    return;
                }
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        internal static object ParseValue(string text, Type type)
        {
            var inv = CultureInfo.InvariantCulture;
            text = text.Trim();
            if (type == typeof(string))
            {
                return text;
            }
            if (type == typeof(bool))
            {
                return bool.Parse(text);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text.Replace('|', ','), true);
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                return Convert.ChangeType(double.Parse(text, inv), type, inv);
            }
            var parts = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            float F(int i) => i < parts.Length ? float.Parse(parts[i], inv) : 0f;
            if (type == typeof(Vector2))
            {
                return new Vector2(F(0), F(1));
            }
            if (type == typeof(Vector3))
            {
                return new Vector3(F(0), F(1), F(2));
            }
            if (type == typeof(Vector4))
            {
                return new Vector4(F(0), F(1), F(2), F(3));
            }
            if (type == typeof(Color))
            {
                return new Color(F(0), F(1), F(2), parts.Length > 3 ? F(3) : 1f);
            }
            throw new FormatException("cannot set a value of type " + type.Name + " from a view");
        }
    }
}
