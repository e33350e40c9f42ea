namespace WelbeVel.Analysis
{
    /// <summary>
    /// Sends one event, made of a category and an action, to the analytics service.
    /// </summary>
    public interface IAnalytics
    {
        void SendEventToAnalytics(string category, string action);
    }
}
