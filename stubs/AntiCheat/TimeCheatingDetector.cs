// Stand-in for the Anti-Cheat Toolkit's time cheating detector: calls back once when the wall clock jumps against the monotonic clock (Stopwatch).
using System;
using UnityEngine;

namespace CodeStage.AntiCheat.Detectors
{
    public class TimeCheatingDetector : Detector<TimeCheatingDetector>
    {
        public Action checkPassedCallback;
        public float maxJumpSeconds = 60f;
        public float checkIntervalSeconds = 1f;
        System.Diagnostics.Stopwatch stopwatch;
        DateTime startWallClock;
        double nextCheckSeconds;
        bool detected;

        // checkPassedCallback (may be null) is called after each check that finds no jump;
        // maxJumpSeconds null keeps the default.
        public static void StartDetection(Action callback, Action checkPassedCallback, float? maxJumpSeconds)
        {
            Create(callback);
            Instance.checkPassedCallback = checkPassedCallback;
            if (maxJumpSeconds.HasValue)
            {
                Instance.maxJumpSeconds = maxJumpSeconds.Value;
            }
        }

        void Awake()
        {
            stopwatch = System.Diagnostics.Stopwatch.StartNew();
            startWallClock = DateTime.UtcNow;
        }

        void Update()
        {
            double monotonicSeconds = stopwatch.Elapsed.TotalSeconds;
            if (detected || monotonicSeconds < nextCheckSeconds)
            {
                return;
            }
            nextCheckSeconds = monotonicSeconds + checkIntervalSeconds;
            double wallSeconds = (DateTime.UtcNow - startWallClock).TotalSeconds;
            if (Math.Abs(wallSeconds - monotonicSeconds) > maxJumpSeconds)
            {
                detected = true;
                if (detectionCallback != null)
                {
                    detectionCallback();
                }
            }
            else if (checkPassedCallback != null)
            {
                checkPassedCallback();
            }
        }
    }
}
