namespace WelbeVel.Notifications.Api
{
    /// <summary>
    /// How often a repeating notification fires again after its first time.
    /// </summary>
    public enum NotificationRepeatInterval
    {
        MINUTE
    }
}
