namespace WelbeVel.Notifications.Api
{
    /// <summary>
    /// A notification as the game sees it, independent of the plugin that shows it. Made by
    /// NotificationBuilder.
    /// </summary>
    public class Notification
    {
        public string Title { get; internal set; }

        public string Text { get; internal set; }

        public int BadgeCount { get; internal set; }

        public string AndroidTickerText { get; internal set; }
    }
}
