// Stand-in for Anti-Cheat Toolkit's CodeStage.AntiCheat.Detectors: detection starts and stays armed; nothing here
// finds a cheat on its own, so the callbacks run only when a detector's Detect is called (e.g. by a test).
using System;

namespace CodeStage.AntiCheat.Detectors
{
    public static class SpeedHackDetector
    {
        static Action callback;

        public static void StartDetection(Action detectionCallback, float checkInterval) { callback = detectionCallback; }

        public static void Detect() { if (callback != null) callback(); }
    }

    public static class ObscuredCheatingDetector
    {
        static Action callback;

        public static void StartDetection(Action detectionCallback) { callback = detectionCallback; }

        public static void Detect() { if (callback != null) callback(); }
    }
}
