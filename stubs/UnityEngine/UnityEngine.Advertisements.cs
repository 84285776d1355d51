// Stand-in for the Unity Ads network (UnityEngine.Advertisements), which can't be had here. No ad
// is fetched or played: a placement is ready a while after the start and after each show, a show
// prints its placement, and its result comes on a later frame, never inside the call.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static float loadSeconds = 10;
        static float readyAt = loadSeconds;

        public static bool IsReady(string placementId) { return Time.time >= readyAt; }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = ShowResult.Failed;
            if (IsReady(placementId))
            {
                Debug.Log("ad shown: " + placementId);
                readyAt = Time.time + loadSeconds;
                result = ShowResult.Finished;
            }
            Engine.later.Add(() => options.resultCallback?.Invoke(result));
        }
    }
}
