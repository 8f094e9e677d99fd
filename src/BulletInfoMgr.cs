using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 子弹信息：每颗子弹的伤害，以及每种植物的子弹图片
/// </summary>
public class BulletInfoMgr
{
    private static BulletInfoMgr mInstance;
    public static BulletInfoMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new BulletInfoMgr();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// Pooled bullets are reused, so a new shot overwrites the damage of the bullet's last flight.
    /// </summary>
    private Dictionary<Transform, int> mDic_bullet_attack = new Dictionary<Transform, int>();
    private Dictionary<int, Sprite> mDic_botanyid_sprite = new Dictionary<int, Sprite>();

    public void AddBulletInfo(Transform bullet, int attackValue)
    {
        mDic_bullet_attack.AddData(bullet, attackValue);
    }

    /// <summary>
    /// The bullet's damage, 0 for a bullet that was never fired.
    /// </summary>
    public int GetBulletAttackvalue(Transform bullet)
    {
        return mDic_bullet_attack.TryGet(bullet);
    }

    /// <summary>
    /// The plant's bullet sprite (Resources/BotanySprite/Bullet/&lt;plant ID&gt;), loaded once.
    /// </summary>
    public Sprite GetBulletSprite(int botanyId)
    {
        Sprite sprite = mDic_botanyid_sprite.TryGet(botanyId);
        if (sprite == null)
        {
            sprite = Resources.Load<Sprite>(string.Format("BotanySprite/Bullet/{0}", botanyId));
            mDic_botanyid_sprite.AddData(botanyId, sprite);
        }
        return sprite;
    }
}
