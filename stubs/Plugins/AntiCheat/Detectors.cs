// Stand-in for Anti-Cheat Toolkit's CodeStage.AntiCheat.Detectors: detection starts and keeps its callback; nothing
// here finds a cheat, so the callback never runs.
using System;

namespace CodeStage.AntiCheat.Detectors
{
    public static class SpeedHackDetector
    {
        static Action callback;

        public static void StartDetection(Action detectionCallback, float checkInterval) { callback = detectionCallback; }
    }

    public static class ObscuredCheatingDetector
    {
        static Action callback;

        public static void StartDetection(Action detectionCallback) { callback = detectionCallback; }
    }
}
