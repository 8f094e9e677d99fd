// Stand-in for DOTween (DG.Tweening): Tween, Tweener, Sequence, the callback delegates and enums.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public delegate void DOSetter<in T>(T pNewValue);

    public enum Ease
    {
        Linear,
        InSine,
        OutSine,
        InOutSine,
        InQuad,
        OutQuad,
        InOutQuad,
        OutExpo,
        OutBack,
        OutBounce,
    }

    public enum RotateMode
    {
        Fast,
        LocalAxisAdd,
    }

    /// <summary>
    /// Something the tween runner plays. Its time line is one loop of LoopDuration seconds, repeated
    /// `loops` times (-1 = forever). It starts on the frame after it was created.
    /// </summary>
    public abstract class Tween
    {
        // Float clock steps (0.02 added 50 times) may end a hair below the duration.
        internal const float Epsilon = 1e-4f;

        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal TweenCallback onComplete;
        internal bool autoKill = true;
        internal bool isPlaying = true;
        internal bool active = true;
        internal bool isComplete;
        internal Sequence owner;
        internal readonly int creationFrame;

        private float elapsed;
        private int completedLoops;

        protected Tween()
        {
            creationFrame = UnityEngine.Time.frameCount;
            TweenRunner.Add(this);
        }

        internal abstract float LoopDuration { get; }

        /// <summary>Shows the state `time` seconds into the current loop (time &gt;= LoopDuration = its end).</summary>
        internal abstract void Goto(float time);

        /// <summary>Called when a new loop begins.</summary>
        internal virtual void BeginLoop()
        {
        }

        /// <summary>True when the Unity object this tween animates has been destroyed.</summary>
        internal virtual bool TargetGone
        {
            get { return false; }
        }

        /// <summary>One frame of a top-level tween.</summary>
        internal void Update(float deltaTime)
        {
            elapsed += deltaTime;
            while (active)
            {
                float duration = LoopDuration;
                if (elapsed + Epsilon < duration)
                {
                    Goto(elapsed);
                    return;
                }
                Goto(duration);
                if (!active)
                {
                    return;
                }
                completedLoops++;
                if (loops >= 0 && completedLoops >= Math.Max(1, loops))
                {
                    Finish();
                    return;
                }
                elapsed = Math.Max(0f, elapsed - duration);
                BeginLoop();
                if (duration <= 0f)
                {
                    // An empty loop runs once a frame.
                    elapsed = 0f;
                    return;
                }
            }
        }

        /// <summary>Jumps to the end of the current loop and completes (Kill(true)).</summary>
        internal void CompleteNow()
        {
            if (isComplete)
            {
                return;
            }
            Goto(LoopDuration);
            if (active)
            {
                Finish();
            }
        }

        private void Finish()
        {
            isComplete = true;
            isPlaying = false;
            if (autoKill)
            {
                active = false;
            }
            onComplete?.Invoke();
        }
    }

    /// <summary>Tweens one value from the value it has when the tween starts to an end value.</summary>
    public class Tweener : Tween
    {
        private readonly UnityEngine.Object target;
        private readonly float duration;
        private readonly Func<Action<float>> startup;
        private Action<float> apply;

        /// <param name="target">The animated Unity object (null for a virtual tween).</param>
        /// <param name="startup">Captures the start value and returns the setter of the eased fraction 0..1.</param>
        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> startup)
        {
            this.target = target;
            this.duration = Math.Max(0f, duration);
            this.startup = startup;
        }

        internal override float LoopDuration
        {
            get { return duration; }
        }

        internal override bool TargetGone
        {
            get { return (object)target != null && target == null; }
        }

        internal override void Goto(float time)
        {
            if (apply == null)
            {
                apply = startup();
            }
            if (duration <= 0f || time + Epsilon >= duration)
            {
                apply(1f);
                return;
            }
            apply(Easing.Evaluate(ease, Math.Max(0f, time / duration)));
        }
    }

    /// <summary>Plays appended tweens and callbacks one after another.</summary>
    public class Sequence : Tween
    {
        private readonly List<Item> items = new List<Item>();
        private float duration;

        internal Sequence()
        {
        }

        internal override float LoopDuration
        {
            get { return duration; }
        }

        internal void AddTween(Tween tween)
        {
            tween.owner = this;
            items.Add(new Item { Start = duration, Tween = tween });
            duration += tween.LoopDuration;
        }

        internal void AddCallback(TweenCallback callback)
        {
            items.Add(new Item { Start = duration, Callback = callback });
        }

        internal override void BeginLoop()
        {
            foreach (Item item in items)
            {
                item.Done = false;
            }
        }

        internal override void Goto(float time)
        {
            foreach (Item item in items.ToArray())
            {
                if (!active)
                {
                    return;
                }
                if (item.Done)
                {
                    continue;
                }
                if (time + Epsilon < item.Start)
                {
                    return;
                }
                if (item.Callback != null)
                {
                    item.Done = true;
                    item.Callback();
                    continue;
                }
                Tween tween = item.Tween;
                if (!tween.active)
                {
                    item.Done = true;
                    continue;
                }
                if (tween.TargetGone)
                {
                    // Like DOTween's safe mode: a sequence whose target is gone is killed silently.
                    active = false;
                    return;
                }
                float local = time - item.Start;
                if (local + Epsilon < tween.LoopDuration)
                {
                    tween.Goto(local);
                    return;
                }
                item.Done = true;
                tween.Goto(tween.LoopDuration);
                tween.onComplete?.Invoke();
            }
        }

        private sealed class Item
        {
            public float Start;
            public Tween Tween;
            public TweenCallback Callback;
            public bool Done;
        }
    }

    /// <summary>The ease curves (simple formulas; each gives 0 at 0 and 1 at 1).</summary>
    internal static class Easing
    {
        internal static float Evaluate(Ease ease, float t)
        {
            if (t >= 1f)
            {
                return 1f;
            }
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InSine:
                    return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine:
                    return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine:
                    return -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
                case Ease.InQuad:
                    return t * t;
                case Ease.InOutQuad:
                    return t < 0.5f ? 2f * t * t : 1f - (-2f * t + 2f) * (-2f * t + 2f) / 2f;
                case Ease.OutExpo:
                    return 1f - (float)Math.Pow(2, -10 * t);
                case Ease.OutBack:
                    {
                        const float c1 = 1.70158f;
                        const float c3 = c1 + 1f;
                        float u = t - 1f;
                        return 1f + c3 * u * u * u + c1 * u * u;
                    }
                case Ease.OutBounce:
                    return OutBounce(t);
                default:
                    return 1f - (1f - t) * (1f - t);
            }
        }

        private static float OutBounce(float t)
        {
            const float n1 = 7.5625f;
            const float d1 = 2.75f;
            if (t < 1f / d1)
            {
                return n1 * t * t;
            }
            if (t < 2f / d1)
            {
                t -= 1.5f / d1;
                return n1 * t * t + 0.75f;
            }
            if (t < 2.5f / d1)
            {
                t -= 2.25f / d1;
                return n1 * t * t + 0.9375f;
            }
            t -= 2.625f / d1;
            return n1 * t * t + 0.984375f;
        }
    }

    /// <summary>
    /// Plays every top-level tween from one PlayerLoop ticker (Time.deltaTime). A tween's exception is
    /// logged like the loop's own (Debug.LogException, PlayerLoop.Exceptions) and that tween is killed.
    /// Cleared on PlayerLoop.Resetting.
    /// </summary>
    internal static class TweenRunner
    {
        private static readonly List<Tween> tweens = new List<Tween>();

        static TweenRunner()
        {
            UnityEngine.PlayerLoop.AddTicker(Tick);
            UnityEngine.PlayerLoop.Resetting += Clear;
        }

        internal static void Add(Tween tween)
        {
            tweens.Add(tween);
        }

        private static void Tick()
        {
            float deltaTime = UnityEngine.Time.deltaTime;
            int frame = UnityEngine.Time.frameCount;
            foreach (Tween tween in tweens.ToArray())
            {
                if (!tween.active || tween.owner != null || !tween.isPlaying || tween.isComplete)
                {
                    continue;
                }
                if (tween.creationFrame == frame)
                {
                    continue;
                }
                if (tween.TargetGone)
                {
                    tween.active = false;
                    continue;
                }
                try
                {
                    tween.Update(deltaTime);
                }
                catch (Exception e)
                {
                    tween.active = false;
                    UnityEngine.PlayerLoop.Exceptions.Add(e);
                    UnityEngine.Debug.LogException(e);
                }
            }
            tweens.RemoveAll(t => !t.active || t.owner != null);
        }

        private static void Clear()
        {
            foreach (Tween tween in tweens)
            {
                tween.active = false;
            }
            tweens.Clear();
        }
    }
}
