namespace WelbeVel.Notifications.Api
{
    /// <summary>
    /// The on/off switch every notification service has. NotificationManager pushes the player's
    /// saved choice here.
    /// </summary>
    public interface INotificationService
    {
        bool GetEnabledState();

        void SetEnabledState(bool isEnabled);
    }
}
