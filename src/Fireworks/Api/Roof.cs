/*
 * Immutable wrapper around a Sprite, with implicit conversions to and from Sprite and to and from
 * a SerializableData copy holding the same reference.
 */
using System;
using UnityEngine;

namespace Fireworks.Api
{
	[Serializable]
	public struct Roof
	{
		private readonly Sprite _sprite;

		public Roof(Sprite sprite)
		{
			this._sprite = sprite;
		}

		public Sprite Sprite {
			get {
				return _sprite;
			}
		}

		public static implicit operator SerializableData(Roof roof)
		{
			return new SerializableData(roof.Sprite);
		}

		public static implicit operator Roof(SerializableData data)
		{
			return new Roof(data.Sprite);
		}

		public static implicit operator Sprite(Roof roof)
		{
			return roof.Sprite;
		}

		public static implicit operator Roof(Sprite sprite)
		{
			return new Roof(sprite);
		}

		[Serializable]
		public struct SerializableData
		{
			/// <summary>
			/// Holds the Sprite reference itself, not a copy of its image.
			/// </summary>
			public Sprite Sprite;

			public SerializableData(Sprite sprite)	{
				this.Sprite = sprite;
			}
		}
	}
}
