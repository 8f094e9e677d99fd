/// <summary>
/// Holds no state; constructing it has no effect beyond allocation.
/// </summary>
public class GameEnumTypeMgr
{
    public GameEnumTypeMgr()
    {
    }
}
