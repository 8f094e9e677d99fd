/*
 * Wraps the fields of GameData.Instance.Data_Local as properties. Each getter reads the in-memory
 * value, and each setter writes the value and immediately calls SaveData_LocalData. The class
 * keeps no state, so any number of instances see the same data. Setters accept any value, with no
 * range, null or change checks. BotanyUnlockLv is the only setter that makes an extra call,
 * reporting the new level before it saves. Related values, such as a flag and its start time, live
 * in separate properties, so updating them together means several saves in a row.
 */
using System;
using UnityEngine;

public class LocalDataCall
{
    /// <summary>
    /// Stored as a plain int. Adding or subtracting with += or -= performs one read and one save,
    /// and nothing stops the total from going negative.
    /// </summary>
    public int GameRMB{
        get => GameData.Instance.Data_Local.GameRMB;
        set
        {
            GameData.Instance.Data_Local.GameRMB = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public int RandomAvatarID
    {
        get => GameData.Instance.Data_Local.RandomAvatarID;
        set
        {
            GameData.Instance.Data_Local.RandomAvatarID = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    /// <summary>
    /// VideSignIns and the VideoSignIn_2 to _4 counters below are ints kept in Data_Local. The
    /// VideoSignIn flags in DayDataCall, by contrast, are bools kept in Data_Day.
    /// </summary>
    public int VideSignIns
    {
        get => GameData.Instance.Data_Local.VideSignIns;
        set
        {
            GameData.Instance.Data_Local.VideSignIns = value;
            GameData.Instance.SaveData_LocalData();
        }
    }

    /// <summary>
    /// No bound checks; any int is saved.
    /// </summary>
    public int TargetLevel
    {
        get => GameData.Instance.Data_Local.TargetLevel;
        set
        {
            GameData.Instance.Data_Local.TargetLevel = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public int VideoSignIn_2
    {
        get => GameData.Instance.Data_Local.VideoSignIn_2;
        set
        {
            GameData.Instance.Data_Local.VideoSignIn_2 = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public int VideoSignIn_3
    {
        get => GameData.Instance.Data_Local.VideoSignIn_3;
        set
        {
            GameData.Instance.Data_Local.VideoSignIn_3 = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public int VideoSignIn_4
    {
        get => GameData.Instance.Data_Local.VideoSignIn_4;
        set
        {
            GameData.Instance.Data_Local.VideoSignIn_4 = value;
            GameData.Instance.SaveData_LocalData();
        }
    }

    /// <summary>
    /// This setter only stores and saves the value; it makes no audio call itself.
    /// </summary>
    public bool Switch_Sound
    {
        get => GameData.Instance.Data_Local.Switch_Sound;
        set
        {
            GameData.Instance.Data_Local.Switch_Sound = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public bool Switch_Music
    {
        get => GameData.Instance.Data_Local.Switch_Music;
        set
        {
            GameData.Instance.Data_Local.Switch_Music = value;
            GameData.Instance.SaveData_LocalData();
        }
    }

    /// <summary>
    /// A null or empty string is stored as given.
    /// </summary>
    public string PlayerID
    {
        get => GameData.Instance.Data_Local.PlayerID;
        set
        {
            GameData.Instance.Data_Local.PlayerID = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public bool IsStartSign
    {
        get => GameData.Instance.Data_Local.IsStartSign;
        set
        {
            GameData.Instance.Data_Local.IsStartSign = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    /// <summary>
    /// RedTask_slider and RedTask_Index are separate fields. Changing the index does not reset the
    /// slider value unless the caller sets it too.
    /// </summary>
    public int RedTask_slider
    {
        get => GameData.Instance.Data_Local.RedTask_slider;
        set
        {
            GameData.Instance.Data_Local.RedTask_slider = value;
            GameData.Instance.SaveData_LocalData();
        }
    }

    /// <summary>
    /// Paired with GameFristRunTime below. Each is written and saved by its own assignment, and
    /// neither setter changes the other.
    /// </summary>
    public bool IsSetGameFristRuntime
    {
        get => GameData.Instance.Data_Local.IsSetGameFristRuntime;
        set
        {
            GameData.Instance.Data_Local.IsSetGameFristRuntime = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    /// <summary>
    /// Kept as a DateTime in memory; how it is written out is left to SaveData_LocalData.
    /// </summary>
    public DateTime GameFristRunTime
    {
        get => GameData.Instance.Data_Local.GameFristRunTime;
        set
        {
            GameData.Instance.Data_Local.GameFristRunTime = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public int RedTask_Index
    {
        get => GameData.Instance.Data_Local.RedTask_Index;
        set
        {
            GameData.Instance.Data_Local.RedTask_Index = value;
            GameData.Instance.SaveData_LocalData();
        }
    }

    /// <summary>
    /// MergeBotany, BuyBotany, Videos and Lottery here are separate from the same-named counters in
    /// DayDataCall, which use Data_Day. GameQA.AddVideo and AddLottery change these ones.
    /// </summary>
    public int MergeBotany
    {
        get => GameData.Instance.Data_Local.MergeBotany;
        set
        {
            GameData.Instance.Data_Local.MergeBotany = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public int BuyBotany
    {
        get => GameData.Instance.Data_Local.BuyBotany;
        set
        {
            GameData.Instance.Data_Local.BuyBotany = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public int Videos
    {
        get => GameData.Instance.Data_Local.Videos;
        set
        {
            GameData.Instance.Data_Local.Videos = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public int Lottery
    {
        get => GameData.Instance.Data_Local.Lottery;
        set
        {
            GameData.Instance.Data_Local.Lottery = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    /// <summary>
    /// Separate from Lottery above; a change to FreeLotterys does not alter Lottery unless the
    /// caller sets that too.
    /// </summary>
    public int FreeLotterys
    {
        get => GameData.Instance.Data_Local.FreeLotterys;
        set
        {
            GameData.Instance.Data_Local.FreeLotterys = value;
            GameData.Instance.SaveData_LocalData();
        }
    }

    /// <summary>
    /// Assigns the value first, then passes "plant_level" and the value as a string to UmengDisMgr,
    /// then saves. If the report call throws, the save does not run.
    /// </summary>
    public int BotanyUnlockLv
    {
        get => GameData.Instance.Data_Local.BotanyUnlockLv;
        set
        {
            GameData.Instance.Data_Local.BotanyUnlockLv = value;
            UmengDisMgr.Instance.CountOnPeoples("plant_level", value.ToString());
            GameData.Instance.SaveData_LocalData();
        }
    }
    /// <summary>
    /// Saved without the report call that BotanyUnlockLv makes.
    /// </summary>
    public int BotanyPools
    {
        get => GameData.Instance.Data_Local.BotanyPools;
        set
        {
            GameData.Instance.Data_Local.BotanyPools = value;
            GameData.Instance.SaveData_LocalData();
        }
    }

    /// <summary>
    /// A plain int with no clamping; a value counted down past zero is saved as negative.
    /// </summary>
    public int AutoMergeTime
    {
        get => GameData.Instance.Data_Local.AutoMergeTime;
        set
        {
            GameData.Instance.Data_Local.AutoMergeTime = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public int AttackFullTime
    {
        get => GameData.Instance.Data_Local.AttackFullTime;
        set
        {
            GameData.Instance.Data_Local.AttackFullTime = value;
            GameData.Instance.SaveData_LocalData();
        }
    }

    /// <summary>
    /// IsActiveAutoMerge with ActiveAutoMergeTime, and IsActiveFirePower with ActiveFriePowerTime,
    /// are flag-and-time pairs. Each is set by separate assignments, so each pair costs two saves.
    /// </summary>
    public bool IsActiveAutoMerge
    {
        get => GameData.Instance.Data_Local.IsActiveAutoMerge;
        set
        {
            GameData.Instance.Data_Local.IsActiveAutoMerge = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public DateTime ActiveAutoMergeTime
    {
        get => GameData.Instance.Data_Local.ActiveAutoMergeTime;
        set
        {
            GameData.Instance.Data_Local.ActiveAutoMergeTime = value;
            GameData.Instance.SaveData_LocalData();
        }
    }

    public bool IsActiveFirePower{
        get=> GameData.Instance.Data_Local.IsActiveFirePower;
        set
        {
            GameData.Instance.Data_Local.IsActiveFirePower = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public DateTime ActiveFriePowerTime
    {
        get => GameData.Instance.Data_Local.ActiveFriePowerTime;
        set {
            GameData.Instance.Data_Local.ActiveFriePowerTime = value;
            GameData.Instance.SaveData_LocalData();
        }
    }

    /// <summary>
    /// GameDays and EnterGames only count what callers add; nothing here increments them.
    /// </summary>
    public int GameDays{
        get => GameData.Instance.Data_Local.GameDays;
        set
        {
            GameData.Instance.Data_Local.GameDays = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public int EnterGames
    {
        get => GameData.Instance.Data_Local.EnterGames;
        set
        {
            GameData.Instance.Data_Local.EnterGames = value;
            GameData.Instance.SaveData_LocalData();
        }
    }

    /// <summary>
    /// Stores a botany id with no check that the id names an existing entry.
    /// </summary>
    public int NextBuyBotanyid
    {
        get => GameData.Instance.Data_Local.NextBuyBotanyid;
        set
        {
            GameData.Instance.Data_Local.NextBuyBotanyid = value;
            GameData.Instance.SaveData_LocalData();
        }
    }

    /// <summary>
    /// A free-use counter; nothing here prevents a decrement below zero.
    /// </summary>
    public int AttackFullFreeRemains
    {
        get => GameData.Instance.Data_Local.AttackFullFreeRemains;
        set
        {
            GameData.Instance.Data_Local.AttackFullFreeRemains = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public int AutoMergeFreeRemains
    {
        get => GameData.Instance.Data_Local.AutoMergeFreeRemains;
        set
        {
            GameData.Instance.Data_Local.AutoMergeFreeRemains = value;
            GameData.Instance.SaveData_LocalData();
        }
    }


    /// <summary>
    /// Setting it back to false is stored and saved like any other value.
    /// </summary>
    public bool IsCompleteGuide
    {
        get => GameData.Instance.Data_Local.IsCompleteGuide;
        set
        {
            GameData.Instance.Data_Local.IsCompleteGuide = value;
            GameData.Instance.SaveData_LocalData();
        }
    }

    /// <summary>
    /// Stored and saved on each set, including when the same value is written again.
    /// </summary>
    public bool MainPanelCountDownIsComplete
    {
        get => GameData.Instance.Data_Local.MainPanelCountDownIsComplete;
        set
        {
            GameData.Instance.Data_Local.MainPanelCountDownIsComplete = value;
            GameData.Instance.SaveData_LocalData();
        }
    }

    /// <summary>
    /// One counter per day, days 1 to 5, in separate fields. There is no indexed access, so code
    /// that chooses a day has to pick the property by name.
    /// </summary>
    public int RedTask_Day1_Completes
    {
        get => GameData.Instance.Data_Local.RedTask_Day1_Completes;
        set
        {
            GameData.Instance.Data_Local.RedTask_Day1_Completes = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public int RedTask_Day2_Completes
    {
        get => GameData.Instance.Data_Local.RedTask_Day2_Completes;
        set
        {
            GameData.Instance.Data_Local.RedTask_Day2_Completes = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public int RedTask_Day3_Completes
    {
        get => GameData.Instance.Data_Local.RedTask_Day3_Completes;
        set
        {
            GameData.Instance.Data_Local.RedTask_Day3_Completes = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public int RedTask_Day4_Completes
    {
        get => GameData.Instance.Data_Local.RedTask_Day4_Completes;
        set
        {
            GameData.Instance.Data_Local.RedTask_Day4_Completes = value;
            GameData.Instance.SaveData_LocalData();
        }
    }
    public int RedTask_Day5_Completes
    {
        get => GameData.Instance.Data_Local.RedTask_Day5_Completes;
        set
        {
            GameData.Instance.Data_Local.RedTask_Day5_Completes = value;
            GameData.Instance.SaveData_LocalData();
        }
    }

}
