namespace WelbeVel.Notifications.Api
{
    /// <summary>
    /// Chainable setters for a Notification. Build returns a new Notification each time, so the
    /// builder can be changed afterwards without touching what it built.
    /// </summary>
    public class NotificationBuilder
    {
        private string _title;
        private string _text;
        private int _badgeCount;
        private string _androidTickerText;

        public NotificationBuilder SetTitle(string title)
        {
            _title = title;
            return this;
        }

        public NotificationBuilder SetText(string text)
        {
            _text = text;
            return this;
        }

        public NotificationBuilder SetBadgeCount(int badgeCount)
        {
            _badgeCount = badgeCount;
            return this;
        }

        public NotificationBuilder SetAndroidTickerText(string androidTickerText)
        {
            _androidTickerText = androidTickerText;
            return this;
        }

        public Notification Build()
        {
            Notification notification = new Notification();
            notification.Title = _title;
            notification.Text = _text;
            notification.BadgeCount = _badgeCount;
            notification.AndroidTickerText = _androidTickerText;
            return notification;
        }
    }
}
