using System.Threading.Tasks;

/// <summary>
/// Awaitable frame delays; the awaiting code goes on in the main thread's frame.
/// </summary>
public static class AsyncDelay
{
    public static Task WaitFrames(int frames)
    {
        var source = new TaskCompletionSource<bool>();
        int left = frames;
        System.Action tick = null;
        tick = () =>
        {
            if (--left > 0)
                return;
            UpdateEvents.UnRegister(tick);
            source.SetResult(true);
        };
        UpdateEvents.Register(tick);
        return source.Task;
    }
}
