// Stand-in for the Anti-Cheat Toolkit's detector base: one kept object per detector, its Instance and its callback.
using System;
using UnityEngine;

namespace CodeStage.AntiCheat.Detectors
{
    public abstract class Detector<T> : MonoBehaviour where T : Detector<T>
    {
        public static T Instance { get; private set; }

        public Action detectionCallback;

        // Makes the detector's object, kept across scene loads, and starts it with the callback.
        protected static T Create(Action callback)
        {
            GameObject detectorObject = new GameObject(typeof(T).Name);
            DontDestroyOnLoad(detectorObject);
            Instance = detectorObject.AddComponent<T>();
            Instance.detectionCallback = callback;
            return Instance;
        }
    }
}
