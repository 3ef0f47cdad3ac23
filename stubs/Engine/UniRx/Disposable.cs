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
