using System.Diagnostics;

/// <summary>
/// One shared stopwatch for timing steps of the start.
/// </summary>
public class StopWatchSingle
{
    public static StopWatchSingle Instance { get; } = new StopWatchSingle();

    private readonly Stopwatch watch = new Stopwatch();

    public void Start()
    {
        watch.Restart();
    }

    /// <summary> Stops and returns the milliseconds since Start. </summary>
    public long StopWithTime()
    {
        watch.Stop();
        return watch.ElapsedMilliseconds;
    }
}
