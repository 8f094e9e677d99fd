using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 本地打点日志: every Umeng event the game sends, one line each ("time \t id \t table") in
/// Log/Umeng.txt.
/// </summary>
public static class PublicLogInfo
{
    private static List<string> mLines = new List<string>();

    private static string FilePath
    {
        get
        {
            return Path.Combine(GameLoginfoMgr.LogFolder, "Umeng.txt");
        }
    }

    /// <summary>
    /// 读取日志信息文件
    /// </summary>
    public static void Init()
    {
        mLines = File.Exists(FilePath) ? new List<string>(File.ReadAllLines(FilePath)) : new List<string>();
    }

    /// <summary>
    /// 记录一条打点并保存
    /// </summary>
    public static void SaveUmeng(string id, string table)
    {
        string line = string.Format("{0:yyyy-MM-dd HH:mm:ss}\t{1}\t{2}", GameClock.GetGameTime, id, table);
        mLines.Add(line);
        Directory.CreateDirectory(GameLoginfoMgr.LogFolder);
        File.AppendAllText(FilePath, line + Environment.NewLine);
    }
}
