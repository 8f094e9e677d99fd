using EasyExcel;

namespace EasyExcelGenerated
{
    /// <summary>
    /// 红包任务表: 7天活动每天的任务; Type、Num 和 RewardNums 一一对应。
    /// </summary>
    public class RedTaskData : EERowData
    {
        /// <summary>
        /// 第几天
        /// </summary>
        [EEKeyField]
        public int Day;
        /// <summary>
        /// 任务类型 (TaskType)
        /// </summary>
        public int[] Type;
        /// <summary>
        /// 目标次数
        /// </summary>
        public int[] Num;
        /// <summary>
        /// 奖励(元)
        /// </summary>
        public int[] RewardNums;
    }
}
