/*
 * Runs a two-minute countdown next to a reward button, measured from the stored time of the last
 * claim. A shared per-second timer drives the label, and the ready flag it sets decides whether a
 * click starts the reward flow or shows a tip. A successful claim stores the current time, which
 * restarts the countdown, and uses up one remaining claim. The component destroys its own game
 * object once no claims are left.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class Main_OnLine : MonoBehaviour
{
    public Text TimeInfo;
    public Button ClickBtn;

    private int mCountSeconds;
    private bool mIsCanClick;
    private int CountTime_Minute = 2;


    private void Start()
    {
        CheckIsDestroy();
        // 2 × 60 = 120 seconds.
        mCountSeconds = CountTime_Minute * 60;
        ClickBtn.onClick.AddListener(ClickBtnLogic);

        StartReckon();
    }

    private void StartReckon()
    {
        // Skip(1) drops the value the reactive property pushes at subscription. AddTo(this) ends
        // the subscription when this component is destroyed.
        Tool.Utils.Time.ReckonTime.RunTime_Second
            .Skip(1)
            .Subscribe(value =>
            {
                // Seconds elapsed since the last claim, e.g. claimed at 300 and now 350 gives 50,
                // shown as 70 remaining.
                var SubValue = value - GameDataCall.Instance.DayDataCall.OnlineGetReward_main_time;
                // At exactly 120 elapsed this branch still runs and shows 0.
                if (mCountSeconds >= SubValue)
                {
                    TimeInfo.text = (mCountSeconds - SubValue).Second_TransFrom_Math();
                    mIsCanClick = false;
                }
                else
                {
                    // Once ready, later ticks skip the label and stat updates.
                    if (mIsCanClick) return;
                    TimeInfo.text = "可领取";
                    mIsCanClick = true;

                    // Set on each click, so the countdown stat is sent once per claim cycle.
                    if (GameDataCall.Instance.LocalDataCall.MainPanelCountDownIsComplete)
                    {
                        GameDataCall.Instance.LocalDataCall.MainPanelCountDownIsComplete = false;
                        UmengDisMgr.Instance.CountOnNumber("countdown");
                    }
                }
            })
            .AddTo(this);
    }

    private void ClickBtnLogic()
    {
        AudioMgr.Instnace.PlayButton();

        if (MainGameMgr.Instance.mMainGame.IsRunGameStartGuide) return;

        if (!mIsCanClick)
        {
            TipShow.Instance.Show("红包正在准备中");
        }
        else
        {
            // Re-enabled in the callback whether or not the claim succeeded.
            GameBotanyContral.Instance.BotanyIsAllowAttack = false;

            int volume = GameVolumeGetMgr.Instance.MainPanelGetOnLineVolume();

            MainGameMgr.Instance.mMainGame.OpenRed_1_3("lh_video", null, volume, callback =>
            {
                if (callback)
                {
                    // Restarts the countdown from now.
                    GameDataCall.Instance.DayDataCall.OnlineGetReward_main_time = Tool.Utils.Time.ReckonTime.RunTime_Second.Value;
                    GameDataCall.Instance.DayDataCall.OnlineGetReward_main -= 1;
                    CheckIsDestroy();
                    // 增加游戏币数
                    MainGameMgr.Instance.mMainGame.AddGameVolume(volume);
                    // 金币信息
                    GameVolumeInfoMgr.Instance.AddInfo("地图在线奖励", volume);
                }
                GameBotanyContral.Instance.BotanyIsAllowAttack = true;
            });

            // Runs right after OpenRed_1_3 is called, without waiting for its callback.
            GameDataCall.Instance.LocalDataCall.MainPanelCountDownIsComplete = true;
            UmengDisMgr.Instance.CountOnNumber("get_countdown");
        }
    }

    private void CheckIsDestroy()
    {
        if (GameDataCall.Instance.DayDataCall.OnlineGetReward_main <= 0) Destroy(gameObject);
    }
}
