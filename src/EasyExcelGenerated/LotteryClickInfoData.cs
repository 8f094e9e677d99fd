using EasyExcel;

namespace EasyExcelGenerated
{
    /// <summary>
    /// 转盘点击规则: IsUse == 1 的一行生效。
    /// </summary>
    public class LotteryClickInfoData : EERowData
    {
        [EEKeyField]
        public int ID;
        public int IsUse;
        /// <summary>
        /// 今日第几次抽奖免费(从1开始)
        /// </summary>
        public int[] Condition;
        /// <summary>
        /// 每日最多抽奖次数
        /// </summary>
        public int MaxLotters;
    }
}
