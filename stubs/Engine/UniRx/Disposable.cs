// Stand-in for UniRx's Disposable helper (Unity package): Create wraps an action that runs on the
// first Dispose only.
using System;

namespace UniRx
{
    public static class Disposable
    {
        public static IDisposable Create(Action disposeAction)
        {
            return new AnonymousDisposable(disposeAction);
        }
    }
}

namespace UniRx
{
    /// <summary>Stand-in for UniRx's CompositeDisposable: Clear disposes every added item and empties it.</summary>
    public class CompositeDisposable
    {
        private readonly System.Collections.Generic.List<IDisposable> m_Items = new System.Collections.Generic.List<IDisposable>();

        public void Add(IDisposable item)
        {
            m_Items.Add(item);
        }

        public void Clear()
        {
            foreach (var item in m_Items)
            {
                item.Dispose();
            }
            m_Items.Clear();
        }
    }
}
