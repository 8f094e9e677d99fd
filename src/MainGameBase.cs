/*
 * Runs the main play of a merge game: buying plants into parks, an auto-merge loop, chains of
 * red-envelope panels, and adding the game currency with a flying-icon animation. The constructor
 * loads the reactive counters from saved data. It starts a one-second poll of two countdowns and a
 * 0.8-second auto-merge loop, and loads the level of the next plant to buy. Most counters exist
 * twice: the saved value in GameDataCall or GameData, and a ReactiveProperty mirror that each Add
 * or Sub method refreshes right after changing the saved value. Panel methods store their data
 * with a static SetInfo, then push a panel, and the button callbacks pop panels and move the chain
 * on.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using EasyExcelGenerated;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主游戏逻辑基类
/// </summary>
public class MainGameBase
{
    /// <summary>
    /// Counts purchases for BuyBotanyOther, which resets it to 0 each time it opens a bonus window;
    /// it is a plain field, so it starts at 0 for every new instance.
    /// </summary>
    private int BuyBotanyIndex;
    /// <summary>
    /// Set by BuyBotany to the park that received the last bought plant; FreeUpBotanyLv holds that
    /// plant's level.
    /// </summary>
    public int FreeUpBotanyParkID;
    public int FreeUpBotanyLv;
    /// <summary>
    /// While true, each auto-merge tick returns before doing anything. BuyBotanyOther sets it when
    /// it opens the free-upgrade window, and UpBontayLv clears it.
    /// </summary>
    public bool IsPauseAutoMerge;
    /// <summary>
    /// Level that the next BuyBotany places. It is loaded from save at construction and re-rolled
    /// and saved after every purchase.
    /// </summary>
    public ReactiveProperty<int> NextBuyBotanyLv = new ReactiveProperty<int>(1);
    public ReactiveProperty<bool> IsBanFunction = new ReactiveProperty<bool>(false);
    public ReactiveProperty<int> BuyBotanysInfo = new ReactiveProperty<int>();
    public ReactiveProperty<int> MergeBotanyInfo = new ReactiveProperty<int>();
    /// <summary>
    /// Remaining seconds of the auto-merge countdown, refreshed every second; GameAttackFullInfo
    /// does the same for the attack-full countdown.
    /// </summary>
    public ReactiveProperty<int> GameAutoMergeInfo = new ReactiveProperty<int>(0);
    public ReactiveProperty<int> GameAttackFullInfo = new ReactiveProperty<int>(0);
    /// <summary>
    /// True while its countdown has seconds left; the auto-merge loop only merges while this is
    /// true.
    /// </summary>
    public ReactiveProperty<bool> GameAutoMergeIsOpen = new ReactiveProperty<bool>(false);
    public ReactiveProperty<bool> GameAttackFullIsOpen = new ReactiveProperty<bool>();
    public ReactiveProperty<int> GameAttackFreeRemain = new ReactiveProperty<int>(0);
    public ReactiveProperty<int> GameAttackVideoRemain = new ReactiveProperty<int>(0);
    public ReactiveProperty<int> GameAutoMerFreeRemain = new ReactiveProperty<int>(0);
    /// <summary>
    /// Seconds between auto-merge ticks. It is read only once, when GameIsAutoMerge subscribes, so
    /// a later change does not alter the running timer.
    /// </summary>
    private float AutoMergeDisTime = 0.8f;
    /// <summary>
    /// Scratch collections reused by every auto-merge tick and cleared at its start. The dictionary
    /// maps a plant level to the first park seen with it.
    /// </summary>
    private Dictionary<int, int> mdic_botanyid_parkid = new Dictionary<int, int>(15);
    private List<GameBotanyBase> mGameBotanyBaseLlist = new List<GameBotanyBase>(15);
    /// <summary>
    /// Sprite caches keyed by the resource level from GetBotanyLv, not by the raw plant level.
    /// </summary>
    private Dictionary<int, Sprite> mDic_botanyid_sprite_defalut = new Dictionary<int, Sprite>(50);
    private Dictionary<int, Sprite> mDic_botanyid_sprite_attack = new Dictionary<int, Sprite>(50);
    public ReactiveProperty<bool> ListenRedTaskIsGetReward = new ReactiveProperty<bool>(false);
    public ReactiveProperty<bool> ListenMergetRewardTip = new ReactiveProperty<bool>(false);

    public int GuideClickParkid { get; set; } = -1;
    public int GuideTargetParkid { get; set; } = -1;

    /// <summary>
    /// Anchored positions recorded the first time UIFit sees each object, so repeated calls move
    /// from the original place instead of adding up.
    /// </summary>
    private Dictionary<GameObject, Vector2> mDidc_objdefaultPos = new Dictionary<GameObject, Vector2>();

    public MainGameBase()
    {
        // The counts start from the saved totals, so a tutorial resumed after a relaunch sees the
        // purchases and merges already done.
        BuyBotanysInfo.Value = GameDataCall.Instance.LocalDataCall.BuyBotany;
        MergeBotanyInfo.Value = GameDataCall.Instance.LocalDataCall.MergeBotany;
        // Starts the countdown poll and the auto-merge loop and loads the free and video remain
        // counts. The timer subscriptions are not stored, so they keep running after this call.
        InitAutoMerge_AttackFull();
        // Reads the saved next-buy level, so the level shown before a relaunch is the one bought
        // after it.
        InitNextBuybotanyid();
    }

    public virtual void Invest_Wecaht(Action<bool, string> callback)
    {
    }

    public virtual void Invest_QQ(Action<bool, string> callback)
    {
    }

    public virtual void Share_Wechat(bool isFriends)
    {
        GameAdControl.IsPlayerAding = true;
        WechatInfo.Share_Web("http://www.share-game.example/index.html", "僵尸猎手", "《僵尸猎手》是一款经典射击合成游戏,多种植物和敌人,轻松休闲的玩法,手指划一划就能获得海量奖励", isFriends ? 1 : 0);
    }

    public virtual void Share_QQ()
    {
        GameAdControl.IsPlayerAding = true;
        GameAdControl.Instance.Share_QQ();
    }

    public virtual void AddLookVideos()
    {
        // Both the lifetime count and the daily count go up by one per video.
        GameDataCall.Instance.LocalDataCall.Videos += 1;
        GameDataCall.Instance.DayDataCall.Videos += 1;
    }

    /// <summary>
    /// Shows the buttons whose results the chain handles: video for the extra reward, other
    /// (withdraw) and close; what the reward window shows is then added.
    /// </summary>
    public virtual void ShowRedWindows(string videkey, string initkey, string video2, string initkey2, int defaultReward, int videoAddReward)
    {
        // Turns the last two buttons off. A true result adds default plus extra reward, for
        // example 30 + 20 = 50, which matches what the reward window showed.
        ShowRedWindows(videkey, initkey, video2, initkey2, defaultReward, videoAddReward, true, true, true, false, false, null, isGet =>
        {
            if (isGet)
            {
                AddGameVolume(defaultReward + videoAddReward);
            }
        });
    }

    public virtual void ShowRedWindows(string videkey, string initkey, string video2, string initkey2, int defaultReward, int videoAddReward, bool isShowVideoBtn, bool isShowOtherBtn, bool isShowClosebtn, bool isShowVideoGetBtn, bool isShowFreeGetBtn)
    {
        // The empty callback means the caller learns nothing of the result and no currency is
        // added by this overload.
        ShowRedWindows(videkey, initkey, video2, initkey2, defaultReward, videoAddReward, isShowVideoBtn, isShowOtherBtn, isShowClosebtn, isShowVideoGetBtn, isShowFreeGetBtn, null, callback => { });
    }

    public virtual void ShowRedWindows(string videkey, string initkey, string video2, string initkey2, int defaultReward, int videoAddReward, bool isShowVideoBtn, bool isShowOtherBtn, bool isShowClosebtn, bool isShowVideoGetBtn, bool isShowFreeGetBtn, string dir, Action<bool> callback)
    {
        // This chain pushes the opening panel, then the second panel on top of it. The branches
        // that move on to the reward panel pop the second one; the reward window's callback then
        // pops the opening panel.
        MainGameMgr.Instance.mMainGame.OpenRedpanel_one(videkey, initkey, type =>
        {
            switch (type)
            {
                case OpenRedInfo.CallbackType.Open:
                    MainGameMgr.Instance.mMainGame.OpenRedPanel_Two(video2, initkey2, defaultReward, videoAddReward, isShowVideoBtn, isShowOtherBtn, isShowClosebtn, isShowVideoGetBtn, isShowFreeGetBtn, dir, type1 =>
                    {
                        // Types not listed, such as VideoGet, do nothing here, so no panel is
                        // popped and the callback is not called.
                        switch (type1)
                        {
                            // Pops only once and reports false. The reward branches below pop a
                            // second time, and this branch does not.
                            case RedWindowTwoInfo.CallbackType.Close:
                                UIPanelManager.Instance.PopPanel();
                                callback(false);
                                break;
                            case RedWindowTwoInfo.CallbackType.VideoAddBtn:
                                UIPanelManager.Instance.PopPanel();
                                // The reward window shows the sum, for example 30 + 20 = 50. The
                                // three-argument overload then adds the same 50 when it gets true.
                                OpenRedPanel_Three(defaultReward + videoAddReward, windowCallback =>
                                {
                                    UIPanelManager.Instance.PopPanel();
                                    // The caller gets true before VolumeAddAnimation runs.
                                    callback(true);
                                    VolumeAddAnimation();
                                });
                                break;
                            // The withdraw panel is pushed on top with nothing popped and no
                            // callback, so the chain stays open under it.
                            case RedWindowTwoInfo.CallbackType.Other:
                                UIPanelManager.Instance.PushPanel(PanelType.WithdrawPanel);
                                break;
                            case RedWindowTwoInfo.CallbackType.FreeGet:
                                // The free button gives the same sum as the video button here.
                                // OpenRed_2_3 gives only defaultReward for free and video get.
                                UIPanelManager.Instance.PopPanel();
                                OpenRedPanel_Three(defaultReward + videoAddReward, windowCallback =>
                                {
                                    UIPanelManager.Instance.PopPanel();
                                    callback(true);
                                    VolumeAddAnimation();
                                });
                                break;
                        }
                    });
                    break;
                case OpenRedInfo.CallbackType.Close:
                    // Closing the opening panel ends the chain with false and never shows the
                    // second panel.
                    UIPanelManager.Instance.PopPanel();
                    callback(false);
                    break;
            }
        });
    }

    /// <summary>
    /// Skips the second panel: opening leads straight to the reward window with addvolume. Closing
    /// and taking the reward both pop one panel and report true, so only closing the opening panel
    /// reports false.
    /// </summary>
    public virtual void OpenRed_1_3(string videokey, string initkey, int addvolume, Action<bool> isCompalete)
    {
        OpenRedpanel_one(videokey, initkey, clickType =>
        {
            switch (clickType)
            {
                case OpenRedInfo.CallbackType.Open:
                    OpenRedPanel_Three(addvolume, clickType2 =>
                    {
                        switch (clickType2)
                        {
                            case WindowsUnlockBase.Windows_Callback.Close:
                                UIPanelManager.Instance.PopPanel();
                                isCompalete(true);
                                break;
                            case WindowsUnlockBase.Windows_Callback.GetBtn:
                                UIPanelManager.Instance.PopPanel();
                                isCompalete(true);
                                break;
                        }
                    });
                    break;
                case OpenRedInfo.CallbackType.Close:
                    UIPanelManager.Instance.PopPanel();
                    isCompalete(false);
                    break;
            }
        });
    }

    public virtual void OpenRed_2_3(string videokey, string initkey, int defaultReward, int videoAddReward, bool isshowVideoDoubleBtn, bool isShowOtherBtn, bool isShowClosbtn, bool isShowVideoGetBtn, bool isShowFreeGetBtn, string dir, Action<RedWindowTwoInfo.CallbackType> callback)
    {
        // Pops no panels and grants nothing: each branch forwards the second panel's button type
        // and leaves popping and rewards to the caller. Other and Close are forwarded at once, and
        // the rest only after the reward window is dismissed.
        OpenRedPanel_Two(videokey, initkey, defaultReward, videoAddReward, isshowVideoDoubleBtn, isShowOtherBtn, isShowClosbtn, isShowVideoGetBtn, isShowFreeGetBtn, dir, type2 =>
        {
            switch (type2)
            {
                case RedWindowTwoInfo.CallbackType.Close:
                    callback(RedWindowTwoInfo.CallbackType.Close);
                    break;
                case RedWindowTwoInfo.CallbackType.VideoAddBtn:
                    // The video-add button shows defaultReward + videoAddReward, while FreeGet and
                    // VideoGet below show defaultReward alone.
                    OpenRedPanel_Three(defaultReward + videoAddReward, type3 =>
                    {
                        switch (type3)
                        {
                            // Closing the reward window counts the same as its get button: both
                            // forward VideoAddBtn.
                            case WindowsUnlockBase.Windows_Callback.Close:
                            case WindowsUnlockBase.Windows_Callback.GetBtn:
                                callback(RedWindowTwoInfo.CallbackType.VideoAddBtn);
                                break;
                        }
                    });
                    break;
                case RedWindowTwoInfo.CallbackType.Other:
                    callback(RedWindowTwoInfo.CallbackType.Other);
                    break;
                case RedWindowTwoInfo.CallbackType.FreeGet:
                    OpenRedPanel_Three(defaultReward, type3 =>
                    {
                        switch (type3)
                        {
                            case WindowsUnlockBase.Windows_Callback.Close:
                            case WindowsUnlockBase.Windows_Callback.GetBtn:
                                callback(RedWindowTwoInfo.CallbackType.FreeGet);
                                break;
                        }
                    });
                    break;
                case RedWindowTwoInfo.CallbackType.VideoGet:
                    OpenRedPanel_Three(defaultReward, type3 =>
                    {
                        switch (type3)
                        {
                            case WindowsUnlockBase.Windows_Callback.Close:
                            case WindowsUnlockBase.Windows_Callback.GetBtn:
                                callback(RedWindowTwoInfo.CallbackType.VideoGet);
                                break;
                        }
                    });
                    break;
            }
        });
    }

    public virtual void OpenRedpanel_one(string videokey, string initkey, Action<OpenRedInfo.CallbackType> callbackType)
    {
        // The info is stored before the panel is pushed, so it is already in place when the push
        // happens; the two methods below follow the same order.
        RedWindowsOneBase.SetInfo(videokey, initkey, callbackType);
        UIPanelManager.Instance.PushPanel(PanelType.OpenRedPanel);
    }

    public virtual void OpenRedPanel_Two(string videokey, string initkey, int defaultReward, int videoAddReward, bool isShowVideobtn, bool isShowOtherBtn, bool isShowClosbtn, bool isShowVideoGetBtn, bool isShowFreeGetBtn, string dir, Action<RedWindowTwoInfo.CallbackType> callbacktype)
    {
        RedWindowsTowBase.SetInfo(videokey, initkey, defaultReward, videoAddReward, isShowVideobtn, isShowOtherBtn, isShowClosbtn, isShowVideoGetBtn, isShowFreeGetBtn, dir, callbacktype);
        UIPanelManager.Instance.PushPanel(PanelType.RedPanel);
    }

    public virtual void OpenRedPanel_Three(int addvolume, Action<WindowsUnlockBase.Windows_Callback> callbaclk)
    {
        WindowsRed.SetInfo(addvolume, callbaclk);
        UIPanelManager.Instance.PushPanel(PanelType.Windows_Red);
    }

    public virtual void VolumeAddAnimation()
    {
    }

    public virtual string GameVolumeTransform(float volume)
    {
        return UnitExtension.Trans(volume);
    }

    /// <summary>
    /// 购买植物，放到第一个空位
    /// </summary>
    public virtual void BuyBotany()
    {
        // Picks the first park, in dictionary order, that has no plant and no red envelope saved.
        // A park with no saved info counts as free of envelopes.
        Dictionary<int, GameBotanyBase> parks = GameBotanyContral.Instance.mDic_parkID_GameBotanyBase;
        int emptyParkId = 0;
        GameBotanyBase emptyBotany = null;
        foreach (KeyValuePair<int, GameBotanyBase> pair in parks)
        {
            if (pair.Value.BotanyID == 0)
            {
                MapBotanyDataMgr.ParkInfo parkInfo = MapBotanyDataMgr.Instance.GetInfo(pair.Value.ParkID);
                if (parkInfo == null || !parkInfo.IsHaveRed)
                {
                    emptyParkId = pair.Key;
                    emptyBotany = pair.Value;
                    break;
                }
            }
        }
        // 0 stands for no free park. The auto-merge tip is raised instead, and nothing is spent or
        // counted.
        if (emptyParkId == 0)
        {
            Main_panel.Instance.IsOpenAutoMergeTip.Value = true;
            return;
        }
        // Writes a fresh ParkInfo holding only the level, replacing any info saved for that park.
        MapBotanyDataMgr.Instance.UpdateInfo(emptyParkId, new MapBotanyDataMgr.ParkInfo { BotanyID = NextBuyBotanyLv.Value });
        // Every purchase takes one plant from the pool.
        MainGameMgr.Instance.mMainGame.SubBotanyPools(1);
        emptyBotany.AutoMergeDelayAllow();
        // The saved data is updated first, so the refresh draws the new plant.
        emptyBotany.UpdateBotanyState();
        FreeUpBotanyLv = NextBuyBotanyLv.Value;
        FreeUpBotanyParkID = emptyParkId;
        // The next level is rolled only after the current one has been placed and recorded in
        // FreeUpBotanyLv.
        UpdateNextBuyBotanyInfo();
        BuyBotanyOther();
    }

    private void ShowFreeBotanyWindow()
    {
        // Both buttons pop the window, and only the free button adds 2 plants to the pool.
        Windows_GetBotany_Base.SetFreeInfo(2, type =>
        {
            switch (type)
            {
                case Windows_GetBotany_Base.ButtonType.CloseBtn:
                    UIPanelManager.Instance.PopPanel();
                    break;
                case Windows_GetBotany_Base.ButtonType.FreeBtn:
                    UIPanelManager.Instance.PopPanel();
                    MainGameMgr.Instance.mMainGame.AddBotanyPools(2);
                    break;
            }
        });
        UIPanelManager.Instance.PushPanel(PanelType.Windows_GetFreeBotany);
    }

    /// <summary>
    /// Runs after every purchase. While BotanyUnlockLv is 6 to 9, the 3rd purchase opens a window
    /// that gives 2 plants to the pool and resets the counter; from 10 the second branch applies.
    /// </summary>
    public virtual void BuyBotanyOther()
    {
        // Counts every purchase at any unlock level, including below 6, where no branch resets it.
        BuyBotanyIndex++;
        if (GameData.Instance.BotanyUnlockLv >= 6 && GameData.Instance.BotanyUnlockLv < 10)
        {
            if (BuyBotanyIndex == 3)
            {
                BuyBotanyIndex = 0;
                Windows_GetBotany_Base.SetFreeInfo(2, type =>
                {
                    if (type == Windows_GetBotany_Base.ButtonType.CloseBtn)
                    {
                        UIPanelManager.Instance.PopPanel();
                        return;
                    }
                    UIPanelManager.Instance.PopPanel();
                    MainGameMgr.Instance.mMainGame.AddBotanyPools(2);
                });
                UIPanelManager.Instance.PushPanel(PanelType.Windows_GetFreeBotany);
                return;
            }
            if (BuyBotanyIndex == 6)
            {
                BuyBotanyIndex = 0;
                ShowFreeBotanyWindow();
                return;
            }
        }
        else if (GameData.Instance.BotanyUnlockLv >= 10)
        {
            if (BuyBotanyIndex == 4)
            {
                BuyBotanyIndex = 0;
                ShowFreeBotanyWindow();
                return;
            }
            if (BuyBotanyIndex == 8)
            {
                BuyBotanyIndex = 0;
                ShowFreeBotanyWindow();
                return;
            }
            // Once the counter is above 8, each purchase rolls 0 to 99. Rolls 0 to 9 (10%) open
            // the free-upgrade window, 10 to 19 (10%) the free-plant window, and the rest let the
            // counter keep climbing.
            if (BuyBotanyIndex > 8)
            {
                int roll = UnityEngine.Random.Range(0, 100);
                if (roll < 10)
                {
                    UIPanelManager.Instance.PushPanel(PanelType.Windows_FreeUpgrade);
                    // Auto merge stays paused until UpBontayLv runs, so the plants do not change
                    // while the upgrade window is open.
                    IsPauseAutoMerge = true;
                    BuyBotanyIndex = 0;
                    return;
                }
                if (roll < 20)
                {
                    BuyBotanyIndex = 0;
                    ShowFreeBotanyWindow();
                }
            }
        }
    }

    private bool IsShow(int startindex, int endIndex)
    {
        // Returns true with odds of one in the span size; for (1, 5) the span is 5, so
        // Random.Range(0, 5) hits 0 one time in five.
        int range = endIndex - startindex + 1;
        return UnityEngine.Random.Range(0, range) == 0;
    }

    public virtual void RecycleBotany()
    {
        // Works on the plant currently selected through ChangeBotanyBase.
        GameBotanyBase botany = GameBotanyContral.Instance.ChangeBotanyBase.Value;
        // A plant at the unlock level is the highest one owned, and it is refused with a tip and
        // left in place.
        if (botany.BotanyID == GameData.Instance.BotanyUnlockLv)
        {
            TipShow.Instance.Show("不能回收最高级");
            return;
        }
        // Clearing the park's saved info empties the park before the refresh draws it.
        MapBotanyDataMgr.Instance.UpdateInfo(botany.ParkID, null);
        UmengDisMgr.Instance.CountOnPeoples("delete_plantp", GameData.Instance.GameTargetLevel.ToString());
        UmengDisMgr.Instance.CountOnNumber("delete_plantu", GameData.Instance.GameTargetLevel.ToString());
        botany.UpdateBotanyState();
    }

    public void UpBontayLv(int parkid, int targetlv)
    {
        Debug.LogError(">>>>???" + parkid + "/" + targetlv);
        GameBotanyBase botany = GameBotanyContral.Instance.GetParkInfo(parkid);
        // The park must already have saved info; a null ParkInfo would make the next assignment
        // throw.
        MapBotanyDataMgr.ParkInfo parkInfo = MapBotanyDataMgr.Instance.GetInfo(parkid);
        parkInfo.BotanyID = targetlv;
        MapBotanyDataMgr.Instance.UpdateInfo(parkid, parkInfo);
        botany.UpdateBotanyState();
        // Clears the pause that the free-upgrade branch of BuyBotanyOther set.
        IsPauseAutoMerge = false;
    }

    public virtual GameObject CreatBotany(int botanyid, int parkID)
    {
        Transform parent = GameBotanyContral.Instance.GetParkInfo(parkID).ChiParent;
        // The prefab goes under the park's ChiParent with worldPositionStays false, so it keeps
        // its own local layout there.
        return UnityEngine.Object.Instantiate(Resources.Load<GameObject>("GamePrefab/Botany/Botany"), parent, false);
    }

    /// <summary>
    /// 在最后两个空位中生成地图红包
    /// </summary>
    public virtual void CreatRedpack()
    {
        Dictionary<int, GameBotanyBase> parks = GameBotanyContral.Instance.mDic_parkID_GameBotanyBase;
        int redParkId = 0;
        List<GameBotanyBase> botanyList = new List<GameBotanyBase>();
        foreach (KeyValuePair<int, GameBotanyBase> pair in parks)
        {
            botanyList.Add(pair.Value);
        }
        // Checks only the last two parks in dictionary order, the last one first; with 15 parks
        // that is index 14, then 13. It expects at least two parks.
        for (int i = botanyList.Count - 1; i >= botanyList.Count - 2; i--)
        {
            if (botanyList[i].BotanyID == 0)
            {
                MapBotanyDataMgr.ParkInfo parkInfo = MapBotanyDataMgr.Instance.GetInfo(botanyList[i].ParkID);
                if (parkInfo == null || !parkInfo.IsHaveRed)
                {
                    redParkId = botanyList[i].ParkID;
                    break;
                }
            }
        }
        // When neither of the two is free, no envelope is made and no count is sent.
        if (redParkId == 0)
        {
            return;
        }
        UmengDisMgr.Instance.CountOnNumber("kbaip", GameData.Instance.GameTargetLevel.ToString());
        CreatRedIcon(redParkId);
    }

    public virtual GameObject CreatRedIcon(int parkID)
    {
        // A park with saved info, such as an envelope restored from save, keeps its saved amount.
        // Only a park with no info gets a new amount from MapIconVolume, and that info is saved at
        // once.
        MapBotanyDataMgr.ParkInfo parkInfo = MapBotanyDataMgr.Instance.GetInfo(parkID);
        if (parkInfo == null)
        {
            parkInfo = new MapBotanyDataMgr.ParkInfo();
            parkInfo.IsHaveRed = true;
            parkInfo.Volumes = GameVolumeGetMgr.Instance.MapIconVolume();
            MapBotanyDataMgr.Instance.UpdateInfo(parkID, parkInfo);
        }
        Transform parent = GameBotanyContral.Instance.GetParkInfo(parkID).ChiParent;
        GameObject creatObj = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("GamePrefab/RedIcon/Redpack"), parent, false);
        // A zero-length scale tween sets the scale to zero at once. Together with the hidden
        // canvas group, this keeps the envelope invisible until the pop-in 0.1 s later.
        creatObj.transform.DOScale(Vector3.zero, 0f);
        UIExtension.HideCanvasGroup(creatObj.transform);
        Observable.Timer(TimeSpan.FromSeconds(0.1f)).Subscribe(_ =>
        {
            UIExtension.ShowCanvasGroup(creatObj.transform);
            // The OutBack ease overshoots past full size and settles back.
            creatObj.transform.DOScale(Vector3.one, 0.1f).SetEase(Ease.OutBack);
            PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.Effect_BotanyCreat, creatObj.transform.position, 1f);
        });
        SetRedpackClickLogic(parkID, creatObj);
        return creatObj;
    }

    public virtual void SetRedpackClickLogic(int parkID, GameObject obj)
    {
        Button button = UIExtension.GetButton(obj.transform.Find("Btn"));
        // Old listeners are removed, so calling this again on the same object does not stack click
        // handlers.
        button.onClick.RemoveAllListeners();
        RedpackAutoCheck.Instance.AddRedpack(obj);
        MapBotanyDataMgr.ParkInfo info = MapBotanyDataMgr.Instance.GetInfo(parkID);
        // The label shows the saved amount, converted with GameData.GameVolumeRotaio, with a yuan
        // suffix.
        float money = TryParseExtension.GetFloat(TryParseExtension.GetRationValue(info.Volumes, GameData.GameVolumeRotaio), 2);
        UIExtension.GetText(obj.transform.Find("Text")).text = string.Format("{0}元", money);
        // The envelope effect is taken from the pool and registered with the main panel's effect
        // list, so both can be undone when the envelope is taken.
        Transform effect = PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.Effect_hongbao, obj.transform.position);
        PanelEffectMgr.Instance.AddEffectInfo(PanelType.MainPanel, effect);
        Observable.Timer(TimeSpan.FromSeconds(0.2f)).Subscribe(_ =>
        {
            // Moves the effect to the envelope once more after 0.2 s, so it picks up any movement
            // of the envelope since it was spawned.
            effect.position = obj.transform.position;
        });
        button.onClick.AddListener(() =>
        {
            AudioMgr.Instnace.PlayButton();
            // The amount comes from the ParkInfo read when the click logic was set up.
            int rewardVolume = info.Volumes;
            // Shows only the close and video-get buttons, with the saved amount as the default
            // reward and no extra.
            OpenRed_2_3("hbtb_video", "格子插页ID", rewardVolume, 0, false, false, true, true, false, null, callback =>
            {
                Debug.LogError("点击红包:" + callback);
                switch (callback)
                {
                    case RedWindowTwoInfo.CallbackType.Close:
                        UIPanelManager.Instance.PopPanel();
                        // The envelope stays, and keeps its effect.
                        return;
                    case RedWindowTwoInfo.CallbackType.VideoGet:
                        // Counts the pickup and grants the amount, then clears every reference:
                        // the park's mRedpack, the saved park info, the object itself and its
                        // entry in the auto check.
                        UmengDisMgr.Instance.CountOnNumber("kbaiu", GameData.Instance.GameTargetLevel.ToString());
                        UIPanelManager.Instance.PopPanel();
                        MainGameMgr.Instance.mMainGame.AddGameVolume(rewardVolume, null);
                        GameVolumeInfoMgr.Instance.AddInfo("地图红包", rewardVolume);
                        GameBotanyContral.Instance.GetParkInfo(parkID).mRedpack = null;
                        MapBotanyDataMgr.Instance.UpdateInfo(parkID, null);
                        UnityEngine.Object.Destroy(obj);
                        RedpackAutoCheck.Instance.RemoveRedpack(obj);
                        break;
                }
                // After VideoGet the envelope is gone, and so is its effect.
                PoolMgrExtension.Recycle(effect, PoolMgrName.PoolName);
                PanelEffectMgr.Instance.RemoveEffectInfo(PanelType.MainPanel, effect);
            });
        });
    }

    protected virtual void InitNextBuybotanyid()
    {
        // Loads the level saved by the last purchase.
        NextBuyBotanyLv.Value = GameDataCall.Instance.LocalDataCall.NextBuyBotanyid;
    }

    /// <summary>
    /// 根据解锁等级随机下一次购买的植物等级
    /// </summary>
    protected virtual void UpdateNextBuyBotanyInfo()
    {
        int unlockLv = GameData.Instance.BotanyUnlockLv;
        int nextLv = 1;
        // Random.Range with ints excludes the upper bound. Level 3 rolls 1 or 2, levels 4 and 5
        // roll 1 to 3, levels 6 and 7 roll 1 to 4, and level 8 rolls 2 to 5.
        switch (unlockLv)
        {
            case 1:
                nextLv = 1;
                break;
            case 2:
                nextLv = 1;
                break;
            case 3:
                nextLv = UnityEngine.Random.Range(1, 3);
                break;
            case 4:
                nextLv = UnityEngine.Random.Range(1, 4);
                break;
            case 5:
                nextLv = UnityEngine.Random.Range(1, 4);
                break;
            case 6:
                nextLv = UnityEngine.Random.Range(1, 5);
                break;
            case 7:
                nextLv = UnityEngine.Random.Range(1, 5);
                break;
            case 8:
                nextLv = UnityEngine.Random.Range(2, 6);
                break;
            default:
                // From level 9 on, the roll is unlockLv-7 to unlockLv-4. Unlock level 12 gives
                // Range(5, 9), which is 5 to 8, and level 9 gives 2 to 5.
                nextLv = UnityEngine.Random.Range(unlockLv - 7, unlockLv - 4 + 1);
                break;
        }
        NextBuyBotanyLv.Value = nextLv;
        // Saved as well as published, so the roll survives a relaunch.
        GameDataCall.Instance.LocalDataCall.NextBuyBotanyid = nextLv;
    }

    public virtual void AddBotanyBuyInfo(int addvalue = 1)
    {
        // Adds to the stored total, then copies it into the reactive mirror so listeners see the
        // new total; AddMergeInfo does the same for merges.
        GameDataCall.Instance.LocalDataCall.BuyBotany += addvalue;
        BuyBotanysInfo.Value = GameDataCall.Instance.LocalDataCall.BuyBotany;
    }

    public virtual void AddMergeInfo(int addvalue)
    {
        GameDataCall.Instance.LocalDataCall.MergeBotany += addvalue;
        MergeBotanyInfo.Value = GameDataCall.Instance.LocalDataCall.MergeBotany;
    }

    public void InitAutoMerge_AttackFull()
    {
        int autoMergeTime = 180;
        int attackFullTime = 60;
        // Every second, both remaining times are read again from the countdown manager, with 180
        // and 60 passed for the two types. Each open flag is true only while its time is above 0.
        Observable.Interval(TimeSpan.FromSeconds(1d)).Subscribe(_ =>
        {
            GameAutoMergeInfo.Value = Tool.Utils.CountDown.CountDownMgr.Instance.mCountDown.RemainTimeSeconds(Tool.Utils.CountDown.CountDownType.AutoMerge, autoMergeTime);
            GameAttackFullInfo.Value = Tool.Utils.CountDown.CountDownMgr.Instance.mCountDown.RemainTimeSeconds(Tool.Utils.CountDown.CountDownType.AttackFull, attackFullTime);
            GameAutoMergeIsOpen.Value = GameAutoMergeInfo.Value > 0;
            GameAttackFullIsOpen.Value = GameAttackFullInfo.Value > 0;
        });
        // The auto-merge loop starts here, so it exists from construction on and only its open
        // flag and pause decide whether it merges.
        GameIsAutoMerge();
        GameAttackFreeRemain.Value = GameDataCall.Instance.LocalDataCall.AttackFullFreeRemains;
        GameAttackVideoRemain.Value = GameDataCall.Instance.DayDataCall.AttackVideoRemain;
        GameAutoMerFreeRemain.Value = GameDataCall.Instance.LocalDataCall.AutoMergeFreeRemains;
    }

    /// <summary>
    /// 自动合成：找到两个同等级的植物进行一次合成
    /// </summary>
    public void GameIsAutoMerge()
    {
        Observable.Interval(TimeSpan.FromSeconds(AutoMergeDisTime)).Subscribe(_ =>
        {
            // This return comes before BeginSample, so the profiler sample pair stays balanced.
            if (IsPauseAutoMerge)
            {
                return;
            }
            ProfilerSample.BeginSample("AutoMerge");
            if (GameAutoMergeIsOpen.Value)
            {
                Dictionary<int, GameBotanyBase> parks = GameBotanyContral.Instance.mDic_parkID_GameBotanyBase;
                mdic_botanyid_parkid.Clear();
                mGameBotanyBaseLlist.Clear();
                foreach (KeyValuePair<int, GameBotanyBase> pair in parks)
                {
                    mGameBotanyBaseLlist.Add(pair.Value);
                }
                // Walks the parks from last to first and records the first park seen for each
                // level. The next plant of a recorded level is the pair's target, and the recorded
                // one is the source.
                for (int i = mGameBotanyBaseLlist.Count - 1; i >= 0; i--)
                {
                    GameBotanyBase botany = mGameBotanyBaseLlist[i];
                    // Empty parks (level 0) and plants with mIsCanAutoMerge off are skipped.
                    if (botany.BotanyID > 0 && botany.mIsCanAutoMerge)
                    {
                        if (!mdic_botanyid_parkid.ContainsKey(botany.BotanyID))
                        {
                            mdic_botanyid_parkid.Add(botany.BotanyID, botany.ParkID);
                        }
                        else
                        {
                            int fromParkId = mdic_botanyid_parkid[botany.BotanyID];
                            int toParkId = botany.ParkID;
                            GameBotanyBase fromBotany = GameBotanyContral.Instance.GetParkInfo(fromParkId);
                            GameBotanyBase toBotany = GameBotanyContral.Instance.GetParkInfo(toParkId);
                            // Parks A, B and C in dictionary order with levels 3, 5 and 3 give: C
                            // records 3, B records 5, and A finds 3, so C merges into A.
                            toBotany.UpBotany(fromBotany.gameObject, toBotany.gameObject, true);
                            // The break limits each tick to one merge, so several pairs are merged
                            // 0.8 s apart.
                            break;
                        }
                    }
                }
            }
            ProfilerSample.EndSample();
        });
    }

    public void AddAttackFullFreeRemins(int addvalue)
    {
        // addvalue may be negative. The total is floored at 0, so 1 plus -3 gives -2 and is saved
        // as 0. AddAutomergeFreeRemains works the same way.
        GameDataCall.Instance.LocalDataCall.AttackFullFreeRemains += addvalue;
        if (GameDataCall.Instance.LocalDataCall.AttackFullFreeRemains < 0)
        {
            GameDataCall.Instance.LocalDataCall.AttackFullFreeRemains = 0;
        }
        GameAttackFreeRemain.Value = GameDataCall.Instance.LocalDataCall.AttackFullFreeRemains;
    }

    public void AddAutomergeFreeRemains(int addvalue)
    {
        GameDataCall.Instance.LocalDataCall.AutoMergeFreeRemains += addvalue;
        if (GameDataCall.Instance.LocalDataCall.AutoMergeFreeRemains < 0)
        {
            GameDataCall.Instance.LocalDataCall.AutoMergeFreeRemains = 0;
        }
        GameAutoMerFreeRemain.Value = GameDataCall.Instance.LocalDataCall.AutoMergeFreeRemains;
    }

    public void SubAttackVideoRemains()
    {
        // Takes one from the daily video count and floors it at 0, so extra calls at 0 leave it at
        // 0.
        GameDataCall.Instance.DayDataCall.AttackVideoRemain -= 1;
        if (GameDataCall.Instance.DayDataCall.AttackVideoRemain < 0)
        {
            GameDataCall.Instance.DayDataCall.AttackVideoRemain = 0;
        }
        GameAttackVideoRemain.Value = GameDataCall.Instance.DayDataCall.AttackVideoRemain;
    }

    public Sprite GetSprite_botanyAttack(int botanyid)
    {
        // The level is mapped to its resource level first, and that mapped level is the cache key
        // and the config key.
        botanyid = MainGameMgr.Instance.mMainGame.GetBotanyLv(botanyid);
        Sprite sprite = DictionaryExtension.TryGet(mDic_botanyid_sprite_attack, botanyid);
        // The config is read on every call, even when the sprite is already cached.
        BotanyInfo info = ConfigMgr.Instance.GetBotanyInfo(botanyid);
        if (sprite == null)
        {
            sprite = Resources.Load<Sprite>(string.Format("BotanySprite/Attack/BotanyIcon/{0}", info.IconName));
            DictionaryExtension.AddData(mDic_botanyid_sprite_attack, botanyid, sprite);
        }
        return sprite;
    }

    public Sprite GetSprite_botanyDefalut(int botanyid)
    {
        botanyid = MainGameMgr.Instance.mMainGame.GetBotanyLv(botanyid);
        Sprite sprite = DictionaryExtension.TryGet(mDic_botanyid_sprite_defalut, botanyid);
        if (sprite == null)
        {
            // The path uses the mapped level: level 20 maps to 21 and loads "Defalut (21)".
            sprite = Resources.Load<Sprite>(string.Format("BotanySprite/Defalut/BotanyIcon/Defalut ({0})", botanyid));
            mDic_botanyid_sprite_defalut.Add(botanyid, sprite);
        }
        return sprite;
    }

    public virtual void SetUnlockBotanLv(int unloclLv, Vector3 pos)
    {
        // A level above the saved unlock level is a new unlock. Any other level is a merge that
        // unlocked nothing and earns currency instead.
        if (unloclLv > GameDataCall.Instance.LocalDataCall.BotanyUnlockLv)
        {
            GameData.Instance.BotanyUnlockLv = unloclLv;
            // Unlocks below level 6 show no window and give no plants.
            if (GameData.Instance.BotanyUnlockLv >= 6)
            {
                UnlockBotanyBase.SetInfo(GameData.Instance.BotanyUnlockLv, 10, clicktype =>
                {
                    switch (clicktype)
                    {
                        // Closing the first window opens a second one whose two buttons both add
                        // the same 10 plants. Either way the player gets 10.
                        case UnlockBotanyBase.ClickType.CloseBtn:
                            UIPanelManager.Instance.PopPanel();
                            BotanyUnlock_3.Setinfo(GameData.Instance.BotanyUnlockLv, 10, type =>
                            {
                                switch (type)
                                {
                                    case BotanyUnlock_3.ButtonType.CloseBtn:
                                        MainGameMgr.Instance.mMainGame.AddBotanyPools(10);
                                        UIPanelManager.Instance.PopPanel();
                                        CheckIsEnterShareSystemGetPanel();
                                        break;
                                    case BotanyUnlock_3.ButtonType.GetBtn:
                                        MainGameMgr.Instance.mMainGame.AddBotanyPools(10);
                                        UIPanelManager.Instance.PopPanel();
                                        CheckIsEnterShareSystemGetPanel();
                                        break;
                                }
                            });
                            UIPanelManager.Instance.PushPanel(PanelType.Windows_3_botany);
                            break;
                        case UnlockBotanyBase.ClickType.GetBtn:
                            MainGameMgr.Instance.mMainGame.AddBotanyPools(10);
                            UIPanelManager.Instance.PopPanel();
                            CheckIsEnterShareSystemGetPanel();
                            break;
                    }
                });
                UIPanelManager.Instance.PushPanel(PanelType.Windows_UnlockBotany);
            }
        }
        else
        {
            AudioMgr.Instnace.PlayMergeSound();
            // The reward flies from the merge position and is sized by MergeNoUpVolume for that
            // level.
            MainGameMgr.Instance.mMainGame.AddGameVolume(GameVolumeGetMgr.Instance.MergeNoUpVolume(unloclLv), pos, null);
            GameVolumeInfoMgr.Instance.AddInfo("非_合并奖励", GameVolumeGetMgr.Instance.MergeNoUpVolume(unloclLv));
        }
    }

    private void CheckIsEnterShareSystemGetPanel()
    {
        // From unlock level 13, each call has a 1 in 100 chance, since Range(0, 100) returns 0 to
        // 99.
        if (GameData.Instance.BotanyUnlockLv >= 13 && UnityEngine.Random.Range(0, 100) == 0)
        {
            GameShareRedInfoSender.Instance.AddPlayerShareBonus(1);
            UIPanelManager.Instance.PushPanel(PanelType.SharesystemWindows_Reward);
        }
    }

    public virtual void CheckRedTaskData()
    {
        // Reset first, so the flag goes false again when no task is still Complete.
        ListenRedTaskIsGetReward.Value = false;
        // True if any task at any level is Complete (its reward still to take). The inner break
        // and outer return stop at the first one found.
        foreach (KeyValuePair<int, Dictionary<TaskType, RedPanel_DataMgr.TaskCompleteState>> level in GameData.Instance.DataLocalDic.mDic_RedTask)
        {
            foreach (KeyValuePair<TaskType, RedPanel_DataMgr.TaskCompleteState> task in level.Value)
            {
                if (task.Value == RedPanel_DataMgr.TaskCompleteState.Complete)
                {
                    ListenRedTaskIsGetReward.Value = true;
                    break;
                }
            }
            if (ListenRedTaskIsGetReward.Value)
            {
                return;
            }
        }
    }

    public virtual void CheckMergetRewardTip()
    {
        // Reset first, so the tip clears when no merge entry is Complete. A null dictionary leaves
        // it false.
        ListenMergetRewardTip.Value = false;
        MergeRewardDataMgr.Instance.Init();
        Dictionary<int, MergeData> mergeDic = GameData.Instance.DataLocalDic.mDic_MergeData;
        if (mergeDic == null)
        {
            return;
        }
        foreach (KeyValuePair<int, MergeData> pair in mergeDic)
        {
            if (pair.Value.State == ButtonState.Complete)
            {
                ListenMergetRewardTip.Value = true;
                return;
            }
        }
    }

    public virtual void SetBtnDelayShow(Transform mtran, float delayTime)
    {
        // Hides at once and shows after delayTime; nothing cancels the timer, so the object is
        // shown even if hidden again before then.
        UIExtension.HideCanvasGroup(mtran);
        Observable.Timer(TimeSpan.FromSeconds(delayTime)).Subscribe(_ =>
        {
            UIExtension.ShowCanvasGroup(mtran);
        });
    }

    public void AddGameVolume(int addvalue, Action onComplete = null)
    {
        // GameObject.Find only finds active objects, so the start point must exist and be active
        // or this line throws.
        Vector3 startPos = GameObject.Find("GameCanvas/FlyRedIconStartPoint").transform.position;
        AddGameVolume(addvalue, startPos, onComplete);
        AudioMgr.Instnace.PlayRewardSound();
    }

    /// <summary>
    /// Coins fly first, then the counter counts up over the flight time and saves at the end. The
    /// count adds its amount step by step, so amounts granted in between (kills close together,
    /// whose count-ups overlap) are all included.
    /// </summary>
    public void AddGameVolume(int addvalue, Vector3 startPos, Action onComplete)
    {
        float durtime;
        float delayTime;
        // The flight animation supplies the delay before the icons land and the length of their
        // flight. The count-up is timed from both.
        PlayerRedReardAni(startPos, out delayTime, out durtime, () => { });
        Observable.Timer(TimeSpan.FromSeconds(delayTime)).Subscribe(_ =>
        {
            int counted = 0;
            DoTweenExtension.NumberJump(0, addvalue, durtime, value =>
            {
                // Only the step since the last report is added. With 100 reported as 0, 30, 70 and
                // 100, the currency grows by 30, 40 and 30, which is 100 in all.
                GameData.Instance.GameVolume += value - counted;
                counted = value;
            }, () =>
            {
                GameData.Instance.SaveData_LocalData();
            });
        });
        // Runs on its own timer at delay plus duration, not on the count-up's end, and reports the
        // full amount with the current unlock level.
        Observable.Timer(TimeSpan.FromSeconds(delayTime + durtime)).Subscribe(_ =>
        {
            if (onComplete != null)
            {
                onComplete();
            }
            WechatInfo.PushConverCoin(addvalue, GameData.Instance.BotanyUnlockLv, null);
        });
    }

    public void AddGameVolume(int addvalue, int reds, Vector3 startPos, Action onComplete)
    {
        float durtime;
        float delayTime;
        PlayerRedReardAni(reds, startPos, out delayTime, out durtime, () => { });
        Observable.Timer(TimeSpan.FromSeconds(delayTime)).Subscribe(_ =>
        {
            // Unlike the overload above, this one writes absolute values. It counts from the
            // currency read when the delay ends to that value plus addvalue, for example 500 to
            // 600.
            int targetVolume = GameData.Instance.GameVolume + addvalue;
            DoTweenExtension.NumberJump(GameData.Instance.GameVolume, targetVolume, durtime, value =>
            {
                GameData.Instance.GameVolume = value;
            }, () =>
            {
                GameData.Instance.SaveData_LocalData();
            });
        });
        Observable.Timer(TimeSpan.FromSeconds(delayTime + durtime)).Subscribe(_ =>
        {
            if (onComplete != null)
            {
                onComplete();
            }
        });
    }

    /// <summary>
    /// Where the flying icons land. It must be set before any reward animation, since its position
    /// is read directly.
    /// </summary>
    public Transform RedTarget { get; set; }

    public void PlayerRedReardAni(Vector3 starPos, out float delayTime, out float durtationTime, Action oncomplete = null)
    {
        // Uses 10 icons when no count is given.
        PlayerRedReardAni(10, starPos, out delayTime, out durtationTime, oncomplete);
    }

    public void PlayerRedReardAni(int reds, Vector3 starPos, out float delayTime, out float durtationTime, Action oncomplete = null)
    {
        List<Transform> mList_flyRed = new List<Transform>();
        // Takes reds icons from the pool at the origin; the animation then places and moves them.
        for (int i = 0; i < reds; i++)
        {
            mList_flyRed.Add(PoolMgrExtension.GetObjFromPool(PoolMgrName.PoolName, PoolMgrName.FlyRedIcon, Vector3.zero));
        }
        Tool.Utils.Animation.AnimationOnScripts.CoinFlyAni_UI(mList_flyRed, starPos, RedTarget.position, out delayTime, out durtationTime, mtrans =>
        {
            // Only icons from this batch are returned to the pool when they land.
            if (mList_flyRed.Contains(mtrans))
            {
                PoolMgrExtension.Recycle(mtrans, PoolMgrName.PoolName);
            }
        }, oncomplete);
    }

    /// <summary>
    /// 跳过缺失的等级资源
    /// </summary>
    public int GetBotanyLv(int lv)
    {
        // Levels 1 to 18 map to themselves, 19 to 59 shift by one, and 60 and up shift by two. So
        // 19 gives 20, 59 gives 60, and 60 gives 62.
        if (lv < 19)
        {
            return lv;
        }
        if (lv < 60)
        {
            return lv + 1;
        }
        return lv + 2;
    }

    public void AutoAddBotanyPools(int addvalue)
    {
        // Adds to the pool with no analytics count, unlike AddBotanyPools below.
        GameData.Instance.Botanypools += addvalue;
    }

    public void AddBotanyPools(int addvalue)
    {
        GameData.Instance.Botanypools += addvalue;
        // Plants added while auto merge is open are also counted for analytics.
        if (GameAutoMergeIsOpen.Value)
        {
            UmengDisMgr.Instance.CountOnPeoples("auto_plantp", GameData.Instance.GameTargetLevel.ToString());
            UmengDisMgr.Instance.CountOnNumber("auto_plantu", GameData.Instance.GameTargetLevel.ToString());
        }
    }

    public void SubBotanyPools(int subValue)
    {
        GameData.Instance.Botanypools -= subValue;
    }

    public bool IsRunGameStartGuide { get; set; }

    /// <summary>
    /// 长屏适配，下移指定的UI
    /// </summary>
    public void UIFit(int moveDis, GameObject[] Fitobjs)
    {
        // Applies only when the screen is at least twice as tall as it is wide; 2340 by 1080 gives
        // about 2.17 and qualifies. Below that, nothing is changed, including objects moved by an
        // earlier call.
        if (Screen.height / TryParseExtension.IntToFloat(Screen.width) >= 2f)
        {
            foreach (GameObject obj in Fitobjs)
            {
                if (!mDidc_objdefaultPos.ContainsKey(obj))
                {
                    mDidc_objdefaultPos.Add(obj, obj.GetComponent<RectTransform>().anchoredPosition);
                }
                Vector2 defaultPos = mDidc_objdefaultPos[obj];
                // Moves the object down by moveDis from its recorded original, so calling again
                // with the same value leaves it in the same place.
                obj.GetComponent<RectTransform>().anchoredPosition = defaultPos - new Vector2(0f, moveDis);
            }
        }
    }

    public static bool IsEnterMainGame = false;
    private static int[] SkipBotanyLv = new int[] { 19, 60 };
}
