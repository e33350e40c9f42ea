using System;
using UnityEngine;

namespace Fireworks.Api
{
	/// <summary>
	/// A catalogue effect, its price and the explosion prefab it spawns, set in the database. The
	/// effect is stored in its serializable form because JsonUtility skips the readonly fields of
	/// EffectInfo. EffectsManager pools only effects whose Prefab is set.
	/// </summary>
	[Serializable]
	public class EffectData
	{
		[SerializeField]
		private EffectInfo.SerializableData _data;
		public int Cost;
		public GameObject Prefab;

		public EffectInfo Data {
			get {
				return _data;
			}
		}
	}
}
