using WelbeVel.Notifications.Api;

namespace WelbeVel.Notifications.Impl
{
    /// <summary>
    /// Chooses the local notification service. Each call creates a new one.
    /// </summary>
    public class LocalNotificationFactory
    {
        public ILocalNotification GetNotificationService()
        {
            return new VoxelBustersLocalNotification();
        }
    }
}
