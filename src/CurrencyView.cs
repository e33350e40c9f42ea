/*
 * Shows the amount of the currency on the same object in its Text, and refreshes it whenever the
 * CurrencyHandler sends a notify or change event.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CurrencyHandler), typeof(Text))]
public class CurrencyView : MonoBehaviour
{
    private CurrencyHandler _currencyHandler;
    private Text _text;

    [Range(0,10)]
    private int _leadingZeros = 4;

    private void Awake()
    {
        _text = GetComponent<Text>();
        _currencyHandler = GetComponent<CurrencyHandler>();
    }

    private void OnEnable()
    {
        _currencyHandler.OnNotifyAmount.AddListener(UpdateView);
        _currencyHandler.OnAmountChanged.AddListener(UpdateView);
    }

    private void OnDisable()
    {
        _currencyHandler.OnNotifyAmount.RemoveListener(UpdateView);
        _currencyHandler.OnAmountChanged.RemoveListener(UpdateView);
    }

    private void UpdateView(int amount)
    {
        if(_text == null)
        {
            _text = GetComponent<Text>();
        }
        Debug.Log("CurrencyView - UpdateView : " + amount);
        // The format becomes "D4", which pads to at least four digits: 42 displays as 0042, while
        // 12345 stays 12345.
        _text.text = amount.ToString("D" + _leadingZeros.ToString());
    }
}
