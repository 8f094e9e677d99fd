/*
 * Loads the generated config tables once, when the lazily created singleton is first used, and
 * answers game lookups from them. Single rows come from mConfigData.Get by key, and whole tables
 * come from GetList. The online-reward, lottery and lottery-click lists are cached on first read,
 * while GetOnLineInfoList reads its table again on each call. GetRedVoucher picks a random amount
 * from the range that matches a voucher balance. GetZombieAttribute combines a zombie row and a
 * level row into an attribute object cached by id.
 */
using System.Collections.Generic;
using EasyExcelGenerated;
using UnityEngine;

public class ConfigMgr
{
    private static ConfigMgr mInstace;
    public static ConfigMgr Instance
    {
        get
        {
            if (mInstace == null)
            {
                mInstace = new ConfigMgr();
            }
            return mInstace;
        }
    }

    /// <summary>
    /// Load runs inside the constructor, so the first Instance access pays for reading the tables;
    /// Init adds nothing.
    /// </summary>
    public ConfigMgr()
    {
        mConfigData = new EasyExcel.EEDataManager(null);
        mConfigData.Load();
    }
    EasyExcel.EEDataManager mConfigData;
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
    }

    /// <summary>
    /// Finds the first row where Section[0] &lt;= haveVoucher &lt; Section[1] and returns
    /// Random.Range(Min, Max), which for ints excludes Max. For example, a row [0,100) with Min 10
    /// and Max 20 gives 10 to 19 when haveVoucher is 50.
    /// </summary>
    public int GetRedVoucher(int haveVoucher)
    {
        List<RedSection> mRedSection = mConfigData.GetList<RedSection>();
        int[] mSection;

        int mMax = 0;
        int mMin = 0;
        for (int i = 0; i < mRedSection.Count; i++)
        {
            mSection = mRedSection[i].Section;
            if (mSection[0] <= haveVoucher && haveVoucher < mSection[1])
            {
                mMin = mRedSection[i].Min;
                mMax = mRedSection[i].Max;
                break;
            }
        }
        // If no row matches, or the matching row has both Min and Max at 0, the code falls back to
        // the row with the largest Section[1]. This covers balances above every range.
        if (mMin == 0 && mMax == 0)
        {
            int index = -1;
            int sections = -1;
            for (int i = 0; i < mRedSection.Count; i++)
            {
                mSection = mRedSection[i].Section;
                if (sections < 0)
                {
                    sections = mSection[1];
                    index = mRedSection[i].ID;
                }
                else
                {
                    if (mSection[1] > sections)
                    {
                        sections = mSection[1];
                        index = mRedSection[i].ID;
                    }
                }
            }
            // The fallback row is fetched again by its ID, so it is used only when that ID is
            // positive. Otherwise Min and Max stay 0, and Random.Range(0, 0) returns 0.
            if (index > 0)
            {
                mMin = mConfigData.Get<RedSection>(index).Min;
                mMax = mConfigData.Get<RedSection>(index).Max;
            }
        }
        return UnityEngine.Random.Range(mMin,mMax);
    }
    /// <summary>
    /// 获取关卡配置信息
    /// </summary>
    public EasyExcelGenerated.LevelInfo GetLevelInfo(int level)
    {
        return mConfigData.Get<EasyExcelGenerated.LevelInfo>(level);
    }
    /// <summary>
    /// 获取植物配置信息
    /// </summary>
    public EasyExcelGenerated.BotanyInfo GetBotanyInfo(int lv)
    {
        return mConfigData.Get<EasyExcelGenerated.BotanyInfo>(lv);
    }

    /// <summary>
    /// Attributes are cached by zombie id; Hp is worked out again for the level of each call.
    /// </summary>
    Dictionary<int, ZombieAttribute> mDic_ID_ZombieAttribute = new Dictionary<int, ZombieAttribute>(100);
    /// <summary>
    /// 获取僵尸属性配置
    /// </summary>
    public ZombieAttribute GetZombieAttribute(int id, int level)
    {
        ZombieAttribute mZombieAttribute = mDic_ID_ZombieAttribute.TryGet(id);
        var mZombieInfo = mConfigData.Get<EasyExcelGenerated.ZombieInfo>(id);
        var mLevelInfo = GetLevelInfo(level);
        // A null from TryGet is treated as not cached yet. The new object takes the zombie's fixed
        // fields once.
        if (mZombieAttribute == null)
        {
            mZombieAttribute = new ZombieAttribute();
            mZombieAttribute.Id = mZombieInfo.ID;
            mZombieAttribute.MoveSpeed = mZombieInfo.MoveSpeed;
            mZombieAttribute.SpineName = mZombieInfo.SpineName;
            mDic_ID_ZombieAttribute.Add(id, mZombieAttribute);
        }
        // Hp is written into the shared cached object, so an instance returned earlier for the
        // same id changes too. For example, BaseHP 100 at LevelHpRatio 1.5 gives 150, and a later
        // call at ratio 2 turns that same object into 200.
        mZombieAttribute.Hp = mZombieInfo.BaseHP * mLevelInfo.LevelHpRatio;
        return mZombieAttribute;
    }

    /// <summary>
    /// 获取签到奖励
    /// </summary>
    public int GetSigninReward(int index)
    {
        return mConfigData.Get<EasyExcelGenerated.SignInData>(index).Reward;
    }

    List<OnLineReward> mList_Online;
    /// <summary>
    /// Reads the OnLineReward table once and keeps the list for the Index and Time lookups below.
    /// </summary>
    private List<OnLineReward> mGetList_OnLine
    {
        get
        {
            if (mList_Online == null)
            {
                mList_Online = mConfigData.GetList<EasyExcelGenerated.OnLineReward>();
            }
            return mList_Online;
        }
    }

    /// <summary>
    /// 获取在线奖励
    /// </summary>
    public int GetOnLineReward(int minute)
    {
        // Looks the row up by its table key, unlike the Index-based lookups that follow.
        return mConfigData.Get<EasyExcelGenerated.OnLineReward>(minute).Reward;
    }

    /// <summary>
    /// Returns the Reward of the first row whose Index equals index, or 0 when no row matches.
    /// </summary>
    public int GetOnLineReward_Index(int index)
    {
        var mInfo = mGetList_OnLine;
        int reward = 0;
        foreach (var item in mInfo)
        {
            if (item.Index == index)
            {
                reward = item.Reward;
                break;
            }
        }
        return reward;
    }
    int EampTime;
    public int GetOnLineTime_index(int index)
    {
        // The result passes through the EampTime field, which is reset to 0 on each call, so an
        // index with no match returns 0.
        EampTime = 0;
        var _list = mGetList_OnLine;
        foreach (var item in _list)
        {
            if (item.Index == index)
            {
                EampTime = item.Time;
                break;
            }
        }
        return EampTime;
    }
    /// <summary>
    /// Returns the largest Time in the table, or 0 for an empty table.
    /// </summary>
    public int GetOnLineAllMinute()
    {
        var mInfo = mGetList_OnLine;
        int maxTime = 0;
        for (int i = 0; i < mInfo.Count; i++)
        {
            if (maxTime < mInfo[i].Time)
            {
                maxTime = mInfo[i].Time;
            }
        }
        return maxTime;
    }
    public List<OnLineReward> GetOnLineInfoList()
    {
        return mConfigData.GetList<EasyExcelGenerated.OnLineReward>();
    }
    /// <summary>
    /// 获取在新人任务列表
    /// </summary>
    public RedTaskData GetRedTaskData(int day)
    {
        return mConfigData.Get<EasyExcelGenerated.RedTaskData>(day);
    }
    /// <summary>
    /// 获取合成表
    /// </summary>
    public List<MergeRewardData> GetMergeDataList()
    {
        return mConfigData.GetList<EasyExcelGenerated.MergeRewardData>();
    }
    List<LotteryRewardInfoData> mLotterLlist;
    List<LotteryRewardInfoData> mGetLotterList
    {
        get
        {
            if (mLotterLlist == null)
            {
                mLotterLlist = mConfigData.GetList<EasyExcelGenerated.LotteryRewardInfoData>();
            }
            return mLotterLlist;
        }
    }
    /// <summary>
    /// 获取转盘数据
    /// </summary>
    public List<LotteryRewardInfoData> GetLotteryRewradDataList()
    {
        return mGetLotterList;
    }
    /// <summary>
    /// 获取转盘奖励
    /// </summary>
    public LotteryRewardInfoData GetLotteryRewardData(int id)
    {
        return mConfigData.Get<EasyExcelGenerated.LotteryRewardInfoData>(id);
    }
    /// <summary>
    /// 获取转盘特殊版型
    /// </summary>
    public LotteryClickInfoData GetLotteryClickInfo()
    {
        // Returns the first row with IsUse equal to 1 in table order. When no row has it, an error
        // is logged and null is returned.
        List<LotteryClickInfoData> _list = GetLotterClickInfolist();
        LotteryClickInfoData mData = null;
        foreach (LotteryClickInfoData item in _list)
        {
            if (item.IsUse == 1)
            {
                mData = item;
                break;
            }
        }
        if (mData ==null)
        {
            Debug.LogError("请检查配置表是否IsUse是否正常,最少要有一个为1");
        }
        return mData;
    }

    List<LotteryClickInfoData> mLotterClickInfo;
    List<LotteryClickInfoData> mGetLotterClickInfo
    {
        get
        {
            if (mLotterClickInfo == null)
            {
                mLotterClickInfo = mConfigData.GetList<EasyExcelGenerated.LotteryClickInfoData>();
            }
            return mLotterClickInfo;
        }
    }
    public List<LotteryClickInfoData> GetLotterClickInfolist()
    {
        return mGetLotterClickInfo;
    }

    /// <summary>
    /// Holds per-zombie values built by GetZombieAttribute. Hp reflects the level of the latest
    /// call for that id.
    /// </summary>
    public class ZombieAttribute
    {
        public int Id;
        public float Hp;
        public float MoveSpeed;
        public string SpineName;
    }
}
