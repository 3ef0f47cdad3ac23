/*
 * Splits a duration into zero-padded text parts for countdown displays, and turns a Unix timestamp
 * string in seconds into a local DateTime. The two countdown methods take different units:
 * CountDownTime reads milliseconds, CountDownTimeAndDay reads seconds.
 */
using System;

public static class TimeFormat
{
    /// <summary>
    /// 倒计时Format
    /// </summary>
    /// <param name="time">距离时间戳</param>
    public static string[] CountDownTime(long time)
    {
        var endTime = time;
        // Input is milliseconds and whole days are dropped, so 90061000 ms (1 day 1:01:01) gives
        // "01", "01", "01".
        var second = (int)(endTime % 60000 / 1000);
        var minute = (int)(endTime % 3600000 / 60000);
        var hour = (int)(endTime % 86400000 / 3600000);
        var sHour = hour < 10 ? "0" + hour : hour + "";
        var sMinute = minute < 10 ? "0" + minute : minute + "";
        var sSecond = second < 10 ? "0" + second : second + "";
        return new[] { sHour, sMinute, sSecond };
    }

    /// <summary>
    /// 倒计时存在天
    /// </summary>
    public static string[] CountDownTimeAndDay(long time)
    {
        var endTime = time;
        // Input is seconds; 90061 gives "01", "01", "01", "01", and more than 99 days is shown
        // without padding.
        var second = (int)(endTime % 60);
        var minute = (int)(endTime % 3600 / 60);
        var hour = (int)(endTime % 86400 / 3600);
        var day = (int)(endTime / 86400);
        var day_ = day < 10 ? "0" + day : day + "";
        var sHour = hour < 10 ? "0" + hour : hour + "";
        var sMinute = minute < 10 ? "0" + minute : minute + "";
        var sSecond = second < 10 ? "0" + second : second + "";
        return new[] { day_, sHour, sMinute, sSecond };
    }

    public static DateTime GetDateTime(string timeStamp)
    {
        System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        // Adding seven zeros turns seconds into 100-nanosecond ticks, for example "1" becomes
        // 10000000 ticks, one second.
        long lTime = long.Parse(timeStamp + "0000000");
        TimeSpan toNow = new TimeSpan(lTime); //让时间戳加上转化后的长整形,返回一个加上时间戳的新时间
        // The span is added to the UTC epoch, then converted to the machine's local time zone.
        return startTime.Add(toNow).ToLocalTime();
    }
}
