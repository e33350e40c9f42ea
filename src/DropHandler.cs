/*
 * Receives dragged colours and effects on a target and applies them to whatever object the pointer
 * hits. For each drop it reads the hit object's current colour and effect sprite. It then lets
 * CostUtility charge or refund the price gap through the BuyHandler and writes the new info to the
 * object's ColourView or child EffectView. The dragged value and its type come from
 * DragabbleObject's static state. Each write raises OnDropEventColor or OnDropEventEffect with the
 * new colour or sprite.
 */
using Fireworks.Api;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class DropHandler : MonoBehaviour, IDropHandler
{
    [System.Serializable]
    public class DropEventColor : UnityEvent<Color> { }
    [System.Serializable]
    public class DropEventEffect : UnityEvent<Sprite> { }

    /// <summary>
    /// A target set to None ignores every drop, since OnDrop handles only Colour, Effects and
    /// Mixed.
    /// </summary>
    public enum Type
    {
        None,
        Effects,
        Colour,
        Mixed
    }

    [SerializeField]
    private bool _isEnabled;

    [SerializeField]
    private Type _dropType;

    [Space]
    public DropEventColor OnDropEventColor;
    public DropEventEffect OnDropEventEffect;

    [SerializeField]
    private BuyHandler _buyHandler;

    public void SetEnabled(bool isEnabled)
    {
        _isEnabled = isEnabled;
    }

    public void OnDrop(PointerEventData eventData)
    {
        if(!_isEnabled)
        {
            return;
        }

        RaycastResult result = eventData.pointerCurrentRaycast;
        // The object hit by the pointer raycast, which can be a child of this target or null; each
        // helper below returns early or a default on null.
        GameObject go = result.gameObject;

        ColourInfo color;
        EffectInfo effect;

        bool hasBought = false;

        Color currentColor = GetCurrentColor(go);
        // With no ColourView the old colour counts as white, and with no EffectView the old sprite
        // is null and costs zero, so the full new price is charged.
        Sprite currentSprite = GetCurrentSprite(go);

        // A Colour target acts only on colour drags, an Effects target only on effect drags. Mixed
        // takes a colour or an effect, depending on the type of the current drag.
        switch (_dropType)
        {
            case Type.Colour:
                if (DragabbleObject.DropType == Type.Colour)
                {
                    color = DragabbleObject.GetColor();
                    hasBought = CostUtility.BuyAndHandleRefundIfNeeded(_buyHandler, color.Colour.Color, currentColor);
                    SetColour(go, color);
                }
                break;
            case Type.Effects:
                if (DragabbleObject.DropType == Type.Effects)
                {
                    effect = DragabbleObject.GetEffect();
                    // The effect's sprite is looked up by icon ID so that its cost can be compared
                    // with that of the hit object's current sprite.
                    Sprite s = SpriteFactory.GetSprite(effect.Icon.SpriteID);
                    hasBought = CostUtility.BuyAndHandleRefundIfNeeded(_buyHandler, s, currentSprite);
                    SetEffect(go, effect);
                }
                break;
            case Type.Mixed:
                Type type = DragabbleObject.DropType;
                if (type == Type.Colour)
                {
                    color = DragabbleObject.GetColor();
                    hasBought = CostUtility.BuyAndHandleRefundIfNeeded(_buyHandler, color.Colour.Color, currentColor);
                    SetColour(go, color);
                }

                if (type == Type.Effects)
                {
                    effect = DragabbleObject.GetEffect();
                    Sprite sprite = SpriteFactory.GetSprite(effect.Icon.SpriteID);
                    hasBought = CostUtility.BuyAndHandleRefundIfNeeded(_buyHandler, sprite, currentSprite);
                    SetEffect(go, effect);
                }
                break;
        }
    }

    private void SetColour(GameObject go, ColourInfo color)
    {
        if(go == null)
        {
            return;
        }

        var view = go.GetComponent<Fireworks.Views.ColourView>();
        if (view != null)
        {
            view.SetInfo(color);
            if (OnDropEventColor != null)
            {
                OnDropEventColor.Invoke(color.Colour.Color);
            }
        }
    }

    private Color GetCurrentColor(GameObject go)
    {
        Color result = Color.white;
        if (go != null)
        {
            var view = go.GetComponent<Fireworks.Views.ColourView>();
            if (view != null)
            {
                result = view.GetInfo().Colour;
            }
        }

        return result;
    }

    private void SetEffect(GameObject go, EffectInfo effect)
    {
        if (go == null)
        {
            return;
        }

        // Searches children too, including inactive ones, so the effect view may sit deeper in the
        // hit object's hierarchy.
        var view = go.GetComponentInChildren<Fireworks.Views.EffectView>(true);
        if (view != null)
        {
            view.SetInfo(effect);

            int spriteID = effect.Icon.SpriteID;
            Sprite sprite = SpriteFactory.GetSprite(spriteID);
            if (OnDropEventEffect != null)
            {
                OnDropEventEffect.Invoke(sprite);
            }
        }
    }

    private Sprite GetCurrentSprite(GameObject go)
    {
        Sprite result = null;
        if(go != null)
        {
            var view = go.GetComponentInChildren<Fireworks.Views.EffectView>(true);
            if (view != null)
            {
                int id = view.GetInfo().Icon.SpriteID;
                result = SpriteFactory.GetSprite(id);
            }
        }

        return result;
    }

    private void Update()
    {
        // Releasing A enables drops and releasing D disables them, on every DropHandler in the
        // scene at once.
        if(Input.GetKeyUp(KeyCode.A))
        {
            SetEnabled();
        }

        if (Input.GetKeyUp(KeyCode.D))
        {
            SetDisabled();
        }
    }

    /// <summary>
    /// These context menu entries run the same toggles from the Inspector.
    /// </summary>
    [ContextMenu("SetEnabled")]
    public void SetEnabled()
    {
        SetEnabled(true);
    }

    [ContextMenu("SetDisabled")]
    public void SetDisabled()
    {
        SetEnabled(false);
    }
}
