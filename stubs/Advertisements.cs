// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): once initialised a video is ready; a shown video is watched
// to the end and reported on a later frame.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        private static bool initialized;

        public static bool isSupported { get { return Application.platform == RuntimePlatform.Android; } }

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            Console.WriteLine("unity ads: initialized " + gameId);
        }

        public static bool IsReady(string placementId)
        {
            return initialized;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("unity ads: showing " + placementId);
            Engine.Later(1f, () => options.resultCallback(ShowResult.Finished));
        }
    }
}
