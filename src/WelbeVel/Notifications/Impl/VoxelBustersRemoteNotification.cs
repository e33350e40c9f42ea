/*
 * Adapts the native plugin's static remote-notification events to the project's
 * IRemoteNotification events. Each incoming CrossPlatformNotification is converted to a
 * Notification with VoxelBusterConverter before OnNotificationReceivedEvent or
 * OnNotificationClickedEvent is raised, and registration results pass through OnFinishedRegister
 * unchanged. An enabled flag, set from outside through SetEnabledState, gates only the register
 * and unregister calls; incoming notifications are forwarded whether or not it is set.
 */
using System;
using UnityEngine;
using WelbeVel.Notifications.Api;

namespace WelbeVel.Notifications.Impl
{
    public class VoxelBustersRemoteNotification : INotificationService, IRemoteNotification
    {
        /// <summary>
        /// Starts false, so registering or unregistering does nothing but log a warning until
        /// SetEnabledState(true) is called.
        /// </summary>
        private bool _isEnabled;

        public event Action<string, string> OnFinishedRegister;

        public event Action<Notification> OnNotificationClickedEvent;

        public event Action<Notification> OnNotificationReceivedEvent;

        /// <summary>
        /// Subscribing in the constructor means every instance receives the static native events
        /// from the moment it is created.
        /// </summary>
        public VoxelBustersRemoteNotification()
        {
            VoxelBusters.NativePlugins.NotificationService.DidFinishRegisterForRemoteNotificationEvent += OnDidFinishRegisterForRemoteNotificationEvent;
            VoxelBusters.NativePlugins.NotificationService.DidLaunchWithRemoteNotificationEvent += OnDidLaunchWithRemoteNotificationEvent;
            VoxelBusters.NativePlugins.NotificationService.DidReceiveRemoteNotificationEvent += OnDidReceiveRemoteNotificationEvent;
        }

        ~VoxelBustersRemoteNotification()
        {
            VoxelBusters.NativePlugins.NotificationService.DidFinishRegisterForRemoteNotificationEvent -= OnDidFinishRegisterForRemoteNotificationEvent;
            VoxelBusters.NativePlugins.NotificationService.DidLaunchWithRemoteNotificationEvent -= OnDidLaunchWithRemoteNotificationEvent;
            VoxelBusters.NativePlugins.NotificationService.DidReceiveRemoteNotificationEvent -= OnDidReceiveRemoteNotificationEvent;
        }

        public bool GetEnabledState()
        {
            return _isEnabled;
        }

        public void RegisterForRemoteNotifications()
        {
            if (!CheckForEnabled())
            {
                return;
            }
            NPBinding.NotificationService.RegisterForRemoteNotifications();
        }

        public void SetEnabledState(bool isEnabled)
        {
            _isEnabled = isEnabled;
        }

        public void UnRegisterForRemoteNotifiations()
        {
            if (!CheckForEnabled())
            {
                return;
            }
            NPBinding.NotificationService.UnregisterForRemoteNotifications();
        }

        #region - Local Handlers -
        private void OnDidReceiveRemoteNotificationEvent(VoxelBusters.NativePlugins.CrossPlatformNotification crossPlatfomNotification)
        {
            // Copying the event to a local first means a handler removed between the null check
            // and the call cannot cause a null invoke.
            var onEvent = OnNotificationReceivedEvent;
            if (onEvent != null)
            {
                onEvent(VoxelBusterConverter.Convert(crossPlatfomNotification));
            }
        }

        private void OnDidLaunchWithRemoteNotificationEvent(VoxelBusters.NativePlugins.CrossPlatformNotification crossPlatfomNotification)
        {
            var onEvent = OnNotificationClickedEvent;
            if (onEvent != null)
            {
                onEvent(VoxelBusterConverter.Convert(crossPlatfomNotification));
            }
        }

        /// <summary>
        /// Token and error are forwarded untouched, leaving it to listeners to tell success from
        /// failure.
        /// </summary>
        private void OnDidFinishRegisterForRemoteNotificationEvent(string deviceToken, string error)
        {
            var onEvent = OnFinishedRegister;
            if (onEvent != null)
            {
                onEvent(deviceToken, error);
            }
        }
        #endregion
        /// <summary>
        /// Returns the flag and logs a warning when it is off, so callers can return early with a
        /// visible reason.
        /// </summary>
        private bool CheckForEnabled()
        {
            if (!_isEnabled)
            {
                Debug.LogWarning("Remote notifications is disabled");
            }
            return _isEnabled;
        }
    }
}
