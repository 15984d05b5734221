// Stand-in for the Facebook SDK for Unity (Facebook.Unity.FB): init succeeds and calls back, a share is logged.
using System;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Unlike the SDK, which initializes asynchronously, this marks itself initialized and
        /// calls back at once; onHideUnity is never called.
        /// </summary>
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            IsInitialized = true;
            Debug.Log("[Facebook] initialized");
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        public static void ActivateApp()
        {
            Debug.Log("[Facebook] app activated");
        }

        public static void ShareLink(Uri contentURL = null, string contentTitle = "", string contentDescription = "", Uri photoURL = null)
        {
            Debug.Log("[Facebook] shared: " + contentURL + " \"" + contentTitle + "\" \"" + contentDescription + "\" " + photoURL);
        }
    }
}
