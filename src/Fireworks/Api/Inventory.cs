/*
 * Static flare store backed by PlayerPrefs. The static constructor loads the saved JSON on first
 * use. Add and Remove edit only the in-memory list, and Save writes the whole list back under one
 * key. Clear deletes that key but leaves the list in memory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Fireworks.Api
{
	[Serializable]
	public class Inventory
	{
		[Serializable]
		public class SerializableData
		{
			public FlareInfo.SerializableData[] Flares;

			public SerializableData(FlareInfo[] flares)	{
				this.Flares = new FlareInfo.SerializableData[flares.Length];
				for( int i = 0 ; i < flares.Length ; i++ )	{
					this.Flares[i] = flares[i];
				}
			}
		}

		private const string InventorySaveKey = "INVENTORY_SAVE_KEY";

		private static List<FlareInfo> _flares;

		static Inventory()
		{
			Load();
		}

		public static FlareInfo[] Flares {
			get {
				// Returns a copy, so callers editing the array do not change the store.
				return (_flares != null)? _flares.ToArray() : default( FlareInfo[] );
			}
		}

		/// <summary>
		/// Has no body; calling it runs the static constructor if it has not run yet, loading the
		/// saved list.
		/// </summary>
		public static void Instantiation()
		{
		}

		public static void Add(FlareInfo flareInfo)
		{
			_flares.Add(flareInfo);
		}

		public static bool Remove(FlareInfo flareInfo)
		{
			if( _flares.Contains(flareInfo) ) {
				// Removes only the first equal entry, so duplicates need one call each.
				_flares.Remove(flareInfo);
				return true;
			}
			return false;
		}

		public static void Save()
		{
			string json = JsonUtility.ToJson(new SerializableData(Flares), true );
			PlayerPrefs.SetString( InventorySaveKey, json );
		}

		public static void Load()
		{
			if( PlayerPrefs.HasKey( InventorySaveKey ) )	{
				string json = PlayerPrefs.GetString( InventorySaveKey, string.Empty );
				SerializableData data = JsonUtility.FromJson<SerializableData>( json );
				FlareInfo.SerializableData[] flares = data.Flares;

				_flares = new List<FlareInfo>();

				for( int i = 0 ; i < flares.Length ; i++ ) {
					_flares.Add(flares[i]);
				}
				Debug.Log("JSON : " + json);
			}
			else  {
				_flares = new List<FlareInfo>();
			}  
		}

		public static void Clear()
		{
			PlayerPrefs.DeleteKey( InventorySaveKey );
		}
	}
}
