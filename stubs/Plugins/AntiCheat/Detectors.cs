// Stand-in for Anti-Cheat Toolkit's CodeStage.AntiCheat.Detectors: starting a detection is logged; nothing here
// finds a cheat, so the callback never runs.
using System;
using UnityEngine;

namespace CodeStage.AntiCheat.Detectors
{
    public static class SpeedHackDetector
    {
        public static void StartDetection(Action detectionCallback, float checkInterval)
        {
            Debug.Log("SpeedHackDetector: detection started");
        }
    }

    public static class ObscuredCheatingDetector
    {
        public static void StartDetection(Action detectionCallback)
        {
            Debug.Log("ObscuredCheatingDetector: detection started");
        }
    }
}
