/// <summary>
/// 大数单位显示
/// </summary>
public static class UnitExtension
{
    /// <summary>
    /// 12345 gives "1.23万", 123456789 gives "1.23亿"; below 10000 the number itself.
    /// </summary>
    public static string Trans(float value)
    {
        if (value >= 100000000f)
        {
            return (value / 100000000f).GetFloat(2) + "亿";
        }
        if (value >= 10000f)
        {
            return (value / 10000f).GetFloat(2) + "万";
        }
        return ((int)value).ToString();
    }
}
