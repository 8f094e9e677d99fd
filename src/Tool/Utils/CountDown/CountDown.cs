/*
 * Tracks countdowns keyed by CountDownType, each holding the game-clock time it began and its
 * length in seconds. Active starts a countdown only if none exists, AddTime lengthens a running
 * one or starts it, and Stop removes it. RemainTime and RemainTimeSeconds measure elapsed time
 * against GameClock.GetGameTime, and they remove a countdown once its remainder drops below zero,
 * so querying also ends expired timers. mDic_Type_Seconds must be assigned before any method runs,
 * because the class never creates it.
 */
using System.Collections.Generic;
using Tool.Utils;
using Tool.Utils.Time;

namespace Tool.Utils.CountDown
{
    public class CountDownAttribute
    {
        /// <summary>
        /// Start point for all elapsed-time arithmetic. AddTime leaves it unchanged and only grows
        /// AllSeconds.
        /// </summary>
        public System.DateTime ActiveTime;
        /// <summary>
        /// 倒计时总时间
        /// </summary>
        public int AllSeconds;

    }
    public class CountDown
    {
        public Dictionary<CountDownType, CountDownAttribute> mDic_Type_Seconds;
       

        /// <summary>
        /// 激活倒计时
        /// </summary>
        /// <param name="type">倒计时类型</param>
        /// <param name="addSeconds">规定时间</param>
        public void Active(CountDownType type, int addSeconds)
        {
            // An existing countdown of this type is left as is, so a second call neither restarts
            // nor lengthens it.
            if (mDic_Type_Seconds.ContainsKey(type)) return;
            mDic_Type_Seconds.Add(type, new CountDownAttribute() {ActiveTime = GameClock.GetGameTime, AllSeconds = addSeconds });
        }

        /// <summary>
        /// 停止记录时间
        /// </summary>
        public void Stop(CountDownType type)
        {
            if (!mDic_Type_Seconds.ContainsKey(type)) return;
            mDic_Type_Seconds.Remove(type);
        }

        /// <summary>
        /// 新增加时间
        /// </summary>
        public void AddTime(CountDownType type, int addSeconds)
        {
            // With no running countdown, the added seconds become a fresh countdown starting now.
            if (!mDic_Type_Seconds.ContainsKey(type))
            {
                Active(type, addSeconds);
                return;
            }
            var tempValue = mDic_Type_Seconds[type];
            // Lengthening keeps the start time. For example, 60 s started 50 s ago, plus 30,
            // leaves 40 s.
            tempValue.AllSeconds += addSeconds;
            mDic_Type_Seconds[type] = tempValue;
        }

        /// <summary>
        /// Every RemainTime call reuses this one instance, so an object returned earlier changes on
        /// the next call. Copy its fields if they must persist.
        /// </summary>
        RemainInfo mRemainInfo = new RemainInfo();
        string mDefaultTime = "00:00";
        /// <summary>
        /// 剩余时间
        /// </summary>
        public RemainInfo RemainTime(CountDownType type, float fullSlider)
        {
            if (!mDic_Type_Seconds.ContainsKey(type))
            {
                mRemainInfo.RemainSecons = 0;
                mRemainInfo.RemainTime = mDefaultTime;
                mRemainInfo.RemainSlider = 0;
            }
            else
            {
                CountDownAttribute timer = mDic_Type_Seconds[type];
                // Elapsed time is truncated to whole seconds. For example, 90 s started 30.7 s ago
                // counts 30 elapsed and leaves 60.
                var RuningTime = GameClock.GetGameTime - timer.ActiveTime;
                var constTime = (int)RuningTime.TotalSeconds;
                //剩余多少秒
                mRemainInfo.RemainSecons = timer.AllSeconds - constTime;

                //转换为时间
                mRemainInfo.RemainTime = mRemainInfo.RemainSecons.Second_TransFrom_Math();

                // Fraction of fullSlider left: 60 s with fullSlider 120 gives 0.5. The value goes
                // negative after expiry, and fullSlider 0 gives infinity.
                mRemainInfo.RemainSlider = mRemainInfo.RemainSecons / fullSlider;
            }
            // An expired countdown is removed here, but this call still returns the negative
            // remainder; later calls take the missing-key branch and report 0.
            if (mRemainInfo.RemainSecons < 0)
            {
                Stop(type);
            }
            return mRemainInfo;
        }
        /// <summary>
        /// Same arithmetic as RemainTime, but it returns only the seconds and leaves the shared
        /// RemainInfo untouched.
        /// </summary>
        public int RemainTimeSeconds(CountDownType type, float fullSlider)
        {
            int mEampSeconds = 0;
            if (!mDic_Type_Seconds.ContainsKey(type))
            {
                mEampSeconds = 0;
            }
            else
            {
                CountDownAttribute timer = mDic_Type_Seconds[type];
                var RuningTime = GameClock.GetGameTime - timer.ActiveTime;
                var constTime = (int)RuningTime.TotalSeconds;
                //剩余多少秒
                mEampSeconds = timer.AllSeconds - constTime;
            }
            // The negative value is returned once while the entry is dropped; afterwards the
            // result is 0.
            if (mEampSeconds < 0)
            {
                Stop(type);
            }
            return mEampSeconds;
        }
        /// <summary>
        /// 描述倒计时信息
        /// </summary>
        public class RemainInfo
        {
            /// <summary>
            /// 剩余seconds
            /// </summary>
            public int RemainSecons;
            /// <summary>
            /// 剩余时间
            /// </summary>
            public string RemainTime;
            /// <summary>
            /// 剩余百分比
            /// </summary>
            public float RemainSlider;
        }
        
    }
}
