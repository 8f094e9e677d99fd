using EasyExcel;

namespace EasyExcelGenerated
{
    /// <summary>
    /// 在线奖励表: one tier per row, keyed by its minute (ConfigMgr.GetOnLineReward(minute)).
    /// </summary>
    public class OnLineReward : EERowData
    {
        /// <summary>
        /// 在线分钟数
        /// </summary>
        [EEKeyField]
        public int Time;
        /// <summary>
        /// 第几档 (1-based, the order of GameOnLine.Icons' children)
        /// </summary>
        public int Index;
        /// <summary>
        /// 奖励红包卷
        /// </summary>
        public int Reward;
    }
}
