/*
 * Tracks daily sign-ins in one record shared by every SignIn instance: a start day, a once-only
 * start flag and a dictionary of signed days, with rounds of OrderDistance days. GetSignInfo_order
 * numbers the next sign-in by how many days are signed. GetSignInfo_Skip numbers it by days
 * elapsed since the start and also lists the unsigned days of the current round. Both getters fill
 * one static SignInfo, so a result is overwritten by the next call. Storage is written by
 * SaveData, which AddSignIn calls after each sign-in; StartSignIn and ReStartSignIn change only
 * memory.
 */
using System.Collections.Generic;
using Tool.Utils;
using BayatGames.SaveGamePro;

namespace Tool.Utils.Sign
{


    public class SignIn : ISignIn
    {
        /// <summary>
        /// 是否循环  一轮结束不可签
        /// </summary>
        public bool IsLoop
        {
            get;set;
        }

        /// <summary>
        /// 间隔
        /// </summary>
        public int OrderDistance
        {
            get; set;
        }

        private static SignIn mSignin;
        static string LocalKeyBase = "GALLARIO_PUBLICK_GAME_";

        /// <summary>
        /// Static, so every instance reads and writes the same record, and it is loaded once.
        /// </summary>
        static SignInfoData mSignInfoData;
        /// <param name="isLoop">是否循环(在创建时确定) </param>
        /// <param name="morderDistance">间隔</param>
        public SignIn(bool isLoop, int morderDistance = 7)
        {
            // Data is loaded before the settings are applied. A later instance does not reload,
            // but it uses its own isLoop and distance on the shared record.
            LoadData();
            IsLoop = isLoop;
            OrderDistance = morderDistance;
        }
        public bool IsEndSignIn(SignInType type)
        {
            // Without looping, a round never counts as ended, so the result is false whatever the
            // progress.
            if (!IsLoop) return false;
            switch (type)
            {
                case SignInType.Order:
                    // Calling the getter also overwrites the shared SignInfo.
                    return GetSignInfo_order().IsCompleteOnceLoop;
                case SignInType.Skip:
                    List<int> noindex;
                    return GetSignInfo_Skip(out noindex).IsCompleteOnceLoop;
            }
            return false;
        }
        /// <summary>
        /// 重新开始签到
        /// </summary>
        public void ReStartSignIn()
        {
            // Only the start day moves. Signed days already recorded stay, so Order mode keeps
            // counting them.
            mSignInfoData.StartTime = GameClock.GetGameTime.GetTimeSpan_day();
        }
        static SignInfo mSigninfo = new SignInfo();

        /// <summary>
        /// 获得连续签到信息
        /// </summary>
        public SignInfo GetSignInfo_order()
        {
            var today = GameClock.GetGameTime.GetTimeSpan_day();
           
            bool isHadSignIn = mSignInfoData.mDic_Signin_state.ContainsKey(today);
            // True once the signed days total at least OrderDistance, e.g. 7 or more with distance
            // 7.
            mSigninfo.IsCompleteOnceLoop = mSignInfoData.mDic_Signin_state.Count / OrderDistance > 0;
            if (isHadSignIn)
            {
                mSigninfo.IsHadSingin = true;

                // Today is already counted. With distance 7, 3 signed days gives index 3, and 7
                // gives 0, which becomes 7 below.
                mSigninfo.SigninIndex = mSignInfoData.mDic_Signin_state.Count % OrderDistance;
            }
            else
            {
                mSigninfo.IsHadSingin = false;

                if (today == mSignInfoData.StartTime)
                {
                    mSigninfo.SigninIndex = 1;
                }
                else
                {
                    // Index that a sign-in today would take: with 3 days signed it is 4.
                    mSigninfo.SigninIndex = (mSignInfoData.mDic_Signin_state.Count+1) % OrderDistance;
                }
            }
            if (mSigninfo.SigninIndex == 0)
            {
                mSigninfo.SigninIndex = OrderDistance;
            }
            if (IsLoop)
            {
                // With looping, a finished round pins the state at its last day, marked as signed,
                // so no further sign-in is offered.
                if (mSigninfo.IsCompleteOnceLoop)
                {
                    mSigninfo.SigninIndex = OrderDistance;
                    mSigninfo.IsHadSingin = true;
                }
            }

            return mSigninfo;
        }
        /// <summary>
        /// 获得有签到跳过的签到信息
        /// </summary>
        /// <param name="noSignIndex">跳号id 从1开始</param>
        public SignInfo GetSignInfo_Skip(out List<int> noSignIndex)
        {
            var today = GameClock.GetGameTime.GetTimeSpan_day();
           

            bool isHadSignIn = mSignInfoData.mDic_Signin_state.ContainsKey(today);
            // Counts elapsed calendar days, not sign-ins. It is true from OrderDistance days after
            // StartTime onward, even if days were missed.
            mSigninfo.IsCompleteOnceLoop = (today - mSignInfoData.StartTime).Days / OrderDistance > 0;
            if (isHadSignIn)
            {
                mSigninfo.IsHadSingin = true;
                if (today == mSignInfoData.StartTime)
                {
                    mSigninfo.SigninIndex = 1;
                }
                else
                {
                    // With distance 7, 9 days after the start gives (9+1)%7 = 3, the third day of
                    // the second round.
                    mSigninfo.SigninIndex = ((today - mSignInfoData.StartTime).Days + 1) % OrderDistance;
                }
               
            }
            else
            {
                mSigninfo.IsHadSingin = false;
                mSigninfo.SigninIndex = ((today - mSignInfoData.StartTime).Days + 1) % OrderDistance;
            }
            if (mSigninfo.SigninIndex == 0)
            {
                mSigninfo.SigninIndex = OrderDistance;
            }
            // The missed-day list always reflects the round that contains today.
            noSignIndex = GetNoSignIndex(mSignInfoData.StartTime, today, mSignInfoData.mDic_Signin_state);
            return mSigninfo;
        }
        List<int> GetNoSignIndex(System.DateTime startTime, System.DateTime today, Dictionary<System.DateTime, bool> mdic)
        {
            List<int> indexList = new List<int>(7);
            // index is a 1-based day number. E.g. day 7 with distance 7 gives loopcount 0 and day 8
            // gives 1, so that round begins 7 days after StartTime.
            var index = (today - startTime).Days + 1;
            int loopcount = (index - 1) / OrderDistance;
            System.DateTime lastBegin = mSignInfoData.StartTime.Date.AddDays(loopcount * OrderDistance);
            List<System.DateTime> conSignDate = new List<System.DateTime>(7);
            // Builds the current round's OrderDistance consecutive dates, starting at lastBegin.
            for (int i = 0; i < OrderDistance; i++)
            {
                conSignDate.Add(lastBegin.AddDays(i));
            }
            // Every date of the round except today that has no exact DateTime key is reported by
            // 1-based position, including days after today. For example, with days 1 and 2 signed
            // and today on day 4, the result is 3, 5, 6, 7.
            for (int i = 0; i < conSignDate.Count; i++)
            {
                if (conSignDate[i]!=today)
                {
                    if (!mdic.ContainsKey(conSignDate[i]))
                    {
                        int Actindex = i + 1;
                        indexList.Add(Actindex);
                    }
                }
                
            }
            return indexList;
        }



        /// <summary>
        /// 补签
        /// </summary>
        public void Retroactive(System.DateTime dateTime)
        {
            var today = GameClock.GetGameTime.GetTimeSpan_day();
            // Dates not earlier than today's value from GetTimeSpan_day are refused, so only past
            // days can be filled in. An accepted date is reduced to its day by AddSignIn.
            if (dateTime >= today)
            {
                UnityEngine.Debug.LogWarning("补签失败:补签日期大于当前日期");
                return;
            }
            AddSignIn(dateTime);
        }
        public void StartSignIn()
        {
            // The start day is set only once; later calls just log a warning.
            if (mSignInfoData.IsSetedStartTime)
            {
                UnityEngine.Debug.LogWarning("已经设置过签到初始时间,如果需要更改,ReStartSignIn()");
                return;
            }
            var today = GameClock.GetGameTime.GetTimeSpan_day();
            mSignInfoData.StartTime = today;
            mSignInfoData.IsSetedStartTime = true;
        }
        public void LoadData()
        {
            // The static record is read from storage only on the first call; later instances reuse
            // it.
            if (mSignInfoData != null) return;
            mSignInfoData = SaveGame.Load<SignInfoData>(GetLocakKey("SigninInfo"));
            // A missing save, or a record without a dictionary, is replaced by empty data so the
            // getters can call Count and ContainsKey.
            if (mSignInfoData == null)
            {
                mSignInfoData = new SignInfoData();
            }
            if (mSignInfoData.mDic_Signin_state == null)
            {
                mSignInfoData.mDic_Signin_state = new Dictionary<System.DateTime, bool>();
            }
        }
        public void AddSignIn(System.DateTime time)
        {
            // The key goes through GetTimeSpan_day, the same reduction the getters apply to today,
            // so it matches their lookups. The record is then saved at once.
            mSignInfoData.mDic_Signin_state.AddData(time.GetTimeSpan_day(), true);
            SaveData();
        }

        public  void SaveData()
        {
            // The whole record is written under one prefixed key.
            SaveGame.Save(GetLocakKey("SigninInfo"), mSignInfoData);
        }
        static string GetLocakKey(string key)
        {
            return LocalKeyBase + key;
        }

    }
    public class SignInfo
    {
        public int SigninIndex;
        public bool IsHadSingin;
        public bool IsCompleteOnceLoop;
    }

  

    [System.Serializable]
    public class SignInfoData
    {
        /// <summary>
        /// Set by StartSignIn. Until then StartTime keeps its default value, and Skip-mode day
        /// counts are measured from that default.
        /// </summary>
        public bool IsSetedStartTime;
        public System.DateTime StartTime;
        public Dictionary<System.DateTime, bool> mDic_Signin_state;
    }
}
