using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UniRx;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The engine stand-in and the game's singletons are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// A fresh world for each test: its own save folder, an empty scene and the game's static state
    /// as at process start.
    /// </summary>
    public static class World
    {
        /// <param name="keepSaves">Quitting and launching again: the same save folder.</param>
        public static void Reset(bool keepSaves = false)
        {
            if (!keepSaves)
            {
                Environment.SetEnvironmentVariable("GAME_DATA_PATH",
                    Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N")));
            }
            PlayerLoop.Reset();
            // The same rolls every run (zombie spawns, rewards), so a test's path is fixed.
            UnityEngine.Random.InitState(1);
            if (mInitial == null)
            {
                mInitial = Snapshot();
            }
            foreach (var initial in mInitial)
            {
                initial.Key.SetValue(null, initial.Value());
            }
        }

        private static Dictionary<FieldInfo, Func<object>> mInitial;

        /// <summary>
        /// The game's static fields as they are before any play, each as a maker of a fresh copy
        /// (static constructors run once per process, so they cannot be run again).
        /// </summary>
        private static Dictionary<FieldInfo, Func<object>> Snapshot()
        {
            var initial = new Dictionary<FieldInfo, Func<object>>();
            foreach (var type in typeof(GameData).Assembly.GetTypes())
            {
                if (type.ContainsGenericParameters)
                {
                    continue;
                }
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (field.IsLiteral || field.IsInitOnly)
                    {
                        continue;
                    }
                    object value = field.GetValue(null);
                    var valueType = value == null ? null : value.GetType();
                    if (value == null || value is string || valueType.IsValueType)
                    {
                        initial[field] = () => value;
                    }
                    else if (valueType.IsGenericType && valueType.GetGenericTypeDefinition() == typeof(ReactiveProperty<>))
                    {
                        object start = valueType.GetProperty("Value").GetValue(value);
                        initial[field] = () => Activator.CreateInstance(valueType, start);
                    }
                    else if (value is Array array)
                    {
                        var items = array.Clone();
                        initial[field] = () => ((Array)items).Clone();
                    }
                    else if (value is ICollection)
                    {
                        var items = Activator.CreateInstance(valueType, value);
                        initial[field] = () => Activator.CreateInstance(valueType, items);
                    }
                    else
                    {
                        var clone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
                        var copy = clone.Invoke(value, null);
                        initial[field] = () => clone.Invoke(copy, null);
                    }
                }
            }
            return initial;
        }

        /// <summary>
        /// Starts the game as the example does: the launch object, then a second of play.
        /// </summary>
        public static void Boot()
        {
            Reset();
            new GameObject("Loading").AddComponent<Loading>();
            PlayerLoop.Advance(1f);
        }

        public static MainGameBase Game
        {
            get { return MainGameMgr.Instance.mMainGame; }
        }

        public static BasePanel Top
        {
            get { return UIPanelManager.Instance.GetPeekPanel(); }
        }

        public static string TopName
        {
            get { return Top.name; }
        }

        public static string Text(string path)
        {
            return Find(path).GetComponent<UnityEngine.UI.Text>().text;
        }

        /// <summary>
        /// Clicks the object at a path under the top panel (or under a scene root with a leading /)
        /// and lets half a second pass.
        /// </summary>
        public static void Click(string path)
        {
            Assert.True(PointerInput.Click(Find(path).gameObject), "nothing handled a click on " + path);
            PlayerLoop.Advance(0.5f);
        }

        public static Transform Find(string path)
        {
            Transform current;
            var names = path.Trim('/').Split('/');
            int first = 0;
            if (path.StartsWith("/"))
            {
                current = GameObject.Find(names[0]).transform;
                first = 1;
            }
            else
            {
                current = Top.transform;
            }
            for (int i = first; i < names.Length; i++)
            {
                Transform next = null;
                for (int c = 0; c < current.childCount && next == null; c++)
                {
                    if (current.GetChild(c).name == names[i])
                    {
                        next = current.GetChild(c);
                    }
                }
                Assert.True(next != null, "no " + names[i] + " in " + path);
                current = next;
            }
            return current;
        }
    }
}
