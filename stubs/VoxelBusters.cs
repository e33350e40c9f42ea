// Stands in for the VoxelBusters native notification plug-in (VoxelBusters.NativePlugins and the
// global NPBinding). A plain stand-in: there is no device and no push service. A local
// notification that is due is delivered at once, as to an app in the foreground; later ones are
// only kept, in ScheduledNotifications, until cancelled.
using System;
using System.Collections.Generic;

namespace VoxelBusters.NativePlugins
{
    public enum eNotificationRepeatInterval
    {
        NONE,
        MINUTE
    }

    public class CrossPlatformNotification
    {
        /// <summary>
        /// Given by NotificationService.ScheduleLocalNotification.
        /// </summary>
        public string ID { get; internal set; }

        public string Title { get; set; }

        public string AlertBody { get; set; }

        public int BadgeCount { get; set; }

        public string TickerText { get; set; }

        public DateTime FireDate { get; set; }

        public eNotificationRepeatInterval RepeatInterval { get; set; }
    }

    public class NotificationService
    {
        public static event Action<CrossPlatformNotification> DidReceiveLocalNotificationEvent;

        public static event Action<string, string> DidFinishRegisterForRemoteNotificationEvent;

// Raised only when the app is launched from a notification or a push arrives; neither happens here.
#pragma warning disable CS0067
        public static event Action<CrossPlatformNotification> DidLaunchWithLocalNotificationEvent;

        public static event Action<CrossPlatformNotification> DidLaunchWithRemoteNotificationEvent;

        public static event Action<CrossPlatformNotification> DidReceiveRemoteNotificationEvent;
#pragma warning restore CS0067

        private readonly List<CrossPlatformNotification> _scheduledNotifications = new List<CrossPlatformNotification>();
        private int _lastID;

        /// <summary>
        /// Test hook: the notifications waiting for a later fire date, or repeating, in the order
        /// they were scheduled.
        /// </summary>
        public IReadOnlyList<CrossPlatformNotification> ScheduledNotifications
        {
            get { return _scheduledNotifications.AsReadOnly(); }
        }

        /// <summary>
        /// Gives the notification a new ID and returns it. A due notification is delivered now;
        /// a later or repeating one is kept until cancelled.
        /// </summary>
        public string ScheduleLocalNotification(CrossPlatformNotification notification)
        {
            _lastID++;
            notification.ID = _lastID.ToString();
            bool isDue = notification.FireDate <= DateTime.Now;
            if (!isDue || notification.RepeatInterval != eNotificationRepeatInterval.NONE)
            {
                _scheduledNotifications.Add(notification);
            }
            if (isDue)
            {
                var onEvent = DidReceiveLocalNotificationEvent;
                if (onEvent != null)
                {
                    onEvent(notification);
                }
            }
            return notification.ID;
        }

        public void CancelLocalNotification(string notificationID)
        {
            _scheduledNotifications.RemoveAll(notification => notification.ID == notificationID);
        }

        public void CancelAllLocalNotifications()
        {
            _scheduledNotifications.Clear();
        }

        /// <summary>
        /// Answers at once with no device token and an error.
        /// </summary>
        public void RegisterForRemoteNotifications()
        {
            var onEvent = DidFinishRegisterForRemoteNotificationEvent;
            if (onEvent != null)
            {
                onEvent(null, "No push notification service is reachable");
            }
        }

        /// <summary>
        /// Registering never succeeds here, so there is nothing to undo.
        /// </summary>
        public void UnregisterForRemoteNotifications()
        {
        }
    }
}

public static class NPBinding
{
    private static readonly VoxelBusters.NativePlugins.NotificationService _notificationService = new VoxelBusters.NativePlugins.NotificationService();

    public static VoxelBusters.NativePlugins.NotificationService NotificationService
    {
        get { return _notificationService; }
    }
}
