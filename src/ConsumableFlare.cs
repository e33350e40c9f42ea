/*
 * Flare entry in the inventory UI, built on the typed base. Init passes its object to SetInfo,
 * which casts it to FlareInfo, shows it on the FlareView and raises OnInfoSet. Consume removes the
 * flare from the inventory and then runs the show-complete check; while disabled, Resize does
 * nothing.
 */
using System;
using Fireworks.Api;
using Fireworks.Views;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class ConsumableFlare : Consumable<FlareInfo>
{
	private readonly Vector3 Rotation = new Vector3(0f, 0f, -25f);
	private readonly Vector3 NoRotation = new Vector3(0f, 0f, 0f);
	
	[Serializable]
	public class OnInfoSetEvent : UnityEvent<FlareInfo> {}
	
	[SerializeField]
	private FlareView _flareView;
	
	[Space]
	public OnInfoSetEvent OnInfoSet;
	
	private bool _isEnabled;
	
	private RectTransform _rectTransform;
	
	public override void Resize()
	{
		if( !_isEnabled )	{	return;	}
		// An absolute scale of 0.3, so repeated calls give the same size.
		_rectTransform.localScale = new Vector3(0.3f, 0.3f, 0f);
	}

	public override void Consume()
	{
		_inventory.ConsumeFlare( _info );
		CheckShowComplete.Instance.Check();
	}

	private void Awake()
	{	
		_rectTransform = GetComponent<RectTransform>();
		_isEnabled = true;
	}

	protected override void SetInfo(object info)
	{
		// A value that is not a FlareInfo fails the cast; null never arrives here because the base
		// Init throws first.
		_info = (FlareInfo)info;
		_flareView.SetInfo( _info );
		if( OnInfoSet != null )	{	OnInfoSet.Invoke(_info);	}
	}

	public override void IsDropped(bool isDropped)
	{
		if( !_isEnabled ) { return; }
	}

	public override void SetEnabledState(bool isEnabled)
	{
		this._isEnabled = isEnabled;
	}

	private void SetRotation( Vector3 rotation )
	{
		this._rectTransform.localRotation = Quaternion.Euler( rotation );
	}
}
