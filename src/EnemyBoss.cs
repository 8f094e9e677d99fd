/*
 * Drives a boss enemy. SetInfo loads its HP and animation names from config, bullet triggers lower
 * HP through BeAttack, and every HP change animates the health bar and the percentage text. At
 * zero HP the die animation plays. Half a second later a death effect is spawned, the level
 * manager is told one enemy is gone, and the boss is recycled. mIsDie makes hits ignored from the
 * first zero onward.
 */
using System;
using DG.Tweening;
using EasyExcelGenerated;
using Spine.Unity;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class EnemyBoss : MonoBehaviour
{
    [Header("进度条")]
    public Transform Slider;
    [Header("进度值")]
    public Image SliderValue;
    [Header("进度值Text")]
    public Text SliderText;

    [Header("Spine")]
    public SkeletonGraphic MSkele;

    private static string bulletTag = "Bullet";
    public string mWaliSpine { get; private set; }
    public string mAttackSpine { get; private set; }
    public string mDieSpine { get; private set; }

    ReactiveProperty<int> mHp = new ReactiveProperty<int>();
    private int mFullHp;
    private bool mIsDie;
    /// <summary>
    /// The fill fraction shown before the latest change; each update tweens from here to the new
    /// fraction and then stores the new one.
    /// </summary>
    private float LastFillamount = 1.0f;


    void Awake()
    {
        // Subscribed in Awake so the first SetInfo assignment already reaches it; HP equal to full
        // hides the bar and any other value shows it.
        mHp.Subscribe(value =>
        {
            if (value == mFullHp)
            {
                Slider.HideCanvasGroup();
            }
            else
            {
                Slider.ShowCanvasGroup();
            }

            // With mFullHp 200 and value 150, newfill is 0.75, so the bar and the text run from
            // 100% down to 75% over 0.2 s.
            var newfill = value / mFullHp.IntToFloat();

            SliderValue.fillAmount = LastFillamount;
            SliderValue.DOFillAmount(newfill, 0.2f);

            DoTweenExtension.NumberJump(LastFillamount, newfill, 0.2f, (newvalue) =>
            {
                SliderText.text = string.Format("{0}%", (newvalue * 100.0f).GetFloat(2).ToString());
            });

            LastFillamount = newfill;
        });
    }

    public void SetInfo(int enemyid, int level)
    {
        ConfigMgr.ZombieAttribute enemyInfo = ConfigMgr.Instance.GetZombieAttribute(enemyid, level);
        mFullHp = (int)enemyInfo.Hp;
        // ReactiveProperty notifies only when the value changes, so LastFillamount is also reset
        // below for the case where HP already held this value.
        mHp.Value = mFullHp;

        mWaliSpine = string.Format("{0}{1}", enemyInfo.SpineName, "walk");
        mAttackSpine = string.Format("{0}{1}", enemyInfo.SpineName, "attack");
        mDieSpine = string.Format("{0}{1}", enemyInfo.SpineName, "die");

        // Starts on the attack loop; LevelEnmeyMgr switches to walk right after SetInfo for the
        // entrance descent and back to attack on arrival.
        MSkele.AnimationState.SetAnimation(0, mAttackSpine, true);
        mIsDie = false;

        LastFillamount = 1.0f;
    }

    //僵尸被攻击
    public void BeAttack(int attackvalue)
    {
        if (mIsDie) return;

        // Clamping keeps HP in 0..mFullHp: 30 HP hit for 50 becomes 0 rather than -20.
        var allvalue = Mathf.Clamp(mHp.Value - attackvalue, 0, mFullHp);

        mHp.Value = allvalue;

        if (allvalue == 0)
        {
            // Set before the delayed recycle, so bullets arriving during the 0.5 s die animation
            // are still recycled but deal no damage.
            mIsDie = true;

            //死亡表演
            MSkele.AnimationState.SetAnimation(0, mDieSpine, false);

            Observable.Timer(System.TimeSpan.FromSeconds(0.5f)).Subscribe((_) =>
            {
                PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.Effect_BossDie, transform.position, 1.0f);

                // SubEnemys lowers the level's remaining count; reaching zero ends the level.
                LevelEnmeyMgr.Instance.SubEnemys(this.gameObject);
                PoolMgrExtension.Recycle(transform, PoolMgrName.PoolName);
            });
        }
    }

    //子弹碰撞
    public void OnTriggerEnter2D(Collider2D collision)
    {
        // Contains accepts any tag that includes "Bullet", not only that exact tag.
        if (collision.transform != null && collision.transform.tag.Contains(bulletTag))
        {
            BeAttack(BulletInfoMgr.Instance.GetBulletAttackvalue(collision.transform));

            PlayBeAttackEffect();

            PoolMgrExtension.Recycle(collision.transform, PoolMgrName.PoolName);
        }
    }

    public virtual void PlayBeAttackEffect()
    {
        // A random offset of ±4 sideways and 3 to 20 upward spreads hit effects over the tall boss
        // sprite; the position is applied again after the pool returns the effect.
        var mPos = transform.position + new Vector3(UnityEngine.Random.Range(-4.0f, 4.0f), UnityEngine.Random.Range(3.0f, 20.0f), 0.0f);
        var effect = PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.Effect_EnemybeAttack, mPos, 1.0f);
        effect.position = mPos;
    }
}
