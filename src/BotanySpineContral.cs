/*
 * Plays a plant's Spine animations in its slot and fires bullets at a fixed rhythm. Start launches
 * a 0.02 s polling loop, which does nothing until SetBoxInfo has run SetSpineType and loaded the
 * plant's config. Each time the accumulated time passes the config's AnimationSpeed,
 * ForwardIsHaveEnemy switches between looping attack and stand animations. When enemies remain and
 * attacking is allowed, Attack replays the animation once and ShotBullet launches a pooled bullet
 * 0.3 s later. Bullet damage is scaled by a multiplier that follows the game's attack-full switch.
 */
using System;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

public class BotanySpineContral : MonoBehaviour
{
    public Transform ShootPoint;
    public SkeletonGraphic MSkeletonGraphic;
    
    /// <summary>
    /// Slot and plant ids, both 0 until SetBoxInfo assigns them.
    /// </summary>
    private BoxInfo mBoxInfo = new BoxInfo();
    private string mSpineAnimationName;
    private EasyExcelGenerated.BotanyInfo mBotanyInfo;
    private GameBotanyState mBotanyState;
    private float mBulletMoveSpeed;
    private bool mIsCanAttack;
    /// <summary>
    /// Offset added to the level id when a fallback animation name is built, so level 3 gives
    /// "C_10003_stand".
    /// </summary>
    private static int BaseIndex = 10000;
    private static string mAttackStr = "attack";
    private static string mStand = "stand";
    public int GetBoxinfo_parkid => mBoxInfo.ParkID;
    public int GetBoxinfo_botanyid => mBoxInfo.BotanyID;
    private float mAttackDelaytime;
    /// <summary>
    /// Polling interval in seconds, and also the amount added to mAttackDelaytime on each tick.
    /// </summary>
    private static float mCheckDis = 0.02f;
    /// <summary>
    /// True while the looping attack animation is current, so ForwardIsHaveEnemy changes animation
    /// only when the enemy condition flips rather than on every tick.
    /// </summary>
    private bool mStateIsAttack;
    /// <summary>
    /// Bullet damage multiplier: 1 normally, raised by AttackFullValue while attack-full mode is
    /// on.
    /// </summary>
    private int mAttackFullValue = 1; //攻击值
    /// <summary>
    /// Grey tint for plants whose id differs from the one being dragged.
    /// </summary>
    private static Color mChangeColor = new Color(125f/255f, 125f/255f, 125f/255f);
    
    void Start()
    {
        ContralAniSpeed();
        
        MainGameMgr.Instance.mMainGame.GameAttackFullIsOpen.Subscribe(value =>
        {
            AttackFullValue(value);
        }).AddTo(this);
    }
    
    /// <summary>
    /// Must run before the plant can fire, because SetSpineType fills mBotanyInfo and the polling
    /// loop waits on it. The slot's IsAllowAttack is copied only here, so later changes to the
    /// slot's flag are not picked up.
    /// </summary>
    public void SetBoxInfo(int parkid, int botanyid)
    {
        mBoxInfo.ParkID = parkid;
        mBoxInfo.BotanyID = botanyid;
        
        BotanyStateMgr.Instance.UpdateInfo(parkid, this);
        GameBotanyBase parkinfo = GameBotanyContral.Instance.GetParkInfo(parkid);
        mIsCanAttack = parkinfo.IsAllowAttack;

        SetSpineType(mBoxInfo.BotanyID, mStateIsAttack ? GameBotanyState.Attack : GameBotanyState.Holding, true);
    }

    public void SetAniType(GameBotanyState state)
    {
        SetSpineType(mBoxInfo.BotanyID, state);
    }

    /// <summary>
    /// Resolves the animation name, refreshes config-derived values and starts the animation on
    /// track 0, replacing whatever was playing there.
    /// </summary>
    private void SetSpineType(int botanyID, GameBotanyState state, bool isLoop = false)
    {
        ProfilerSample.BeginSample("Spine");
        // The name is keyed on the value GetBotanyLv returns, while the config further down is
        // read with the box's own plant id.
        botanyID = MainGameMgr.Instance.mMainGame.GetBotanyLv(botanyID);
        mSpineAnimationName = BotanyStateMgr.Instance.GetBotanyStateName(botanyID, state);
        
        // If nothing is cached, a name is built from the offset level id. Attack gets the attack
        // suffix and every other listed state gets stand. The result is cached so later calls skip
        // the formatting.
        if (mSpineAnimationName.IsNullOrEmpty())
        {
            switch (state)
            {
                case GameBotanyState.Holding:
                    mSpineAnimationName = string.Format("C_{0}_{1}", BaseIndex + botanyID, mStand);
                    break;
                case GameBotanyState.Attack:
                    mSpineAnimationName = string.Format("C_{0}_{1}", BaseIndex + botanyID, mAttackStr);
                    break;
                case GameBotanyState.Draging:
                    mSpineAnimationName = string.Format("C_{0}_{1}", BaseIndex + botanyID, mStand);
                    break;
                case GameBotanyState.Merge:
                    mSpineAnimationName = string.Format("C_{0}_{1}", BaseIndex + botanyID, mStand);
                    break;
            }

            BotanyStateMgr.Instance.AddBotanyNameDicInfo(botanyID, state, mSpineAnimationName);
        }
        
        mBotanyInfo = ConfigMgr.Instance.GetBotanyInfo(mBoxInfo.BotanyID);
        MSkeletonGraphic.AnimationState.TimeScale = 1f;
        // Turns the configured speed into a tween duration: a speed of 6 gives 0.5 s for the
        // bullet's climb, so higher values fly faster.
        mBulletMoveSpeed = 3f / mBotanyInfo.BulletMoveSpeed;
        mBotanyState = state;
        MSkeletonGraphic.AnimationState.SetAnimation(0, mSpineAnimationName, isLoop);
        ProfilerSample.EndSample();
    }

    /// <summary>
    /// Each 0.02 s tick adds 0.02 to the timer. With AnimationSpeed 1.0 the timer resets and the
    /// enemy check runs about once per second. The subscription ends when this component is
    /// destroyed.
    /// </summary>
    public void ContralAniSpeed()
    {
        Observable.Interval(TimeSpan.FromSeconds(mCheckDis)).Subscribe(_ =>
        {
            if (mBotanyInfo == null)
                return;
            
            mAttackDelaytime += mCheckDis;

            if (mAttackDelaytime > mBotanyInfo.AnimationSpeed)
            {
                mAttackDelaytime = 0f;

                // The check runs even when it returns false, because it is what switches the plant
                // back to its stand animation.
                if (!ForwardIsHaveEnemy())
                    return;

                Attack();
            }
        }).AddTo(this);
    }
    
    /// <summary>
    /// Attacking needs three things: enemies left to destroy, permission from this slot and global
    /// permission. On entering or leaving that state it switches to the looping attack or stand
    /// animation once and records the change in mStateIsAttack.
    /// </summary>
    bool ForwardIsHaveEnemy()
    {
        if (LevelEnmeyMgr.Instance.NeedBeDestroyEnemay.Value > 0 && mIsCanAttack && GameBotanyContral.Instance.BotanyIsAllowAttack)
        {
            if (mStateIsAttack)
                return true;

            SetSpineType(mBoxInfo.BotanyID, GameBotanyState.Attack, true);
            mStateIsAttack = true;
            return true;
        }

        if (!mStateIsAttack)
            return false;

        SetSpineType(mBoxInfo.BotanyID, GameBotanyState.Holding, true);
        mStateIsAttack = false;
        return false;
    }

    /// <summary>
    /// Restarts the current animation as a single play for each shot. A bullet follows 0.3 s later
    /// only if the last SetSpineType call chose the Attack state.
    /// </summary>
    private void Attack()
    {
        if (mSpineAnimationName.IsNullOrEmpty())
            return;
        
        MSkeletonGraphic.AnimationState.SetAnimation(0, mSpineAnimationName, false);

        if (mBotanyState == GameBotanyState.Attack)
        {
            Observable.Timer(TimeSpan.FromSeconds(0.3d)).Subscribe(_ =>
            {
                ShotBullet();
            }).AddTo(this);
        }
    }

    private void ShotBullet()
    {
        if (ShootPoint == null)
            return;
        
        // The bullet is taken from the pool and placed at ShootPoint. Its damage is the config
        // AttackValue times the current multiplier, registered against the bullet's transform.
        Transform bullet = PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.BulletName);
        bullet.position = ShootPoint.position;
        BulletInfoMgr.Instance.AddBulletInfo(bullet, ConfigMgr.Instance.GetBotanyInfo(mBoxInfo.BotanyID).AttackValue * mAttackFullValue);

        // Moves the bullet's anchored Y to 1000 at constant speed over the computed duration, then
        // returns it to the pool.
        bullet.GetComponent<RectTransform>().DOAnchorPosY(1000, mBulletMoveSpeed).SetEase(Ease.Linear).OnComplete(() =>
        {
            bullet.Recycle(PoolMgrName.PoolName);
        });

        // Sets the bullet's sprite for this plant id through BulletSpineControl.
        bullet.GetComponent<BulletSpineControl>().SetBulletIcon(mBoxInfo.BotanyID);
    }
    
    /// <summary>
    /// Turning the mode on multiplies the current value by ten, so the default 1 becomes 10.
    /// Turning it off sets the value back to 1.
    /// </summary>
    private void AttackFullValue(bool isOpen)
    {
        mAttackFullValue = isOpen ? mAttackFullValue * 10 : 1;
    }
    
    /// <summary>
    /// True restores the normal white tint; false applies the grey tint.
    /// </summary>
    public void UpdateBotanyColor(bool isUpdate)
    {
        MSkeletonGraphic.color = isUpdate ? Color.white : mChangeColor;
    }

    /// <summary>
    /// Plain holder for the slot id and plant id this animator belongs to.
    /// </summary>
    public class BoxInfo
    {
        public int ParkID;
        public int BotanyID;
    }
}
