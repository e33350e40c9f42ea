/*
 * Singleton that fills the effect pool at Start from the database, keying each prefab by its
 * effect ID, and spawns single-explosion effects on request. Instance is set in OnEnable, so it
 * refers to the latest enabled manager.
 */
using System.Collections;
using System.Collections.Generic;
using Fireworks.Api;
using UnityEngine;

public class EffectsManager : MonoBehaviour {
	
	private static EffectsManager _instance;
	
	[SerializeField]
	private Database _database;
	
	[SerializeField]
	private EffectsPool _pool;
	
	public static EffectsManager Instance {
		get {
			return _instance;
		}
	}
	
	private void OnEnable()	{
		_instance = this;
	}
	
	private void Start()	{
		EffectData[] effects = _database.Effects;
		
		IDictionary<int, GameObject> infos = new Dictionary<int, GameObject>();
		foreach( EffectData data in effects ) {
			if( data.Prefab != null )	{
				// Entries without a prefab are skipped; a repeated ID makes Dictionary.Add throw.
				infos.Add( data.Data.Effect.ID, data.Prefab );
			}
		}
		
		_pool.Init( infos, 6 );
	}

    public void SpawnEffect(int id, Color color)
    {
        EffectPrefab prefab = _pool.GetEffectPrefab();
        prefab.Init( id, 1, color, _pool );
        prefab.Explode();
    }

}
