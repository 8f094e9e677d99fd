using EasyExcel;

namespace EasyExcelGenerated
{
    /// <summary>
    /// 红包任务表: the tasks of each day of the 7-day event; Type, Num and RewardNums are parallel.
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
