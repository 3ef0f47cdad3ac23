// Stand-in for UniRx: Subscribe with actions, and AddTo, which disposes a subscription when its
// GameObject is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    public static class ObservableExtensions
    {
        /// <summary>Without an onError, an error is thrown where it happens.</summary>
        public static IDisposable Subscribe<T>(this IObservable<T> source)
        {
            return source.Subscribe(new AnonymousObserver<T>(null, null, null));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext)
        {
            return source.Subscribe(new AnonymousObserver<T>(onNext, null, null));
        }

        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext, Action<Exception> onError)
        {
            return source.Subscribe(new AnonymousObserver<T>(onNext, onError, null));
        }
    }

    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, GameObject gameObject) where T : IDisposable
        {
            if (gameObject == null)
            {
                disposable.Dispose();
                return disposable;
            }
            var trigger = gameObject.GetComponent<ObservableDestroyTrigger>();
            if (trigger == null)
            {
                trigger = gameObject.AddComponent<ObservableDestroyTrigger>();
            }
            // Unity never calls OnDestroy on a GameObject that was never active, so UniRx's AddTo
            // also watches such objects; this stub does not.
            trigger.Add(disposable);
            return disposable;
        }

        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable
        {
            if (component == null)
            {
                disposable.Dispose();
                return disposable;
            }
            return disposable.AddTo(component.gameObject);
        }
    }

    /// <summary>Disposes what was added to its GameObject when that is destroyed; a copy made by
    /// Instantiate starts empty.</summary>
    public sealed class ObservableDestroyTrigger : MonoBehaviour
    {
        [NonSerialized] private readonly List<IDisposable> m_Disposables = new List<IDisposable>();
        [NonSerialized] private bool m_Destroyed;

        internal void Add(IDisposable disposable)
        {
            if (m_Destroyed)
            {
                disposable.Dispose();
                return;
            }
            m_Disposables.Add(disposable);
        }

        private void OnDestroy()
        {
            m_Destroyed = true;
            foreach (var disposable in m_Disposables.ToArray())
            {
                disposable.Dispose();
            }
            m_Disposables.Clear();
        }
    }
}
