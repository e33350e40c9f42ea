// Stands in for Unity Ads (UnityEngine.Advertisements). A plain stand-in: no ad network is
// reached; Show logs the placement and answers with NextResult once Initialize has run.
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
        /// <summary>
        /// Test hook: what every Show after Initialize answers, until changed. Finished, the
        /// placeholder ad watched to its end, by default.
        /// </summary>
        public static ShowResult NextResult = ShowResult.Finished;

        public static bool isSupported
        {
            get { return true; }
        }

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        /// <summary>
        /// Before Initialize there is no ad to show, so the answer is Failed.
        /// </summary>
        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Advertisement.Show - placement : " + placementId);
            if (options == null || options.resultCallback == null)
            {
                return;
            }
            options.resultCallback(isInitialized ? NextResult : ShowResult.Failed);
        }
    }
}
