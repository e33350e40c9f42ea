/*
 * Pools explosions per effect ID, along with the EffectPrefab groups that carry them. Init builds
 * a prefab table, pre-spawns a fixed number of inactive explosions per ID and a number of idle
 * groups. Get methods take from the front of a list, or instantiate a new object when the list is
 * empty. Return methods deactivate, reparent and append. Objects handed out are unparented, so
 * they sit at scene root while in use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EffectsPool : MonoBehaviour {
	
	[SerializeField]
	private EffectPrefab _effectPrefab;
	
	[SerializeField]
	private Transform _effectPrefabParent;
	
	[SerializeField]
	private Transform _explosionParent;
	
	/// <summary>
	/// Prefab per effect ID, used to instantiate more when a free list runs dry.
	/// </summary>
	private IDictionary<int, Explosion> _lookUpTable = new Dictionary<int, Explosion>();
	
	/// <summary>
	/// Free instances per effect ID; an ID is known to the pool only if Init added it here.
	/// </summary>
	private IDictionary<int, List<Explosion>> _effects = new Dictionary<int, List<Explosion>>();
	
	private List<EffectPrefab> _effectPrefabs = new List<EffectPrefab>();
	
	[SerializeField]
	private int _defaultAmountPerEffect = 4;
	
	/// <summary>
	/// For example, three IDs with the default of 4 give 12 inactive explosions, plus
	/// amountEffectPrefabs idle groups; nothing is spawned if infos is null.
	/// </summary>
	public void Init(IDictionary<int, GameObject> infos, int amountEffectPrefabs)	{
		if( infos == null )	{	return;	}
		
		foreach( KeyValuePair<int, GameObject> info in infos )	{
			Explosion explosion = info.Value.GetComponent<Explosion>();
			_lookUpTable.Add( info.Key, explosion );
		}
		
		foreach( KeyValuePair<int, Explosion> pair in _lookUpTable )	{
			List<Explosion> pool = new List<Explosion>();
			Explosion explosion = pair.Value;
			for( int i = 0 ; i < _defaultAmountPerEffect ; i++ )	{
				Explosion ex = Spawn( explosion );
				ex.gameObject.SetActive(false);
				pool.Add( ex );
				if( _explosionParent != null )	{
					ex.transform.SetParent(_explosionParent);
				}
			}
			_effects.Add( pair.Key, pool );
		}
		
		if( _effectPrefab != null )	{
			for( int i = 0 ; i < amountEffectPrefabs ; i++ )	{
				EffectPrefab effectPrefab = Spawn( _effectPrefab );
				effectPrefab.gameObject.SetActive(false);
				_effectPrefabs.Add( effectPrefab );
				if( _effectPrefabParent != null )	{
					effectPrefab.transform.SetParent( _effectPrefabParent );
				}
			}
		}
	}
	
	public EffectPrefab GetEffectPrefab()	{
		EffectPrefab prefab = null;
		if( _effectPrefabs.Count > 0 )	{
			prefab = _effectPrefabs[0];
			prefab.transform.SetParent(null);
			_effectPrefabs.RemoveAt(0);
		} 
		else {
			prefab = Spawn(_effectPrefab);
		}
		
		return prefab;
	}
	
	public void ReturnEffectPrefab( EffectPrefab prefab )	{
		prefab.gameObject.SetActive(false);
		if( _effectPrefabParent != null )	{
			prefab.transform.SetParent(_effectPrefabParent);
		}
		_effectPrefabs.Add( prefab );
	}
	
	public Explosion GetEffect(int id)	{
		return Remove(id);
	}
	
	public Explosion[] GetEffects(int id, int amount)	{
		// Zero or negative amounts become 1; slots for an unknown ID stay null, which EffectPrefab
		// counts as already returned.
		if( amount <= 0 )	{	amount = 1;	}
		Explosion[] output = new Explosion[amount];
		for( int k = 0 ; k < amount ; k++ )		{
			output[k] = Remove(id);
		}
		return output;
	}
	
	public void ReturnToPool( int id, Explosion explosion )	{
		// An explosion with an ID the pool never registered is not taken back.
		if( _effects.ContainsKey(id) )	{
			explosion.gameObject.SetActive(false);
			if( _explosionParent != null )	{
				explosion.transform.SetParent( _explosionParent );
			}
			_effects[id].Add( explosion );
		}
	}
	
	private void Add(int id, Explosion explosion)	{
		if( _effects.ContainsKey(id) )	{
			_effects[id].Add(explosion);
		}
	}
	
	private Explosion Remove(int id)	{
		Explosion explosion = null;
		// Returns null for an unknown ID; a known ID with an empty list gets a fresh instance, so
		// the pool grows under demand.
		if( _effects.ContainsKey(id) )	{
			if( _effects[id].Count > 0 )	{
				explosion = _effects[id][0];
				_effects[id].RemoveAt(0);
			}
			else	{
				explosion = Spawn(id);
			}
		}
		if( explosion != null )	{
			explosion.transform.SetParent(null);
		}
		return explosion;
	}
	
	private Explosion Spawn(int id)	{
		Explosion explosion = null;
		if( _lookUpTable.ContainsKey(id) )	{
			explosion = Spawn( _lookUpTable[id] );
		}
		return explosion;
	}
	
	private Explosion Spawn(Explosion prefab)	{
		return Instantiate<Explosion>(prefab);
	}

    private EffectPrefab Spawn(EffectPrefab effectPrefab)
    {
        return Instantiate(effectPrefab, Vector3.zero, Quaternion.identity);
    }
}
