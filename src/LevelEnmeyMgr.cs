/*
 * Lazily created singleton that runs each level. Level_start reads the level config and either
 * schedules one boss or spawns all regular enemies at once over the spawn points in MapPointMgr,
 * then pulses EnemyIsStartEnemy. Each defeated enemy calls SubEnemys, which lowers
 * NeedBeDestroyEnemay; at zero the constructor's subscription calls Level_end. Level_end clears
 * the level info and runs an ad and a reward flow, and every branch ends in StartNextLevel.
 * StartNextLevel raises the target level and restarts after 2 s. Regular spawning needs CreatPoint
 * to have registered spawn points first.
 */
using DG.Tweening;
using EasyExcelGenerated;
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;

/// <summary>
/// 关卡敌人管理.
/// </summary>
public class LevelEnmeyMgr
{
    private static LevelEnmeyMgr mInstace;
    public static LevelEnmeyMgr Instance
    {
        get
        {
            if (mInstace == null)
            {
                mInstace = new LevelEnmeyMgr();
            }
            return mInstace;
        }
    }

    /// <summary>
    /// Seconds an enemy takes to move from one path slot to the next.
    /// </summary>
    public static readonly float MoveOneDisTime = 3.0f;

    public class LevelCreatInfo
    {
        public int CreatEnemyOnSecons;
        public int AllCreatEnemys;
        public int[] CreatEnmeyTypes;

        public bool IsBoss;
        public int BossID;
    }

    private LevelCreatInfo mLevelCreatInfo = new LevelCreatInfo();

    /// <summary>
    /// Pulsed true then false in Level_start, so listeners react only to the true value.
    /// </summary>
    public ReactiveProperty<bool> EnemyIsStartEnemy = new ReactiveProperty<bool>();

    public ReactiveProperty<int> EnemyAttackCountTime = new ReactiveProperty<int>();

    /// <summary>
    /// Enemies still to defeat in the current level.
    /// </summary>
    public ReactiveProperty<int> NeedBeDestroyEnemay = new ReactiveProperty<int>();

    public bool IsBoss { get; private set; }

    /// <summary>
    /// Objects reported during the last 2 s, used to count each death only once.
    /// </summary>
    private List<GameObject> mList = new List<GameObject>(15);

    public LevelEnmeyMgr()
    {
        // Skip(1) drops the initial 0 replayed on subscribe, which would otherwise end a level
        // that never started.
        NeedBeDestroyEnemay.Skip(1).Subscribe(value =>
        {
            if (value == 0)
            {
                //胜利了.
                Level_end();
            }
        });
    }

    public void Level_start(int level)
    {
        UmengDisMgr.Instance.CountOnNumber("level_start",GameData.Instance.GameTargetLevel.ToString());
        var info = ConfigMgr.Instance.GetLevelInfo(level);

        // A Creats value of exactly 1 is read as a boss level, with one enemy to defeat.
        if (info.Creats == 1)
        {
            //boss
            mLevelCreatInfo.IsBoss = true;
            mLevelCreatInfo.BossID = info.BoseID;

            mLevelCreatInfo.AllCreatEnemys = 1;
        }
        else
        {
            // Integer division: CreatEnemyByTime {2, 10} gives 5.
            mLevelCreatInfo.CreatEnemyOnSecons = info.CreatEnemyByTime[1] / info.CreatEnemyByTime[0];
            mLevelCreatInfo.AllCreatEnemys = info.Creats;
            mLevelCreatInfo.CreatEnmeyTypes = info.EnemyType;

            mLevelCreatInfo.IsBoss = false;
        }

        // Set before any spawn; the previous level ended with this at 0.
        NeedBeDestroyEnemay.Value = mLevelCreatInfo.AllCreatEnemys;

        if (mLevelCreatInfo.IsBoss)
        {
            //boss.
            IsBoss = true;

            // The boss appears after 1.5 s, 75 units above the GameCanvas/EnemyBossContral anchor.
            // It walks down to that anchor over 10 s, then switches to its attack loop.
            Observable.Timer(System.TimeSpan.FromSeconds(1.5f)).Subscribe(_ =>
            {
                var bossgentrans = GameObject.Find("GameCanvas/EnemyBossContral").transform;
                var mPos = bossgentrans.position;

                var bossTrans = PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.EnemyBoss, mPos);

                var targetpos = bossTrans.position;
                var temppos = targetpos + new Vector3(0.0f, 75.0f, 0.0f);

                bossTrans.position = temppos;

                var menemyboss = bossTrans.GetComponent<EnemyBoss>();
                menemyboss.SetInfo(mLevelCreatInfo.BossID, level);
                // Overrides the attack loop that SetInfo started, so the boss walks during the
                // descent.
                menemyboss.MSkele.AnimationState.SetAnimation(0, menemyboss.mWaliSpine, true);

                bossTrans.DOMoveY(targetpos.y, 10.0f).SetEase(Ease.Linear).OnComplete(() =>
                {
                    menemyboss.MSkele.AnimationState.SetAnimation(0, menemyboss.mAttackSpine, true);
                });
            });
        }
        else
        {
            //非boss.
            IsBoss = false;

            var allcreat = mLevelCreatInfo.AllCreatEnemys;

            // Passes are rounded up: 7 enemies over 3 spawn points gives 7/3 = 2, plus 1 for the
            // remainder of 1, so 3 passes.
            var mCount = allcreat / MapPointMgr.Instance.mDic_creatpoint_points.Keys.Count;

            if (allcreat % MapPointMgr.Instance.mDic_creatpoint_points.Keys.Count > 0)
            {
                mCount++;
            }

            List<Transform> mlisttemp = new List<Transform>(MapPointMgr.Instance.mDic_creatpoint_points.Count);
            foreach (var item in MapPointMgr.Instance.mDic_creatpoint_points)
            {
                mlisttemp.Add(item.Key);
            }

            for (int i = 0; i < mCount; i++)
            {
                if (allcreat <= 0) break;

                // Each pass spawns once per spawn point, but each pick is random, so one point can
                // get several enemies in a pass and another none. With 7 over 3 points the passes
                // spawn 3, 3 and 1.
                for (int j = mlisttemp.Count - 1; j >= 0; j--)
                {
                    var index = UnityEngine.Random.Range(0, mlisttemp.Count);
                    var creatPoint = mlisttemp[index];
                    var pathPoints = MapPointMgr.Instance.mDic_creatpoint_points[creatPoint];

                    // The position is set again after the pool call so the enemy surely starts on
                    // its spawn point.
                    var mtrans = PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.EnemyName, creatPoint.position);
                    mtrans.position = creatPoint.position;

                    var mtypeindex = UnityEngine.Random.Range(0, mLevelCreatInfo.CreatEnmeyTypes.Length);
                    var id = mLevelCreatInfo.CreatEnmeyTypes[mtypeindex];

                    // Order matters: SetFullHP looks HP up by the id set here.
                    mtrans.GetComponent<EnemyContralBase>().SetEnemyID(id);
                    mtrans.GetComponent<EnemyContralBase>().SetFullHP(level);
                    mtrans.GetComponent<EnemyContralBase>().SetlistPoint(pathPoints);

                    allcreat--;
                    if (allcreat <= 0) break;
                }
            }

        }

        EnemyIsStartEnemy.Value = true;
        EnemyIsStartEnemy.Value = false;
    }

    public void Level_end()
    {
        UmengDisMgr.Instance.CountOnPeoples("level_win", GameData.Instance.GameTargetLevel.ToString());

        // Read before the reset below decides which reward flow runs.
        var isboss = mLevelCreatInfo.IsBoss;

        mLevelCreatInfo.IsBoss = false;
        mLevelCreatInfo.BossID = 0;

        mLevelCreatInfo.CreatEnemyOnSecons = 0;
        mLevelCreatInfo.AllCreatEnemys = 0;
        mLevelCreatInfo.CreatEnmeyTypes = null;

        Debug.LogError("游戏胜利...");

        // The interstitial is shown 1 s later on both branches.
        Observable.Timer(TimeSpan.FromSeconds(1.0f)).Subscribe(_ =>
        {
            //播放插屏.
            GameAdControl.Instance.ShowIntAd("photo_win");
        });

        if (!isboss)
        {
            UmengDisMgr.Instance.CountOnNumber("level_hb_show", GameData.Instance.GameTargetLevelValue.ToString());
            var volume = GameVolumeGetMgr.Instance.SmallWinVolume();
            // A completed reward flow adds the volume and starts the next level from
            // AddGameVolume's callback; otherwise the next level starts at once.
            MainGameMgr.Instance.mMainGame.OpenRed_1_3("level_win_video", "level_win", volume, (iscomplete) =>
            {
                if (iscomplete)
                {
                    UmengDisMgr.Instance.CountOnNumber("level_hb", GameData.Instance.GameTargetLevel.ToString());

                    MainGameMgr.Instance.mMainGame.AddGameVolume(volume, () =>
                    {
                        //开启下一关[放在这]
                        StartNextLevel();
                    });

                    GameVolumeInfoMgr.Instance.AddInfo(string.Format("{0}关卡奖励", GameData.Instance.GameTargetLevel), volume);
                }
                else
                {
                    //开启下一关[放在这]
                    StartNextLevel();
                }
            });
        }
        else
        {
            // Boss levels start the next level from the win panel's callback instead.
            Win_Panel.SetCallback(() =>
            {
                //开启下一关[放在这]
                StartNextLevel();
            });

            //普通奖励.
            UIPanelManager.Instance.PushPanel(PanelType.WinPanel);
        }
    }

    /// <summary>
    /// The level number rises at once, and the new level starts 2 s later.
    /// </summary>
    private void StartNextLevel()
    {
        Debug.LogError("准备进行下一关");

        //进入下一关
        GameData.Instance.GameTargetLevel = GameData.Instance.GameTargetLevel + 1;

        Observable.Timer(System.TimeSpan.FromSeconds(2.0f)).Subscribe(_ =>
        {
            Level_start(GameData.Instance.GameTargetLevel);
        });
    }

    //回收敌人处理
    public void SubEnemys(GameObject obj)
    {
        // A second report of the same object within 2 s is ignored; after that window a reused
        // object can be counted again.
        if (mList.Contains(obj)) return;

        mList.Add(obj);

        Observable.Timer(TimeSpan.FromSeconds(2.0f)).Subscribe(_ =>
        {
            mList.Remove(obj);
        });

        // Reaching 0 here calls Level_end through the constructor's subscription.
        NeedBeDestroyEnemay.Value -= 1;
    }
}
