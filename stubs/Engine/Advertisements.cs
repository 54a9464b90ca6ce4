// Stand-in for Unity Ads, which is not part of this project: a rewarded video is ready unless a
// test says otherwise, and showing one prints a line and reports it finished.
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
        /// <summary>Only a test sets this false.</summary>
        public static bool ready = true;

        public static bool IsReady(string placementId)
        {
            return ready;
        }

        public static void Show(string placementId, ShowOptions options)
        {
            Console.WriteLine("Unity Ads shows " + placementId);
            options.resultCallback(ShowResult.Finished);
        }
    }
}
