using EasyExcel;

namespace EasyExcelGenerated
{
    /// <summary>
    /// 签到表: 7个日历日各自的奖励。
    /// </summary>
    public class SignInData : EERowData
    {
        /// <summary>
        /// 第几天 (1..7)
        /// </summary>
        [EEKeyField]
        public int Day;
        /// <summary>
        /// 奖励红包卷
        /// </summary>
        public int Reward;
    }
}
