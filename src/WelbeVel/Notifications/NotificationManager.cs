/*
 * Static front door for notifications: it creates one local and one remote service from their
 * factories, keeps a single enabled flag in PlayerPrefs and copies it to both services, and routes
 * all posting, scheduling and cancelling calls to the local service. The remote service is only
 * given the enabled state and listened to, and both services' events go to handlers that just
 * write to the log. NotificationToAnalytics, also defined here, reports notification launches to
 * the analytics service.
 */
using System;
using UnityEngine;
using WelbeVel.Notifications.Api;
using WelbeVel.Notifications.Impl;

namespace WelbeVel.Notifications
{
    public class NotificationManager
    {
        private const string _isEnabledPrefKey = "Notification_Manager_Enabled";
        /// <summary>
        /// Used when the key has never been written, so notifications count as enabled on a fresh
        /// install.
        /// </summary>
        private const int _defaultEnabledState = 1;

        private static bool IsEnabled
        {
            // Any stored nonzero value reads as enabled; the setter writes only 0 or 1.
            get { return PlayerPrefs.GetInt(_isEnabledPrefKey, _defaultEnabledState) != 0; }
            set { PlayerPrefs.SetInt(_isEnabledPrefKey, value ? 1 : 0); }
        }

        /// <summary>
        /// Field initializers run before the static constructor body, so both factories already
        /// exist when it asks them for services.
        /// </summary>
        private static LocalNotificationFactory _localNotificationFactory = new LocalNotificationFactory();
        private static RemoteNotificationFactory _remoteNotificationFactory = new RemoteNotificationFactory();
        private static ILocalNotification _localNotificationService;
        private static IRemoteNotification _remoteNotificationService;
        private static bool _isInitialized = false;
       
#region - Constructors -
        /// <summary>
        /// Runs once, on the first use of any static member. Order matters: the services must be
        /// created before SetServicesEnabledState and RegisterEvents use them.
        /// </summary>
        static NotificationManager()
        {
            _localNotificationService = _localNotificationFactory.GetNotificationService();
            _remoteNotificationService = _remoteNotificationFactory.GetNotificationService();
            SetServicesEnabledState(IsEnabled);
            RegisterEvents();
        }

        ~NotificationManager()
        {
            UnregisterEvents();
        }
#endregion

        #region - Public Functions -
        public static void SetEnabledState(bool isEnabled)
        {
            IsEnabled = isEnabled;
            // Save writes the preference to disk at once rather than waiting for a normal quit, so
            // the choice survives the app being killed.
            PlayerPrefs.Save();
            SetServicesEnabledState(isEnabled);
        }

        public static bool GetEnabledState()
        {
            return IsEnabled;
        }

        public static NotificationBuilder CreateNotification()
        {
            return new NotificationBuilder();
        }

        /// <summary>
        /// Every posting, scheduling and cancelling call goes to the local service; none of them
        /// checks the enabled flag in this class.
        /// </summary>
        public static void PostLocalNotification(Notification notification)
        {
            _localNotificationService.PostLocalNotification(notification);
        }

        public static void ScheduleNotification(DateTime dateTime, Notification notification)
        {
            _localNotificationService.ScheduleNotification(dateTime, notification);
        }

        public static void ScheduleRepeatingNotification(DateTime dateTime, NotificationRepeatInterval interval, Notification notification)
        {
            _localNotificationService.ScheduleRepeatingNotification(dateTime, interval, notification);
        }

        public static void CancelNotification(string notificationID)
        {
            _localNotificationService.CancelNotification(notificationID);
        }

        public static void CancelAllNotifications()
        {
            _localNotificationService.CancelAllNotifications();
        }
        #endregion

        #region - Local Functions -
        /// <summary>
        /// Each service's events are subscribed only if the factory returned an instance;
        /// UnregisterEvents mirrors this list, so a handler added here must be removed there too.
        /// </summary>
        private static void RegisterEvents()
        {
            if (_remoteNotificationService != null)
            {
                _remoteNotificationService.OnFinishedRegister += OnRemoteFinishedRegister;
                _remoteNotificationService.OnNotificationClickedEvent += OnRemoteNotificationClickedEvent;
                _remoteNotificationService.OnNotificationReceivedEvent += OnRemoteNotificationReceivedEvent;
            }

            if(_localNotificationService != null)
            {
                _localNotificationService.OnNotificationClickedEvent += OnLocalNotificationClickedEvent;
                _localNotificationService.OnNotificationReceivedEvent += OnLocalNotificationReceivedEvent;
            }
        }

        private static void UnregisterEvents()
        {
            if (_remoteNotificationService != null)
            {
                _remoteNotificationService.OnFinishedRegister -= OnRemoteFinishedRegister;
                _remoteNotificationService.OnNotificationClickedEvent -= OnRemoteNotificationClickedEvent;
                _remoteNotificationService.OnNotificationReceivedEvent -= OnRemoteNotificationReceivedEvent;
            }

            if (_localNotificationService != null)
            {
                _localNotificationService.OnNotificationClickedEvent -= OnLocalNotificationClickedEvent;
                _localNotificationService.OnNotificationReceivedEvent -= OnLocalNotificationReceivedEvent;
            }
        }

        /// <summary>
        /// Both services must be non-null here, since neither is checked before the call.
        /// </summary>
        private static void SetServicesEnabledState(bool isEnabled)
        {
            _localNotificationService.SetEnabledState(isEnabled);
            _remoteNotificationService.SetEnabledState(isEnabled);
        }
#endregion

        #region - Event Handlers -
        /// <summary>
        /// These handlers only log the notification's title and text; the remote finished-register
        /// handler logs the token and error instead.
        /// </summary>
        private static void OnRemoteNotificationReceivedEvent(Notification notification)
        {
            Debug.Log("OnRemoteNotificationReceivedEvent - Notification : " + notification.Title + ' ' + notification.Text);
        }

        private static void OnRemoteNotificationClickedEvent(Notification notification)
        {
            Debug.Log("OnRemoteNotificationReceivedEvent - Notification : " + notification.Title + ' ' + notification.Text);
        }

        private static void OnRemoteFinishedRegister(string deviceToken, string error)
        {
            Debug.Log("OnRemoteNotificationReceivedEvent - devicetoken : " + deviceToken + " || error : " + error);
        }

        private static void OnLocalNotificationReceivedEvent(Notification notification)
        {
            Debug.Log("OnRemoteNotificationReceivedEvent - Notification : " + notification.Title + ' ' + notification.Text);
        }

        private static void OnLocalNotificationClickedEvent(Notification notification)
        {
            Debug.Log("OnRemoteNotificationReceivedEvent - Notification : " + notification.Title + ' ' + notification.Text);
        }

#endregion
    }
}

/// <summary>
/// Sends an analytics event in the launch-with-notification category, with Local or Remote as the
/// action, when LaunchedWithLocal or LaunchedWithRemote is called, for example from Inspector
/// events.
/// </summary>
public class NotificationToAnalytics : MonoBehaviour
{
    public const string Category = "Launched With Notification";
    public const string Local = "Local";
    public const string Remote = "Remote";

    [SerializeField]
    private bool _debug;

    private WelbeVel.Analysis.IAnalytics _analytics;

    private void Start()
    {
        // With _debug ticked, a Local hit is sent on every Start, exercising the analytics path
        // without a real notification.
        if (_debug)
        {
            SendEventHit(Local);
        }
    }

    public void LaunchedWithLocal()
    {
        SendEventHit(Local);
    }

    public void LaunchedWithRemote()
    {
        SendEventHit(Remote);
    }

    private void SendEventHit(string action)
    {
        // The service is fetched on the first hit and cached, so AnalyticsManager.Instance must be
        // ready by then rather than by Awake.
        if (_analytics == null)
        {
            _analytics = WelbeVel.Analysis.AnalyticsManager.Instance.GetAnalyticsService();
        }
        _analytics.SendEventToAnalytics(Category, action);
    }
}
