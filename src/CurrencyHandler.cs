/*
 * Ties a scene object to one named currency in CurrencyManager. It forwards the manager's static
 * events to its own UnityEvents only when the currency name matches. It also offers add, remove
 * and affordability checks on that currency.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class CurrencyHandler : MonoBehaviour
{
    [Serializable]
    public class CurrencyEvent: UnityEvent<int> {}

    public CurrencyEvent OnAmountChanged;
    public CurrencyEvent OnNotifyAmount;

    [SerializeField]
    private string _name = CurrencyManager.DefaultCurrencyName;

    public bool HasEnough(int cost)
    {
        // True when the stored amount is at least the cost, so an exact balance is enough.
        return CurrencyManager.GetAmount(_name) >= cost;
    }

    public void AddCurrency(int amount)
    {
        CurrencyManager.AddAmount(_name, amount);
    }

    public void RemoveCurrency(int amount)
    {
        CurrencyManager.RemoveAmount(_name, amount);
    }

    private void OnEnable()
    {
        CurrencyManager.OnNotifyAmount += NotifiedAmount;
        CurrencyManager.OnAmountChanged += AmountChanged;

        int amount = CurrencyManager.GetAmount(_name);
        Debug.Log("CurrencyHandler - OnEnable : " + amount);
        // Pushes the current amount to OnNotifyAmount listeners on every enable, so they get a
        // value before any change happens.
        NotifiedAmount(_name, amount);
    }

    private void OnDisable()
    {
        CurrencyManager.OnNotifyAmount -= NotifiedAmount;
        CurrencyManager.OnAmountChanged -= AmountChanged;
    }

    private void NotifiedAmount(string name, int amount)
    {
        if(IsCorrectName(name) && OnNotifyAmount != null)
        {
            OnNotifyAmount.Invoke(amount);
        }
    }

    private void AmountChanged(string name, int amount)
    {
        if(IsCorrectName(name) && OnAmountChanged != null)
        {
            OnAmountChanged.Invoke(amount);
        }
    }

    private bool IsCorrectName(string name)
    {
        return _name.Equals(name);
    }
}
