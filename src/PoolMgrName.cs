/// <summary>
/// 对象池名字：对象池 PoolName 和从它生成的预制体名 (Resources/Pool/&lt;预制体名&gt;)
/// </summary>
public static class PoolMgrName
{
    /// <summary>
    /// Key that PoolMgrExtension looks up in PoolManager.Pools for both GetObjFromPool and Recycle.
    /// </summary>
    public static readonly string PoolName = "GamePool";

    //植物子弹
    public static readonly string BulletName = "Bullet";
    //普通僵尸
    public static readonly string EnemyName = "Enemy";
    //Boss
    public static readonly string EnemyBoss = "EnemyBoss";
    //飞行的红包图标
    public static readonly string FlyRedIcon = "FlyRedIcon";
    //引导手指
    public static readonly string Guide_hander = "Guide_hander";

    //特效
    public static readonly string Effect_BossDie = "Effect_BossDie";
    /// <summary>
    /// Each effect name is the objName passed to GetObjFromPool, so it must match a prefab the pool
    /// can spawn by this exact string.
    /// </summary>
    public static readonly string Effect_BotanyCreat = "Effect_BotanyCreat";
    public static readonly string Effect_BotanyFullAttack = "Effect_BotanyFullAttack";
    public static readonly string Effect_EnemybeAttack = "Effect_EnemybeAttack";
    public static readonly string Effect_hebing = "Effect_hebing";
    public static readonly string Effect_hongbao = "Effect_hongbao";
    public static readonly string Effect_qiandao = "Effect_qiandao";
}
