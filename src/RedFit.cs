/// <summary>
/// 长屏适配的下移距离
/// </summary>
public static class RedFit
{
    /// <summary>
    /// Default downward offset (canvas units) passed to MainGameBase.UIFit.
    /// </summary>
    public const int Defalut = 45;
}
