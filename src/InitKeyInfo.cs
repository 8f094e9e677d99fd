/// <summary>
/// Holds two key strings in a public static array that any code can replace.
/// </summary>
public class InitKeyInfo
{
    public static string[] mInitkeys = new string[] { "level_win", "photo_win" };
}
