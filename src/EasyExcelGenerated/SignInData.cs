using EasyExcel;

namespace EasyExcelGenerated
{
    /// <summary>
    /// 签到表: the reward of each of the 7 calendar days.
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
