/*
 * Keeps a UI Toggle in step with NotificationManager's enabled state and writes user changes back
 * to it.
 */
using UnityEngine;
using WelbeVel.Notifications;
using UnityEngine.UI;

namespace WelbeVel.Notifications
{
    [RequireComponent(typeof(Toggle))]
    public class NotificationToggleButton : MonoBehaviour
    {
        private Toggle _toggle;

        void Awake()
        {
            _toggle = GetComponent<Toggle>();
        }

        void OnEnable()
        {
            // isOn is set before the listener is added, so loading the saved state does not
            // trigger a redundant write back.
            _toggle.isOn = NotificationManager.GetEnabledState();
            _toggle.onValueChanged.AddListener(OnValueChanged);
        }

        void OnDisable()
        {
            _toggle.onValueChanged.RemoveListener(OnValueChanged);
        }

        private void OnValueChanged(bool isEnabled)
        {
            NotificationManager.SetEnabledState(isEnabled);
        }
    }
}
