// Stand-in for Unity's player loop (Unity engine): one frame at a time on a simulated clock; messages, coroutines, destroy queue.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Stand-in only. Tick runs one frame: clock, Start, Update, coroutines, tickers,
    /// LateUpdate, FixedUpdate, 2D triggers, end-of-frame coroutines, destroy queue.
    /// </summary>
    public static class PlayerLoop
    {
        /// <summary>Exceptions thrown by messages, coroutines, tickers and listeners run by the loop.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();

        /// <summary>Raised by Reset so that every stand-in clears its own state.</summary>
        public static event Action Resetting;

        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        internal static readonly List<Collider2D> s_colliders = new List<Collider2D>();
        private static readonly List<Action> s_tickers = new List<Action>();
        private static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        private static readonly List<KeyValuePair<Object, long>> s_destroyQueue = new List<KeyValuePair<Object, long>>();

        public static void Tick(float deltaTime = 0.02f) => TickMicroseconds(Time.ToMicroseconds(deltaTime));

        /// <summary>Ticks (by step, the last one shorter) until the given simulated seconds have passed.</summary>
        public static void Advance(float seconds, float step = 0.02f)
        {
            long target = Time.s_timeUs + Time.ToMicroseconds(seconds);
            long stepUs = Math.Max(1, Time.ToMicroseconds(step));
            while (Time.s_timeUs < target)
            {
                TickMicroseconds(Math.Min(stepUs, target - Time.s_timeUs));
            }
        }

        /// <summary>Stand-in only: the app goes to the background (true) or comes back (false); every live behaviour gets OnApplicationPause.</summary>
        public static void ApplicationPause(bool pause)
        {
            foreach (var mb in s_behaviours.ToArray())
            {
                if (mb.m_awoken && !mb.m_destroyed && mb.m_enabled && mb.m_gameObject.IsLive)
                {
                    Messages.Send(mb, "OnApplicationPause", pause, true);
                }
            }
        }

        /// <summary>Stand-in only: adds a component as the editor's Add Component does; setUp fills its fields before it wakes.</summary>
        public static Component AddComponent(GameObject go, Type type, Action<Component> setUp)
        {
            var c = go.AddComponentInternal(type, true, false);
            setUp(c);
            if (go.IsLive)
            {
                Activate(go);
            }
            return c;
        }

        /// <summary>
        /// Stand-in only: takes a scene object out of the scene as a prefab, as the editor does when it is
        /// dragged to the Project window and deleted: the object is destroyed (OnDisable, OnDestroy) and a
        /// copy of it that never wakes and gets no messages is returned.
        /// </summary>
        public static GameObject MakePrefab(GameObject go)
        {
            bool active = go.m_activeSelf;
            go.SetActive(false);
            var prefab = Object.Instantiate(go);
            prefab.name = go.name;
            prefab.m_isTemplate = true;
            prefab.m_activeSelf = active;
            DestroyNow(go);
            return prefab;
        }

        /// <summary>A library's per-frame work (timers, tweens, host callbacks); kept across Reset.</summary>
        public static void AddTicker(Action tick)
        {
            if (tick != null)
            {
                s_tickers.Add(tick);
            }
        }

        /// <summary>Destroys every object at once (no messages), zeroes the clock, then raises Resetting.</summary>
        public static void Reset()
        {
            foreach (var go in s_objects)
            {
                go.m_destroyed = true;
                foreach (var c in go.m_components)
                {
                    c.m_destroyed = true;
                }
            }
            s_objects.Clear();
            s_behaviours.Clear();
            s_colliders.Clear();
            s_coroutines.Clear();
            s_destroyQueue.Clear();
            Time.Reset();
            Input.Reset();
            Physics2D.Reset();
            PlayerPrefs.Unload();
            Resources.ClearCache();
            Application.HasQuit = false;
            Exceptions.Clear();
            var handlers = Resetting;
            if (handlers != null)
            {
                foreach (Action h in handlers.GetInvocationList())
                {
                    try
                    {
                        h();
                    }
                    catch (Exception e)
                    {
                        Report(e);
                    }
                }
            }
        }

        private static void TickMicroseconds(long us)
        {
            Time.Advance(us);
            Input.NextFrame();
            RunStarts();
            RunMessage("Update");
            RunCoroutines(false);
            foreach (var t in s_tickers.ToArray())
            {
                try
                {
                    t();
                }
                catch (Exception e)
                {
                    Report(e);
                }
            }
            RunMessage("LateUpdate");
            // FixedUpdate runs exactly once per tick, after LateUpdate, whatever the tick length.
            // Unity runs FixedUpdate zero or more times per frame on its fixed timestep, before
            // Update. Code that counts fixed steps or relies on that order acts differently here;
            // for example, Advance(1f, 0.1f) gives 10 FixedUpdate calls, where Unity's default
            // 0.02 s step would give about 50.
            RunMessage("FixedUpdate");
            // The 2D physics step, and the trigger messages it sends, comes once per tick after
            // LateUpdate and FixedUpdate. In Unity, physics runs inside each fixed step, before
            // Update, so changes made in Update are seen by physics a frame later there than here.
            Physics2D.Step();
            RunCoroutines(true);
            RunDestroyQueue();
        }

        /// <summary>Unwraps, logs (Debug.LogException) and records an exception; the frame goes on.</summary>
        internal static void Report(Exception e)
        {
            while (e is TargetInvocationException t && t.InnerException != null)
            {
                e = t.InnerException;
            }
            Debug.LogException(e);
            Exceptions.Add(e);
        }

        // ---- Messages ----

        private static void RunStarts()
        {
            foreach (var mb in s_behaviours.ToArray())
            {
                if (!mb.m_started && mb.m_awoken && !mb.m_destroyed && mb.m_enabled && mb.m_gameObject.IsLive)
                {
                    mb.m_started = true;
                    Messages.Send(mb, "Start", null, false);
                }
            }
        }

        private static void RunMessage(string name)
        {
            foreach (var mb in s_behaviours.ToArray())
            {
                if (mb.m_started && !mb.m_destroyed && mb.m_enabled && Messages.Find(mb.GetType(), name, 0) != null && mb.m_gameObject.IsLive)
                {
                    Messages.Send(mb, name, null, false);
                }
            }
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                s_behaviours.Add(mb);
            }
            if (c is Collider2D col)
            {
                s_colliders.Add(col);
            }
        }

        private static void Unregister(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                s_behaviours.Remove(mb);
            }
            if (c is Collider2D col)
            {
                s_colliders.Remove(col);
            }
        }

        /// <summary>First time live: Awake, then OnEnable when enabled.</summary>
        internal static void Awaken(Component c)
        {
            c.m_awoken = true;
            if (c is MonoBehaviour mb)
            {
                Messages.Send(mb, "Awake", null, false);
            }
            if (c is Behaviour b && b.m_enabled && !b.m_destroyed && b.m_gameObject.IsLive)
            {
                CallOnEnable(b);
            }
        }

        internal static void CallOnEnable(Behaviour b)
        {
            if (b.m_onEnabled)
            {
                return;
            }
            b.m_onEnabled = true;
            if (b is MonoBehaviour mb)
            {
                Messages.Send(mb, "OnEnable", null, false);
            }
        }

        internal static void CallOnDisable(Behaviour b)
        {
            if (!b.m_onEnabled)
            {
                return;
            }
            b.m_onEnabled = false;
            if (b is MonoBehaviour mb)
            {
                Messages.Send(mb, "OnDisable", null, false);
            }
        }

        /// <summary>The object (and its active subtree) became live or stopped being live.</summary>
        internal static void LiveChanged(GameObject go, bool nowLive)
        {
            if (nowLive)
            {
                Activate(go);
            }
            else
            {
                Deactivate(go, true);
            }
        }

        internal static void Activate(GameObject go)
        {
            if (!go.m_activeSelf || go.m_destroyed)
            {
                return;
            }
            foreach (var c in go.m_components.ToArray())
            {
                if (!go.IsLive)
                {
                    return;
                }
                if (c.m_destroyed)
                {
                    continue;
                }
                if (!c.m_awoken)
                {
                    Awaken(c);
                }
                else if (c is Behaviour b && b.m_enabled)
                {
                    CallOnEnable(b);
                }
            }
            foreach (var child in go.m_transform.m_children.ToArray())
            {
                if (!go.IsLive)
                {
                    return;
                }
                Activate(child.m_gameObject);
            }
        }

        /// <summary>OnDisable for enabled behaviours; coroutines stop (as when Unity deactivates an object).</summary>
        private static void Deactivate(GameObject go, bool isRoot)
        {
            if (!isRoot && !go.m_activeSelf)
            {
                return;
            }
            foreach (var c in go.m_components.ToArray())
            {
                if (c is Behaviour b && b.m_onEnabled)
                {
                    CallOnDisable(b);
                }
                if (c is MonoBehaviour mb)
                {
                    StopCoroutines(mb, x => true);
                }
            }
            foreach (var child in go.m_transform.m_children.ToArray())
            {
                Deactivate(child.m_gameObject, false);
            }
        }

        // ---- Coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.Exists || !owner.m_gameObject.IsLive)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { m_owner = owner, m_routine = routine, m_methodName = methodName };
            s_coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (var c in s_coroutines)
            {
                if (ReferenceEquals(c.m_owner, owner) && !c.m_done && match(c))
                {
                    c.m_done = true;
                }
            }
        }

        private static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in s_coroutines.ToArray())
            {
                if (c.m_done)
                {
                    continue;
                }
                if (!c.m_owner.Exists)
                {
                    c.m_done = true;
                    continue;
                }
                if (Ready(c, endOfFrame))
                {
                    Step(c);
                }
            }
            s_coroutines.RemoveAll(c => c.m_done);
        }

        private static bool Ready(Coroutine c, bool endOfFrame)
        {
            switch (c.m_wait)
            {
                case Coroutine.WaitKind.EndOfFrame:
                    return endOfFrame;
                case Coroutine.WaitKind.Child:
                    return !endOfFrame && c.m_child.m_done;
                case Coroutine.WaitKind.Seconds:
                    return !endOfFrame && Time.frameCount > c.m_yieldFrame && Time.s_timeUs >= c.m_until;
                default:
                    return !endOfFrame && Time.frameCount > c.m_yieldFrame;
            }
        }

        /// <summary>Runs the routine to its next yield and records what it waits for.</summary>
        private static void Step(Coroutine c)
        {
            object current;
            try
            {
                if (!c.m_routine.MoveNext())
                {
                    c.m_done = true;
                    return;
                }
                current = c.m_routine.Current;
            }
            catch (Exception e)
            {
                c.m_done = true;
                Report(e);
                return;
            }
            c.m_yieldFrame = Time.frameCount;
            c.m_child = null;
            c.m_wait = Coroutine.WaitKind.NextFrame;
            switch (current)
            {
                case WaitForSeconds w:
                    c.m_wait = Coroutine.WaitKind.Seconds;
                    c.m_until = Time.s_timeUs + Time.ToMicroseconds(w.m_Seconds);
                    break;
                case WaitForEndOfFrame _:
                    c.m_wait = Coroutine.WaitKind.EndOfFrame;
                    break;
                case Coroutine child:
                    c.m_wait = Coroutine.WaitKind.Child;
                    c.m_child = child;
                    break;
                case IEnumerator nested:
                    var started = c.m_done ? null : StartCoroutine(c.m_owner, nested, null);
                    if (started != null)
                    {
                        c.m_wait = Coroutine.WaitKind.Child;
                        c.m_child = started;
                    }
                    break;
            }
        }

        // ---- Destroy ----

        internal static void QueueDestroy(Object obj, float t)
        {
            s_destroyQueue.Add(new KeyValuePair<Object, long>(obj, Time.s_timeUs + Time.ToMicroseconds(t)));
        }

        private static void RunDestroyQueue()
        {
            for (int round = 0; round < 100; round++)
            {
                var due = s_destroyQueue.FindAll(e => e.Value <= Time.s_timeUs);
                if (due.Count == 0)
                {
                    return;
                }
                s_destroyQueue.RemoveAll(e => e.Value <= Time.s_timeUs);
                foreach (var e in due)
                {
                    DestroyNow(e.Key);
                }
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            switch (obj)
            {
                case GameObject go:
                    DestroyGameObject(go);
                    break;
                case Transform _:
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    break;
                case Component c:
                    DestroyComponent(c);
                    break;
                default:
                    obj.m_destroyed = true;
                    break;
            }
        }

        /// <summary>OnDisable, then OnDestroy through the hierarchy; then it is gone (== null) and Destroyed is raised.</summary>
        private static void DestroyGameObject(GameObject go)
        {
            if (go.IsLive)
            {
                Deactivate(go, true);
            }
            var all = new List<GameObject>();
            CollectTree(go.m_transform, all);
            foreach (var g in all)
            {
                foreach (var c in g.m_components.ToArray())
                {
                    if (c is MonoBehaviour mb && mb.m_awoken && !mb.m_destroyed)
                    {
                        Messages.Send(mb, "OnDestroy", null, false);
                    }
                }
            }
            var t = go.m_transform;
            t.m_parent?.m_children.Remove(t);
            t.m_parent = null;
            foreach (var g in all)
            {
                foreach (var c in g.m_components)
                {
                    c.m_destroyed = true;
                    Unregister(c);
                }
                g.m_destroyed = true;
                s_objects.Remove(g);
            }
            foreach (var g in all)
            {
                g.RaiseDestroyed();
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is Behaviour b && b.m_onEnabled)
            {
                CallOnDisable(b);
            }
            if (c is MonoBehaviour mb && mb.m_awoken)
            {
                Messages.Send(mb, "OnDestroy", null, false);
            }
            c.m_destroyed = true;
            c.m_gameObject.m_components.Remove(c);
            Unregister(c);
        }

        internal static void CollectTree(Transform t, List<GameObject> into)
        {
            into.Add(t.m_gameObject);
            foreach (var child in t.m_children)
            {
                CollectTree(child, into);
            }
        }
    }

    /// <summary>Finds Unity messages by name through the class hierarchy, public or private, and calls them.</summary>
    internal static class Messages
    {
        private static readonly Dictionary<(Type, string, int), MethodInfo> s_cache = new Dictionary<(Type, string, int), MethodInfo>();

        /// <summary>The most derived method of that name taking args (or, failing that, 0 or 1) parameters.</summary>
        internal static MethodInfo Find(Type type, string name, int args)
        {
            var key = (type, name, args);
            if (s_cache.TryGetValue(key, out var found))
            {
                return found;
            }
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                MethodInfo fallback = null;
                foreach (var m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    int n = m.GetParameters().Length;
                    if (n == args)
                    {
                        found = m;
                        break;
                    }
                    if (n <= 1 && fallback == null)
                    {
                        fallback = m;
                    }
                }
                found ??= fallback;
                if (found != null)
                {
                    break;
                }
            }
            s_cache[key] = found;
            return found;
        }

        /// <summary>Calls the message if the behaviour has it; an IEnumerator result runs as a coroutine.</summary>
        internal static bool Send(MonoBehaviour mb, string name, object arg, bool hasArg)
        {
            var m = Find(mb.GetType(), name, hasArg ? 1 : 0);
            if (m == null)
            {
                return false;
            }
            try
            {
                var result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (result is IEnumerator routine && mb.Exists && mb.m_gameObject.IsLive)
                {
                    PlayerLoop.StartCoroutine(mb, routine, null);
                }
            }
            catch (Exception e)
            {
                PlayerLoop.Report(e);
            }
            return true;
        }
    }
}
