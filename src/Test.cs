/*
 * A debug component that draws on-screen buttons for posting, scheduling and cancelling local
 * notifications through NotificationManager, and logs when the native NotificationService reports
 * a local notification arriving or the app launching from one. Clicks are handled in OnGUI:
 * DrawButton runs one of the NotificationN methods, which build a Notification with the fluent
 * builder and hand it to one of three ScheduleNotification overloads for immediate, delayed or
 * repeating delivery.
 */
using UnityEngine;
using WelbeVel.Notifications.Api;
using WelbeVel.Notifications;
using VoxelBusters.NativePlugins;
using System;

public class Test : MonoBehaviour {
    public float Delay = 5;
    
	void Awake () {
        // The result is discarded; touching NotificationManager here makes its static constructor
        // run early, creating the services and applying the saved enabled state before any button
        // is pressed.
        NotificationManager.GetEnabledState();
	}

    /// <summary>
    /// Handlers are added on enable and removed on disable, so a disabled or destroyed object is
    /// not left attached to the static events.
    /// </summary>
    void OnEnable()
    {
        VoxelBusters.NativePlugins.NotificationService.DidLaunchWithLocalNotificationEvent += NotificationService_DidLaunchWithLocalNotificationEvent;
        VoxelBusters.NativePlugins.NotificationService.DidReceiveLocalNotificationEvent += NotificationService_DidReceiveLocalNotificationEvent;
    }

    void OnDisable()
    {
        VoxelBusters.NativePlugins.NotificationService.DidLaunchWithLocalNotificationEvent -= NotificationService_DidLaunchWithLocalNotificationEvent;
        VoxelBusters.NativePlugins.NotificationService.DidReceiveLocalNotificationEvent -= NotificationService_DidReceiveLocalNotificationEvent;
    }

    private void NotificationService_DidReceiveLocalNotificationEvent(VoxelBusters.NativePlugins.CrossPlatformNotification _notification)
    {
        Debug.Log("DidReceiveLocalNotificationEvent");
    }

    private void NotificationService_DidLaunchWithLocalNotificationEvent(VoxelBusters.NativePlugins.CrossPlatformNotification _notification)
    {
        Debug.Log("DidLaunchWithLocalNotificationEvent");
    }
    
    void OnGUI()
    {
        DrawButton("Notification 1", Notification1);
        DrawButton("Notification 2", Notification2);
        DrawButton("Notification 3", Notification3);
        DrawButton("Cancel All Notifications", CancelNotifications);
    }

    private void Notification1()
    {
        Notification notification = NotificationManager.CreateNotification()
            .SetTitle("First Notification")
            .SetText("Hello World!")
            .Build();

        ScheduleNotification(notification);
    }

    private void Notification2() 
    {
        Notification notification = NotificationManager.CreateNotification()
            .SetTitle("Second Notification")
            .SetText("This is a delayed test notification")
            .SetBadgeCount(2)
            .SetAndroidTickerText("Ticker text")
            .Build();

        // Fires Delay seconds after the click; with the default of 5, a click at time t schedules
        // delivery at t plus 5 seconds.
        ScheduleNotification(DateTime.Now.AddSeconds(Delay), notification);
    }

    private void Notification3()
    {
        Notification notification = NotificationManager.CreateNotification()
            .SetTitle("Third Notification")
            .SetText("This is a repeatable test notification")
            .SetBadgeCount(4)
            .SetAndroidTickerText("Ticker text")
            .Build();

        // First delivery comes Delay seconds from now, then it repeats at the MINUTE interval
        // until cancelled, for example by the Cancel All button.
        ScheduleNotification(DateTime.Now.AddSeconds(Delay), notification, NotificationRepeatInterval.MINUTE);
    }

    private void CancelNotifications()
    {
        NotificationManager.CancelAllNotifications();
    }

    private void DrawButton(string buttonName, Action callback)
    {
        // GUILayout.Button returns true only in the frame the button is clicked, so each click
        // runs the callback once.
        if (GUILayout.Button(buttonName))
        {
            callback();
        }
    }

    private void ScheduleNotification(Notification notification)
    {
        NotificationManager.PostLocalNotification(notification);
    }

    private void ScheduleNotification(DateTime dateTime,  Notification notification)
    {
        NotificationManager.ScheduleNotification(dateTime, notification);
    }

    private void ScheduleNotification(DateTime dateTime, Notification notification, NotificationRepeatInterval interval)
    {
        NotificationManager.ScheduleRepeatingNotification(dateTime, interval, notification);
    }
}
