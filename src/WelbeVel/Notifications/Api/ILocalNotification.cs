using System;

namespace WelbeVel.Notifications.Api
{
    /// <summary>
    /// Notifications the device posts by itself, now or at a set time, with the events for one
    /// being received in the foreground or clicked to launch the app.
    /// </summary>
    public interface ILocalNotification : INotificationService
    {
        event Action<Notification> OnNotificationClickedEvent;

        event Action<Notification> OnNotificationReceivedEvent;

        void PostLocalNotification(Notification notification);

        void ScheduleNotification(DateTime dateTime, Notification notification);

        void ScheduleRepeatingNotification(DateTime dateTime, NotificationRepeatInterval interval, Notification notification);

        void CancelNotification(string notificationID);

        void CancelAllNotifications();
    }
}
