using System;
using System.Text;

/// <summary>
/// 随机玩家ID
/// </summary>
public static class Random_ID
{
    private static readonly string Chars = "0123456789";
    private static readonly Random mRandom = new Random();

    /// <summary>
    /// A random id of `length` digits, never starting with 0.
    /// </summary>
    public static string GetRandomID(int length)
    {
        StringBuilder id = new StringBuilder(length);
        for (int i = 0; i < length; i++)
        {
            int start = i == 0 ? 1 : 0;
            id.Append(Chars[mRandom.Next(start, Chars.Length)]);
        }
        return id.ToString();
    }
}
