// Stand-in for UnityEngine.Advertisements: an ad service that is always ready; Show answers Finished through the callback at once.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// Ads shown so far (the stand-in's own).
        public static int ShownCount;
        /// What IsReady answers and what Show reports (the stand-in's own, for tests).
        public static bool Ready = true;
        public static ShowResult Result = ShowResult.Finished;

        public static bool IsReady(string placementId) { return Ready; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShownCount++;
            Debug.Log("Advertisement.Show " + placementId + ": " + Result);
            if (showOptions != null && showOptions.resultCallback != null) showOptions.resultCallback(Result);
        }

        public static void Reset()
        {
            ShownCount = 0;
            Ready = true;
            Result = ShowResult.Finished;
        }
    }
}
