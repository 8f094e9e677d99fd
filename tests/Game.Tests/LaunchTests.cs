using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// What the launch itself shows, before any panel is touched.
    /// </summary>
    public class LaunchTests
    {
        [Fact]
        public void TheLaunchShowsTheSplashFromTheSecondLaunchOn()
        {
            World.Boot();
            Assert.DoesNotContain(AndroidHost.Calls, c => c.Method == "ShowSplash");

            World.Reset(true);
            new GameObject("Loading").AddComponent<Loading>();
            PlayerLoop.Advance(1f);
            Assert.Contains(AndroidHost.Calls, c => c.Method == "ShowSplash");
        }
    }
}
