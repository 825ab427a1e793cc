/*
 * Counts whole local days since 1 January 1970, truncated, so 19000.9 elapsed days returns 19000
 * and the day turns over at local midnight.
 */
using System;
using UnityEngine;

public class TimeUtil
{
    public TimeUtil()
    {
    }




    public static int GetTimeSpanDays()
    {
        DateTime dt = new DateTime(1970, 1, 1);
        DateTime nowTime = DateTime.Now;
        TimeSpan ts1 = new TimeSpan(dt.Ticks);
        TimeSpan ts2 = new TimeSpan(nowTime.Ticks);
        TimeSpan ts = ts2.Subtract(ts1);
        return (int)ts.TotalDays;
    }
}
