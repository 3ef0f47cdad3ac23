using System;
using System.Collections.Generic;

/// <summary>
/// Hands calls from worker threads to the main thread; they run in the next frame.
/// </summary>
public class SynchToMainThread
{
    public static SynchToMainThread Instance { get; } = new SynchToMainThread();

    private readonly Queue<Action> queue = new Queue<Action>();

    public void Post(Action action)
    {
        lock (queue)
            queue.Enqueue(action);
    }

    public void Post<T>(Action<T> action, T arg)
    {
        Post(() => action(arg));
    }

    internal void Update()
    {
        while (true)
        {
            Action action;
            lock (queue)
            {
                if (queue.Count == 0)
                    return;
                action = queue.Dequeue();
            }
            action();
        }
    }
}
