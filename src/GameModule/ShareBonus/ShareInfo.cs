/*
 * Plain serializable records for a share-bonus feature, with no logic. They hold earnings totals,
 * reward part counts, a login-day record, the player's own share entry and a list of player
 * entries.
 */
using System;
using System.Collections.Generic;

namespace GameModule.ShareBonus
{
    [Serializable]
    public class ShareInfo
    {
        //昨日活跃奖励
        public float YesterdayAllEarn;

        //历史活跃奖励
        public float HistoryAllEarn;

        //明天可获得奖励
        public float TodayAllEarn;

        //总奖励份数
        public int AllRewardParts;
        //今日总份数
        public int TodayCreatParts;
        /// <summary>
        /// Nested record, serialized together with ShareInfo because its class is also marked
        /// Serializable.
        /// </summary>
        public PlayerLoginGameDay LoginDaysInfo;

        //分享记录
        public int PlayerShareBonus;

        //玩家基本信息
        public ShareBonusPlayerInfo PlayerInfo;

        public List<ShareBonusPlayerInfo> ListInfos;

        //是否领取
        public bool TodayIsGetReward;
    }

    [Serializable]
    public class ShareBonusPlayerInfo
    {
        public string Avatar;
        public string ID;
        public int ShareBonus;
    }

    [Serializable]
    public class PlayerLoginGameDay
    {
        public int LoginDays;
        public DateTime LastLoginTime;
        public bool IsUpdateDate;
    }
}
