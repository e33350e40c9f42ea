/*
 * Immutable integer level with One as a preset, and implicit conversions to and from int and to
 * and from SerializableData.
 */
using System;
using UnityEngine;

namespace Fireworks.Api
{
	[Serializable]
	public struct Level
	{
		private readonly int _amount;

		public static readonly Level One = new Level(1);
		
		public Level(int amount)
		{
			this._amount = amount;
		}

		public int Amount {
			get {
				return _amount;
			}
		}

		public override string ToString()
		{
			return string.Format("Level : ( {0} ).", Amount);
		}

		public static implicit operator SerializableData(Level level)
		{
			return new SerializableData(level.Amount);
		}

		public static implicit operator Level(SerializableData data)
		{
			return new Level(data.Amount);
		}

		/// <summary>
		/// This conversion lets a Level fill the int fields of SlotInfo's serializable form, and
		/// the reverse conversion rebuilds it.
		/// </summary>
		public static implicit operator int(Level level)
		{
			return level.Amount;
		}

		public static implicit operator Level(int amount)
		{
			return new Level(amount);
		}

		[Serializable]
		public struct SerializableData
		{
			public int Amount;

			public SerializableData(int amount)
			{
				this.Amount = amount;
			}
		}
	}
}
