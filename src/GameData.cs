/*
 * Holds the player's saved progress and settings and exposes them as reactive values for the UI.
 * The lazily created singleton loads four SaveGame records in LoadLocalData: local data, day data,
 * merge counts and dictionary data. It creates defaults for any missing record and starts a fresh
 * day record when the date has changed. Property setters write through to the record and update
 * the matching ReactiveProperty. Most setters save at once, but GameVolume waits for a later save.
 * GameDataLocal, GameData_Day, GameData_Merge and GameData_Local_Dic are the saved shapes, and
 * their field initializers act as first-run defaults.
 */
using System;
using System.Collections.Generic;
using BayatGames.SaveGamePro;
using UniRx;
using UnityEngine;

/// <summary>
/// 游戏数据
/// </summary>
public class GameData
{
    /// <summary>
    /// Each key names a separate SaveGame record, so LoadLocalData and the matching Save method
    /// must use the same key.
    /// </summary>
    private static readonly string LocalDataKey = "GAME_DATA_LOCAL";
    private static readonly string DayDataKey = "GAME_DATA_DAY";
    private static readonly string Data_Mergekey = "GAME_DATA_BOTANY";
    private static GameData mInstance;
    public static GameData Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new GameData();
            }
            return mInstance;
        }
    }
    //货币类数据

    public ReactiveProperty<int> GameRedVolume = new ReactiveProperty<int>();
    /// <summary>
    /// Kept in step with GameRedVolume by the subscription in the constructor.
    /// </summary>
    public ReactiveProperty<float> GameRedVolume_RMB = new ReactiveProperty<float>();
    //volume兑换金钱的比例 volume/rotaio=RMB
    public static readonly int GameVolumeRotaio = 10000;

    public ReactiveProperty<int> GameVideoSignInValue = new ReactiveProperty<int>();

    public GameDataLocal Data_Local;
    public GameData_Day Data_Day;
    public GameData_Merge Data_BotanyMerge;
    /// <summary>
    /// The complete level is kept one below the target level by both the constructor and the
    /// GameTargetLevel setter.
    /// </summary>
    public ReactiveProperty<int> GameTargetLevelValue = new ReactiveProperty<int>();
    public ReactiveProperty<int> GameCompleteLevelValue = new ReactiveProperty<int>();


    #region 游戏设置部分
    public ReactiveProperty<bool> GameSoundValue = new ReactiveProperty<bool>();
    public ReactiveProperty<bool> GameMusicValue = new ReactiveProperty<bool>();

    /// <summary>
    /// Its value serves only as a change signal: UpdateBotanyMergeData increments it so subscribers
    /// know the merge counts changed.
    /// </summary>
    public ReactiveProperty<int> UpdateBotanyMergeDataSender = new ReactiveProperty<int>();
    /// <summary>
    /// 解锁的植物等级
    /// </summary>
    public ReactiveProperty<int> GameBotanyUnlockLv = new ReactiveProperty<int>();
    /// <summary>
    /// 植物池数量
    /// </summary>
    public ReactiveProperty<int> GameBotanPools = new ReactiveProperty<int>();
    #endregion

    /// <summary>
    /// LoadLocalData must run first, because every property below reads Data_Local.
    /// </summary>
    public GameData()
    {
        //加载本地数据
        LoadLocalData();

        //游戏红包数据
        GameRedVolume.Value = GameVolume;
        // A UniRx ReactiveProperty sends its current value on subscribe, so the RMB value is
        // filled at once and then follows every change to the volume.
        GameRedVolume.Subscribe(value =>
        {
            GameRedVolume_RMB.Value = value.GetRationValue(GameVolumeRotaio);
        });

        GameVideoSignInValue.Value = GameVideoSignIn;

        GameTargetLevelValue.Value = GameTargetLevel;
        GameCompleteLevelValue.Value = GameTargetLevel - 1;

        // Assigning a property to itself runs its setter, which copies the saved value into the
        // ReactiveProperty and saves. The unlock-level setter also reports to analytics on every
        // start.
        GameSound = GameSound;
        GameMusic = GameMusic;
        // The value is stored only if no first-run time is set yet.
        FristRunTime = GameClock.GetGameTime;

        BotanyUnlockLv = BotanyUnlockLv;
        try
        {
            Botanypools = Botanypools;

        }
        catch (Exception)
        {
            throw;
        }
    }

    #region 游戏数据

    //钻石
    public int GameVolume
    {
        get
        {
            return Data_Local.GameRMB;
        }
        // Updates the reactive value but does not save, so the change is written by a later save
        // such as SaveAllLocalData.
        set
        {
            Data_Local.GameRMB = value;
            GameRedVolume.Value = Data_Local.GameRMB;
        }
    }

    public int GameVideoSignIn
    {
        get
        {
            return Data_Local.VideSignIns;
        }
        set
        {
            Data_Local.VideSignIns = value;
            GameVideoSignInValue.Value = value;
            SaveData_LocalData();
        }
    }

    public int GameTargetLevel
    {
        get
        {
            return Data_Local.TargetLevel;
        }
        // A single assignment updates both level values and saves them.
        set
        {
            Data_Local.TargetLevel = value;
            GameTargetLevelValue.Value = Data_Local.TargetLevel;
            GameCompleteLevelValue.Value = Data_Local.TargetLevel - 1;
            SaveData_LocalData();
        }
    }

    /// <summary>
    /// 更新植物的合成
    /// </summary>
    public int GetBotanyMerges(int botanyLv)
    {
        // Returns 0 when there is no merge record; otherwise the count comes from TryGet.
        if (Data_BotanyMerge == null)
        {
            return 0;
        }
        return Data_BotanyMerge.Dic_BotanyLv_BotanyMerges.TryGet(botanyLv);
    }
    public void UpdateBotanyMergeData(int botanyLv, int value)
    {
        if (Data_BotanyMerge == null)
        {
            return;
        }
        // The counter bump lets subscribers re-read merge counts, and then the record is saved.
        Data_BotanyMerge.Dic_BotanyLv_BotanyMerges.AddData(botanyLv, value);
        UpdateBotanyMergeDataSender.Value++;
        SaveData_Data_BotanyMerge();
    }
    #endregion

    #region 游戏设置
    public bool GameSound
    {
        get
        {
            return Data_Local.Switch_Sound;
        }
        set
        {
            Data_Local.Switch_Sound = value;
            GameSoundValue.Value = value;
            SaveData_LocalData();
        }
    }
    public bool GameMusic
    {
        get
        {
            return Data_Local.Switch_Music;
        }
        set
        {
            Data_Local.Switch_Music = value;
            GameMusicValue.Value = value;
            SaveData_LocalData();
        }
    }
    #endregion

    #region 记录玩家第一次进入游戏的时间

    /// <summary>
    /// 本地记录玩家第一次进入游戏的时间信息
    /// 第二天已经进入游戏,断网的情况下点击其他刷新按钮获取游戏玩家信息刷新游戏数据会情况,引起游戏BUG
    /// </summary>
    public DateTime FristRunTime
    {
        get
        {
            // On the first read with no stored time, the getter stamps the current game time and
            // sets the flag. That change is saved with Data_Local's next save.
            if (!Data_Local.IsSetGameFristRuntime)
            {
                Data_Local.IsSetGameFristRuntime = true;
                Data_Local.GameFristRunTime = GameClock.GetGameTime;
            }
            return Data_Local.GameFristRunTime;
        }
        set
        {
            // Writes are ignored once the flag is set, so a stored first-run time is never
            // overwritten here.
            if (Data_Local.IsSetGameFristRuntime)
            {
                return;
            }
            Data_Local.GameFristRunTime = value;
            SaveData_LocalData();
        }
    }

    #endregion

    #region 每日任务状态数据

    /// <summary>
    /// Creates the day's table on first use and records the state. It then has the main game
    /// re-check red tasks before saving the dictionary record.
    /// </summary>
    public void SetRedPanelGetRewardInfo(int dayIndex, TaskType type, RedPanel_DataMgr.TaskCompleteState state)
    {
        var mDic = DataLocalDic.mDic_RedTask.TryGet(dayIndex);
        if (mDic == null)
        {
            mDic = new Dictionary<TaskType, RedPanel_DataMgr.TaskCompleteState>();
            DataLocalDic.mDic_RedTask.Add(dayIndex, mDic);
        }
        if (mDic.ContainsKey(type))
        {
            mDic[type] = state;
        }
        else
        {
            mDic.Add(type, state);
        }
        MainGameMgr.Instance.mMainGame.CheckRedTaskData();

        Instance.SaveData_LocalDataDic();
    }

    public RedPanel_DataMgr.TaskCompleteState GetRedPanelGetRewardInfo(int dayindex, TaskType type)
    {
        // A missing day or task is created with NoComplete, so the lookup below always finds an
        // entry. Only a newly added task entry triggers a save.
        if (!DataLocalDic.mDic_RedTask.ContainsKey(dayindex))
        {
            DataLocalDic.mDic_RedTask.Add(dayindex, new Dictionary<TaskType, RedPanel_DataMgr.TaskCompleteState>());
        }
        var mDic = DataLocalDic.mDic_RedTask.TryGet(dayindex);
        if (!mDic.ContainsKey(type))
        {
            mDic.Add(type, RedPanel_DataMgr.TaskCompleteState.NoComplete);
            Instance.SaveData_LocalDataDic();
        }
        return mDic.TryGet(type);
    }
    #endregion

    #region 解锁的植物等级
    public int BotanyUnlockLv
    {
        get
        {
            return Data_Local.BotanyUnlockLv;
        }
        set
        {
            Data_Local.BotanyUnlockLv = value;
            GameBotanyUnlockLv.Value = value;
            // Reports the new level to analytics on every assignment, including the one in the
            // constructor.
            UmengDisMgr.Instance.CountOnPeoples("plant_level", value.ToString());
            SaveData_LocalData();
        }
    }
    #endregion

    #region 设置植物池数量
    public virtual int Botanypools
    {
        set
        {
            Data_Local.BotanyPools = value;
            GameBotanPools.Value = Data_Local.BotanyPools;
            SaveData_LocalData();
        }
        get
        {
            return Data_Local.BotanyPools;
        }
    }
    #endregion

    #region 本地数据加载
    public GameData_Local_Dic DataLocalDic;
    /// <summary>
    /// 加载本地缓存数据
    /// </summary>
    void LoadLocalData()
    {
        // A null result is replaced by a new record holding the default field values.
        Data_Local = SaveGame.Load<GameDataLocal>(LocalDataKey);
        if (Data_Local == null)
        {
            Data_Local = new GameDataLocal();
        }

        Data_Day = SaveGame.Load<GameData_Day>(DayDataKey);
        // With no day record, a new one is made and both the task index and the day counter
        // advance by one.
        if (Data_Day == null)
        {
            Data_Day = new GameData_Day();
            Data_Local.RedTask_Index += 1;
            Data_Local.GameDays += 1;
        }
        var mNowDay = GameClock.GetGameTime;
        // NowTime is saved with the day record. When it is not the same day as the game clock, the
        // day data is reset and both counters advance. A new GameData_Day takes NowTime from the
        // clock when it is created.
        if (!Data_Day.NowTime.IsSameDay(mNowDay))
        {
            Data_Day = new GameData_Day();
            Data_Local.RedTask_Index += 1;
            Data_Local.GameDays += 1;
        }

        Data_BotanyMerge = SaveGame.Load<GameData_Merge>(Data_Mergekey);
        if (Data_BotanyMerge == null)
        {
            Data_BotanyMerge = new GameData_Merge();
            // The capacity of 500 only pre-sizes the dictionary.
            Data_BotanyMerge.Dic_BotanyLv_BotanyMerges = new Dictionary<int, int>(500);
        }

        DataLocalDic = SaveGame.Load<GameData_Local_Dic>(Localdatakeydic);
        // All three inner dictionaries are created here, because the red-task accessors index into
        // mDic_RedTask without a null check.
        if (DataLocalDic == null)
        {
            DataLocalDic = new GameData_Local_Dic();
            DataLocalDic.Dic_RedTask_CompleteList = new Dictionary<int, List<int>>();
            DataLocalDic.mDic_MergeData = new Dictionary<int, MergeData>();
            DataLocalDic.mDic_RedTask = new Dictionary<int, Dictionary<TaskType, RedPanel_DataMgr.TaskCompleteState>>();
        }
        // Counts each construction of GameData, then writes all four records so the day rollover
        // and counters are stored at once.
        Data_Local.EnterGames++;
        SaveAllLocalData();

    }
    private static readonly string Localdatakeydic = "GAME_DATA_LOCAL_DIC";
    /// <summary>
    /// Saves each of the four records; each save method skips a record that is null.
    /// </summary>
    public void SaveAllLocalData()
    {
        SaveData_LocalData();
        SaveData_Data_BotanyMerge();
        SaveData_DayData();
        SaveData_LocalDataDic();
    }
    public void SaveData_LocalData()
    {
        //游戏本地数据
        ProfilerSample.BeginSample("SaveData_LocalData");
        if (Data_Local != null)
        {
            SaveGame.Save<GameDataLocal>(LocalDataKey, Data_Local);
        }
        ProfilerSample.EndSample();
    }
    public void SaveData_LocalDataDic()
    {
        if (DataLocalDic != null)
        {
            SaveGame.Save<GameData_Local_Dic>(Localdatakeydic, DataLocalDic);
        }
    }

    public void SaveData_Data_BotanyMerge()
    {
        if (Data_BotanyMerge != null)
        {
            SaveGame.Save<GameData_Merge>(Data_Mergekey, Data_BotanyMerge);
        }
    }
    /// <summary>
    /// 保存当日数据
    /// </summary>
    public void SaveData_DayData()
    {
        ProfilerSample.BeginSample("SaveData_DayData");
        if (Data_Day != null)
        {
            SaveGame.Save<GameData_Day>(DayDataKey, Data_Day);
        }
        ProfilerSample.EndSample();
    }

    /// <summary>
    /// 60秒保存一次数据
    /// </summary>
    void AutoSaveData()
    {
        // Every 60 seconds after this is called, all four records are saved.
        Observable.Interval(TimeSpan.FromSeconds(60))
                .Subscribe(_ =>
                {
                    SaveAllLocalData();
                });
    }
    #endregion
}
/// <summary>
/// 游戏本地数据
/// </summary>
public class GameDataLocal
{
    public int GameRMB;
    public int VideSignIns;
    public int VideoSignIn_2;
    public int VideoSignIn_3;
    public int VideoSignIn_4;
    public string PlayerID;
    /// <summary>
    /// 是否已经开始过签到了
    /// </summary>
    public bool IsStartSign;
    /// <summary>
    /// A negative value means unset; GetGameRandomAvatar raises it to 0.
    /// </summary>
    public int RandomAvatarID = -1;
    /// <summary>
    /// Starts at level 1, so the complete level begins at 0.
    /// </summary>
    public int TargetLevel = 1;
    public int RedTask_slider;
    public bool Switch_Sound = true;
    public bool Switch_Music = true;
    /// <summary>
    /// 游戏进入第一次时间点
    /// </summary>
    public bool IsSetGameFristRuntime = false;
    /// <summary>
    /// Meaningful only when IsSetGameFristRuntime is true.
    /// </summary>
    public DateTime GameFristRunTime;
    /// <summary>
    /// 五天任务进度记录
    /// 主背包生成时会生成截至开始日的数据状态以此为准 0未领取 1领取中 2领取完成
    /// 每日生成一次
    /// </summary>
    public int RedTask_Index=0;

    /// <summary>
    /// 植物合成次数的每日完成记录,再次基础上叠加Data_Day 当日合成情况
    /// </summary>
    public int MergeBotany;
    /// <summary>
    /// 花费钻石购买植物每日记录一次
    /// </summary>
    public int BuyBotany;
    /// <summary>
    /// 视频代次数
    /// </summary>
    public int Videos;
    /// <summary>
    /// 转盘次数
    /// </summary>
    public int Lottery;
    /// <summary>
    /// 自动合成的总时间
    /// </summary>
    public int AutoMergeTime;
    /// <summary>
    /// 火力全开的总时间
    /// </summary>
    public int AttackFullTime;
    public int FreeLotterys = 1;
    /// <summary>
    /// 激活自动合成
    /// </summary>
    public bool IsActiveAutoMerge;
    /// <summary>
    /// 激活自动合成的时间点
    /// </summary>
    public DateTime ActiveAutoMergeTime;
    /// <summary>
    /// 激活火力全开
    /// </summary>
    public bool IsActiveFirePower;
    /// <summary>
    /// 激活火力全开的时间点
    /// </summary>
    public DateTime ActiveFriePowerTime;
    /// <summary>
    /// 解锁的植物水壶等级
    /// </summary>
    public int BotanyUnlockLv = 1;
    /// <summary>
    /// 解锁植物池
    /// </summary>
    public int BotanyPools = 40;
    /// <summary>
    /// 下一个购买植物ID
    /// </summary>
    public int NextBuyBotanyid = 1;

    public int GameDays;
    public int EnterGames;
    /// <summary>
    /// 火力全开剩余次数刷新
    /// </summary>
    public int AttackFullFreeRemains = 1;
    /// <summary>
    /// 自动合成刷新次数
    /// </summary>
    public int AutoMergeFreeRemains = 1;

    public bool MainPanelCountDownIsComplete = true;
    public bool IsCompleteGuide;
    /// <summary>
    /// 任务进度
    /// </summary>
    public int RedTask_Day1_Completes;
    public int RedTask_Day2_Completes;
    public int RedTask_Day3_Completes;
    public int RedTask_Day4_Completes;
    public int RedTask_Day5_Completes;
}

public class GameData_Local_Dic
{
    /// <summary>
    /// The outer key is the day index, and the inner table maps each task type to its completion
    /// state.
    /// </summary>
    public Dictionary<int, Dictionary<TaskType, RedPanel_DataMgr.TaskCompleteState>> mDic_RedTask;
    /// <summary>
    /// 任务数据记录,自动处理隔日数据 key=天数  void[任务库索引]
    /// </summary>
    public Dictionary<int, List<int>> Dic_RedTask_CompleteList;
    public Dictionary<int, MergeData> mDic_MergeData;
}
/// <summary>
/// 游戏数据
/// </summary>
public class GameData_Day
{
    /// <summary>
    /// 是否领取任务奖励
    /// </summary>
    public bool VideoSignIn;
    public bool VideoSignIn2;
    public bool VideoSignIn3;
    public bool VideoSignIn4;
    /// <summary>
    /// 在线奖励当日信息
    /// 领取当前1分钟奖励次数+1
    /// </summary>
    public int OnLineGetRewards;
    /// <summary>
    /// 在线奖励当前分钟数
    /// 成功领取新的一分钟奖励后+1
    /// </summary>
    public int OnlineGetReward_main_time;
    /// <summary>
    /// 在线获取奖励主次数
    /// </summary>
    public int OnlineGetReward_main = 10;
    /// <summary>
    /// Set from the game clock when the record is created; LoadLocalData compares it with today to
    /// decide whether to start a new day.
    /// </summary>
    public DateTime NowTime = GameClock.GetGameTime;

    /// <summary>
    /// 植物合成次数的每日完成记录
    /// </summary>
    public int MergeBotany;
    /// <summary>
    /// 花费钻石购买植物每日记录一次
    /// </summary>
    public int BuyBotany;
    /// <summary>
    /// 视频代次数
    /// </summary>
    public int Videos;
    /// <summary>
    /// 视频获取转盘次数
    /// </summary>
    public int VideMaxLotters = 10;
    /// <summary>
    /// 转盘次数
    /// </summary>
    public int Lottery;
    public int VideoLotters;
    /// <summary>
    /// 火力全开视频次数
    /// </summary>
    public int AttackVideoRemain = 5; 
    /// <summary>
    /// 记录签到领取的时间点以及是否已经领取奖励
    /// </summary>
    public bool SignPanel_OnLine1_TimePoint;
    public bool SignPanel_OnLine2_TimePoint;
    public bool SignPanel_OnLine3_TimePoint;
    public bool SignPanel_OnLine4_TimePoint;
    public bool SignPanel_OnLine5_TimePoint;
}

public class GameData_Merge
{
    /// <summary>
    /// The key is the plant level and the value is its merge count, which GetBotanyMerges reads.
    /// </summary>
    public Dictionary<int, int> Dic_BotanyLv_BotanyMerges;
}
