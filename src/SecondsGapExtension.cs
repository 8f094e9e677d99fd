/// <summary>
/// 秒数格式化
/// </summary>
public static class SecondsGapExtension
{
    /// <summary>
    /// Seconds → "mm:ss" (75 gives "01:15"); a negative count shows as "00:00".
    /// </summary>
    public static string Second_TransFrom_Math(this int seconds)
    {
        if (seconds < 0)
        {
            seconds = 0;
        }
        return string.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
    }
}
