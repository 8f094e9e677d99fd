using EasyExcel;

namespace EasyExcelGenerated
{
    /// <summary>
    /// 转盘奖励表: ID 1..8 是转盘的格子。
    /// </summary>
    public class LotteryRewardInfoData : EERowData
    {
        [EEKeyField]
        public int ID;
        /// <summary>
        /// 奖励类型 (LotteryType)
        /// </summary>
        public int Type;
        /// <summary>
        /// 格子文字
        /// </summary>
        public string Tittle;
        /// <summary>
        /// 权重
        /// </summary>
        public int Prob;
        /// <summary>
        /// 红包卷数量 (Red)
        /// </summary>
        public int MaxValue;
        /// <summary>
        /// 植物数量 [最小, 最大) (Botany)
        /// </summary>
        public int[] Number;
        /// <summary>
        /// 次数 (AutoMerge / AttackFull)
        /// </summary>
        public int Time;
    }
}
