/// <summary>
/// 字符串工具
/// </summary>
public static class StringExtension
{
    /// <summary>
    /// As an extension method it can be called on a null string and then returns true.
    /// </summary>
    public static bool IsNullOrEmpty(this string value)
    {
        return string.IsNullOrEmpty(value);
    }
}
