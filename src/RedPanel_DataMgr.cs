/*
 * Lazily created singleton behind the red-task event. Constructing it loads the saved progress
 * into RedSlidreValue, computes the event countdown at once and then hourly, and builds the day's
 * task table from config for RunDayIndex. The table is rebuilt whenever that index changes.
 * GetTaskInfo then reads live counters for each task to produce progress text and a completion
 * state. Newly reached Complete states are written to GameData's reward records, while any stored
 * HadGetReward is kept. AutoRun only forces that construction early.
 */
using System;
using System.Collections.Generic;
using EasyExcelGenerated;
using UniRx;
using UnityEngine;

public class RedPanel_DataMgr
{
    public enum TaskCompleteState
    {
        Complete,
        NoComplete,
        HadGetReward,
    }
    public class TaskInfo
    {
        public TaskType Type;
        public string Tittleinfo;
        public string SliderInfo;
        public int TargetNums;
        public int RewardVolumes;
        public TaskCompleteState CompleteState;
    }
    private static RedPanel_DataMgr mInstace;
    /// <summary>
    /// First access runs the constructor and therefore MInit, which starts the hourly timer and the
    /// RunDayIndex subscription.
    /// </summary>
    public static RedPanel_DataMgr Instance
    {
        get
        {
            if (mInstace == null)
            {
                mInstace = new RedPanel_DataMgr();
            }
            return mInstace;
        }
    }
    /// <summary>
    /// The progress bar's full value, which RedTask_Panel divides by and shows. AddSliderValue stops
    /// adding at 95 rather than at this value.
    /// </summary>
    public int Slider_Target = 100;
    /// <summary>
    /// Event length in days, which Run turns into 168 hours.
    /// </summary>
    int HuodongTime = 7;
    /// <summary>
    /// Countdown text; it keeps its last value once the event has ended.
    /// </summary>
    public ReactiveProperty<string> RemainTime = new ReactiveProperty<string>();
    public ReactiveProperty<int> RunDayIndex = new ReactiveProperty<int>();
    public ReactiveProperty<bool> IsRunRedTask = new ReactiveProperty<bool>(true);
    public ReactiveProperty<int> RedSlidreValue = new ReactiveProperty<int>();
    /// <summary>
    /// Holds one TaskInfo per task type for the current RunDayIndex; SetTittleInfo clears and
    /// refills it.
    /// </summary>
    private Dictionary<TaskType, TaskInfo> mDic_type_taskinfo = new Dictionary<TaskType, TaskInfo>();
    public RedPanel_DataMgr()
    {
        MInit();
    }
    public void Init() { }
    private void MInit()
    {
        RedSlidreValue.Value = GameDataCall.Instance.LocalDataCall.RedTask_slider;

        Run();
        // Interval first fires after an hour, so the direct Run call above fills RemainTime
        // immediately.
        Observable.Interval(TimeSpan.FromHours(1)).Subscribe(_ => { Run(); });

        UpdateData_RunDayIndex();
    }
    public void AddSliderValue(int addvalue)
    {
        // The cap is checked before adding, so the saved value can pass 95 by one step: 94 plus 10
        // stores 104, while 95 adds nothing.
        if (GameDataCall.Instance.LocalDataCall.RedTask_slider >= 95)
        {
            return;
        }
        GameDataCall.Instance.LocalDataCall.RedTask_slider += addvalue;
        RedSlidreValue.Value = GameDataCall.Instance.LocalDataCall.RedTask_slider;
    }
    public static void AutoRun()
    {
        // Init is empty; the call only forces the singleton, and with it MInit, to be created.
        Instance.Init();
    }
    private void Run()
    {
        DateTime StartDateTime = GameData.Instance.FristRunTime;
        TimeSpan RunDateSpan = GameClock.GetGameTime - StartDateTime;
        int TotalDays = RunDateSpan.Days;
        // Hours holds only the hour part left after whole days, and minutes are dropped; for
        // example, 2 days 5 hours 40 minutes counts as 53 hours, leaves 115 and shows as 4天19时.
        int TotalHour = RunDateSpan.Hours;
        float TotalRunTime = TotalDays * 24 + TotalHour;
        float RemainRunTime = HuodongTime * 24 - TotalRunTime;
        // At exactly 168 hours the remainder is 0, which still shows 0天0时; only a negative
        // remainder ends the event, and nothing here sets IsRunRedTask back to true.
        if (RemainRunTime < 0)
        {
            IsRunRedTask.Value = false;
            return;
        }
        RemainTime.Value = String.Format("活动结束倒计时: {0}天{1}时", (int)(RemainRunTime / 24), (int)(RemainRunTime % 24));
    }
    private void UpdateData_RunDayIndex()
    {
        int TodayIndex = GameDataCall.Instance.LocalDataCall.RedTask_Index;
        // The value is set before subscribing, and a UniRx ReactiveProperty pushes its current
        // value to new subscribers, so the table is built at once; setting an equal index later
        // sends no notification and causes no rebuild.
        RunDayIndex.Value = TodayIndex;
        RunDayIndex.Subscribe(value =>
        {
            SetTittleInfo(value);
        });
    }
    public void SetTittleInfo(int dayIndex)
    {
        // Clearing drops the previous day's tasks, so the table holds only this day's config row.
        mDic_type_taskinfo.Clear();
        var RedTaskInfo = ConfigMgr.Instance.GetRedTaskData(dayIndex);
        // Type, Num and RewardNums are read as parallel arrays by the same index, so Num and
        // RewardNums need at least as many entries as Type.
        for (int i = 0; i < RedTaskInfo.Type.Length; i++)
        {
            var task_type = (TaskType)RedTaskInfo.Type[i];
            string Tittleinfo = null;
            int targetNum = 0;
            // A type with no case here keeps a null title, but it is still added with its target
            // and reward.
            switch (task_type)
            {
                case TaskType.Sign:
                    Tittleinfo = string.Format("参与签到{0}次", RedTaskInfo.Num[i]);
                    break;
                case TaskType.MergeBotany:
                    Tittleinfo = String.Format("合成植物{0}次", RedTaskInfo.Num[i]);
                    break;
                case TaskType.BuyBotany:
                    Tittleinfo = String.Format("购买植物{0}次", RedTaskInfo.Num[i]);
                    break;
                case TaskType.CompleteVideos:
                    Tittleinfo = String.Format("累计观看视频{0}个", RedTaskInfo.Num[i]);
                    break;
                case TaskType.CompleteLottery:
                    Tittleinfo = String.Format("参与转盘抽奖{0}次", RedTaskInfo.Num[i]);
                    break;
                case TaskType.GmaeWin:
                    Tittleinfo = String.Format("胜利通过关卡{0}", RedTaskInfo.Num[i]);
                    break;
            }
            targetNum = RedTaskInfo.Num[i];
            var taskInfo = mDic_type_taskinfo.TryGet(task_type) ?? new TaskInfo();
            taskInfo.Type = task_type;
            taskInfo.Tittleinfo = Tittleinfo;
            taskInfo.TargetNums = targetNum;
            taskInfo.RewardVolumes = RedTaskInfo.RewardNums[i];
            mDic_type_taskinfo.AddData(task_type, taskInfo);
        }
    }

    private List<TaskInfo> mlist_taskInfo;
    public List<TaskInfo> GetTaskInfo()
    {
        if (mlist_taskInfo == null)
        {
            mlist_taskInfo = new List<TaskInfo>(mDic_type_taskinfo.Count);
        }
        mlist_taskInfo.Clear();
        var IsComplete = false;
        foreach (var item in mDic_type_taskinfo)
        {
            switch (item.Value.Type)
            {
                case TaskType.Sign:
                    // Sign ignores TargetNums and only checks whether today has been signed, shown
                    // as (1/1) or (0/1).
                    IsComplete = SignInItemMgr.Instance.TodayIsHadSign.Value;
                    item.Value.SliderInfo = IsComplete ? "(1/1)" : "(0/1)";
                    break;
                case TaskType.MergeBotany:
                    IsComplete = GameDataCall.Instance.LocalDataCall.MergeBotany >= item.Value.TargetNums;
                    item.Value.SliderInfo = String.Format("({0}/{1})", GameDataCall.Instance.LocalDataCall.MergeBotany, item.Value.TargetNums);
                    break;
                case TaskType.BuyBotany:
                    IsComplete = GameDataCall.Instance.LocalDataCall.BuyBotany >= item.Value.TargetNums;
                    item.Value.SliderInfo = String.Format("({0}/{1})", GameDataCall.Instance.LocalDataCall.BuyBotany, item.Value.TargetNums);
                    break;
                case TaskType.CompleteVideos:
                    IsComplete = GameDataCall.Instance.LocalDataCall.Videos >= item.Value.TargetNums;
                    item.Value.SliderInfo = String.Format("({0}/{1})", GameDataCall.Instance.LocalDataCall.Videos, item.Value.TargetNums);
                    break;
                case TaskType.CompleteLottery:
                    IsComplete = GameDataCall.Instance.LocalDataCall.Lottery >= item.Value.TargetNums;
                    item.Value.SliderInfo = String.Format("({0}/{1})", GameDataCall.Instance.LocalDataCall.Lottery, item.Value.TargetNums);
                    break;
                case TaskType.GmaeWin:
                    // Unlike the other counters, this comparison is strictly greater: a target of
                    // 10 needs TargetLevel 11.
                    IsComplete = GameDataCall.Instance.LocalDataCall.TargetLevel > item.Value.TargetNums;
                    item.Value.SliderInfo = String.Format("({0}/{1})", GameDataCall.Instance.LocalDataCall.TargetLevel, item.Value.TargetNums);
                    break;
            }

            //是否是当前的记录进度
            if (RunDayIndex.Value == GameDataCall.Instance.LocalDataCall.RedTask_Index)
            {
                if (IsComplete)
                {
                    var rewardInfo = GameData.Instance.GetRedPanelGetRewardInfo(RunDayIndex.Value, item.Value.Type);

                    if (rewardInfo == TaskCompleteState.HadGetReward)
                    {
                        item.Value.CompleteState = TaskCompleteState.HadGetReward;
                    }
                    else
                    {
                        item.Value.CompleteState = TaskCompleteState.Complete;
                        GameData.Instance.SetRedPanelGetRewardInfo(RunDayIndex.Value, item.Value.Type, TaskCompleteState.Complete);
                    }
                }
                else
                {
                    item.Value.CompleteState = TaskCompleteState.NoComplete;
                }
            }
            else
            {
                // For another day, the stored state is the starting point; live counters can only
                // raise it to Complete, never lower it.
                item.Value.CompleteState = GameData.Instance.GetRedPanelGetRewardInfo(RunDayIndex.Value, item.Value.Type);
                if (item.Value.CompleteState != TaskCompleteState.HadGetReward)
                {
                    if (IsComplete)
                    {
                        item.Value.CompleteState = TaskCompleteState.Complete;
                        GameData.Instance.SetRedPanelGetRewardInfo(RunDayIndex.Value, item.Value.Type, TaskCompleteState.Complete);
                    }
                }
            }

            mlist_taskInfo.Add(item.Value);
        }
        return mlist_taskInfo;
    }
}
