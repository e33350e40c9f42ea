using System;
using UnityEngine;

namespace Fireworks.Api
{
	/// <summary>
	/// Immutable wrapper around an effect ID. Implicit conversions to and from int and
	/// SerializableData let it pass as a plain number and be saved with JsonUtility.
	/// </summary>
	[Serializable]
	public struct Effect
	{
		private readonly int _id;

		public Effect(int id)
		{
			_id = id;
		}

		public int ID {
			get {
				return _id;
			}
		}

		public override string ToString()
		{
			return string.Format("Effect : ( ID : {0} )", _id);
		}

		public static implicit operator SerializableData(Effect effect)
		{
			return new SerializableData(effect.ID);
		}

		public static implicit operator Effect(SerializableData data)
		{
			return new Effect(data.ID);
		}

		public static implicit operator int(Effect effect)
		{
			return effect.ID;
		}

		public static implicit operator Effect(int id)
		{
			return new Effect(id);
		}

		/// <summary>
		/// Mutable copy with a public field, because JsonUtility writes public fields and skips
		/// private readonly ones like _id.
		/// </summary>
		[Serializable]
		public struct SerializableData
		{
			public int ID;

			public SerializableData(int id)	{
				this.ID = id;
			}
		}
	}
}
