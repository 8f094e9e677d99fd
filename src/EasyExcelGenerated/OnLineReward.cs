using EasyExcel;

namespace EasyExcelGenerated
{
    /// <summary>
    /// 在线奖励表: 每行一档, 以分钟为键 (ConfigMgr.GetOnLineReward(minute))。
    /// </summary>
    public class OnLineReward : EERowData
    {
        /// <summary>
        /// 在线分钟数
        /// </summary>
        [EEKeyField]
        public int Time;
        /// <summary>
        /// 第几档(从1开始, 即 GameOnLine.Icons 子物体的顺序)
        /// </summary>
        public int Index;
        /// <summary>
        /// 奖励红包卷
        /// </summary>
        public int Reward;
    }
}
