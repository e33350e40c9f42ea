/*
 * Holds an item's price and bought flag. TryToBuy hands the item to OnBuyEvent listeners without
 * changing the flag, while Buy sets the flag and raises OnBought. Nothing in this class clears the
 * flag once set, so after that every buy method returns at once.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class Buyable : MonoBehaviour {
    [SerializeField]
    private bool _isBought;
    public bool IsBought {
        get {
            return _isBought;
        }
    }

    [SerializeField]
    private int _cost;
    public int Cost {
        get {
            return _cost;
        }
    }

    public UnityEvent OnBought;
    public BuyEvent OnBuyEvent;

    [Serializable]
    public class BuyEvent : UnityEvent<Buyable> { }

    /// <summary>
    /// Does not mark the item bought; a listener has to call Buy for that.
    /// </summary>
    public void TryToBuy () {
        Debug.Log(this + " - Try to buy!");
        if (_isBought) {
            return;
        }

        Debug.Log(this + " - Try to buy!");

        if(OnBuyEvent != null) {
            OnBuyEvent.Invoke(this);
        }
    }

    /// <summary>
    /// Sets the flag without raising OnBought. SlotView calls this when it applies info that is
    /// already bought.
    /// </summary>
    public void BuyWithoutTriggerEvent () {
        if (_isBought) {
            return;
        }

        _isBought = true;
    }

    public void Buy () {
        Debug.Log(this + " - Buy");
        if (_isBought) {
            return;
        }

        _isBought = true;
        Check ();
    }

    /// <summary>
    /// Replays OnBought each time the object is enabled while bought, so listeners see the bought
    /// state again after reactivation.
    /// </summary>
    private void OnEnable () {
        Check ();
    }

    private void Check () {
        if (_isBought && OnBought != null) {
            OnBought.Invoke ();
        }
    }
}
