using System;
using System.Collections;
using System.Collections.Generic;
using Fireworks.Api;
using UnityEngine;

// Ignite the Flare sprite prop, to complete one flare explosion
public class IgniteFlare : IgniteBase<FlareInfo>
{
	[SerializeField]
	private float _minDelay;
	
	[SerializeField]
	private float _maxDelay = 1f;

	/// <summary>
	/// Only bought slots fire. With none bought, nothing happens and the delay argument is not
	/// used.
	/// </summary>
	public override void Ignite(float delay)
	{
		// Validate the flare info
		SlotInfo[] slots = _info.SlotInfos;
		List<SlotInfo> validatedSlots = new List<SlotInfo>();

		if( slots != null )	{
			int length = slots.Length;
			if( length > 0 )	{
				for( int i = 0 ; i < length ; i++ )	{
					SlotInfo slot = slots[i];
					if( slot.IsBought )	{
						validatedSlots.Add(slot);
					}
				}
			}
		}

		// If it is valid then Launch it - StartCoroutine(DoLaunch( validateSlots )
		if( validatedSlots.Count > 0 )	{
			StartCoroutine( DoLaunch( validatedSlots.ToArray() ) );
		}
	}

	/// <summary>
	/// One random delay is drawn once and used for every interval. For example, with 0.6 the
	/// effects fire at 0.6, 1.2, 1.8 seconds.
	/// </summary>
	private IEnumerator DoLaunch( SlotInfo[] slots )	{

		bool enabled = true;
		int length = slots != null ? slots.Length : 0;
		float delay = RandomDelay();
		int index = 0;
		float timer = 0f;

		// Loop each of the slot Info, but with timer so it will be explode within a specific delay (not already/at the same time)
		while( enabled )	{
			timer += Time.deltaTime;
			
			// Timer resets to zero, so leftover time past the delay is dropped each step.
			if( timer > delay )	{
				timer = 0f;

				// While in valid index, spawn the explosion instance - using EffectsManager Instance 
				if( index < length )	{
					SlotInfo slot = slots[index];
                    if( EffectsManager.Instance != null ) {
                        EffectsManager.Instance.SpawnEffect(slot.Effect.Effect.ID, slot.ColourInfo.Colour.Color);
                    }
				} 
				// Else if already exceed the length then disabled the loop
				else	{
					enabled = false;
				}
				index++;
			}
			yield return null;
		}
	}

	private float RandomDelay()	{
		return RandomDelay( _minDelay, _maxDelay );
	}

	/// <summary>
	/// The float overload of Random.Range returns a value between min and max, both inclusive.
	/// </summary>
	private float RandomDelay( float min, float max ) {
		return UnityEngine.Random.Range( min, max);
	}
}
