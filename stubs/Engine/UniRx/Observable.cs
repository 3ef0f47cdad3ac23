// Stand-in for UniRx's Observable: the factories and operators the game calls. Timers and
// coroutines run on the main thread's frames; Start runs its function on the thread pool.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace UniRx
{
    public static class Observable
    {
        /// <summary>0, 1, 2, ... once per period of scaled time, at most one a frame.</summary>
        public static IObservable<long> Interval(TimeSpan period) => Ticks(period, period, Scheduler.MainThread);

        /// <summary>0 once after dueTime, then completes.</summary>
        public static IObservable<long> Timer(TimeSpan dueTime, IScheduler scheduler) => Ticks(dueTime, null, scheduler);

        private static IObservable<long> Ticks(TimeSpan dueTime, TimeSpan? period, IScheduler scheduler)
        {
            bool unscaled = scheduler is Scheduler.MainThreadScheduler s && s.IgnoreTimeScale;
            return new AnonymousObservable<long>(observer =>
            {
                var cancel = new BooleanDisposable();
                double wait = dueTime.TotalSeconds;
                long count = 0;
                MainThreadDispatcher.AddTicker((scaledDelta, unscaledDelta) =>
                {
                    if (cancel.IsDisposed)
                    {
                        return false;
                    }
                    wait -= unscaled ? unscaledDelta : scaledDelta;
                    if (wait > 0)
                    {
                        return true;
                    }
                    observer.OnNext(count++);
                    if (period == null)
                    {
                        observer.OnCompleted();
                        return false;
                    }
                    wait += Math.Max(period.Value.TotalSeconds, 0);
                    return !cancel.IsDisposed;
                });
                return cancel;
            });
        }

        /// <summary>
        /// Runs the coroutine on the main thread; emits Unit once it ends, or its exception as an error. Disposing
        /// stops it before its next own step: a coroutine it is running (a yielded IEnumerator) runs to its end.
        /// </summary>
        public static IObservable<Unit> FromCoroutine(Func<IEnumerator> coroutine)
        {
            return new AnonymousObservable<Unit>(observer =>
            {
                var cancel = new BooleanDisposable();
                var dispatcher = MainThreadDispatcher.Instance;
                dispatcher.StartCoroutine(RunCoroutine(coroutine(), observer, cancel));
                return cancel;
            });
        }

        private static IEnumerator RunCoroutine(IEnumerator root, IObserver<Unit> observer, BooleanDisposable cancel)
        {
            var stack = new Stack<IEnumerator>();
            stack.Push(root);
            while (stack.Count > 0)
            {
                if (stack.Count == 1 && cancel.IsDisposed)
                {
                    yield break;
                }
                bool moved;
                try
                {
                    moved = stack.Peek().MoveNext();
                }
                catch (Exception e)
                {
                    observer.OnError(e);
                    yield break;
                }
                if (!moved)
                {
                    stack.Pop();
                    continue;
                }
                object current = stack.Peek().Current;
                if (current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                yield return current;
            }
            if (!cancel.IsDisposed)
            {
                observer.OnNext(Unit.Default);
                observer.OnCompleted();
            }
        }

        /// <summary>Runs the function on the thread pool and emits its result there.</summary>
        public static IObservable<T> Start<T>(Func<T> function)
        {
            return new AnonymousObservable<T>(observer =>
            {
                var cancel = new BooleanDisposable();
                Task.Run(() =>
                {
                    T result;
                    try
                    {
                        result = function();
                    }
                    catch (Exception e)
                    {
                        if (!cancel.IsDisposed)
                        {
                            observer.OnError(e);
                        }
                        return;
                    }
                    if (!cancel.IsDisposed)
                    {
                        observer.OnNext(result);
                        observer.OnCompleted();
                    }
                });
                return cancel;
            });
        }

        /// <summary>Calls onError with the source's error, then passes the error on.</summary>
        public static IObservable<T> DoOnError<T>(this IObservable<T> source, Action<Exception> onError)
        {
            return new AnonymousObservable<T>(observer => source.Subscribe(new AnonymousObserver<T>(
                observer.OnNext,
                e =>
                {
                    onError(e);
                    observer.OnError(e);
                },
                observer.OnCompleted)));
        }

        /// <summary>Delivers the source's notifications on the main thread at the next frame.</summary>
        public static IObservable<T> ObserveOnMainThread<T>(this IObservable<T> source)
        {
            return new AnonymousObservable<T>(observer =>
            {
                var cancel = new BooleanDisposable();
                void Post(Action action) => MainThreadDispatcher.Post(() =>
                {
                    if (!cancel.IsDisposed)
                    {
                        action();
                    }
                });
                var inner = source.Subscribe(new AnonymousObserver<T>(
                    value => Post(() => observer.OnNext(value)),
                    e => Post(() => observer.OnError(e)),
                    () => Post(observer.OnCompleted)));
                return new AnonymousDisposable(() =>
                {
                    cancel.Dispose();
                    inner.Dispose();
                });
            });
        }
    }
}
