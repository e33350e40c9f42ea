/*
 * Stores named currency amounts through a swappable ICurrencySaver and raises OnAmountChanged
 * after each add or remove. Overloads without a name act on DefaultCurrencyName. By default
 * amounts go through a DefaultCurrencySaver seeded with DefaultAmount, and removals floor at zero.
 */
using System;
using UnityEngine;

public static class CurrencyManager
{
    public static string DefaultCurrencyName = "Money";
    public static int DefaultAmount = 1000;
    public static readonly ICurrencySaver DefaultCurrencySaver;
    private static ICurrencySaver _currencySaver;

    private static bool _canGoInMinus;

    public static event Action<string, int> OnAmountChanged;
    public static event Action<string, int> OnNotifyAmount;

    /// <summary>
    /// Static field initializers run before this body, so DefaultAmount is already 1000 when the
    /// default saver is built.
    /// </summary>
    static CurrencyManager()
    {
        DefaultCurrencySaver = new DefaultCurrencySaver(DefaultAmount);
        _currencySaver = DefaultCurrencySaver;
        _canGoInMinus = false;
    }

    public static void Override(ICurrencySaver currencySaver)
    {
        // Passing null restores the default saver instead of leaving the manager without one.
        if(currencySaver == null)
        {
            currencySaver = DefaultCurrencySaver;
        }
        _currencySaver = currencySaver;
    }

    public static void SetCanGoInMinus(bool canGoInMinus)
    {
        _canGoInMinus = canGoInMinus;
    }

    public static void AddAmount(int amount)
    {
        AddAmount(DefaultCurrencyName, amount);
    }

    public static void AddAmount(string name, int amount)
    {
        int currentAmount = _currencySaver.GetAmount(name);
        int newAmount = currentAmount + amount;
        _currencySaver.SetAmount(name, newAmount);
        // The event carries the new total, not the amount added: adding 50 to 100 reports 150.
        AmountChanged(name, newAmount);
    }

    public static void RemoveAmount(int amount)
    {
        RemoveAmount(DefaultCurrencyName, amount);
    }

    public static void RemoveAmount(string name, int amount)
    {
        int currentAmount = _currencySaver.GetAmount(name);
        int newAmount = currentAmount - amount;
        // Unless negatives are allowed, an overdraw clamps to zero: removing 150 from 100 stores
        // 0, not -50.
        if(!_canGoInMinus && newAmount < 0)
        {
            newAmount = 0;
        }
        _currencySaver.SetAmount(name, newAmount);
        AmountChanged(name, newAmount);
    }

    public static int GetAmount()
    {
        return GetAmount(DefaultCurrencyName);
    }

    public static int GetAmount(string name)
    {
        Debug.Log("CurrencyManager - GetAmount : " + _currencySaver.GetAmount(name));
        return _currencySaver.GetAmount(name);
    }

    private static void AmountChanged(string name, int amount)
    {
        if(OnAmountChanged != null)
        {
            OnAmountChanged(name, amount);
        }
    }

    private static void NotifyAmount(string name, int amount)
    {
        if (OnNotifyAmount != null)
        {
            OnNotifyAmount(name, amount);
        }
    }
}
