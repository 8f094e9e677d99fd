using EasyExcel;

namespace EasyExcelGenerated
{
    /// <summary>
    /// 转盘点击规则: the row with IsUse == 1 is in force.
    /// </summary>
    public class LotteryClickInfoData : EERowData
    {
        [EEKeyField]
        public int ID;
        public int IsUse;
        /// <summary>
        /// 今日第几次抽奖免费 (1-based)
        /// </summary>
        public int[] Condition;
        /// <summary>
        /// 每日最多抽奖次数
        /// </summary>
        public int MaxLotters;
    }
}
