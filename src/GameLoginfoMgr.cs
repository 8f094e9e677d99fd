using System.IO;
using UnityEngine;

/// <summary>
/// 日志信息模块: the folder under persistentDataPath where the game keeps its local logs.
/// </summary>
public static class GameLoginfoMgr
{
    public static string LogFolder
    {
        get
        {
            return Path.Combine(Application.persistentDataPath, "Log");
        }
    }

    /// <summary>
    /// 加载日志信息模块: makes sure the folder exists.
    /// </summary>
    public static void AutoInit()
    {
        Directory.CreateDirectory(LogFolder);
    }
}
