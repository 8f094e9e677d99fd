using System;
using System.IO;

/// <summary>
/// The local analytics log: every Umeng event the game sends, one line each ("time \t id \t table")
/// in Log/Umeng.txt.
/// </summary>
public static class PublicLogInfo
{
    private static string FilePath
    {
        get
        {
            return Path.Combine(GameLoginfoMgr.LogFolder, "Umeng.txt");
        }
    }

    /// <summary>
    /// Nothing is read at start-up: SaveUmeng appends each event to the file.
    /// </summary>
    public static void Init()
    {
    }

    /// <summary>
    /// 记录一条打点并保存
    /// </summary>
    public static void SaveUmeng(string id, string table)
    {
        string line = string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}", GameClock.GetGameTime, id, table);
        Directory.CreateDirectory(GameLoginfoMgr.LogFolder);
        File.AppendAllText(FilePath, line + Environment.NewLine);
    }
}
