/*
 * Lets a colour or effect item be dragged by showing the shared DragabbleObject preview under the
 * pointer. Start reads the item's info from its view once. The first OnDrag enables the preview
 * with that info, later OnDrag calls move the preview, and OnEndDrag hides it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class DragDrop : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    [SerializeField]
    private DropHandler.Type _dropType;

    private Fireworks.Api.EffectInfo _effect;

    private Fireworks.Api.ColourInfo _color = new Fireworks.Api.ColourInfo(Color.white, 0, 0);

    private bool _isEnabled;

    private void Start()
    {
        if (_dropType == DropHandler.Type.Colour)
        {

            Fireworks.Views.ColourView view = GetComponent<Fireworks.Views.ColourView>();
            _color = view.GetInfo();
        }

        if (_dropType == DropHandler.Type.Effects)
        {
            Fireworks.Views.EffectView view = GetComponent<Fireworks.Views.EffectView>();
            _effect = view.GetInfo();
        }
    }


    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        DragabbleObject.Disable();
        _isEnabled = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        // The flag makes the preview get enabled once per drag rather than on every drag event;
        // OnEndDrag clears it for the next drag.
        if (!_isEnabled)
        {
            _isEnabled = true;
            if (_dropType == DropHandler.Type.Colour)
            {
                DragabbleObject.Enable(_color);
            }
            if (_dropType == DropHandler.Type.Effects)
            {
                DragabbleObject.Enable(_effect);
            }
        }

        if (_isEnabled)
        {
            DragabbleObject.UpdatePosition(Input.mousePosition);
        }
    }
}
