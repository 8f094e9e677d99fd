/*
 * Exposes the fields of GameData.Instance.Data_Day as properties and keeps no state of its own.
 * Each getter reads the in-memory value. Each setter writes the value and then calls
 * SaveData_DayData at once, so every assignment, including a compound one like x += 1, is
 * persisted as its own save. Values are stored exactly as given, with no range checks, and writing
 * an unchanged value still triggers a save.
 */
using LitJson;
using UnityEngine;

public class DayDataCall
{
    /// <summary>
    /// One of four independent flags; setting one never touches the other three.
    /// </summary>
    public bool VideoSignIn
    {
        get => GameData.Instance.Data_Day.VideoSignIn;
        set
        {
            GameData.Instance.Data_Day.VideoSignIn = value;
            GameData.Instance.SaveData_DayData();
        }
    }
    public bool VideoSignIn2
    {
        get => GameData.Instance.Data_Day.VideoSignIn2;
        set
        {
            GameData.Instance.Data_Day.VideoSignIn2 = value;
            GameData.Instance.SaveData_DayData();
        }
    }
    public bool VideoSignIn3
    {
        get => GameData.Instance.Data_Day.VideoSignIn3;
        set
        {
            GameData.Instance.Data_Day.VideoSignIn3 = value;
            GameData.Instance.SaveData_DayData();
        }
    }

    public bool VideoSignIn4
    {
        get => GameData.Instance.Data_Day.VideoSignIn4;
        set
        {
            GameData.Instance.Data_Day.VideoSignIn4 = value;
            GameData.Instance.SaveData_DayData();
        }
    }

    /// <summary>
    /// Separate from OnlineGetReward_main and OnlineGetReward_main_time below despite the similar
    /// name; each one maps to its own Data_Day field.
    /// </summary>
    public int OnLineGetRewards {
        get => GameData.Instance.Data_Day.OnLineGetRewards;
        set
        {
            GameData.Instance.Data_Day.OnLineGetRewards = value;
            GameData.Instance.SaveData_DayData();
        }
    }
    public int OnlineGetReward_main_time
    {
        get => GameData.Instance.Data_Day.OnlineGetReward_main_time;
        set
        {
            GameData.Instance.Data_Day.OnlineGetReward_main_time = value;
            GameData.Instance.SaveData_DayData();
        }
    }
    /// <summary>
    /// Paired in name with OnlineGetReward_main_time, but the two are separate fields, so updating
    /// both takes two assignments and two saves.
    /// </summary>
    public int OnlineGetReward_main
    {
        get => GameData.Instance.Data_Day.OnlineGetReward_main;
        set
        {
            GameData.Instance.Data_Day.OnlineGetReward_main = value;
            GameData.Instance.SaveData_DayData();
        }
    }

    /// <summary>
    /// Data_Local has its own MergeBotany, BuyBotany, Videos and Lottery. These properties read and
    /// write only the Data_Day copies, so changing one store leaves the other unchanged.
    /// </summary>
    public int MergeBotany
    {
        get => GameData.Instance.Data_Day.MergeBotany;
        set
        {
            GameData.Instance.Data_Day.MergeBotany = value;
            GameData.Instance.SaveData_DayData();
        }
    }

    public int BuyBotany
    {
        get => GameData.Instance.Data_Day.BuyBotany;
        set
        {
            GameData.Instance.Data_Day.BuyBotany = value;
            GameData.Instance.SaveData_DayData();
        }
    }
    /// <summary>
    /// GameQA.AddVideo and AddLottery add to the LocalDataCall counters, not to this one.
    /// </summary>
    public int Videos
    {
        get => GameData.Instance.Data_Day.Videos;
        set
        {
            GameData.Instance.Data_Day.Videos = value;
            GameData.Instance.SaveData_DayData();
        }
    }

    public int Lottery
    {
        get => GameData.Instance.Data_Day.Lottery;
        set
        {
            GameData.Instance.Data_Day.Lottery = value;
            GameData.Instance.SaveData_DayData();
        }
    }

    /// <summary>
    /// Incrementing with += costs one read and one save. Adding inside a loop therefore saves once
    /// per step, while a single assignment of the total saves once.
    /// </summary>
    public int  VideoLotters
    {
        get => GameData.Instance.Data_Day.VideoLotters;
        set
        {
            GameData.Instance.Data_Day.VideoLotters = value;
            GameData.Instance.SaveData_DayData();
        }
    }
    public int VideMaxLotters
    {
        get => GameData.Instance.Data_Day.VideMaxLotters;
        set
        {
            GameData.Instance.Data_Day.VideMaxLotters = value;
            GameData.Instance.SaveData_DayData();
        }
    }
    /// <summary>
    /// A result below zero is stored unchanged, so callers that decrement have to check for zero
    /// themselves.
    /// </summary>
    public int AttackVideoRemain
    {
        get => GameData.Instance.Data_Day.AttackVideoRemain;
        set
        {
            GameData.Instance.Data_Day.AttackVideoRemain = value;
            GameData.Instance.SaveData_DayData();
        }
    }

    /// <summary>
    /// Five separate flags, numbered 1 to 5, each saved on its own; setting several in a row causes
    /// one save per flag.
    /// </summary>
    public bool SignPanel_OnLine1_TimePoint
    {
        get => GameData.Instance.Data_Day.SignPanel_OnLine1_TimePoint;
        set
        {
            GameData.Instance.Data_Day.SignPanel_OnLine1_TimePoint = value;
            GameData.Instance.SaveData_DayData();
        }
    }
    public bool SignPanel_OnLine2_TimePoint
    {
        get => GameData.Instance.Data_Day.SignPanel_OnLine2_TimePoint;
        set
        {
            GameData.Instance.Data_Day.SignPanel_OnLine2_TimePoint = value;
            GameData.Instance.SaveData_DayData();
        }
    }
    public bool SignPanel_OnLine3_TimePoint
    {
        get => GameData.Instance.Data_Day.SignPanel_OnLine3_TimePoint;
        set
        {
            GameData.Instance.Data_Day.SignPanel_OnLine3_TimePoint = value;
            GameData.Instance.SaveData_DayData();
        }
    }
    public bool SignPanel_OnLine4_TimePoint
    {
        get => GameData.Instance.Data_Day.SignPanel_OnLine4_TimePoint;
        set
        {
            GameData.Instance.Data_Day.SignPanel_OnLine4_TimePoint = value;
            GameData.Instance.SaveData_DayData();
        }
    }
    public bool SignPanel_OnLine5_TimePoint
    {
        get => GameData.Instance.Data_Day.SignPanel_OnLine5_TimePoint;
        set
        {
            GameData.Instance.Data_Day.SignPanel_OnLine5_TimePoint = value;
            GameData.Instance.SaveData_DayData();
        }
    }
}
