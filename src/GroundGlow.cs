/*
 * While enabled, shows the glow object each frame exactly when a consumable is being dragged; when
 * disabled, the glow keeps its last state.
 */
using Fireworks.Api;
using UnityEngine;
using UnityEngine.Events;

public class GroundGlow : MonoBehaviour
{
    [SerializeField]
    private GameObject _groundGlow;

    private bool _isEnabled;

    public void SetEnabledState(bool isEnabled)
    {
        _isEnabled = isEnabled;
    }

    private void Awake()
    {
        _isEnabled = true;
    }
    
    private void Update()
    {
        if(_groundGlow != null && _isEnabled)
        {
            bool isDragging = DragShowConsumable.IsDragging;
            _groundGlow.SetActive(isDragging);
        }
    }
}
