using System;
using System.Collections.Generic;

/// <summary>
/// Repeating timers and delayed calls, advanced by the update beat (Timer.Update).
/// A timer calls its action every interval seconds, loop times (-1: without end); CurLoopTimes
/// counts the calls still to come. AddTimeInvoke/AddFrameInvoke call once after a delay in
/// seconds or frames and return an id that KillInvoke cancels.
/// </summary>
public class Timer
{
    /// <summary>
    /// The time of the current beat, scaled.
    /// </summary>
    public static float deltaTime { get; private set; }

    private static readonly List<Timer> running = new List<Timer>();
    private static readonly Dictionary<int, Timer> invokes = new Dictionary<int, Timer>();
    private static int invokeIdSpawn;

    private Action func;
    private float interval;
    private int loop;
    private bool ignoreTimeScale;
    private float delay;
    private float passTime;
    private bool firstDone;
    private int frames = -1;
    private int invokeId;

    public int CurLoopTimes { get; private set; }
    public bool IsRunning { get; private set; }

    /// <summary>
    /// A stopped timer; Start runs it. The first call comes after delay seconds when delay is
    /// above 0, else after one interval.
    /// </summary>
    public static Timer Create(Action func, float interval = 1f, int loop = -1, bool ignoreTimeScale = false, float delay = 0f)
    {
        Timer timer = new Timer();
        timer.func = func;
        timer.interval = interval;
        timer.ignoreTimeScale = ignoreTimeScale;
        timer.delay = delay;
        timer.SetLoop(loop);
        return timer;
    }

    public void SetLoop(int loop)
    {
        this.loop = loop;
        CurLoopTimes = loop;
    }

    public void Start()
    {
        if (IsRunning)
        {
            return;
        }
        IsRunning = true;
        running.Add(this);
    }

    public void Stop()
    {
        IsRunning = false;
    }

    /// <summary>
    /// Starts again from the beginning: the whole loop count and the first wait.
    /// </summary>
    public void ReStart()
    {
        CurLoopTimes = loop;
        passTime = 0;
        firstDone = false;
        Start();
    }

    public void Destroy()
    {
        Stop();
        func = null;
    }

    public static int AddTimeInvoke(float time, Action func)
    {
        return addInvoke(Create(func, time, 1), -1);
    }

    public static int AddFrameInvoke(int frameCount, Action func)
    {
        return addInvoke(Create(func, 0, 1), frameCount);
    }

    public static void KillInvoke(int id)
    {
        if (invokes.TryGetValue(id, out Timer timer))
        {
            invokes.Remove(id);
            timer.Destroy();
        }
    }

    private static int addInvoke(Timer timer, int frameCount)
    {
        if (++invokeIdSpawn == 0)
        {
            ++invokeIdSpawn;
        }
        timer.invokeId = invokeIdSpawn;
        timer.frames = frameCount;
        invokes.Add(invokeIdSpawn, timer);
        timer.Start();
        return invokeIdSpawn;
    }

    /// <summary>
    /// One beat: advances every running timer.
    /// </summary>
    public static void Update(float scaledDeltaTime, float unscaledDeltaTime)
    {
        deltaTime = scaledDeltaTime;
        // Timers started from a call join on the next beat.
        Timer[] timers = running.ToArray();
        foreach (Timer timer in timers)
        {
            timer.tick(timer.ignoreTimeScale ? unscaledDeltaTime : scaledDeltaTime);
        }
        running.RemoveAll(t => !t.IsRunning);
    }

    private void tick(float dt)
    {
        if (!IsRunning)
        {
            return;
        }
        bool due;
        if (frames >= 0)
        {
            due = --frames <= 0;
        }
        else
        {
            passTime += dt;
            float wait = !firstDone && delay > 0 ? delay : interval;
            due = passTime >= wait;
            if (due)
            {
                passTime -= wait;
                firstDone = true;
            }
        }
        if (!due)
        {
            return;
        }
        if (CurLoopTimes > 0)
        {
            CurLoopTimes--;
        }
        if (CurLoopTimes == 0)
        {
            Stop();
            if (invokeId != 0)
            {
                invokes.Remove(invokeId);
            }
        }
        func?.Invoke();
    }
}
