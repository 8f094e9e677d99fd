using System;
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
        "commands: click <path> | drag <path> <path or -> | key <KeyCode> | wait <seconds> | show | quit\n" +
        "paths are relative to the top panel; a path starting with / starts at a scene root (e.g. /GameCanvas/Boxs/Park0)";

    private static int mShownExceptions;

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
            case "wait":
                PlayerLoop.Advance(float.Parse(args[1], System.Globalization.CultureInfo.InvariantCulture));
                Show();
                return !Application.HasQuit;
            case "show":
                Show();
                return true;
            case "quit":
                return false;
            default:
                Console.WriteLine(Help);
                return true;
        }
        PlayerLoop.Advance(0.5f);
        Show();
        return !Application.HasQuit;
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
            Transform next = null;
            for (int c = 0; c < current.childCount && next == null; c++)
            {
                if (current.GetChild(c).name == names[i])
                {
                    next = current.GetChild(c);
                }
            }
            current = next;
        }
        return current;
    }

    private static void Show()
    {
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
                    Console.WriteLine("== overlay /GameCanvas/" + root.name + "/" + overlay.name + " ==");
                    Print(overlay, "/GameCanvas/" + root.name + "/" + overlay.name);
                }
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
            Print(child, path.Length == 0 ? child.name : path + "/" + child.name);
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
