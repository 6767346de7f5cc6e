using System;
using CodeStage.AntiCheat.Detectors;
using UnityEngine;
using Xunit;

// The anti-cheat checks that the start puts in force.
public class AntiCheatTests
{
    [Fact]
    public void StartResumesWithTheProcessCheckAndArmsTheDetectors()
    {
        EngineLoop.Reset();
        WindowManager.Singleton.Destroy();
        bool resumed = false;
        Action<BaseEvent> onResume = e => resumed = true;
        GED.Singleton.ED.addListener(101081, onResume);
        try
        {
            new GameObject("GameManager").AddComponent<GameManager>();
            // GameManager heard OnApplicationPause(false) at start, the call that runs the process check.
            TestSupport.pumpUntil(() => resumed);
            Assert.True(resumed);
            Assert.False(EngineLoop.QuitRequested);

            SpeedHackDetector.Detect();
            Assert.True(EngineLoop.QuitRequested);
        }
        finally
        {
            GED.Singleton.ED.removeListener(101081, onResume);
        }
    }
}
