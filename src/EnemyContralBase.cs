/*
 * Controls a regular enemy that steps along a list of map slots, holding one slot at a time.
 * LevelEnmeyMgr calls SetEnemyID, SetFullHP and SetlistPoint in that order after taking it from
 * the pool. From Start on, a 0.5 s interval runs CheckMoveState. Each run claims the next free
 * slot in MapPointMgr, tweens there with the walk animation, and switches to attack on arrival.
 * BeAttack handles bullet damage; at zero HP the enemy frees its slot, grants a reward, reports to
 * the level manager and is recycled after the die animation.
 */
using DG.Tweening;
using EasyExcelGenerated;
using Spine;
using Spine.Unity;
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 敌人对象控制基础对象类.
/// </summary>
public class EnemyContralBase : MonoBehaviour
{
    [Header("Spine")]
    public SkeletonGraphic MSkeletonGraphic;

    [Header("血条组件")]
    public Transform Slider;
    [Header("血条")]
    public Image HPImage;

    /// <summary>
    /// Cached in Start; SetSpineState plays nothing if called before then.
    /// </summary>
    private Spine.AnimationState mSkeletonAnimation;
    private string mSpineRunName;

    private ReactiveProperty<int> mHP = new ReactiveProperty<int>();
    private int mFullHP;
    private static readonly int mEnemyDefaultHP = 100;
    private int mEnemyID;
    private bool mIsDie;
    private Tween mMoveTween;

    /// <summary>
    /// Slot list shared with every enemy from the same spawn point; it is in reverse child order,
    /// and the walk goes from index Count-2 down to 0.
    /// </summary>
    private List<Transform> mlistPoint_null;
    private Transform mUseingPoint;
    private int mPointIndex = 0;

    private static readonly int mBaseIndex = 10000;
    private static readonly string mAttackStr = "attack";
    private static readonly string mDieStr = "die";
    private static readonly string mWalkStr = "walk";
    /// <summary>
    /// False while a move tween runs, so the interval cannot start a second move before arrival.
    /// </summary>
    private bool isCanCheck = true;

    void Start()
    {
        mSkeletonAnimation = MSkeletonGraphic.AnimationState;

        Observable.Interval(System.TimeSpan.FromSeconds(0.5f)).Subscribe(_ =>
        {
            //根据情况控制状态.
            CheckMoveState();
        }).AddTo(this);

        // Full HP hides the bar and any other value shows it; 40 of 100 HP gives a fill of 0.4.
        mHP.Subscribe(value =>
        {
            if (value == mFullHP)
            {
                Slider.HideCanvasGroup();
            }
            else
            {
                Slider.ShowCanvasGroup();
            }

            HPImage.fillAmount = value / mFullHP.IntToFloat();
        }).AddTo(this);
    }

    //设置自身敌人ID
    public virtual void SetEnemyID(int enemyid)
    {
        mEnemyID = enemyid;
    }

    //设置自身满血血量
    public virtual void SetFullHP(int level)
    {
        // Clears the death flag for an object being reused; SetEnemyID must run first because the
        // HP lookup uses mEnemyID.
        mIsDie = false;
        var config = ConfigMgr.Instance.GetLevelInfo(level);
        var info = ConfigMgr.Instance.GetZombieAttribute(mEnemyID, level);
        mFullHP = (int)info.Hp;
        mHP.Value = mFullHP;
    }

    public virtual void SetSpineState(int enemyid, EnemySpineState state, bool isLoop)
    {
        //根据敌人ID与状态获取角色名称.
        mSpineRunName = EnemySpineNameMgr.Instance.GetSpineNameOnState(enemyid, state);
        // On a cache miss the name is the config's spine prefix plus the state suffix, such as
        // prefix + "walk". It is stored under id and state only, so later levels reuse that first
        // name for the same id.
        if (mSpineRunName.IsNullOrEmpty())
        {
            //字典没有此数据，请求表格.
            string mchangerunname = null;
            switch (state)
            {
                case EnemySpineState.Attack:
                    mchangerunname = mAttackStr;
                    break;
                case EnemySpineState.Die:
                    mchangerunname = mDieStr;
                    break;
                case EnemySpineState.Walk:
                    mchangerunname = mWalkStr;
                    break;
            }

            var enemyinfo = ConfigMgr.Instance.GetZombieAttribute(enemyid, GameData.Instance.GameTargetLevel);
            mSpineRunName = string.Format("{0}{1}", enemyinfo.SpineName, mchangerunname);

            //填充数据至字典
            EnemySpineNameMgr.Instance.AddSpineNameToDic(enemyid, state, mSpineRunName);
        }

        // A state outside the switch gives just the prefix, so the animation call is still made
        // with a non-null name.
        if (mSkeletonAnimation != null && mSpineRunName != null)
        {
            mSkeletonAnimation.SetAnimation(0, mSpineRunName, isLoop);
        }
    }

    //移动
    public virtual void MoveContral(Vector3 targetPos, float moveTime, Action onComplete)
    {
        // Kept so BeAttack can kill the walk; onComplete is the caller's arrival step.
        mMoveTween = this.transform.DOMove(targetPos, moveTime).SetEase(Ease.Linear).OnComplete(() =>
        {
            // Killed on the way: its id is 0 now and it keeps the die animation.
            if (mIsDie) return;
            onComplete();
        });
    }

    //被攻击
    public virtual void BeAttack(int attackValue)
    {
        if (mIsDie) return;

        // Clamping keeps HP in 0..mFullHp, so an overkill hit lands exactly on 0 and enters the
        // death branch.
        var allvalue = Mathf.Clamp(mHP.Value - attackValue, 0, mFullHP);
        mHP.Value = allvalue;

        if (allvalue <= 0)
        {
            if (mIsDie) return;
            mIsDie = true;

            var enemyid = mEnemyID;
            // Zeroing the id stops CheckMoveState from moving a dying enemy, and the walk under way
            // stops where it is.
            mEnemyID = 0;
            if (mMoveTween != null) mMoveTween.Kill();

            SetSpineState(enemyid, EnemySpineState.Die, false);

            // Frees the slot so the enemy behind can move in; if the enemy died before its first
            // step, mUseingPoint is null and AddNullPoint ignores it.
            MapPointMgr.Instance.AddNullPoint(mUseingPoint, null);

            //表演完毕后回收自身
            var mpos = this.transform.position;
            // The destroy reward is added at the death position and also logged with its amount.
            var volume = GameVolumeGetMgr.Instance.SmallEnmeyDesroyVolume();
            MainGameMgr.Instance.mMainGame.AddGameVolume(volume, mpos, null);
            GameVolumeInfoMgr.Instance.AddInfo("僵尸被消灭奖励", volume);

            // Recycling waits 0.5 s so the die animation can play; AddTo ties the timer to this
            // object.
            Observable.Timer(TimeSpan.FromSeconds(0.5f)).Subscribe(_ =>
            {
                PoolMgrExtension.Recycle(transform, PoolMgrName.PoolName);
            }).AddTo(this);

            // SubEnemys ignores a second report of the same object within 2 s.
            LevelEnmeyMgr.Instance.SubEnemys(this.gameObject);

            // Path state is cleared for the next spawn. isCanCheck goes back to true because a
            // killed tween never runs the completion callback that would reset it.
            mUseingPoint = null;
            mlistPoint_null = null;
            mPointIndex = 0;
            isCanCheck = true;
        }
    }

    public void SetlistPoint(List<Transform> mlist)
    {
        this.mlistPoint_null = mlist;
    }

    private void CheckMoveState()
    {
        // Id 0 marks an enemy that is dead or not yet set up; a null list means SetlistPoint has
        // not run.
        if (mEnemyID == 0) return;
        if (mlistPoint_null == null) return;
        if (!isCanCheck) return;

        //判断初始化条件
        if (mUseingPoint == null)
        {
            //进行初始化;
            mPointIndex = mlistPoint_null.Count - 2;

            //检查初始化点
            if (MapPointMgr.Instance.GetPointObj(mlistPoint_null[mPointIndex]) != null) return;

            // The first step targets index Count-2, e.g. index 3 of 5 slots. It waits while that
            // slot is occupied and claims it in MapPointMgr before moving, so no other enemy takes
            // it during the walk.
            mUseingPoint = mlistPoint_null[mPointIndex];
            MapPointMgr.Instance.AddNullPoint(mUseingPoint, this.transform);

            SetSpineState(mEnemyID, EnemySpineState.Walk, true);
            // Checks pause until arrival; the completion callback re-enables them.
            isCanCheck = false;
            MoveContral(mUseingPoint.position, LevelEnmeyMgr.MoveOneDisTime, () =>
            {
                SetSpineState(mEnemyID, EnemySpineState.Attack, true);
                isCanCheck = true;
            });
        }
        else
        {
            //获取目标索引
            var targetindex = mPointIndex - 1;

            //如果已经达到终点，则不需要检查.
            if (targetindex < 0) return;

            //检查目标点占位
            if (MapPointMgr.Instance.GetPointObj(mlistPoint_null[targetindex]) != null) return;

            //取消原点占位
            MapPointMgr.Instance.AddNullPoint(mlistPoint_null[mPointIndex], null);

            //刷新索引
            mPointIndex = targetindex;

            //刷新当前点
            mUseingPoint = mlistPoint_null[mPointIndex];

            //设置点占位
            MapPointMgr.Instance.AddNullPoint(mlistPoint_null[mPointIndex], this.transform);

            //设置状态以及位置
            SetSpineState(mEnemyID, EnemySpineState.Walk, true);
            // From index 2 the target is 1, and at index 0 the walk stops. The old slot is
            // released before this enemy leaves it, so the enemy behind may start walking into it
            // at once.
            isCanCheck = false;
            MoveContral(mlistPoint_null[mPointIndex].position, LevelEnmeyMgr.MoveOneDisTime, () =>
            {
                SetSpineState(mEnemyID, EnemySpineState.Attack, true);
                isCanCheck = true;
            });
        }
    }

    //子弹碰撞
    public void OnTriggerEnter2D(Collider2D collision)
    {
        // Contains accepts any tag that includes "Bullet", not only that exact tag.
        if (collision.transform != null && collision.transform.tag.Contains("Bullet"))
        {
            BeAttack(BulletInfoMgr.Instance.GetBulletAttackvalue(collision.transform));
            PlayBeAttackEffect();
            PoolMgrExtension.Recycle(collision.transform, PoolMgrName.PoolName);
        }
    }

    public virtual void PlayBeAttackEffect()
    {
        // A random offset of ±2 sideways and 2 to 5 upward places the hit effect on the smaller
        // enemy body.
        var mPos = transform.position + new Vector3(UnityEngine.Random.Range(-2.0f, 2.0f), UnityEngine.Random.Range(2.0f, 5.0f), 0.0f);
        var effect = PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.Effect_EnemybeAttack, mPos, 1.0f);
        effect.position = mPos;
    }
}
