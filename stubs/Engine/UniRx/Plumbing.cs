// Stand-in for UniRx: the small observable, observer, subject and disposable classes behind the
// operators. An observer stops after its first error or completion.
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

namespace UniRx
{
    internal sealed class AnonymousObservable<T> : IObservable<T>
    {
        private readonly Func<IObserver<T>, IDisposable> m_Subscribe;

        public AnonymousObservable(Func<IObserver<T>, IDisposable> subscribe)
        {
            m_Subscribe = subscribe;
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            var safe = new AnonymousObserver<T>(observer.OnNext, observer.OnError, observer.OnCompleted);
            var inner = m_Subscribe(safe);
            // In UniRx, Observable.Create disposes the subscription once an error or completion
            // passes through; here the inner disposable waits for this Dispose.
            return new AnonymousDisposable(() =>
            {
                safe.Stop();
                inner?.Dispose();
            });
        }
    }

    internal sealed class AnonymousObserver<T> : IObserver<T>
    {
        private readonly Action<T> m_OnNext;
        private readonly Action<Exception> m_OnError;
        private readonly Action m_OnCompleted;
        private volatile bool m_Stopped;

        public AnonymousObserver(Action<T> onNext, Action<Exception> onError, Action onCompleted)
        {
            m_OnNext = onNext;
            m_OnError = onError;
            m_OnCompleted = onCompleted;
        }

        public void Stop() => m_Stopped = true;

        public void OnNext(T value)
        {
            if (!m_Stopped)
            {
                m_OnNext?.Invoke(value);
            }
        }

        public void OnError(Exception error)
        {
            if (!m_Stopped)
            {
                m_Stopped = true;
                if (m_OnError == null)
                {
                    ExceptionDispatchInfo.Capture(error).Throw();
                }
                m_OnError(error);
            }
        }

        public void OnCompleted()
        {
            if (!m_Stopped)
            {
                m_Stopped = true;
                m_OnCompleted?.Invoke();
            }
        }
    }

    /// <summary>
    /// UniRx's Subject also takes OnError and OnCompleted and hands that end on to later
    /// subscribers; this one only relays OnNext.
    /// </summary>
    internal sealed class Subject<T> : IObservable<T>
    {
        private readonly List<IObserver<T>> m_Observers = new List<IObserver<T>>();

        public void OnNext(T value)
        {
            IObserver<T>[] observers;
            lock (m_Observers)
            {
                observers = m_Observers.ToArray();
            }
            foreach (var observer in observers)
            {
                observer.OnNext(value);
            }
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            lock (m_Observers)
            {
                m_Observers.Add(observer);
            }
            return new AnonymousDisposable(() =>
            {
                lock (m_Observers)
                {
                    m_Observers.Remove(observer);
                }
            });
        }
    }

    internal class AnonymousDisposable : IDisposable
    {
        private Action m_Dispose;

        public AnonymousDisposable(Action dispose)
        {
            m_Dispose = dispose;
        }

        public void Dispose()
        {
            var dispose = System.Threading.Interlocked.Exchange(ref m_Dispose, null);
            dispose?.Invoke();
        }
    }

    internal sealed class BooleanDisposable : IDisposable
    {
        private volatile bool m_Disposed;

        public bool IsDisposed => m_Disposed;

        public void Dispose() => m_Disposed = true;
    }
}
