/*
 * Spreads a list of items over background threads that each claim the next unclaimed index. A
 * per-frame update registered with UpdateEvents reports the finished fraction and calls the
 * completion callback once every item has returned. Destroy unregisters the update and drops the
 * callbacks, while threads already running keep their own reference to the list.
 */
using System;
using System.Collections.Generic;
using System.Threading;

/// <summary>
/// One piece of work of a ThreadTask, run on a worker thread.
/// </summary>
public interface IThreadTaskItem
{
    void StartTask();
}

/// <summary>
/// Runs its items on worker threads; progress and completion are reported on the main thread's frames.
/// </summary>
public class ThreadTask
{
    private List<IThreadTaskItem> items;
    private Action<float> progressCallBack;
    private Action completeCallBack;
    /// <summary>
    /// Starts at -1 so that the first Interlocked.Increment hands out index 0; each index goes to
    /// exactly one thread.
    /// </summary>
    private int nextIndex = -1;
    private int finishedCount;
    private readonly int threadCount;

    public ThreadTask(List<IThreadTaskItem> items, Action<float> progressCallBack, Action completeCallBack, int threadCount = 4)
    {
        this.items = items;
        this.progressCallBack = progressCallBack;
        this.completeCallBack = completeCallBack;
        this.threadCount = Math.Max(1, Math.Min(threadCount, items.Count));
    }

    public void Start()
    {
        for (int i = 0; i < threadCount; i++)
            new Thread(run) { IsBackground = true }.Start();
        UpdateEvents.Register(update);
    }

    private void run()
    {
        var list = items;
        while (list != null)
        {
            int index = Interlocked.Increment(ref nextIndex);
            if (index >= list.Count)
                break;
            list[index].StartTask();
            // Counted only after StartTask returns, so progress reflects items finished, not items
            // started.
            Interlocked.Increment(ref finishedCount);
        }
    }

    private void update()
    {
        int total = items == null ? 0 : items.Count;
        int finished = Volatile.Read(ref finishedCount);
        // An empty list reports 1 and completes on the first frame.
        progressCallBack?.Invoke(total == 0 ? 1f : (float)finished / total);
        if (finished < total)
            return;
        UpdateEvents.UnRegister(update);
        var callBack = completeCallBack;
        completeCallBack = null;
        callBack?.Invoke();
    }

    public void Destroy()
    {
        UpdateEvents.UnRegister(update);
        items = null;
        progressCallBack = null;
        completeCallBack = null;
    }
}
