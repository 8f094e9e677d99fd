// Stand-in for UniRx (Observable.Timer / Observable.Interval): timers on the stand-in player loop's clock.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public static class Observable
    {
        /// <summary>Emits 0 once, dueTime after each Subscribe, then completes.</summary>
        public static IObservable<long> Timer(TimeSpan dueTime)
        {
            return new TimerObservable(dueTime.TotalSeconds, null);
        }

        /// <summary>Emits 0, 1, 2... every period after each Subscribe.</summary>
        public static IObservable<long> Interval(TimeSpan period)
        {
            return new TimerObservable(period.TotalSeconds, period.TotalSeconds);
        }

        private sealed class TimerObservable : IObservable<long>
        {
            private readonly double dueSeconds;
            private readonly double? periodSeconds;

            public TimerObservable(double dueSeconds, double? periodSeconds)
            {
                this.dueSeconds = Math.Max(0, dueSeconds);
                this.periodSeconds = periodSeconds;
            }

            public IDisposable Subscribe(IObserver<long> observer)
            {
                if (observer == null)
                {
                    throw new ArgumentNullException(nameof(observer));
                }
                var timer = new TimerRunner.Entry(observer, Time.time + dueSeconds, periodSeconds);
                TimerRunner.Add(timer);
                return timer;
            }
        }
    }

    /// <summary>
    /// Runs every subscribed timer from one PlayerLoop ticker, reading Time.time. Cleared on PlayerLoop.Resetting.
    /// </summary>
    internal static class TimerRunner
    {
        // Float clock steps (0.02 added 50 times) may end a hair below the due time.
        private const double Epsilon = 1e-4;

        private static readonly List<Entry> timers = new List<Entry>();

        static TimerRunner()
        {
            PlayerLoop.AddTicker(Tick);
            PlayerLoop.Resetting += Clear;
        }

        internal static void Add(Entry timer)
        {
            timers.Add(timer);
        }

        private static void Tick()
        {
            double now = Time.time;
            foreach (Entry timer in timers.ToArray())
            {
                timer.Run(now);
            }
            timers.RemoveAll(t => t.IsDisposed);
        }

        private static void Clear()
        {
            foreach (Entry timer in timers)
            {
                timer.Dispose();
            }
            timers.Clear();
        }

        internal sealed class Entry : IDisposable
        {
            private readonly IObserver<long> observer;
            private readonly double? period;
            private double due;
            private long count;

            public Entry(IObserver<long> observer, double due, double? period)
            {
                this.observer = observer;
                this.due = due;
                this.period = period;
            }

            public bool IsDisposed { get; private set; }

            public void Run(double now)
            {
                while (!IsDisposed && now + Epsilon >= due)
                {
                    try
                    {
                        observer.OnNext(count++);
                    }
                    catch (Exception e)
                    {
                        // The timer ends, as a UniRx stream ends on an exception in onNext.
                        IsDisposed = true;
                        UniRxErrors.Report(e);
                        return;
                    }
                    if (period == null)
                    {
                        IsDisposed = true;
                        observer.OnCompleted();
                        return;
                    }
                    if (period.Value <= 0)
                    {
                        // A zero period fires once a frame.
                        due = now + Epsilon * 2;
                        return;
                    }
                    due += period.Value;
                }
            }

            public void Dispose()
            {
                IsDisposed = true;
            }
        }
    }
}
