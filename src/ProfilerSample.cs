using UnityEngine.Profiling;

/// <summary>
/// 性能采样 over Unity's Profiler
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
