/*
 * One pooled particle effect. Init tints it and records its ID, pool and callback; Explode starts
 * the particles. Update polls until the system and its children are no longer alive, then returns
 * it to the pool, invokes the callback and deactivates it.
 */
using System;
using UnityEngine;

public class Explosion : MonoBehaviour {
	
	private int _id;
	
	private Color _color;
	
	private EffectsPool _pool;
	
	private bool _isPlaying;
	
	private Action OnReturned;
	
	private ParticleSystem _particleSystem;
	
	private ParticleSystem[] _systems;
	
	/// <summary>
	/// When set, Init tints every child particle system; otherwise only the first one found.
	/// </summary>
	private bool _overrideAllColors;
	
	private void Awake()	{
		Setup();
	}
	
	public void SetOverrideAllColors( bool overrideAllColors )	{
		_overrideAllColors = overrideAllColors;
	}

	public void Init(int id, Color color, EffectsPool effectPool, Action onReturned)	{
		// Setup clears the playing flag, so a reused instance doesn't return itself before
		// Explode.
		Setup();
		_id = id;
		_color = color;
		_pool = effectPool;
		
		if( _overrideAllColors )
		{
			if( _systems != null && _systems.Length > 0 )
			{
				for( int i = 0 ; i < _systems.Length ; i++ )
				{
					_systems[i].startColor = color;
				}
			}
		}
		else
		{
			if( _particleSystem != null )	{	_particleSystem.startColor = color;	}
		}

		OnReturned = onReturned;
	}

	public void Explode()	{
		_particleSystem.Play(true);
		_isPlaying = true;
	}

	private void Setup()	{
		if( _particleSystem == null   )	{	
			_particleSystem = GetComponentInChildren<ParticleSystem>();
		}
		
		if( _systems == null )	{
			_systems = GetComponentsInChildren<ParticleSystem>();
		}
		
		_isPlaying = false;
	}
	
	private void Update()	{
		if( !_isPlaying )	{
			return;
		}
		
		bool alive = _particleSystem.IsAlive(true);
		if( !alive )	{
			Return();
			gameObject.SetActive(false);
		}
	}
	
	private void Return()	{
		_pool.ReturnToPool( _id, this );
		if( OnReturned != null )	{	OnReturned();	}
	}
}
