using System;

/// <summary>
/// [Serializable] lets Unity's serializer store these public fields.
/// </summary>
[Serializable]
public class MergeData
{
    /// <summary>
    /// 等级
    /// </summary>
    public int Lv;

    /// <summary>
    /// 红包数量
    /// </summary>
    public int RewardNums;

    public ButtonState State;
}
