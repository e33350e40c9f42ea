/*
 * Moves a ScrollRect's vertical position to a given value or by a fixed step, then clamps it into
 * the 0 to 1 range. Each public method calls Setup first, so it works even when called before
 * Awake.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(ScrollRect))]
public class ControlScrollRect : MonoBehaviour
{
    private ScrollRect _scrollRect;

    [SerializeField]
    private float _step = 0.1f;

    private void Awake()
    {
        Setup();
    }

    public void SetVerticalNormalizedPosition(float pos)
    {
        Setup();
        _scrollRect.verticalNormalizedPosition = pos;
        KeepInBounds();
    }

    public void Up()
    {
        Setup();
        _scrollRect.verticalNormalizedPosition += _step;
        KeepInBounds();
    }

    public void Down()
    {
        Setup();
        _scrollRect.verticalNormalizedPosition -= _step;
        KeepInBounds();
    }

    private void KeepInBounds()
    {
        if (_scrollRect.verticalNormalizedPosition > 1.0f)
        {
            _scrollRect.verticalNormalizedPosition = 1;
        }

        if (_scrollRect.verticalNormalizedPosition < 0.0f)
        {
            _scrollRect.verticalNormalizedPosition = 0;
        }
    }

    private void Setup()
    {
        if(_scrollRect == null)
        {
            _scrollRect = GetComponent<ScrollRect>();
        }
    }
}
