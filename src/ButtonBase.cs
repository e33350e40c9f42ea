using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base for scripts that answer the click of the Button on their object.
/// </summary>
[RequireComponent(typeof(Button))]
public abstract class ButtonBase : MonoBehaviour
{
    protected virtual void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    protected abstract void OnClick();
}
