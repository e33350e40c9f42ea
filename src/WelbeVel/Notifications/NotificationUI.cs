/*
 * Thin wrappers around NotificationManager's enabled state, in forms that Inspector events on
 * buttons and toggles can call; each setter saves the choice at once.
 */
using UnityEngine;
using WelbeVel.Notifications;

namespace WelbeVel.Notifications
{
    public class NotificationUI : MonoBehaviour
    {
        public void EnableNotifications()
        {
            NotificationManager.SetEnabledState(true);
        }

        public void DisableNotifications()
        {
            NotificationManager.SetEnabledState(false);
        }

        public void ToggleEnabledState(bool isEnabled)
        {
            NotificationManager.SetEnabledState(isEnabled);
        }

        public bool IsNotificationsEnabled()
        {
            return NotificationManager.GetEnabledState();
        }
    }
}
