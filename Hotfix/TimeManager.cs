using System;
using System.Diagnostics;

/// <summary>
/// The server's clock: the last server time received plus the time passed since.
/// </summary>
public static class TimeManager
{
    /// <summary>
    /// The server's time adjustment, as the server info sends it.
    /// </summary>
    public static int adjustTime;

    private static long serverTimeAtSet = -1;
    private static readonly Stopwatch sinceSet = new Stopwatch();

    public static void SetServerTime(long serverTime)
    {
        serverTimeAtSet = serverTime;
        sinceSet.Restart();
    }

    /// <summary>
    /// Unix seconds on the server's clock; before the server sent its time, this machine's.
    /// </summary>
    public static int GetServerTime()
    {
        if (serverTimeAtSet < 0)
        {
            return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }
        return (int)(serverTimeAtSet + sinceSet.ElapsedMilliseconds / 1000);
    }

    public static DateTime GetServerDateTime()
    {
        return DateTimeOffset.FromUnixTimeSeconds(GetServerTime()).LocalDateTime;
    }

    /// <summary>
    /// The next time, from the server's now, that falls on the given weekday (0 = Sunday) at
    /// hour:min; today's if that moment is still to come.
    /// </summary>
    public static DateTime GetNearestDateByWeek(int week, int hour = 0, int min = 0)
    {
        DateTime now = GetServerDateTime();
        int days = ((week - (int)now.DayOfWeek) % 7 + 7) % 7;
        DateTime date = now.Date.AddDays(days).AddHours(hour).AddMinutes(min);
        if (date <= now)
        {
            date = date.AddDays(7);
        }
        return date;
    }
}
