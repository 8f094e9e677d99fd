using System;

/// <summary>
/// 日期工具
/// </summary>
public static class DateTimeGapExtension
{
    /// <summary>
    /// 是否同一天 (calendar day)
    /// </summary>
    public static bool IsSameDay(this DateTime time, DateTime other)
    {
        return time.Date == other.Date;
    }

    /// <summary>
    /// 取当天零点, so days can be compared and used as keys
    /// </summary>
    public static DateTime GetTimeSpan_day(this DateTime time)
    {
        return time.Date;
    }
}
