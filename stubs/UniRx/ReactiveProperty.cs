// Stand-in for UniRx (ReactiveProperty<T>): a value that tells its subscribers its current value and each change.
using System;
using System.Collections.Generic;

namespace UniRx
{
    /// <summary>
    /// Holds a value. A subscriber gets the current value at once, then every new value that differs
    /// from the last (EqualityComparer&lt;T&gt;.Default). Not [Serializable]: the engine stand-in neither
    /// fills nor copies it, so each component instance keeps the one its field initialiser made.
    /// </summary>
    public class ReactiveProperty<T> : IObservable<T>, IDisposable
    {
        private T value;
        private readonly List<Subscription> subscriptions = new List<Subscription>();
        private bool disposed;

        public ReactiveProperty() : this(default(T))
        {
        }

        public ReactiveProperty(T initialValue)
        {
            value = initialValue;
        }

        public T Value
        {
            get { return value; }
            set
            {
                if (EqualityComparer<T>.Default.Equals(this.value, value))
                {
                    return;
                }
                this.value = value;
                if (disposed)
                {
                    return;
                }
                foreach (Subscription s in subscriptions.ToArray())
                {
                    s.Notify(value);
                }
            }
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (observer == null)
            {
                throw new ArgumentNullException(nameof(observer));
            }
            var subscription = new Subscription(this, observer);
            if (disposed)
            {
                observer.OnCompleted();
                return subscription;
            }
            subscriptions.Add(subscription);
            subscription.Notify(value);
            return subscription;
        }

        /// <summary>Ends the property: subscribers are completed and dropped.</summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            disposed = true;
            Subscription[] all = subscriptions.ToArray();
            subscriptions.Clear();
            foreach (Subscription s in all)
            {
                s.Complete();
            }
        }

        public override string ToString()
        {
            return value == null ? "null" : value.ToString();
        }

        private sealed class Subscription : IDisposable
        {
            private readonly ReactiveProperty<T> owner;
            private readonly IObserver<T> observer;
            private bool isDisposed;

            public Subscription(ReactiveProperty<T> owner, IObserver<T> observer)
            {
                this.owner = owner;
                this.observer = observer;
            }

            public void Notify(T v)
            {
                if (isDisposed)
                {
                    return;
                }
                try
                {
                    observer.OnNext(v);
                }
                catch (Exception e)
                {
                    // As in Unity the exception is logged; the subscription stays.
                    UniRxErrors.Report(e);
                }
            }

            public void Complete()
            {
                if (isDisposed)
                {
                    return;
                }
                isDisposed = true;
                try
                {
                    observer.OnCompleted();
                }
                catch (Exception e)
                {
                    UniRxErrors.Report(e);
                }
            }

            public void Dispose()
            {
                if (isDisposed)
                {
                    return;
                }
                isDisposed = true;
                owner.subscriptions.Remove(this);
            }
        }
    }

    /// <summary>Where the stand-in's caught subscriber exceptions go (Unity's log and PlayerLoop.Exceptions).</summary>
    internal static class UniRxErrors
    {
        internal static void Report(Exception e)
        {
            UnityEngine.PlayerLoop.Exceptions.Add(e);
            UnityEngine.Debug.LogException(e);
        }
    }
}
