/*
 * Runs the online-time reward panel, which pays four tiers of reward as the session's online
 * minutes pass. MStart loads the reward entries and labels each icon by its Index. The base class
 * then sends minute ticks to SetPanel and second ticks to ClickBtnSetting. SetPanel marks each
 * icon as pending, claimable or claimed, and ClickBtnSetting decides whether the claim button is
 * live. GetReward opens a red window, and only that window's callback raises the daily claim count
 * DayDataCall.OnLineGetRewards and redraws the panel. The static AutoRun keeps the
 * OnlineReweardTip flag updated from the same count, separately from any panel.
 */
using Tool.Utils.Time;
using System.Collections.Generic;
using EasyExcelGenerated;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using System;

public class GameOnLine : GameOnLineBase
{
    [Header("全部领取完成Icon")]
    public Transform AllGetIcon;

    [Header("组件")]
    public Transform Icons;
    [Header("按钮Sprites")]
    public Sprite[] BtnSprites;

    [Header("展示图集")]
    public Sprite[] ShowItemSprites;
    /// <summary>
    /// Filled in MStart. GetReward reads position hadGet as the entry for Index hadGet+1, so the
    /// list has to be in Index order starting at 1.
    /// </summary>
    private List<OnLineReward> mConfigOnLineData;
    public override void MStart()
    {
        base.MStart();
        mConfigOnLineData = ConfigMgr.Instance.GetOnLineInfoList();

        for (int i = 0; i < mConfigOnLineData.Count; i++)
        {
            // Index is 1-based, so Index 1 maps to child 0 of Icons.
            var child = Icons.GetChild(mConfigOnLineData[i].Index - 1);
            child.Find("Reward").GetText().text = mConfigOnLineData[i].Reward.ToString();
            child.Find("Time").GetText().text = mConfigOnLineData[i].Time.ToString() + "分钟";
        }
    }
    public override void SetSlider(float value)
    {
        base.SetSlider(value);
    }

    /// <summary>
    /// Holds the minute threshold of tier 1, loaded on first read. A value of 0 means "not loaded
    /// yet", so a configured time of 0 would be fetched again on every read.
    /// </summary>
    int mFristTime;
    private int mGetFristTime
    {
        get
        {
            if (mFristTime == 0)
            {
                mFristTime = ConfigMgr.Instance.GetOnLineTime_index(1);
            }
            return mFristTime;
        }
    }

    /// <summary>
    /// Runs on every minute change, from the base Start subscription, and again after each claim.
    /// </summary>
    public override void SetPanel(int minute)
    {
        base.SetPanel(minute);

        for (int i = 0; i < mConfigOnLineData.Count; i++)
        {
            var data = mConfigOnLineData[i];
            var child = Icons.GetChild(data.Index - 1);
            // The threshold has been reached. For example, at minute 12 with claims at 1 and tiers
            // at 5, 10, 20 and 30 minutes: tier 1 shows claimed, tier 2 shows claimable, and tiers
            // 3 and 4 still show their amounts.
            if (data.Time <= minute)
            {
                // Claims are made in tier order, so every Index up to the claim count has already
                // been paid.
                if (GameDataCall.Instance.DayDataCall.OnLineGetRewards >= data.Index)
                {
                    child.Find("Reward").GetText().text = "已领取";
                    child.Find("Reward").GetText().fontSize = 17;
                    child.GetImage().SetImage(ShowItemSprites[2]);
                }
                else
                {
                    child.Find("Reward").GetText().text = "可领取";
                    child.Find("Reward").GetText().fontSize = 17;
                    child.GetImage().SetImage(ShowItemSprites[1]);
                }
                Debug.LogError(">>>>>" + data.Index);
                // Index 1 to 4 each have their own daily flag. The flag is set before the report,
                // so each threshold is reported once per day. An Index outside 1 to 4 is not
                // reported.
                switch (data.Index)
                {
                    case 1:
                        if (!GameDataCall.Instance.DayDataCall.SignPanel_OnLine1_TimePoint)//true 代表已经记录// 每天只上传一次数据
                        {
                            GameDataCall.Instance.DayDataCall.SignPanel_OnLine1_TimePoint = true;
                            UmengDisMgr.Instance.CountOnPeoples("achieve_online", data.Time.ToString());
                        }
                        break;
                    case 2:
                        if (!GameDataCall.Instance.DayDataCall.SignPanel_OnLine2_TimePoint)//true 代表已经记录// 每天只上传一次数据
                        {
                            GameDataCall.Instance.DayDataCall.SignPanel_OnLine2_TimePoint = true;
                            UmengDisMgr.Instance.CountOnPeoples("achieve_online", data.Time.ToString());
                        }
                        break;
                    case 3:
                        if (!GameDataCall.Instance.DayDataCall.SignPanel_OnLine3_TimePoint)//true 代表已经记录// 每天只上传一次数据
                        {
                            GameDataCall.Instance.DayDataCall.SignPanel_OnLine3_TimePoint = true;
                            UmengDisMgr.Instance.CountOnPeoples("achieve_online", data.Time.ToString());
                        }
                        break;
                    case 4:
                        if (!GameDataCall.Instance.DayDataCall.SignPanel_OnLine4_TimePoint)//true 代表已经记录// 每天只上传一次数据
                        {
                            GameDataCall.Instance.DayDataCall.SignPanel_OnLine4_TimePoint = true;
                            UmengDisMgr.Instance.CountOnPeoples("achieve_online", data.Time.ToString());
                        }
                        break;
                }
            }
            else
            {
                // For an unreached tier, the reward amount is shown again at the larger font and
                // with sprite 0.
                child.Find("Reward").GetText().text = data.Reward.ToString();
                child.Find("Reward").GetText().fontSize = 24;
                child.GetImage().SetImage(ShowItemSprites[0]);
            }
        }

        // A count of 4 means every tier is claimed, so the claim button is swapped for AllGetIcon.
        if (GameDataCall.Instance.DayDataCall.OnLineGetRewards >= 4)
        {
            ClickBtn.transform.HideCanvasGroup();
            AllGetIcon.ShowCanvasGroup();
        }
        else
        {
            ClickBtn.transform.ShowCanvasGroup();
            AllGetIcon.HideCanvasGroup();
        }
    }

    // 领取奖励
    public override void GetReward()
    {
        // Overrides the base flow without calling it, so the base button sound, tip and AddInfo
        // record are skipped here. MIsCanGetReward is refreshed every second by ClickBtnSetting.
        if (!MIsCanGetReward)
        {
            TipShow.Instance.Show("时间未到");
            return;
        }

        // hadGet is the number of claims so far, so the next tier is hadGet+1. For example, after
        // 2 claims this pays tier 3 and reports mConfigOnLineData[2].Time.
        int hadGet = GameDataCall.Instance.DayDataCall.OnLineGetRewards;
        var Reward = ConfigMgr.Instance.GetOnLineReward_Index(hadGet + 1);

        UmengDisMgr.Instance.CountOnPeoples("online", null);
        UmengDisMgr.Instance.CountOnNumber("get_online", mConfigOnLineData[hadGet].Time.ToString());//打点记录领取在线奖励时间

        // The addvolume output is the extra amount, and it is paid only on the VideoAddBtn path.
        GameVolumeGetMgr.Instance.Signin_online_volume(Reward, out int addvolume);


        // 广告红包弹出
        MainGameMgr.Instance.mMainGame.OpenRed_2_3(  "qd_zxjl_video", null, Reward, addvolume,
                                                    true, false, true, false, true, "在线奖励",
                                                    new Action<RedWindowTwoInfo.CallbackType>((callback) =>
                                                  {
                                                      // The claim count rises only inside this callback.
                                                      // Close pops the panel without claiming, so the same
                                                      // tier stays claimable. hadGet is the value captured
                                                      // when the window opened.
                                                      switch (callback)
                                                      {
                                                          case RedWindowTwoInfo.CallbackType.Close:
                                                              UIPanelManager.Instance.PopPanel();
                                                              break;
                                                          case RedWindowTwoInfo.CallbackType.VideoAddBtn:
                                                              UIPanelManager.Instance.PopPanel();
                                                              // Pays the base and extra amounts together; Reward
                                                              // 100 and addvolume 50 give 150.
                                                              MainGameMgr.Instance.mMainGame.AddGameVolume(Reward + addvolume);
                                                              GameDataCall.Instance.DayDataCall.OnLineGetRewards += 1;
                                                              // Redraws with the current minute so the icons and
                                                              // the all-claimed state show the new count. The
                                                              // button state catches up on the next second tick.
                                                              SetPanel(ReckonTime.RunTime_Minute.Value);

                                                              UmengDisMgr.Instance.CountOnNumber("extra_online", mConfigOnLineData[hadGet].Time.ToString());//打点记录领取在线奖励时间
                                                              break;

                                                          case RedWindowTwoInfo.CallbackType.FreeGet:
                                                              UIPanelManager.Instance.PopPanel();
                                                              MainGameMgr.Instance.mMainGame.AddGameVolume(Reward);
                                                              GameDataCall.Instance.DayDataCall.OnLineGetRewards += 1;
                                                              SetPanel(ReckonTime.RunTime_Minute.Value);
                                                              break;

                                                          // Pays only Reward, but reports extra_online just as
                                                          // VideoAddBtn does.
                                                          case RedWindowTwoInfo.CallbackType.VideoGet:
                                                              UIPanelManager.Instance.PopPanel();
                                                              MainGameMgr.Instance.mMainGame.AddGameVolume(Reward);
                                                              GameDataCall.Instance.DayDataCall.OnLineGetRewards += 1;
                                                              SetPanel(ReckonTime.RunTime_Minute.Value);

                                                              UmengDisMgr.Instance.CountOnNumber("extra_online", mConfigOnLineData[hadGet].Time.ToString());//打点记录领取在线奖励时间
                                                              break;
                                                      }
                                                  })
                                                  );
    }

    /// <summary>
    /// The checks run in order: before the tier 1 threshold, then all claimed, then the next tier's
    /// threshold.
    /// </summary>
    public override void ClickBtnSetting(int runtTime_Mitnue, int runTime_Seconds)
    {
        if (runtTime_Mitnue < mGetFristTime)
        {
            ClickBtn.transform.GetImage().SetImage(BtnSprites[1]);
            MIsCanGetReward = false;
            return;
        }

        // When all tiers are claimed the sprite is the active one but claiming stays off. SetPanel
        // hides the button in this state.
        if (GameDataCall.Instance.DayDataCall.OnLineGetRewards >= 4)
        {
            ClickBtn.transform.GetImage().SetImage(BtnSprites[0]);
            MIsCanGetReward = false;
            return;
        }


        // Example: with 2 claims and tier 3 at 20 minutes, minute 18 gives sprite 1 and false,
        // while minute 20 gives sprite 0 and true.
        if (ConfigMgr.Instance.GetOnLineTime_index(GameDataCall.Instance.DayDataCall.OnLineGetRewards + 1) <= runtTime_Mitnue)
        {
            ClickBtn.transform.GetImage().SetImage(BtnSprites[0]);
            MIsCanGetReward = true;
        }
        else
        {
            ClickBtn.transform.GetImage().SetImage(BtnSprites[1]);
            MIsCanGetReward = false;
        }
    }
    /// <summary>
    /// Static, so it is shared with no panel instance. In this code it is written only by AutoRun.
    /// </summary>
    public static ReactiveProperty<bool> OnlineReweardTip = new ReactiveProperty<bool>();
    /// <summary>
    /// Waits one second, then subscribes to the minute counter. ReactiveProperty subscriptions
    /// deliver the current value at once, so the flag is set right after the delay. Each call adds
    /// new subscriptions that are not tied to any object's lifetime.
    /// </summary>
    public static void AutoRun()
    {
        Observable.Timer(TimeSpan.FromSeconds(1)).Subscribe(
                (value) =>
                {
                    ReckonTime.RunTime_Minute.Subscribe((progressvalue) =>
                       {
                           // A fixed floor of 5 minutes, separate from the configured tier 1 time.
                           if (progressvalue < 5)
                           {
                               OnlineReweardTip.Value = false;
                               return;
                           }
                           else if(GameDataCall.Instance.DayDataCall.OnLineGetRewards >= 4)
                           {
                               OnlineReweardTip.Value = false;
                                return;
                           }

                           else if (ConfigMgr.Instance.GetOnLineTime_index(GameDataCall.Instance.DayDataCall.OnLineGetRewards + 1) <= progressvalue)
                           {
                               OnlineReweardTip.Value = true;
                           }
                           else
                           {
                               OnlineReweardTip.Value = false;
                           }
                       });
                }
            );

        // ReactiveProperty raises only when its value changes, so this logs when the tip turns on,
        // not on every minute tick.
        OnlineReweardTip.Subscribe((value) =>
        {
            if (value)
            {
                Debug.LogError("在线奖励领取提示");
            }
        });
    }
}
