using WelbeVel.Notifications.Api;

namespace WelbeVel.Notifications.Impl
{
    /// <summary>
    /// Chooses the remote notification service. Each call creates a new one.
    /// </summary>
    public class RemoteNotificationFactory
    {
        public IRemoteNotification GetNotificationService()
        {
            return new VoxelBustersRemoteNotification();
        }
    }
}
