using System;

namespace WelbeVel.Notifications.Api
{
    /// <summary>
    /// Push notifications: registering the device with the push service, the answer to that
    /// (device token, error), and the events for one being received or clicked.
    /// </summary>
    public interface IRemoteNotification : INotificationService
    {
        event Action<string, string> OnFinishedRegister;

        event Action<Notification> OnNotificationClickedEvent;

        event Action<Notification> OnNotificationReceivedEvent;

        void RegisterForRemoteNotifications();

        void UnRegisterForRemoteNotifiations();
    }
}
