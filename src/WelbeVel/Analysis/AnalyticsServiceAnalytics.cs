using Analytics;

namespace WelbeVel.Analysis
{
    /// <summary>
    /// Hands each event to the AnalyticsService unchanged.
    /// </summary>
    public class AnalyticsServiceAnalytics : IAnalytics
    {
        public void SendEventToAnalytics(string category, string action)
        {
            AnalyticsService.LogEvent(category, action);
        }
    }
}
