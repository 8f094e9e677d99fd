/// <summary>
/// The player info interface (Data_PlayerInfo). No member is called through it.
/// </summary>
public interface IData_PayerInfo
{
}
