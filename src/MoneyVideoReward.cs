/*
 * A button that shows a rewarded video when clicked. When the video reports success, it adds
 * _amountToAdd to the currency; failure does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (ShowRewardedVideo))]
public class MoneyVideoReward : ButtonBase {

	private ShowRewardedVideo _rewardedVideo;

	[SerializeField]
	private int _amountToAdd = 500;

	protected override void Awake () {
		base.Awake ();
		_rewardedVideo = GetComponent<ShowRewardedVideo> ();
	}

	protected override void OnClick () {
		_rewardedVideo.Show (OnSucces, OnFailed);
	}

	public void OnSucces () {
		CurrencyManager.AddAmount (_amountToAdd);
	}

	public void OnFailed () {

	}
}
