// Stand-in for UnityEngine.Profiling (Unity engine): Profiler samples do nothing.
namespace UnityEngine.Profiling
{
    public static class Profiler
    {
        public static void BeginSample(string name)
        {
        }

        public static void EndSample()
        {
        }
    }
}
