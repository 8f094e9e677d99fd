using System;
using BayatGames.SaveGamePro;
using UniRx;

namespace Tool.Utils.Time
{
    /// <summary>
    /// The device's online time: today's online time, counted on the game's own timer (one tick a
    /// second) and kept in a save of its own, stamped with the daily record it belongs to. A new
    /// daily record (GameData's day check) starts it again from 0.
    /// </summary>
    public static class ReckonTime
    {
        private static readonly string OnLineTimeKey = "GAME_DATA_ONLINE_TIME";

        /// <summary>
        /// 今日在线分钟
        /// </summary>
        public static ReactiveProperty<int> RunTime_Minute = new ReactiveProperty<int>();
        /// <summary>
        /// 今日在线秒数,每秒一个新值
        /// </summary>
        public static ReactiveProperty<int> RunTime_Second = new ReactiveProperty<int>();

        private static OnLineTimeData mData;
        private static IDisposable mTimer;

        /// <summary>
        /// Loads today's time and starts counting; a second call restarts the count from the save.
        /// </summary>
        public static void AutoRun()
        {
            if (mTimer != null)
            {
                mTimer.Dispose();
            }
            DateTime day = GameData.Instance.Data_Day.NowTime;
            mData = SaveGame.Load<OnLineTimeData>(OnLineTimeKey);
            if (mData == null || !mData.Day.IsSameDay(day))
            {
                mData = new OnLineTimeData() { Day = day };
            }
            SetValue();

            mTimer = Observable.Interval(TimeSpan.FromSeconds(1)).Subscribe(_ =>
            {
                mData.Seconds++;
                SaveGame.Save<OnLineTimeData>(OnLineTimeKey, mData);
                SetValue();
            });
        }

        /// <summary>
        /// The minute first: the seconds' subscribers read RunTime_Minute.Value.
        /// </summary>
        private static void SetValue()
        {
            RunTime_Minute.Value = mData.Seconds / 60;
            RunTime_Second.Value = mData.Seconds;
        }

        /// <summary>
        /// 在线时间存档
        /// </summary>
        public class OnLineTimeData
        {
            /// <summary>
            /// The NowTime of the daily record this time belongs to.
            /// </summary>
            public DateTime Day;
            public int Seconds;
        }
    }
}
