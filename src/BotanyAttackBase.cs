/*
 * Holds one plant level's attack stats plus a virtual Attack hook for subclasses. UpdateAttackInfo
 * stores the level and then fills all four stat fields from that level's config entry.
 */
using UnityEngine;

public class BotanyAttackBase 
{
    public int BotanyLv;
    //播放动画速度
    public float AnimationSpeed;
    //子弹移动速度
    public float BulletMoveSpeed;
    //基础伤害
    public int AttackValue;
    //加成伤害
    public int AttackAddition;


    /// <summary>
    /// 攻击方法
    /// </summary>
    public virtual void Attack()
    { 
    
    }


    public virtual void UpdateAttackInfo(int botanylv)
    {
        // The level is stored before the config lookup, so it is already changed if the lookup
        // fails.
        BotanyLv = botanylv;
        var Info = ConfigMgr.Instance.GetBotanyInfo(BotanyLv);
        AnimationSpeed = Info.AnimationSpeed;
        BulletMoveSpeed = Info.BulletMoveSpeed;
        AttackValue = Info.AttackValue;
        AttackAddition = Info.AttackAddition;

    }



}
