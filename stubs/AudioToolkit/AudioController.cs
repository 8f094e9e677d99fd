// Stand-in for ClockStone Audio Toolkit: the static AudioController (what plays, per-category volume; no sound device).
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Records what the game plays. An audio id counts as playing from Play until Stop (there are no
/// clips, so nothing ends by itself). Cleared when the player loop resets.
/// </summary>
public static class AudioController
{
    private static readonly HashSet<string> playing = new HashSet<string>();
    private static readonly Dictionary<string, float> categoryVolumes = new Dictionary<string, float>();

    static AudioController()
    {
        PlayerLoop.Resetting += () =>
        {
            playing.Clear();
            categoryVolumes.Clear();
        };
    }

    public static void Play(string audioID)
    {
        playing.Add(audioID);
    }

    public static void Stop(string audioID)
    {
        playing.Remove(audioID);
    }

    public static void SetCategoryVolume(string category, float volume)
    {
        categoryVolumes[category] = volume;
    }

    /// <summary>
    /// Stand-in only: whether audioID was played and not stopped since.
    /// </summary>
    public static bool IsPlaying(string audioID)
    {
        return playing.Contains(audioID);
    }

    /// <summary>
    /// Stand-in only: the category's volume, 1 when never set.
    /// </summary>
    public static float GetCategoryVolume(string category)
    {
        return categoryVolumes.TryGetValue(category, out float volume) ? volume : 1f;
    }
}
