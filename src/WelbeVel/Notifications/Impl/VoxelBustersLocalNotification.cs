/*
 * Wraps the plugin's static notification service for one caller. The constructor subscribes to the
 * plugin's launch and receive events and raises them again as Notification events. Post, schedule
 * and cancel calls first pass the enabled check before reaching NPBinding.NotificationService.
 * Posting and scheduling both go through ScheduleLocalNotification, which converts the
 * Notification, stamps its fire date and repeat interval, and hands it to the plugin. The flag
 * belongs to each instance, and LocalNotificationFactory makes a new instance on every call, so
 * SetEnabledState must be called on the same instance that later posts.
 */
using System;
using UnityEngine;
using WelbeVel.Notifications.Api;

namespace WelbeVel.Notifications.Impl
{
    /// <summary>
    /// Adapts the plugin's local notifications to this project's Notification type and events.
    /// _isEnabled starts false, so posting, scheduling and cancelling do nothing until
    /// SetEnabledState(true) is called.
    /// </summary>
    public class VoxelBustersLocalNotification : INotificationService, ILocalNotification
    {
        private bool _isEnabled;

        public event Action<Notification> OnNotificationClickedEvent;

        public event Action<Notification> OnNotificationReceivedEvent;

        public VoxelBustersLocalNotification()
        {
            // The plugin events are static, so every live instance raises its own events for the
            // same plugin notification.
            VoxelBusters.NativePlugins.NotificationService.DidLaunchWithLocalNotificationEvent += OnDidLaunchWithLocalNotificationEvent;
            VoxelBusters.NativePlugins.NotificationService.DidReceiveLocalNotificationEvent += OnDidReceiveLocalNotificationEvent;
        }

        ~VoxelBustersLocalNotification()
        {
            VoxelBusters.NativePlugins.NotificationService.DidLaunchWithLocalNotificationEvent -= OnDidLaunchWithLocalNotificationEvent;
            VoxelBusters.NativePlugins.NotificationService.DidReceiveLocalNotificationEvent -= OnDidReceiveLocalNotificationEvent;
        }

        public bool GetEnabledState()
        {
            return _isEnabled;
        }

        public void SetEnabledState(bool isEnabled)
        {
            // This only stores the flag. Turning it false neither cancels nor reschedules anything
            // already handed to the plugin.
            _isEnabled = isEnabled;
        }

        /// <summary>
        /// Fires now: the plugin delivers a notification whose fire date has come at once.
        /// </summary>
        public void PostLocalNotification(Notification notification)
        {
            if (!CheckForEnabled())
            {
                return;
            }
            // An example: posting schedules with fireDate = DateTime.Now and repeat NONE, so the
            // plugin shows the notification once and at once.
            ScheduleLocalNotification(DateTime.Now, VoxelBusters.NativePlugins.eNotificationRepeatInterval.NONE, notification);
        }

        public void ScheduleNotification(DateTime dateTime, Notification notification)
        {
            if (!CheckForEnabled())
            {
                return;
            }
            ScheduleLocalNotification(dateTime, VoxelBusters.NativePlugins.eNotificationRepeatInterval.NONE, notification);
        }

        public void ScheduleRepeatingNotification(DateTime dateTime, NotificationRepeatInterval interval, Notification notification)
        {
            if (!CheckForEnabled())
            {
                return;
            }
            // The interval is converted only after the enabled check passes. An interval other
            // than MINUTE then throws, and nothing is scheduled.
            ScheduleLocalNotification(dateTime, VoxelBusterConverter.Convert(interval), notification);
        }

        /// <summary>
        /// Cancelling is gated by the same flag, so notifications scheduled before the player
        /// turned notifications off stay with the plugin.
        /// </summary>
        public void CancelNotification(string notificationID)
        {
            if (!CheckForEnabled())
            {
                return;
            }
            // The ID is passed to the plugin unchanged, with no check here for null or an unknown
            // ID.
            NPBinding.NotificationService.CancelLocalNotification(notificationID);
        }

        public void CancelAllNotifications()
        {
            if (!CheckForEnabled())
            {
                return;
            }
            NPBinding.NotificationService.CancelAllLocalNotifications();
        }

        #region - Local Handlers -
        private void OnDidReceiveLocalNotificationEvent(VoxelBusters.NativePlugins.CrossPlatformNotification crossPlatfomNotification)
        {
            // The delegate is copied to a local before the null check, so a handler removed
            // between the check and the call cannot cause a call on null.
            var onEvent = OnNotificationReceivedEvent;
            if (onEvent != null)
            {
                onEvent(VoxelBusterConverter.Convert(crossPlatfomNotification));
            }
        }

        private void OnDidLaunchWithLocalNotificationEvent(VoxelBusters.NativePlugins.CrossPlatformNotification crossPlatfomNotification)
        {
            // A launch caused by clicking a local notification is reported as a click. It reaches
            // only the handlers subscribed at the moment the plugin raises it.
            var onEvent = OnNotificationClickedEvent;
            if (onEvent != null)
            {
                onEvent(VoxelBusterConverter.Convert(crossPlatfomNotification));
            }
        }
        #endregion

        /// <summary>
        /// The plugin returns the new notification's ID. Nothing here asks for it, so it is
        /// dropped.
        /// </summary>
        private void ScheduleLocalNotification(DateTime fireDate, VoxelBusters.NativePlugins.eNotificationRepeatInterval repeatInterval, Notification notification)
        {
            VoxelBusters.NativePlugins.CrossPlatformNotification crossPlatformNotification = VoxelBusterConverter.Convert(notification);
            // FireDate and RepeatInterval are set after Convert because Notification carries
            // neither of them.
            crossPlatformNotification.FireDate = fireDate;
            crossPlatformNotification.RepeatInterval = repeatInterval;
            NPBinding.NotificationService.ScheduleLocalNotification(crossPlatformNotification);
        }

        private bool CheckForEnabled()
        {
            if (!_isEnabled)
            {
                // Each skipped call logs one warning line, so five posts while disabled give five
                // lines.
                Debug.LogWarning("Local notifications are disabled");
            }
            return _isEnabled;
        }
    }
}
