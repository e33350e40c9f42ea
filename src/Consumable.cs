/*
 * Abstract base for inventory items: Init supplies the owning inventory and item data, then
 * callers resize, consume, flag drops or toggle the item.
 */
using Fireworks.Api;
using Fireworks.Views;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public abstract class Consumable : MonoBehaviour {

	public abstract void Init(FireworkShowInventory inventory, object info);
	public abstract void Resize();
	public abstract void Consume();
	public abstract void IsDropped(bool isDropped);
	public abstract void SetEnabledState(bool isEnabled);
}
