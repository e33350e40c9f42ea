/*
 * Drags a consumable out of the show inventory and either leaves it where it was dropped or sends
 * it back. On begin drag it is reparented to the inventory's canvas so it draws above other UI,
 * and then it follows the mouse. On end drag it returns to the inventory unless SetDropped(true)
 * ran first. A static flag tells other scripts, such as the ground glow, whether a consumable is
 * being dragged.
 */
using UnityEngine;
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class DragShowConsumable : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, IDropHandler
{
    [System.Serializable]
    public class DragChangedEvent : UnityEvent<DragState> { }
    [System.Serializable]
    public class DroppedChangedEvent : UnityEvent<bool> { }

    /// <summary>
    /// Shared by all instances; the last begin or end drag on any of them sets it.
    /// </summary>
    private static bool _staticIsDragging;

    [SerializeField]
    private bool _isEnabled;

    [SerializeField]
    private bool _isDragging;

    [SerializeField]
    private bool _isDropped;

    [Space]
    public DragChangedEvent OnDragStateChanged;
    public DroppedChangedEvent OnDropStateChanged;

    private RectTransform _rectTransform;

    private Consumable _consumable;

    public static bool IsDragging { get { return _staticIsDragging; } }

    public void SetDropped(bool isDropped)
    {
        _isDropped = isDropped;
        _consumable.IsDropped(_isDropped);
        // A dropped consumable disables the show's swipe, when a CheckShowComplete instance
        // exists.
        if (_isDropped && CheckShowComplete.Instance != null)
        {
            CheckShowComplete.Instance.DisableSwipe();
        }

        DragStateChanged(DragState.None);
        DropStateChanged(_isDropped);
    }

    public void SetEnabledState(bool isEnabled)
    {
        _isEnabled = isEnabled;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if(!_isEnabled)
        {
            return;
        }

        DragStateChanged(DragState.Begin);
        _isDragging = true;
        _staticIsDragging = true;
        SetParent(FireworkShowInventory.GetCanvasTransform());
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!_isEnabled)
        {
            return;
        }

        DragStateChanged(DragState.Dragging);
        if (_isDragging)
        {
            transform.position = Input.mousePosition;
        } 
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (!_isEnabled)
        {
            return;
        }

        DragStateChanged(DragState.End);
        _isDragging = false;
        _staticIsDragging = false;
        // Unity's input module sends the drop event before the end-drag event, so a drop onto this
        // item has already set _isDropped by this point.
        if (!_isDropped)
        {
            ReturnToInventory();
        }
    }

    /// <summary>
    /// The dragged item lies under the pointer, so a drop where it is lands on the item itself.
    /// </summary>
    public void OnDrop(PointerEventData eventData)
    {
        SetDropped(true);
    }

    public void ReturnToInventory()
    {
        SetParent(FireworkShowInventory.GetThisTransform());
    }

    private void SetParent(Transform transform)
    {
        // Passing false keeps the local position, rotation and scale, rather than the world
        // values, when the parent changes.
        _rectTransform.SetParent(transform, false);
    }

    private void Awake()
    {
        _rectTransform = GetComponent<RectTransform>();
        _consumable = GetComponent<Consumable>();
        // Drags are accepted from the start; SetEnabledState(false) makes the drag handlers ignore
        // input.
        _isEnabled = true;
    }

    private void DragStateChanged(DragState state)
    {
        if (OnDragStateChanged != null)
        {
            OnDragStateChanged.Invoke(state);
        }
    }

    private void DropStateChanged(bool isDropped)
    {
        if (OnDropStateChanged != null)
        {
            OnDropStateChanged.Invoke(isDropped);
        }
    }
}
