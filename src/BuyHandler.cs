/*
 * Checks a price against a currency handler, then either raises OnNotEnoughMoney or completes the
 * purchase. The Buyable overload takes the cost from the item, deducts it, reports the change and
 * marks the item bought. The cost-and-callback overload only tells the caller whether the money
 * suffices.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class BuyHandler : MonoBehaviour {
	[SerializeField]
	private CurrencyHandler _currencyHandler;

	public UnityEvent OnNotEnoughMoney;
	public OnCurrencyEvent OnSuccesFullBuyed;

	[Serializable]
	public class OnCurrencyEvent : UnityEvent<int> { }

	public void Buy (Buyable buyable) {
		if (buyable == null) {
			throw new ArgumentNullException ("buyable");
		}

		if (_currencyHandler == null) {
			throw new NullReferenceException ("currencyHandler");
		}

		// The cost is read once and used for both the check and the deduction.
		int cost = buyable.Cost;
		bool hasEnough = _currencyHandler.HasEnough (cost);
		Debug.Log ("Buyable : " + buyable);
		if (!hasEnough) {
			if (OnNotEnoughMoney != null) {
				OnNotEnoughMoney.Invoke ();
			}
			return;
		}

		Debug.Log ("Buyable : " + buyable);
		_currencyHandler.RemoveCurrency (cost);
		// The event receives the change in currency, so a cost of 100 is reported as -100.
		ReportPurchase (-cost);
		Debug.Log ("Buyable cost : " + -cost);

		buyable.Buy ();
	}

	/// <summary>
	/// Only checks affordability. It passes the result to the callback and raises OnNotEnoughMoney
	/// when short, but deducts nothing and reports no purchase.
	/// </summary>
	public void Buy (int cost, Action<bool> onSucces) {
		bool hasEnough = _currencyHandler.HasEnough (cost);
		if (!hasEnough) {
			if (OnNotEnoughMoney != null) {
				OnNotEnoughMoney.Invoke ();
			}

			if (onSucces != null) {
				onSucces.Invoke (false);
			}
			return;
		}

		if (onSucces != null) {
			onSucces.Invoke (true);
		}
	}

	public void ReportPurchase (int cost) {
		if (OnSuccesFullBuyed != null) {
			OnSuccesFullBuyed.Invoke (cost);
		}
	}
}
