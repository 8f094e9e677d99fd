/// <summary>
/// 敌人动画状态
/// </summary>
public enum EnemySpineState
{
    Walk = 0,
    Attack = 1,
    Die = 2,
}
