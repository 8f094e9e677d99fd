using System.IO;
using UnityEngine;

/// <summary>
/// The log info module: the folder under persistentDataPath where the game keeps its local logs.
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
    /// Loads the log info module: makes sure the folder exists.
    /// </summary>
    public static void AutoInit()
    {
        Directory.CreateDirectory(LogFolder);
    }
}
