/// <summary>
/// 玩家角色信息接口 (Data_PlayerInfo). No member is called through it.
/// </summary>
public interface IData_PayerInfo
{
}
