// Stand-in for UniRx (Subscribe, Skip, Where extension methods on IObservable<T>).
using System;

namespace UniRx
{
    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new ActionObserver<T>(onNext));
        }

        /// <summary>Drops the first count values of each subscription (Skip(1) drops a property's replay).</summary>
        public static IObservable<T> Skip<T>(this IObservable<T> source, int count)
        {
            // A negative count skips nothing here; UniRx throws ArgumentOutOfRangeException for
            // it.
            return new SkipObservable<T>(source, count);
        }

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return new WhereObservable<T>(source, predicate);
        }

        private sealed class ActionObserver<T> : IObserver<T>
        {
            private readonly Action<T> onNext;

            public ActionObserver(Action<T> onNext)
            {
                this.onNext = onNext;
            }

            public void OnNext(T value)
            {
                onNext(value);
            }

            /// <summary>
            /// Errors are logged and added to PlayerLoop.Exceptions here; UniRx's Subscribe(onNext)
            /// rethrows them instead.
            /// </summary>
            public void OnError(Exception error)
            {
                UniRxErrors.Report(error);
            }

            public void OnCompleted()
            {
            }
        }

        private sealed class SkipObservable<T> : IObservable<T>
        {
            private readonly IObservable<T> source;
            private readonly int count;

            public SkipObservable(IObservable<T> source, int count)
            {
                this.source = source;
                this.count = count;
            }

            public IDisposable Subscribe(IObserver<T> observer)
            {
                int remaining = count;
                return source.Subscribe(new RelayObserver<T>(observer, value =>
                {
                    if (remaining > 0)
                    {
                        remaining--;
                        return;
                    }
                    observer.OnNext(value);
                }));
            }
        }

        private sealed class WhereObservable<T> : IObservable<T>
        {
            private readonly IObservable<T> source;
            private readonly Func<T, bool> predicate;

            public WhereObservable(IObservable<T> source, Func<T, bool> predicate)
            {
                this.source = source;
                this.predicate = predicate;
            }

            public IDisposable Subscribe(IObserver<T> observer)
            {
                return source.Subscribe(new RelayObserver<T>(observer, value =>
                {
                    // A throwing predicate escapes from OnNext here; UniRx passes the exception to
                    // OnError and ends the subscription.
                    if (predicate(value))
                    {
                        observer.OnNext(value);
                    }
                }));
            }
        }

        /// <summary>Passes OnNext to a custom handler, errors and completion straight on.</summary>
        private sealed class RelayObserver<T> : IObserver<T>
        {
            private readonly IObserver<T> downstream;
            private readonly Action<T> onNext;

            public RelayObserver(IObserver<T> downstream, Action<T> onNext)
            {
                this.downstream = downstream;
                this.onNext = onNext;
            }

            public void OnNext(T value)
            {
                onNext(value);
            }

            public void OnError(Exception error)
            {
                downstream.OnError(error);
            }

            public void OnCompleted()
            {
                downstream.OnCompleted();
            }
        }
    }
}
