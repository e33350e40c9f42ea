/*
 * Three Convert overloads map a plugin notification to a Notification and back, copying field by
 * field, and map the project's repeat interval to the plugin's. Title and BadgeCount keep their
 * names, Text pairs with AlertBody, and AndroidTickerText pairs with TickerText.
 */
using System;
using VoxelBusters.NativePlugins;
using WelbeVel.Notifications.Api;

namespace WelbeVel.Notifications.Impl
{
    /// <summary>
    /// Converts between the plugin's notification types and this project's. Fire date and repeat
    /// interval are not part of Notification, so the services set them on the plugin notification
    /// themselves.
    /// </summary>
    public static class VoxelBusterConverter
    {
        public static Notification Convert(CrossPlatformNotification crossPlatformNotification)
        {
            // Each call builds a new Notification through a fresh builder. A field the plugin
            // leaves null stays null here.
            return new NotificationBuilder()
                .SetTitle(crossPlatformNotification.Title)
                .SetText(crossPlatformNotification.AlertBody)
                .SetBadgeCount(crossPlatformNotification.BadgeCount)
                .SetAndroidTickerText(crossPlatformNotification.TickerText)
                .Build();
        }

        public static CrossPlatformNotification Convert(Notification notification)
        {
            // Fields this method does not set keep whatever the CrossPlatformNotification
            // constructor gives them. The services then stamp FireDate and RepeatInterval on the
            // result.
            CrossPlatformNotification crossPlatformNotification = new CrossPlatformNotification();
            crossPlatformNotification.Title = notification.Title;
            crossPlatformNotification.AlertBody = notification.Text;
            crossPlatformNotification.BadgeCount = notification.BadgeCount;
            crossPlatformNotification.TickerText = notification.AndroidTickerText;
            return crossPlatformNotification;
        }

        public static eNotificationRepeatInterval Convert(NotificationRepeatInterval repeatInterval)
        {
            // Only MINUTE is mapped. Any other value, such as an integer cast to the enum, throws,
            // so a new NotificationRepeatInterval member needs its own case here.
            switch (repeatInterval)
            {
                case NotificationRepeatInterval.MINUTE:
                    return eNotificationRepeatInterval.MINUTE;
                default:
                    throw new ArgumentOutOfRangeException("repeatInterval", repeatInterval, "The plugin has no matching repeat interval");
            }
        }
    }
}
