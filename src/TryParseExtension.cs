using System;

/// <summary>
/// 数值转换工具
/// </summary>
public static class TryParseExtension
{
    /// <summary>
    /// 保留digits位小数(2.456 保留2位为 2.46)
    /// </summary>
    public static float GetFloat(this float value, int digits)
    {
        return (float)Math.Round(value, digits, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// value / ratio as a float (25000 with 10000 gives 2.5)
    /// </summary>
    public static float GetRationValue(this int value, int ratio)
    {
        return value / (float)ratio;
    }

    /// <summary>
    /// int转float,使除法按浮点数计算
    /// </summary>
    public static float IntToFloat(this int value)
    {
        return value;
    }

    /// <summary>
    /// 字符串转int,不是数字时为0
    /// </summary>
    public static int TryParseInt(string text)
    {
        int value;
        int.TryParse(text, out value);
        return value;
    }
}
