using System.Collections.Generic;
using EasyExcelGenerated;

/// <summary>
/// 合成奖励(必领40元)数据:配置表的每一行是一个植物等级节点,状态保存在
/// GameData.DataLocalDic.mDic_MergeData (key = 等级)。
/// </summary>
public class MergeRewardDataMgr
{
    private static MergeRewardDataMgr mInstance;
    public static MergeRewardDataMgr Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new MergeRewardDataMgr();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// 最低/最高奖励等级(进度条的两端)
    /// </summary>
    public int MinRewardLv;
    public int MaxRewardLv;

    private List<MergeData> mList_MergeData = new List<MergeData>();

    public MergeRewardDataMgr()
    {
        Init();
    }

    /// <summary>
    /// Rebuilds the list from the config rows (file order) over the saved states, then marks every
    /// level reached by BotanyUnlockLv as Complete. Claimed levels stay GetReward. Saves only when
    /// something changed.
    /// </summary>
    public void Init()
    {
        Dictionary<int, MergeData> mDic = GameData.Instance.DataLocalDic.mDic_MergeData;
        bool isChanged = false;
        if (mDic == null)
        {
            mDic = new Dictionary<int, MergeData>();
            GameData.Instance.DataLocalDic.mDic_MergeData = mDic;
            isChanged = true;
        }

        int unlockLv = GameData.Instance.BotanyUnlockLv;
        mList_MergeData.Clear();
        List<MergeRewardData> rows = ConfigMgr.Instance.GetMergeDataList();
        for (int i = 0; i < rows.Count; i++)
        {
            MergeData data = mDic.TryGet(rows[i].Lv);
            if (data == null)
            {
                data = new MergeData() { Lv = rows[i].Lv, State = ButtonState.NoComplete };
                mDic.Add(data.Lv, data);
                isChanged = true;
            }
            // The amount always follows the config.
            data.RewardNums = rows[i].RewardNums;
            if (data.State == ButtonState.NoComplete && unlockLv >= data.Lv)
            {
                data.State = ButtonState.Complete;
                isChanged = true;
            }
            mList_MergeData.Add(data);

            if (i == 0 || data.Lv < MinRewardLv)
            {
                MinRewardLv = data.Lv;
            }
            if (i == 0 || data.Lv > MaxRewardLv)
            {
                MaxRewardLv = data.Lv;
            }
        }

        if (isChanged)
        {
            GameData.Instance.SaveData_LocalDataDic();
        }
    }

    /// <summary>
    /// The milestones in config order. The entries are the saved records themselves, so a later
    /// Init or SetMergeData shows through them.
    /// </summary>
    public List<MergeData> GetMergeDataList()
    {
        return mList_MergeData;
    }

    /// <summary>
    /// Sets the state of the milestone at level lv (GetReward once claimed) and saves.
    /// </summary>
    public void SetMergeData(int lv, ButtonState state)
    {
        MergeData data = GameData.Instance.DataLocalDic.mDic_MergeData.TryGet(lv);
        if (data == null)
        {
            return;
        }
        data.State = state;
        GameData.Instance.SaveData_LocalDataDic();
    }
}
