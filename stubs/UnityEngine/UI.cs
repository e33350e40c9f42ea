// Stand-in for the Unity engine's UnityEngine.UI: plain widgets that keep what they would show.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        [SerializeField]
        private Color _color = Color.white;

        [SerializeField]
        private Sprite _sprite;

        public Color color
        {
            get { return _color; }
            set { _color = value; }
        }

        public Sprite sprite
        {
            get { return _sprite; }
            set { _sprite = value; }
        }
    }

    public class Text : MonoBehaviour
    {
        [SerializeField]
        private string _text = "";

        public string text
        {
            get { return _text; }
            set { _text = value; }
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        [SerializeField]
        private float _verticalNormalizedPosition = 1f;

        public float verticalNormalizedPosition
        {
            get { return _verticalNormalizedPosition; }
            set { _verticalNormalizedPosition = value; }
        }
    }

    /// <summary>
    /// The body is empty here, so this stub never resizes anything, whereas Unity's
    /// ContentSizeFitter resizes its RectTransform to fit its content.
    /// </summary>
    public class ContentSizeFitter : MonoBehaviour
    {
    }

    /// <summary>
    /// A click raises onClick while the button is active and enabled.
    /// </summary>
    public class Button : MonoBehaviour, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField]
        private ButtonClickedEvent _onClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return _onClick; }
        }

        /// <summary>
        /// This stub ignores eventData and has no interactable check, unlike Unity's Button, which
        /// reacts only to a left click on an interactable button.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled)
            {
                _onClick.Invoke();
            }
        }
    }

    /// <summary>
    /// Setting isOn to a new value raises onValueChanged; a click flips it.
    /// </summary>
    public class Toggle : MonoBehaviour, IPointerClickHandler
    {
        [Serializable]
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        [SerializeField]
        private bool _isOn = true;

        public ToggleEvent onValueChanged = new ToggleEvent();

        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn == value)
                {
                    return;
                }
                _isOn = value;
                onValueChanged.Invoke(value);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (isActiveAndEnabled)
            {
                isOn = !isOn;
            }
        }
    }
}
