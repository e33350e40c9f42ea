/*
 * Typed layer under each concrete consumable, holding its data and owning inventory; Init throws
 * ArgumentNullException on null info before SetInfo casts and stores it.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public abstract class Consumable<T> : Consumable {
	
	protected T _info;
	
	protected FireworkShowInventory _inventory;

	protected abstract void SetInfo(object info);

	public override void Init(FireworkShowInventory inventory, object info)
	{
		if( info == null )	{	throw new ArgumentNullException( "info" );	}
		SetInfo(info);
		this._inventory = inventory;
	}
}
