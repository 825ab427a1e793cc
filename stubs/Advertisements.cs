// Stand-in for the Unity Ads service (UnityEngine.Advertisements): a plain ad service that is supported,
// ready once initialised, and whose shown video always plays to its end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isSupported => true;

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId) => isInitialized = true;

        public static bool IsReady(string placementId) => isInitialized;

        public static void Show(ShowOptions options)
        {
            Debug.Log("(video ad played)");
            options.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
