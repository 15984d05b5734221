// Stand-in for the Anti-Cheat Toolkit's obscured cheating detector: calls back once when an obscured value read while it runs no longer matches its hidden copy.
using System;
using UnityEngine;

namespace CodeStage.AntiCheat.Detectors
{
    public class ObscuredCheatingDetector : Detector<ObscuredCheatingDetector>
    {
        public bool cheatingDetected;
        bool callbackCalled;

        public static void StartDetection(Action callback)
        {
            Create(callback);
        }

        // Called by the obscured types when a read finds the value and its hidden copy apart.
        internal static void ReportCheating()
        {
            if (Instance != null && Instance.enabled)
            {
                Instance.cheatingDetected = true;
            }
        }

        void Update()
        {
            if (cheatingDetected && !callbackCalled)
            {
                callbackCalled = true;
                if (detectionCallback != null)
                {
                    detectionCallback();
                }
            }
        }
    }
}
