/*
 * Maps server time onto a repeating game day in which 300 real seconds make one game hour, and
 * sorts the current game hour into a TimeSection. updateGameTime derives passSeconds and passHours
 * at most once per frame. Every query that goes through GetGameTimeSection refreshes them first,
 * so ToNextSectionLeftTime reads values from the same frame.
 */
using UnityEngine;

/// <summary>
/// 🔹 核心设计：“现实一分钟 = 游戏时间12分钟”
/// 🔸 优化的实现：使用 Time.frameCount，确保 GameTime 只在帧开始时更新，减少计算。
/// 🔸 每帧计算 gameSeconds，但只在 Time.frameCount 变化时进行计算。
/// ✅ 支持**逆向转换**（游戏时间 → 真实时间）。
/// </summary>
public class GameInnerTime
{
    //interval 5real = 1hour game time
    private const int REAL_HOUR_SECONDS = 3600;
    private const int REAL_DAY_SECONDS = 86400;

    private const int HOUR_SECONDS = 300;
    private const int DAY_SECONDS = 7200;

    private const int MORNING_START_H = 4;
    private const int MORNING_START_S = MORNING_START_H * REAL_HOUR_SECONDS;
    private const int NOON_START_H = 7;
    private const int NOON_START_S = NOON_START_H * REAL_HOUR_SECONDS;
    private const int EVENING_START_H = 16;
    private const int EVENING_START_S = EVENING_START_H * REAL_HOUR_SECONDS;
    private const int NIGHT_START_H = 19;
    private const int NIGHT_START_S = NIGHT_START_H * REAL_HOUR_SECONDS;

    //固定作为起始点的时间戳
    private const long era = 988284391;
    /// <summary>
    /// Game-day second (0 to 86399 for a non-negative stamp) and game hour, shared by all queries
    /// and cached per frame.
    /// </summary>
    private static int passHours;
    private static int passSeconds;

    /// <summary>
    /// 3600 / 300 gives 12 game seconds per real second; the second constant is the inverse, used
    /// to convert back.
    /// </summary>
    private const float RealTime_To_GameTime_Rate = (float)REAL_HOUR_SECONDS / HOUR_SECONDS;
    private const float GameTime_To_RealTime_Rate = (float)HOUR_SECONDS / REAL_HOUR_SECONDS;

    private const int MORNING_DELAY_SECONDS = (NOON_START_H - MORNING_START_H) * REAL_HOUR_SECONDS;
    private const int NOON_DELAY_SECONDS = (EVENING_START_H - NOON_START_H) * REAL_HOUR_SECONDS;
    private const int EVENING_DELAY_SECONDS = (NIGHT_START_H - EVENING_START_H) * REAL_HOUR_SECONDS;
    private const int NIGHT_DELAY_SECONDS = (24 - NIGHT_START_H + MORNING_START_H) * REAL_HOUR_SECONDS;

    private static int ntTimeUpdateFC;

    public static long GetGameTimeStamp()
    {
        return TimeManager.GetServerTime() - era;
    }

    /// <summary>
    /// By game hour: 19–23 and 0–3 give Night, 4–6 Midnight, 7–15 Noon, and 16–18 Evening.
    /// </summary>
    public static TimeSection GetGameTimeSection()
    {
        updateGameTime();

        if (passHours >= NIGHT_START_H && passHours < 24 || passHours >= 0 && passHours < MORNING_START_H)
        {
            return TimeSection.Night;
        }
        else if (passHours < NOON_START_H)
        {
            return TimeSection.Midnight;
        }
        else if (passHours < EVENING_START_H)
        {
            return TimeSection.Noon;
        }
        else
        {
            return TimeSection.Evening;
        }
    }


    /// <summary>
    /// The result is in game seconds; at passSeconds 20000 (hour 5, Midnight) it is 25200 − 20000 =
    /// 5200.
    /// </summary>
    public static int ToNextSectionLeftTime()
    {
        var section = GetGameTimeSection();

        if (section == TimeSection.Midnight)
        {
            return NOON_START_S - passSeconds;
        }
        else if (section == TimeSection.Noon)
        {
            return EVENING_START_S - passSeconds;
        }
        else if (section == TimeSection.Evening)
        {
            return NIGHT_START_S - passSeconds;
        }
        else
        {
            // Night spans midnight: before hour 4 the target is today's 4:00, otherwise 4:00 of
            // the next day. At passSeconds 72000 the result is 86400 − 72000 + 14400 = 28800.
            if (passHours < (MORNING_START_H - 0))
            {
                return MORNING_START_S - passSeconds;
            }
            return REAL_DAY_SECONDS - passSeconds + MORNING_START_S;
        }
    }


    public static int ToNextSectionLeftRealTime()
    {
        // Converts game seconds to real seconds by the factor 300/3600, truncating, so 5200
        // becomes 433.
        return (int)(ToNextSectionLeftTime() * GameTime_To_RealTime_Rate);
    }


    public static int GetCurSectionDelayTime()
    {
        var section = GetGameTimeSection();

        // These are each section's length in real seconds: three game hours of Midnight or Evening
        // are 3 × 300 = 900, and nine hours of Noon or Night are 2700.
        switch(section)
        {
            case TimeSection.Midnight:
                return 900;
            case TimeSection.Noon:
                return 2700;
            case TimeSection.Evening:
                return 900;
            default:
                return 2700;
        }
    }


    private static void updateGameTime()
    {
        if (Time.frameCount == ntTimeUpdateFC)
            return;

        // The operators evaluate left to right: the stamp is wrapped to a 7200-second cycle and
        // then scaled by 12. A stamp of 7500 gives 300 × 12 = 3600 game seconds, which is hour 1.
        passSeconds = (int)(GetGameTimeStamp() % DAY_SECONDS * RealTime_To_GameTime_Rate);// 现实时间转换游戏时间
        passHours = passSeconds / REAL_HOUR_SECONDS;
        ntTimeUpdateFC = Time.frameCount;
    }

}
