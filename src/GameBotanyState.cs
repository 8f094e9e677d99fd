/// <summary>
/// 植物动画状态
/// </summary>
public enum GameBotanyState
{
    //待机
    Holding = 0,
    //攻击
    Attack = 1,
    //拖拽
    Draging = 2,
    //合成
    Merge = 3,
}
