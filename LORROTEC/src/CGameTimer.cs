using System;
using System.Globalization;

/// <summary>
/// The game's clock for timed offers, leagues and the superstar of the day. Times are compared
/// in UTC against the device clock.
/// </summary>
public class CGameTimer : MBSingleton<CGameTimer>
{
    /// <summary>The format of the campaign times, e.g. "25/12/17,18:30:00" (day first, UTC).</summary>
    private const string CAMPAIGN_TIME_FORMAT = "dd/MM/yy,HH:mm:ss";

    private static DateTime Now
    {
        get { return DateTime.UtcNow; }
    }

    /// <summary>True when now lies between the two UTC times, both included.</summary>
    public bool TimeBetween(DateTime a_start, DateTime a_end)
    {
        DateTime l_now = Now;
        return l_now >= a_start.ToUniversalTime() && l_now <= a_end.ToUniversalTime();
    }

    /// <summary>
    /// True when the campaign time (dd/MM/yy,HH:mm:ss, UTC, or any form DateTime can read) has
    /// come. A time that cannot be read throws FormatException.
    /// </summary>
    public bool IsTimePassed(string a_strTime)
    {
        DateTime l_time;
        if (!DateTime.TryParseExact(a_strTime, CAMPAIGN_TIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out l_time))
        {
            l_time = DateTime.Parse(a_strTime, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
        }
        return Now >= l_time;
    }

    /// <summary>
    /// The time left until the UTC refresh time as HH:MM:SS, hours running past 24. a_bTimeLeft
    /// is true while the countdown runs and false once it is over (the page then hides its
    /// timer), when the text is 00:00:00.
    /// </summary>
    public string GetTimeLeftForSOTD(DateTime a_refreshTime, out bool a_bTimeLeft)
    {
        TimeSpan l_left = a_refreshTime.ToUniversalTime() - Now;
        a_bTimeLeft = l_left > TimeSpan.Zero;
        if (!a_bTimeLeft)
        {
            l_left = TimeSpan.Zero;
        }
        return ((int)l_left.TotalHours).ToString("00") + ":" + l_left.Minutes.ToString("00") + ":" + l_left.Seconds.ToString("00");
    }
}
