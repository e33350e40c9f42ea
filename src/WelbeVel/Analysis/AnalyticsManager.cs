using UnityEngine;

namespace WelbeVel.Analysis
{
    /// <summary>
    /// Scene singleton that owns the analytics service. Instance is set in Awake, and the object
    /// is kept across scene loads, so components in later scenes (NotificationToAnalytics) still
    /// reach it.
    /// </summary>
    public class AnalyticsManager : MonoBehaviour
    {
        public static AnalyticsManager Instance { get; private set; }

        private IAnalytics _analyticsService;

        void Awake()
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>
        /// The service is created on the first call and the same one is returned afterwards.
        /// </summary>
        public IAnalytics GetAnalyticsService()
        {
            if (_analyticsService == null)
            {
                _analyticsService = new AnalyticsServiceAnalytics();
            }
            return _analyticsService;
        }
    }
}
