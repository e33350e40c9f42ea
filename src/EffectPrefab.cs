/*
 * Treats a set of pooled explosions as one burst. Init borrows them from EffectsPool, tints them
 * and parents them here; Explode activates each at a random offset. Each returning explosion calls
 * OnReturned, and when the count reaches the array length the group goes back to the pool. Init
 * must run first, as Explode reads the array it fills.
 */
using System;
using UnityEngine;

public class EffectPrefab : MonoBehaviour {

	private Explosion[] _explosions;


	private EffectsPool _effectPool;
	private Color _color;
	private int _length;
	private int _amountReturned;

	public void Init(int id, int amount, Color color, EffectsPool effectPool)	{
		if( effectPool == null )	{	return;	}
		this._effectPool = effectPool;
		this._amountReturned = 0;
		this._color = color;
		this._explosions = effectPool.GetEffects( id, amount );

		if( _explosions != null )	{
			_length = _explosions.Length;
			for( int i = 0 ; i < _length ; i++ )	{
				Explosion explosion = _explosions[i];
				if( explosion != null )	{
					explosion.Init( id, color, effectPool, OnReturned );
					explosion.transform.SetParent(transform);
				}
			}
		}
	}

	public void Explode()	{
		gameObject.SetActive(true);
		for( int i = 0 ; i < _length ; i++ )	{
			Explosion explosion = _explosions[i];
			if( explosion != null )	{
				explosion.gameObject.SetActive(true);
				// The offset is around the world origin, not this object's position.
				explosion.transform.position = RandomPos( Vector3.zero );
				explosion.Explode();				
			}
			else	{
				// An entry with no explosion has nothing to wait for, so it reports back at once.
				OnReturned();
			}
		}
	}

	private Vector3 RandomPos( Vector3 pos )	{
		float randomRange = 1f;
		// Multiplying by 1 keeps each offset within one unit of the centre.
		Vector3 random = UnityEngine.Random.insideUnitSphere * randomRange;
		return random + pos;
	}

	private void OnReturned()	{
		this._amountReturned++;
		if( this._amountReturned >= this._length )	{
			this._effectPool.ReturnEffectPrefab( this );
		}
	}
}
