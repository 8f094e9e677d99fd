/*
 * Listens for the level-start signal from LevelEnmeyMgr and shows either the boss tip or the
 * normal enemy tip on the main panel. Both subscriptions end with this component through AddTo.
 */
using UnityEngine;
using UniRx;

/// <summary>
/// 检查攻击时间触发器.
/// </summary>
public class AttackCountTime : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        LevelEnmeyMgr.Instance.EnemyIsStartEnemy.Subscribe(value =>
        {
            ShowStartAttack(value);
        }).AddTo(this);


        // Skip(1) drops the current value that the reactive property replays on subscribe, so only
        // later changes arrive.
        LevelEnmeyMgr.Instance.EnemyAttackCountTime.Skip(1).Subscribe(value =>
        {
            ShowCountTimeInfo(value);
        }).AddTo(this);
    }

    private void ShowStartAttack(bool value)
    {
        // Level_start sets the flag true and then straight back to false, and subscribing replays
        // the initial false, so only the true pulse may show a tip.
        if (!value) return;

        if (LevelEnmeyMgr.Instance.IsBoss)
        {
            Main_panel.Instance.ShowBossTip();
        }
        else
        {
            Main_panel.Instance.ShowEnemyTip();
        }
    }

    private void ShowCountTimeInfo(int value)
    {
    }
}
