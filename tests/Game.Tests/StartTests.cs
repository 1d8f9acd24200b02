/*
 * Checks the start sequence: the intro scene is built at start, and InitApp is requested only
 * between 4.9 s and 5.1 s later. The assembly attribute runs every test in the assembly one at a
 * time.
 */
using System.Collections.Generic;
using GameHost;
using UnityEngine;
using UnityStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void IntroShowsThenLoadsInitAppAfterItsReadyTime()
        {
            Runner.Boot();
            List<string> built = new List<string>();
            System.Action<string> build = Engine.BuildScene;
            // Records each requested scene but builds only the intro, so InitApp is counted
            // without being built.
            Engine.BuildScene = n => { built.Add(n); if (n == "intro") build(n); };
            System.Func<string, bool> has = Engine.HasScene;
            // Reports InitApp as present so its load request goes ahead.
            Engine.HasScene = n => n == "InitApp" || has(n);
            Runner.Start();

            Assert.NotNull(GameObject.Find("m_comQuaveVexIntro"));
            Assert.Null(GameObject.Find("m_comMideRaSplash"));
            Assert.NotNull(GameObject.Find("GraphicQuality"));
            Engine.Run(4.9f);
            Assert.Equal(new[] { "intro" }, built);
            // 4.9 + 0.2 = 5.1 s in all, past the ready time.
            Engine.Run(0.2f);
            Assert.Equal(new[] { "intro", "InitApp" }, built);
            Assert.Empty(Engine.Exceptions);
        }
    }
}
