// Stand-in for the Anti-Cheat Toolkit's speed hack detector: calls back once when two of the machine's clocks (Stopwatch and the tick count) drift apart.
using System;
using UnityEngine;

namespace CodeStage.AntiCheat.Detectors
{
    public class SpeedHackDetector : Detector<SpeedHackDetector>
    {
        public float maxDriftSeconds = 1f;
        System.Diagnostics.Stopwatch stopwatch;
        long startTickCount;
        bool detected;

        public static void StartDetection(Action callback)
        {
            Create(callback);
        }

        void Awake()
        {
            stopwatch = System.Diagnostics.Stopwatch.StartNew();
            startTickCount = Environment.TickCount64;
        }

        void Update()
        {
            if (detected)
            {
                return;
            }
            double tickMilliseconds = Environment.TickCount64 - startTickCount;
            double drift = Math.Abs(stopwatch.Elapsed.TotalMilliseconds - tickMilliseconds);
            if (drift > maxDriftSeconds * 1000)
            {
                detected = true;
                if (detectionCallback != null)
                {
                    detectionCallback();
                }
            }
        }
    }
}
