/*
 * Keeps each currency amount in PlayerPrefs under the key prefix plus the currency name, such as
 * CURRENCY_SAVE_KEY_Money. It returns the constructor's default when nothing is stored.
 */
using UnityEngine;

public class DefaultCurrencySaver : ICurrencySaver
{
    private const string _saveKey = "CURRENCY_SAVE_KEY_";
    private int _defaultAmount;

    public DefaultCurrencySaver(int defaultAmount)
    {
        _defaultAmount = defaultAmount;
    }

    public int GetAmount(string name)
    {
        return PlayerPrefs.GetInt(_saveKey + name, _defaultAmount);
    }

    public void SetAmount(string name, int amount)
    {
        PlayerPrefs.SetInt(_saveKey + name, amount);
    }
}
