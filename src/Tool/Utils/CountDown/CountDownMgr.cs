using System.Collections.Generic;

namespace Tool.Utils.CountDown
{
    /// <summary>
    /// The countdown manager: owns the shared CountDown and creates its table, which CountDown
    /// itself never does.
    /// </summary>
    public class CountDownMgr
    {
        private static CountDownMgr mInstance;
        public static CountDownMgr Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new CountDownMgr();
                }
                return mInstance;
            }
        }

        public CountDown mCountDown = new CountDown()
        {
            mDic_Type_Seconds = new Dictionary<CountDownType, CountDownAttribute>()
        };
    }
}
