using Fireworks.Api;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Ends the show once the inventory holds no more flares, and switches off the list's swipe when
/// a flare is dropped.
/// </summary>
public class CheckShowComplete : MonoBehaviour
{
    private static CheckShowComplete _instance;
    public static CheckShowComplete Instance
    {
        get
        {
            return _instance;
        }
    }

    [SerializeField]
    private Behaviour _swipe;

    [Space]
    public UnityEvent OnShowComplete;

    private void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// Called after a flare is consumed. The event fires only when no flare is left.
    /// </summary>
    public void Check()
    {
        FlareInfo[] flares = Inventory.Flares;
        if ((flares == null || flares.Length == 0) && OnShowComplete != null)
        {
            OnShowComplete.Invoke();
        }
    }

    public void DisableSwipe()
    {
        if (_swipe != null)
        {
            _swipe.enabled = false;
        }
    }
}
