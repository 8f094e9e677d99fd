/*
 * Builds and drives a red-packet task panel that spans several days. Awake creates the day tabs
 * and one task row per entry from RedPanel_DataMgr.GetTaskInfo, cloning the first child of
 * Task_Area as a template, and subscribes to the slider, remaining-time and RunDayIndex streams.
 * Each RunDayIndex change stores the shown day, highlights its tab and calls SetUIData. SetUIData
 * rewrites every row's text, icon, visible button state and click handler. SetUI fills the row
 * maps once, and the refresh and state-switch methods share them.
 */
using System;
using System.Collections.Generic;
using static RedPanel_DataMgr;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class RedTask_Panel : MonoBehaviour
{
    public class Task_Trans
    {
        public Image Icon;
        public Text Text;
        public Text Dir;
        public Button mBtn;
        public Text CompleteInfo;
    }

    [Header("关闭按钮")]
    public Button CloseBtn;
    Color mDefaultColor = new Color(1, 1, 1, 0.003921569f);
    Color mChangingColor = Color.white;
    [Header("10现金文本")]
    public Text TenRMBText;
    [Header("进度条")]
    public Image SliderValue;
    [Header("进度条文本")]
    public Text SliderValueText;
    [Header("提现按钮")]
    public Button WithdradBtn;
    [Header("活动倒计时")]
    public Text HuodongText;
    [Header("天数")]
    public Transform Days;
    [Header("任务列表")]
    public Transform Task_Area;
    [Header("任务图集")]
    public Sprite[] Task_Sprites;
    /// <summary>
    /// Maps a row index (0-based) to its widgets. SetUIData reads taskinfos with these keys, so the
    /// task list must have at least as many entries as there are rows.
    /// </summary>
    Dictionary<int, Task_Trans> mDic_Task_Trans = new Dictionary<int, Task_Trans>();


    Dictionary<int, Transform> mDic_day_trans;
    /// <summary>
    /// The day whose tasks are on screen. SetUIData uses it as the day key for analytics.
    /// </summary>
    private int mUIShowDays;
    [Header("列表的背景颜色")]
    public Color[] ItemColor;
    /// <summary>
    /// These are children of a row's button, found by name in SetUI. For each of the three states,
    /// SetBtnTrans shows exactly one of Complete, NoComplete and HadGetReward.
    /// </summary>
    public class Btn_Trans
    {
        public Transform BtnInfo;
        public Transform NoComplete;
        public Transform Complete;
        public Text Complete_Text;
        public Transform HadGetReward;
    }

    Dictionary<Button, Btn_Trans> mDic_btn_trans = new Dictionary<Button, Btn_Trans>();

    void Awake()
    {
        SetUIPanel();
    }

    void SetUIPanel()
    {
        TenRMBText.text = string.Format("<color=#EE6833>{0}</color>\n<color=#DD9A7F>{1}</color>", "10元现金",
            "进度满100可直接提现10元现金");
        mDic_day_trans = new Dictionary<int, Transform>(Days.childCount);

        // Tab i gets the label and key i+1, so day keys run from 1 to Days.childCount.
        for (int i = 0; i < Days.childCount; i++)
        {
            Days.GetChild(i).GetChiText().text = string.Format("第{0}天", i + 1);
            mDic_day_trans.Add(i + 1, Days.GetChild(i));
        }

        // The fill is the saved RedTask_slider value divided by Slider_Target through IntToFloat.
        // Only the text uses the emitted value, shown as value/target.
        RedPanel_DataMgr.Instance.RedSlidreValue.Subscribe((value) =>
        {
            SliderValue.fillAmount = GameDataCall.Instance.LocalDataCall.RedTask_slider /
                                     RedPanel_DataMgr.Instance.Slider_Target.IntToFloat();
            SliderValueText.text = string.Format("{0}/{1}", value, RedPanel_DataMgr.Instance.Slider_Target);
        }).AddTo(this);

        RedPanel_DataMgr.Instance.RemainTime.Subscribe((value) => { HuodongText.text = value; }).AddTo(this);

        // This button never withdraws. Each click only plays the sound and shows a tip that
        // progress has not reached 100.
        WithdradBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            TipShow.Instance.Show("提现进度未达到100\n无法提现");
        });

        CloseBtn.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            UIPanelManager.Instance.PopPanel();
        });
        // Rows are created before the RunDayIndex subscription below, so any value it delivers
        // finds rows for SetUIData to fill.
        UpdateTask();

        // Each lambda captures its own item, so each tab reports its own day. Days above
        // LocalDataCall.RedTask_Index only show a locked tip. Unlocked days set RunDayIndex, which
        // fires the subscription below.
        foreach (var item in mDic_day_trans)
        {
            item.Value.GetButton().onClick.AddListener(() =>
            {
                AudioMgr.Instnace.PlayButton();
                if (item.Key <= GameDataCall.Instance.LocalDataCall.RedTask_Index)
                {
                    RedPanel_DataMgr.Instance.RunDayIndex.Value = item.Key;
                }
                else
                {
                    TipShow.Instance.Show("未开启");
                }
            });
        }

        // mUIShowDays is updated first, so analytics inside SetUIData see the day being shown.
        RedPanel_DataMgr.Instance.RunDayIndex.Subscribe((value) =>
        {
            mUIShowDays = value;
            ClickDayIndex(value);
            UpdateUIData();
        }).AddTo(this);
    }

    /// <summary>
    /// Index 0 changes nothing. Any other index must be a key from 1 to Days.childCount, or the
    /// lookup throws. For example, index 2 with 5 tabs tints tab 2 with mChangingColor and resets
    /// tabs 1, 3, 4 and 5 to mDefaultColor.
    /// </summary>
    public virtual void ClickDayIndex(int index)
    {
        if (index == 0)
        {
            return;
        }

        Debug.LogError("点击第几天:" + index);
        (mDic_day_trans[index].GetImage()).color = mChangingColor;

        foreach (var item in mDic_day_trans)
        {
            if (item.Key != index)
            {
                item.Value.GetImage().color = mDefaultColor;
            }
        }
    }

    /// <summary>
    /// Creates one row per task in the current list. The row count fixed here is what SetUIData
    /// walks on every later refresh.
    /// </summary>
    void UpdateTask()
    {
        List<TaskInfo> list = RedPanel_DataMgr.Instance.GetTaskInfo();
        mDic_Task_Trans.Clear();
        var count = list.Count;
        SetUI(count);
    }

    /// <summary>
    /// Re-reads the task list on each call, so the reward and video callbacks can call it to show
    /// new states.
    /// </summary>
    public void UpdateUIData()
    {
        Debug.LogError("刷新红包UI数据");
        SetUIData(RedPanel_DataMgr.Instance.GetTaskInfo());
    }

    /// <summary>
    /// Row 0 is the existing first child of Task_Area, and every later row is an Instantiate copy
    /// of it. That template needs children 0 to 4 and a button with BtnInfo, noComplete, complete,
    /// complete/Text and hadGetReward children. Odd rows drop the sprite and take ItemColor[1], so
    /// backgrounds alternate. A Creat of 0 adds nothing.
    /// </summary>
    void SetUI(int Creat)
    {
        Transform trans = Task_Area.GetChild(0);
        for (int i = 0; i < Creat; i++)
        {
            Transform mTans;
            if (i == 0)
            {
                mTans = trans;
            }
            else
            {
                mTans = Instantiate(trans, Task_Area);
            }

            if (i % 2 != 0)
            {
                mTans.GetComponent<Image>().sprite = null;
                mTans.GetComponent<Image>().color = ItemColor[1];
            }


            Task_Trans mTask = new Task_Trans()
            {
                Icon = mTans.GetChild(0).GetComponent<Image>(),
                Text = mTans.GetChild(1).GetComponent<Text>(),
                Dir = mTans.GetChild(2).GetComponent<Text>(),
                mBtn = mTans.GetChild(3).GetComponent<Button>(),
                CompleteInfo = mTans.GetChild(4).GetComponent<Text>(),
            };

            // The first argument grows by 1.3 per row (1, 2.3, 3.6, ...). The 4 is the same for
            // every row.
            mTask.mBtn.GetComponent<BtnHuxiAni>().RePlayAni(1 + i * 1.3f, 4);

            mDic_Task_Trans.Add(i, mTask);
            mDic_btn_trans.Add(mTask.mBtn,
                new Btn_Trans()
                {
                    BtnInfo = mTask.mBtn.transform.Find("BtnInfo"),
                    NoComplete = mTask.mBtn.transform.Find("noComplete"),
                    Complete = mTask.mBtn.transform.Find("complete"),
                    Complete_Text = mTask.mBtn.transform.Find("complete/Text").GetComponent<Text>(),
                    HadGetReward = mTask.mBtn.transform.Find("hadGetReward"),
                });
        }
    }


    /// <summary>
    /// For each row it clears old listeners, sets the icon, fills the texts and picks an action
    /// mdele by CompleteState. It then switches the visible button child through SetBtnTrans and
    /// adds one listener that plays the sound and runs mdele if one was set.
    /// </summary>
    public void SetUIData(List<TaskInfo> taskinfos)
    {
        using (Dictionary<int, Task_Trans>.Enumerator en = mDic_Task_Trans.GetEnumerator())
        {
            while (en.MoveNext())
            {
                KeyValuePair<int, Task_Trans> row = en.Current;
                var index = row.Key;
                Text btnText = mDic_btn_trans[row.Value.mBtn].BtnInfo.GetText();
                Text completeText = mDic_btn_trans[row.Value.mBtn].Complete_Text;
                // Without this, repeated refreshes would stack handlers on the same button.
                row.Value.mBtn.onClick.RemoveAllListeners();
                Action mdele = null;

                // TaskType is treated as 1-based, so Type 1 uses Task_Sprites[0], and the array
                // must cover the largest Type.
                row.Value.Icon.SetImage(Task_Sprites[(int) taskinfos[index].Type - 1]);

                switch (taskinfos[index].CompleteState)
                {
                    case TaskCompleteState.Complete:
                        btnText.text = "领取";
                        completeText.text = taskinfos[index].RewardVolumes.ToString();
                        row.Value.Text.text = taskinfos[index].Tittleinfo;
                        row.Value.CompleteInfo.text =
                            string.Format("<color=#7DE02D>{0}</color>", taskinfos[index].SliderInfo);
                        // Each day and row pair is counted at most once, because
                        // RedTask_AddCompleteInfo marks the pair before the count is sent. Only
                        // days 1 to 5 have an event name; any other day passes null.
                        if (!GameUmengLogMgr.Instance.RedTask_tasksIndexIsLog(mUIShowDays, index))
                        {
                            GameUmengLogMgr.Instance.RedTask_AddCompleteInfo(mUIShowDays, index);
                            string mUmengStr = null;
                            switch (mUIShowDays)
                            {
                                case 1:
                                    mUmengStr = "achieve_task1";
                                    break;
                                case 2:
                                    mUmengStr = "achieve_task2";
                                    break;
                                case 3:
                                    mUmengStr = "achieve_task3";
                                    break;
                                case 4:
                                    mUmengStr = "achieve_task4";
                                    break;
                                case 5:
                                    mUmengStr = "achieve_task5";
                                    break;
                            }

                            UmengDisMgr.Instance.CountOnPeoples(mUmengStr, index.ToString());
                        }

                        // The reward is RewardVolumes times GameData.GameVolumeRotaio; for
                        // example, 2 with a ratio of 100 gives 200. Only after the rewarded ad's
                        // callback does the reward window open. The grant, the saved HadGetReward
                        // state, the +5 slider step and the refresh all run inside that window's
                        // callback.
                        mdele = () =>
                        {
                            int addVolume = taskinfos[index].RewardVolumes * GameData.GameVolumeRotaio;
                            GameAdControl.Instance.ShowRwAd("hbrw_video", new AndroidControl.Callback(() =>
                            {
                                MainGameMgr.Instance.mMainGame.AddLookVideos();
                                MainGameMgr.Instance.mMainGame.OpenRedPanel_Three(addVolume,
                                    (click) =>
                                    {
                                        MainGameMgr.Instance.mMainGame.AddGameVolume(addVolume);
                                        GameVolumeInfoMgr.Instance.AddInfo("红包任务奖励", addVolume);
                                        // The saved state uses RunDayIndex.Value, while analytics
                                        // use mUIShowDays. The same subscription sets both.
                                        GameData.Instance.SetRedPanelGetRewardInfo(RedPanel_DataMgr.Instance.RunDayIndex.Value,
                                            taskinfos[index].Type, TaskCompleteState.HadGetReward);
                                        btnText.text = "已领取";
                                        RedPanel_DataMgr.Instance.AddSliderValue(5);
                                        row.Value.mBtn.onClick.RemoveAllListeners();
                                        UpdateUIData();
                                    });
                            }));

                            // This claim event is sent as soon as the button is pressed, right
                            // after the ad is requested, not when the reward is granted.
                            string mUmengStr = null;
                            switch (mUIShowDays)
                            {
                                case 1:
                                    mUmengStr = "get_task1";
                                    break;
                                case 2:
                                    mUmengStr = "get_task2";
                                    break;
                                case 3:
                                    mUmengStr = "get_task3";
                                    break;
                                case 4:
                                    mUmengStr = "get_task4";
                                    break;
                                case 5:
                                    mUmengStr = "get_task5";
                                    break;
                            }

                            UmengDisMgr.Instance.CountOnPeoples(mUmengStr, index.ToString());
                        };
                        break;
                    case TaskCompleteState.NoComplete:

                        row.Value.Text.text = taskinfos[index].Tittleinfo;

                        row.Value.CompleteInfo.text =
                            string.Format("<color=#7DE02D>{0}</color>", taskinfos[index].SliderInfo);
                        // Rows that are not complete send the player where the task can be done.
                        // MergeBotany, BuyBotany and GmaeWin only close this panel through
                        // PopPanel.
                        switch (taskinfos[index].Type)
                        {
                            case TaskType.Sign:
                                btnText.text = "去签到";
                                mdele = () => { UIPanelManager.Instance.PushPanel(PanelType.SignInPanel); };
                                break;
                            case TaskType.MergeBotany:
                                btnText.text = "去合成";
                                mdele = () =>
                                {
                                    UIPanelManager.Instance.PopPanel();
                                };
                                break;
                            case TaskType.BuyBotany:
                                btnText.text = "去购买";
                                mdele = () =>
                                {
                                    UIPanelManager.Instance.PopPanel();
                                };
                                break;
                            // Counts the video with AddLookVideos, then refreshes so the row
                            // reflects the new count.
                            case TaskType.CompleteVideos:
                                btnText.text = "看视频";
                                mdele = () =>
                                {
                                    GameAdControl.Instance.ShowRwAd("hbrw_video", new AndroidControl.Callback(() =>
                                    {
                                        MainGameMgr.Instance.mMainGame.AddLookVideos();
                                        UpdateUIData();
                                    }));
                                };
                                break;
                            case TaskType.CompleteLottery:
                                btnText.text = "去转盘";
                                mdele = () => { UIPanelManager.Instance.PushPanel(PanelType.LotteryPanel); };
                                break;
                            case TaskType.GmaeWin:
                                btnText.text = "去闯关";
                                mdele = () =>
                                {
                                    UIPanelManager.Instance.PopPanel();
                                    TipShow.Instance.Show("将僵尸全部消灭即可通关;");
                                };
                                break;
                        }

                        break;
                    case TaskCompleteState.HadGetReward:
                        btnText.text = "已领取";
                        row.Value.Text.text = string.Format("{0}", taskinfos[index].Tittleinfo);
                        break;
                }

                this.SetBtnTrans(row.Value.mBtn, taskinfos[index].CompleteState);


                row.Value.mBtn.onClick.AddListener(() =>
                {
                    AudioMgr.Instnace.PlayButton();
                    // mdele is null for HadGetReward rows and for any NoComplete type not listed
                    // above.
                    if (mdele != null)
                    {
                        mdele.Invoke();
                    }
                });
            }
        }
    }

    /// <summary>
    /// Buttons that are not in the map are ignored. BtnInfo is always hidden, then only the child
    /// for the state is shown; any other state value leaves the three children as they were.
    /// </summary>
    public virtual void SetBtnTrans(Button btn, TaskCompleteState type)
    {
        if (!mDic_btn_trans.ContainsKey(btn))
        {
            return;
        }

        Btn_Trans mTrans = mDic_btn_trans[btn];
        mTrans.BtnInfo.HideCanvasGroup();
        switch (type)
        {
            case TaskCompleteState.Complete:
                mTrans.Complete.ShowCanvasGroup();
                mTrans.HadGetReward.HideCanvasGroup();
                mTrans.NoComplete.HideCanvasGroup();
                break;
            case TaskCompleteState.NoComplete:
                mTrans.Complete.HideCanvasGroup();
                mTrans.NoComplete.ShowCanvasGroup();
                mTrans.HadGetReward.HideCanvasGroup();
                break;
            case TaskCompleteState.HadGetReward:
                mTrans.Complete.HideCanvasGroup();
                mTrans.HadGetReward.ShowCanvasGroup();
                mTrans.NoComplete.HideCanvasGroup();
                break;
        }
    }
}
