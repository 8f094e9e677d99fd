using System;

/// <summary>
/// 日期工具
/// </summary>
public static class DateTimeGapExtension
{
    /// <summary>
    /// 是否同一天(按日历日)
    /// </summary>
    public static bool IsSameDay(this DateTime time, DateTime other)
    {
        return time.Date == other.Date;
    }

    /// <summary>
    /// 取当天零点,用于比较日期和作为键
    /// </summary>
    public static DateTime GetTimeSpan_day(this DateTime time)
    {
        return time.Date;
    }
}
