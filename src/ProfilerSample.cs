using UnityEngine.Profiling;

/// <summary>
/// Performance sampling over Unity's Profiler.
/// </summary>
public static class ProfilerSample
{
    public static void BeginSample(string name)
    {
        Profiler.BeginSample(name);
    }

    public static void EndSample()
    {
        Profiler.EndSample();
    }
}
