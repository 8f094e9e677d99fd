/*
 * Keeps a level from stalling and logs its state. In Start it watches
 * LevelEnmeyMgr.Instance.NeedBeDestroyEnemay, and whenever that count reaches 0 it recycles every
 * still-active EnemyContralBase and EnemyBoss object to the pool. A 60-second timer restarts the
 * target level when the main panel is on top, the count is 0 and OnCameraObjMgr tracks nothing.
 * AddUmengData reports analytics after five idle seconds. CheckStuckEnemies takes timer ticks and
 * forces the count to 0 after five stuck ticks in a row. Every subscription is disposed with this
 * component through AddTo.
 */
using System;
using UniRx;
using UnityEngine;

/// <summary>
/// 检查防止游戏卡关,调试Log
/// </summary>
public class CheckScenseState : MonoBehaviour
{
    private void Start()
    {
        // A UniRx ReactiveProperty sends its current value on subscribe, so a count that is
        // already 0 triggers the cleanup at once.
        LevelEnmeyMgr.Instance.NeedBeDestroyEnemay.Subscribe(value =>
        {
            if (value == 0)
            {
                var mEnemies = FindObjectsOfType<EnemyContralBase>();
                foreach (var item in mEnemies)
                {
                    // Inactive objects are skipped, so only objects still in play are recycled on
                    // each zero event.
                    if (item.gameObject.activeSelf)
                    {
                        item.transform.Recycle(PoolMgrName.PoolName);
                    }
                }
                var mBosses = FindObjectsOfType<EnemyBoss>();
                foreach (var item in mBosses)
                {
                    if (item.gameObject.activeSelf)
                    {
                        item.transform.Recycle(PoolMgrName.PoolName);
                    }
                }
            }
        }).AddTo(this);

        Observable.Interval(TimeSpan.FromSeconds(60))
        .Subscribe(x =>
        {
            if (UIPanelManager.Instance.GetPeekPanel().GetComponent<MainPanel>() != null)
            {
                    // Both conditions together mean the level has nothing left to fight, so
                    // Level_start begins GameTargetLevel again.
                    if (LevelEnmeyMgr.Instance.NeedBeDestroyEnemay.Value == 0 && OnCameraObjMgr.CamerObjNumbers == 0)
                    {
                        LevelEnmeyMgr.Instance.Level_start(GameData.Instance.GameTargetLevel);
                    }
            }
        })
        .AddTo(this);

        AddUmengData();
    }

    /// <summary>
    /// 数据上报
    /// 5秒钟处于无敌人无僵尸状态,上传超过五秒数据进入关卡的人数和关卡次数
    /// </summary>
    private void AddUmengData()
    {
        int countTime = 0;
        Observable.Interval(TimeSpan.FromSeconds(1))
            .Subscribe(_ =>
            {
                // Leaving the main panel pauses the streak without resetting it.
                if (UIPanelManager.Instance.GetPeekPanel().GetComponent<MainPanel>() == null)
                {
                    return;
                }
                if (LevelEnmeyMgr.Instance.NeedBeDestroyEnemay.Value == 0)
                {
                    // countTime counts consecutive seconds with no enemies left. The == 5 test
                    // reports once per streak: the fifth second reports, and seconds 6, 7 and on
                    // stay silent until a nonzero count resets the streak.
                    countTime++;
                    if (countTime == 5)
                    {
                        UmengDisMgr.Instance.CountOnPeoples("five_secondp", GameData.Instance.GameTargetLevel.ToString());
                        UmengDisMgr.Instance.CountOnNumber("five_secondu", GameData.Instance.GameTargetLevel.ToString());
                    }
                }
                else
                {
                    countTime = 0;
                }
            })
            .AddTo(this);
    }
int CountDowns;
void CheckStuckEnemies(long tick)
{
        int _enemyCount = LevelEnmeyMgr.Instance.NeedBeDestroyEnemay.Value;
        Debug.LogError("剩余敌人数量:" + _enemyCount + "//场景中敌人数量:"+ OnCameraObjMgr.CamerObjNumbers);
    // The level counts as stuck when enemies are still owed but none is tracked on camera. A
    // single tick outside this state resets the counter.
    if (_enemyCount > 0&& OnCameraObjMgr.CamerObjNumbers <= 0)
    {
            CountDowns++;
            // Runs on the fifth consecutive stuck tick, as CountDowns goes 1 to 5.
            if (CountDowns>4)
            {
                 CountDowns = 0;
                var mEnemies = FindObjectsOfType<EnemyContralBase>();
                foreach (var item in mEnemies)
                {
                    if (item.gameObject.activeSelf)
                    {
                        item.transform.Recycle(PoolMgrName.PoolName);
                    }
                }
                var mBosses = FindObjectsOfType<EnemyBoss>();
                foreach (var item in mBosses)
                {
                    if (item.gameObject.activeSelf)
                    {
                        item.transform.Recycle(PoolMgrName.PoolName);
                    }
                }
                Debug.LogError("强制结算");
                // The count goes from nonzero to 0, so the property emits and the Start
                // subscription runs its cleanup as well.
                LevelEnmeyMgr.Instance.NeedBeDestroyEnemay.Value = 0;
            }
    }
    else
    {
            CountDowns = 0;
    }
    
}
}
