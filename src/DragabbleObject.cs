/*
 * Single on-screen preview of whatever colour or effect is being dragged, driven through static
 * methods by one instance registered in Awake. Enable shows it with a colour or an effect and
 * records the drag type, UpdatePosition moves it, and Disable hides it. The last colour, effect
 * and type stay readable after Disable, which is how a drop target learns what was dropped.
 */
using Fireworks.Views;
using UnityEngine;

public class DragabbleObject : MonoBehaviour
{
    [SerializeField]
    private Color _iconEnabledColor = Color.blue;

    private static DragabbleObject _instance;

    private ColourView _colourView;
    private EffectView _effectView;

    private static readonly Fireworks.Api.ColourInfo DefaultColourInfo = new Fireworks.Api.ColourInfo(Color.white, 0, 0);

    private static Fireworks.Api.ColourInfo _color;

    private static Fireworks.Api.EffectInfo _effect;

    private static DropHandler.Type _dropType;

    private Fireworks.Api.ColourInfo _iconEnabledColorInfo;

    public static DropHandler.Type DropType
    {
        get {
            return _dropType;
        }
    }

    private void Awake()
    {
        // Every static method goes through this instance, so Awake must have run before any drag;
        // a later instance replaces an earlier one.
        _instance = this;
        _colourView = GetComponent<ColourView>();
        _effectView = GetComponent<EffectView>();

        _iconEnabledColorInfo = new Fireworks.Api.ColourInfo(_iconEnabledColor, 0, 0);
        Disable();
    }

    private static void Enable()
    {
        _instance.gameObject.SetActive(true);
    }

    private static void Reset()
    {
        SetColour(DefaultColourInfo);
    }

    private static void SetColour(Fireworks.Api.ColourInfo color)
    {
        _color = color;
        _instance._colourView.SetInfo(_color);
    }

    private static void SetEffect(Fireworks.Api.EffectInfo effect)
    {
        _effect = effect;
        _instance._effectView.SetInfo(_effect);
    }

    public static void UpdatePosition(Vector3 pos)
    {
        _instance.transform.position = pos;
    }

    public static void Enable(Fireworks.Api.ColourInfo color)
    {
        Enable();
        _dropType = DropHandler.Type.Colour;
        SetColour(color);
    }

    public static void Enable(Fireworks.Api.EffectInfo effect)
    {
        Debug.Log("Sprite : " + effect);
        Enable();
        _dropType = DropHandler.Type.Effects;
        // Effect drags tint the colour view with the Inspector's icon colour, so GetColor then
        // returns that tint rather than a dragged colour.
        SetColour(_instance._iconEnabledColorInfo);
        SetEffect(effect);
    }

    public static void Disable()
    {
        _instance.gameObject.SetActive(false);

        IconView view = _instance._effectView.GetIconView();
        if(view != null)
        {
            view.ResetView();
        }
    }

    public static Fireworks.Api.ColourInfo GetColor()
    {
        return _color;
    }

    public static Fireworks.Api.EffectInfo GetEffect()
    {
        return _effect;
    }
}
