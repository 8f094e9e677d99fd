using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The start: plays the Unity player's part. It creates the launch object, runs the player loop and
/// reads typed commands; after each one it prints what the screen shows.
/// </summary>
public static class Program
{
    private const string Help =
        "commands: click <path> | drag <path> <path or -> | key <KeyCode> | wait <seconds> | pause | resume |\n" +
        "  prefab <path> | add <Component> [path] [field=value ...] | call <Component or Class>.<Method> [arguments] | show | quit\n" +
        "paths are relative to the top panel; a path starting with / starts at a scene root (e.g. /GameCanvas/Boxs/Park0);\n" +
        "rows that share a name get #1, #2, ... (e.g. Item(Clone)#6)";

    private static int mShownExceptions;
    private static readonly List<Component> mAdded = new List<Component>();
    private static readonly Dictionary<string, GameObject> mPrefabs = new Dictionary<string, GameObject>();

    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        new GameObject("Loading").AddComponent<Loading>();
        PlayerLoop.Advance(1f);
        Console.WriteLine(Help);
        Show();

        string line;
        while (!Application.HasQuit && (line = Console.ReadLine()) != null)
        {
            var args = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (args.Length == 0)
            {
                continue;
            }
            try
            {
                if (!Run(args))
                {
                    break;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    private static bool Run(string[] args)
    {
        switch (args[0])
        {
            case "click":
                var target = Lookup(args[1]);
                bool clicked = target != null && PointerInput.Click(target.gameObject);
                var reached = target != null ? PointerInput.Reached : null;
                Console.WriteLine(clicked ? "clicked " + reached.name : reached != null ? "the press reached " + reached.name + ", no button took it" : "nothing to click at " + args[1]);
                break;
            case "drag":
                var from = Lookup(args[1]);
                var to = args[2] == "-" ? null : Lookup(args[2]);
                if (from == null)
                {
                    Console.WriteLine("no object at " + args[1]);
                    return true;
                }
                PointerInput.Drag(from.gameObject, to != null ? to.gameObject : null);
                Console.WriteLine("the press reached " + (PointerInput.Reached != null ? PointerInput.Reached.name : "nothing"));
                break;
            case "key":
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), args[1], true));
                break;
            case "pause":
            case "resume":
                // The app goes to the background or comes back, as the player tells every behaviour.
                PlayerLoop.ApplicationPause(args[0] == "pause");
                break;
            case "prefab":
                // Out of the scene as a prefab, for a later add's reference field (field=<path>).
                mPrefabs[args[1]] = PlayerLoop.MakePrefab(Lookup(args[1]).gameObject);
                break;
            case "add":
                Add(args);
                break;
            case "call":
                Call(args);
                break;
            case "wait":
                PlayerLoop.Advance(float.Parse(args[1], CultureInfo.InvariantCulture));
                return Show();
            case "show":
                return Show();
            case "quit":
                return false;
            default:
                Console.WriteLine(Help);
                return true;
        }
        PlayerLoop.Advance(0.5f);
        return Show();
    }

    /// <summary>
    /// Adds a component as the editor does: to the object at a path (a new one named after the path
    /// when there is none) or to a new object named after the class; field=value sets a public field
    /// before it wakes (for a reference field, the value is an object path or a prefab's). The blank
    /// objects made for its fields get their own spots, a button an image that takes a press.
    /// </summary>
    private static void Add(string[] args)
    {
        var type = GameType(args[1]);
        bool hasPath = args.Length > 2 && !args[2].Contains('=');
        var target = hasPath ? Lookup(args[2]) : null;
        var go = target != null ? target.gameObject : new GameObject(hasPath ? args[2].Substring(args[2].LastIndexOf('/') + 1) : type.Name);
        int children = go.transform.childCount;
        mAdded.Add(PlayerLoop.AddComponent(go, type, component =>
        {
            for (int i = hasPath ? 3 : 2; i < args.Length; i++)
            {
                int eq = args[i].IndexOf('=');
                var field = type.GetField(args[i].Substring(0, eq));
                string value = args[i].Substring(eq + 1);
                field.SetValue(component, typeof(Component).IsAssignableFrom(field.FieldType)
                    ? (mPrefabs.TryGetValue(value, out var prefab) ? prefab.transform : Lookup(value)).gameObject.GetComponent(field.FieldType)
                    : Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
            }
        }));
        for (int i = children; i < go.transform.childCount; i++)
        {
            var child = go.transform.GetChild(i);
            child.localPosition = new Vector3(0, 120 * (i - children), 0);
            if (Get<Button>(child) != null)
            {
                child.GetComponent<Image>();
            }
        }
    }

    /// <summary>
    /// A class of the game by name (e.g. TestInfo) or full name, else a stand-in's (e.g. SpawnPool, Text).
    /// </summary>
    private static Type GameType(string name)
    {
        Predicate<Type> named = t => t.Name == name || t.FullName == name;
        var type = Array.Find(typeof(Loading).Assembly.GetTypes(), named) ?? Array.Find(typeof(PlayerLoop).Assembly.GetTypes(), named);
        if (type == null)
        {
            throw new ArgumentException("no class " + name + " in the game");
        }
        return type;
    }

    /// <summary>
    /// Calls a public method by name, as a wired button or a debug control does: on the component
    /// added last of that class, or a static one; the arguments are parsed to the parameter types of
    /// the first overload they fit (a List&lt;int&gt; or List&lt;float&gt; as 3,-1,2). A list result,
    /// or a list argument of a void method (sorted in place), is printed.
    /// </summary>
    private static void Call(string[] args)
    {
        int dot = args[1].LastIndexOf('.');
        var type = GameType(args[1].Substring(0, dot));
        string name = args[1].Substring(dot + 1);
        MethodInfo method = null;
        object[] values = null;
        foreach (var m in type.GetMethods())
        {
            if (method == null && m.Name == name && m.GetParameters().Length == args.Length - 2)
            {
                values = Arguments(m.GetParameters(), args);
                method = values != null ? m : null;
            }
        }
        if (method == null)
        {
            throw new ArgumentException("no public method " + name + " taking these " + (args.Length - 2) + " arguments in " + type.Name);
        }
        var target = method.IsStatic ? null : mAdded.FindLast(c => c != null && type.IsInstanceOfType(c));
        var result = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, values, null);
        var list = result as IList ?? (method.ReturnType == typeof(void) ? Array.Find(values, v => v is IList) as IList : null);
        string shown = list != null ? string.Join(",", list.Cast<object>()) : result + "";
        Console.WriteLine(method.ReturnType == typeof(void) ? "called" + (list != null ? ", list: " + shown : "") : "returned: " + shown);
    }

    /// <summary>
    /// The arguments parsed to the parameter types; null when one does not fit.
    /// </summary>
    private static object[] Arguments(ParameterInfo[] parameters, string[] args)
    {
        var values = new object[parameters.Length];
        try
        {
            for (int i = 0; i < values.Length; i++)
            {
                var type = parameters[i].ParameterType;
                if (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(List<>))
                {
                    values[i] = Convert.ChangeType(args[i + 2], type, CultureInfo.InvariantCulture);
                    continue;
                }
                var list = (IList)Activator.CreateInstance(type);
                foreach (var item in args[i + 2].Split(','))
                {
                    list.Add(Convert.ChangeType(item, type.GetGenericArguments()[0], CultureInfo.InvariantCulture));
                }
                values[i] = list;
            }
        }
        catch (FormatException)
        {
            return null;
        }
        return values;
    }

    /// <summary>
    /// Finds an object by path without creating anything (Transform.Find would make placeholders).
    /// </summary>
    private static Transform Lookup(string path)
    {
        Transform current;
        var names = path.Trim('/').Split('/');
        int first = 0;
        if (path.StartsWith("/"))
        {
            var root = GameObject.Find(names[0]);
            current = root != null ? root.transform : null;
            first = 1;
        }
        else
        {
            var panel = UIPanelManager.Instance.GetPeekPanel();
            current = panel != null ? panel.transform : null;
        }
        for (int i = first; i < names.Length && current != null; i++)
        {
            // Name#n is the n-th child of that name.
            string name = names[i];
            int n = 1;
            int hash = name.LastIndexOf('#');
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), out int index))
            {
                name = name.Substring(0, hash);
                n = index;
            }
            Transform next = null;
            for (int c = 0; c < current.childCount && next == null; c++)
            {
                if (current.GetChild(c).name == name && --n == 0)
                {
                    next = current.GetChild(c);
                }
            }
            current = next;
        }
        return current;
    }

    /// <summary>
    /// The name, with #n (from 1) when siblings share it, so that each row of a list has its own path.
    /// </summary>
    private static string Name(Transform trans)
    {
        if (trans.parent == null)
        {
            return trans.name;
        }
        int index = 0;
        int count = 0;
        for (int i = 0; i < trans.parent.childCount; i++)
        {
            if (trans.parent.GetChild(i).name == trans.name)
            {
                count++;
                if (trans.parent.GetChild(i) == trans)
                {
                    index = count;
                }
            }
        }
        return count > 1 ? trans.name + "#" + index : trans.name;
    }

    /// <summary>
    /// Prints the screen; false, with a word of it, once the game has quit.
    /// </summary>
    private static bool Show()
    {
        if (Application.HasQuit)
        {
            Console.WriteLine("the game has quit");
            return false;
        }
        var panel = UIPanelManager.Instance.GetPeekPanel();
        Console.WriteLine("== " + (panel != null ? panel.name.Replace("(Clone)", "") : "(no panel)") + " ==");
        if (panel != null)
        {
            Print(panel.transform, "");
            // Overlays drawn above the top panel (e.g. the first-run guide GuidePanelAll).
            var root = panel.transform.parent;
            for (int i = panel.transform.GetSiblingIndex() + 1; root != null && i < root.childCount; i++)
            {
                var overlay = root.GetChild(i);
                if (Visible(overlay) && Get<BasePanel>(overlay) == null)
                {
                    Console.WriteLine("== overlay /GameCanvas/" + root.name + "/" + Name(overlay) + " ==");
                    Print(overlay, "/GameCanvas/" + root.name + "/" + Name(overlay));
                }
            }
        }
        // What is drawn outside the panels: the parks' plants (level text) and envelopes, the zombies.
        var boxs = GameObject.Find("GameCanvas/Boxs");
        if (boxs != null)
        {
            Console.WriteLine("== board ==");
            Print(boxs.transform, "/GameCanvas/Boxs");
            Console.WriteLine("  zombies: " + UnityEngine.Object.FindObjectsOfType<EnemyContralBase>().Length + ", boss: " + UnityEngine.Object.FindObjectsOfType<EnemyBoss>().Length);
        }
        foreach (var added in mAdded)
        {
            // Each object made by add once, however many components it was given.
            if (added != null && added.transform.parent == null && mAdded.Find(a => a != null && a.gameObject == added.gameObject) == added)
            {
                Console.WriteLine("== added /" + added.name + " at " + added.transform.position + " ==");
                Print(added.transform, "/" + added.name);
            }
        }
        var tips = GameObject.Find("GameCanvas/TipShow");
        if (tips != null)
        {
            foreach (var text in tips.GetComponentsInChildren<Text>())
            {
                if (Visible(text.transform) && !string.IsNullOrEmpty(text.text))
                {
                    Console.WriteLine("tip: " + text.text);
                }
            }
        }
        var exceptions = PlayerLoop.Exceptions;
        for (; mShownExceptions < exceptions.Count; mShownExceptions++)
        {
            Console.WriteLine("exception: " + exceptions[mShownExceptions].Message);
        }
        return true;
    }

    private static void Print(Transform trans, string path)
    {
        if (!Visible(trans))
        {
            return;
        }
        var text = Get<Text>(trans);
        if (text != null && !string.IsNullOrEmpty(text.text))
        {
            Console.WriteLine("  " + path + ": " + text.text.Replace("\n", " "));
        }
        var button = Get<Button>(trans);
        if (button != null)
        {
            Console.WriteLine("  [" + path + "]" + (button.interactable ? "" : " (disabled)"));
        }
        for (int i = 0; i < trans.childCount; i++)
        {
            var child = trans.GetChild(i);
            Print(child, path.Length == 0 ? Name(child) : path + "/" + Name(child));
        }
    }

    /// <summary>
    /// GetComponent of an engine type adds it to a placeholder; GetComponents only looks.
    /// </summary>
    private static T Get<T>(Transform trans) where T : Component
    {
        var found = trans.GetComponents<T>();
        return found.Length > 0 ? found[0] : null;
    }

    /// <summary>
    /// Active, and not hidden by a CanvasGroup with alpha 0 on itself or above.
    /// </summary>
    private static bool Visible(Transform trans)
    {
        if (!trans.gameObject.activeInHierarchy)
        {
            return false;
        }
        for (var t = trans; t != null; t = t.parent)
        {
            var group = Get<CanvasGroup>(t);
            if (group != null && group.alpha <= 0)
            {
                return false;
            }
        }
        return true;
    }
}
