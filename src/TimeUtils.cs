using System;
using System.Diagnostics;

/// <summary>
/// Clock readings. Times from the server are milliseconds since 1970-01-01 UTC.
/// </summary>
public static class TimeUtils
{
    static DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    static Stopwatch Clock = Stopwatch.StartNew();

    /// <summary>
    /// Milliseconds since 1970 (epoch true) or, for measuring durations, since the process
    /// started (epoch false, not affected by changes of the system clock).
    /// </summary>
    public static long currentMilliseconds(bool epoch = true)
    {
        if (!epoch) return Clock.ElapsedMilliseconds;
        return (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;
    }

    public static long currentSeconds()
    {
        return currentMilliseconds() / 1000;
    }

    /// <summary>The local time of a server time.</summary>
    public static DateTime OnePointTime(long milliseconds)
    {
        return Epoch.AddMilliseconds(milliseconds).ToLocalTime();
    }

    /// <summary>How many calendar days ago (local time) the server time was; 0 for today.</summary>
    public static int MinToDayAgo(long milliseconds)
    {
        int days = (DateTime.Now.Date - OnePointTime(milliseconds).Date).Days;
        return days < 0 ? 0 : days;
    }
}
