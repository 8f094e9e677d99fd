/// <summary>
/// 红包数值逻辑：奖励的基础红包卷数量由玩家当前持有的红包卷决定
/// </summary>
public class RedMainBase
{
    /// <summary>
    /// Base reward in vouchers: the RedSection row that holds the player's current vouchers
    /// (ConfigMgr.GetRedVoucher).
    /// </summary>
    public virtual int GetGameVolume()
    {
        return ConfigMgr.Instance.GetRedVoucher(GameData.Instance.GameVolume);
    }
}
