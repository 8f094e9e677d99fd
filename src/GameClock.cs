using System;

/// <summary>
/// Game time: the one source of "now" for the saves, the day change, sign-in, countdowns and the
/// 7-day event. The device's local time; there is no time server.
/// </summary>
public static class GameClock
{
    /// <summary>
    /// Runs first in UtilsInit; with no server there is nothing to fetch.
    /// </summary>
    public static void Init()
    {
    }

    /// <summary>
    /// The device's time at start, moved on by the player loop's real time, so a countdown runs
    /// with the game's frames (a Unity player's clock and frames move together).
    /// </summary>
    private static readonly DateTime mStartTime = DateTime.Now;

    /// <summary>
    /// Usable before Init: GameData_Day reads it in a field initialiser.
    /// </summary>
    public static DateTime GetGameTime
    {
        get
        {
            return mStartTime.AddSeconds(UnityEngine.Time.realtimeSinceStartup);
        }
    }
}
