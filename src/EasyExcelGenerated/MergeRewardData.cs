using EasyExcel;

namespace EasyExcelGenerated
{
    /// <summary>
    /// 合成奖励表(必领40元): 每个植物等级一个节点。
    /// </summary>
    public class MergeRewardData : EERowData
    {
        /// <summary>
        /// 植物等级
        /// </summary>
        [EEKeyField]
        public int Lv;
        /// <summary>
        /// 奖励(元)
        /// </summary>
        public int RewardNums;
    }
}
