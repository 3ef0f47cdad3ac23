// Stand-in for UniRx schedulers: both run on the main thread's frames; MainThreadIgnoreTimeScale
// counts unscaled time.
namespace UniRx
{
    public interface IScheduler
    {
    }

    public static class Scheduler
    {
        public static readonly IScheduler MainThread = new MainThreadScheduler(false);
        public static readonly IScheduler MainThreadIgnoreTimeScale = new MainThreadScheduler(true);

        internal sealed class MainThreadScheduler : IScheduler
        {
            internal readonly bool IgnoreTimeScale;

            internal MainThreadScheduler(bool ignoreTimeScale)
            {
                IgnoreTimeScale = ignoreTimeScale;
            }
        }
    }
}
