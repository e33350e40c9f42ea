/*
 * Immutable wrapper around a sprite ID. Implicit conversions run both ways to int and to
 * SerializableData, a mutable copy whose public field Unity's serializer can write.
 */
using System;
using UnityEngine;

namespace Fireworks.Api
{
	[Serializable]
	public struct Icon
	{
		private readonly int _spriteID;

		public Icon(int spriteID)
		{
			_spriteID = spriteID;
		}

		public int SpriteID {
			get {
				return _spriteID;
			}
		}

		public override string ToString()
		{
			return string.Format("Icon : ( Sprite ID : {0} )", _spriteID);
		}

		/// <summary>
		/// Used when a RoofPart is turned into its serializable form.
		/// </summary>
		public static implicit operator SerializableData(Icon icon)
		{
			return new SerializableData(icon.SpriteID);
		}

		public static implicit operator Icon(SerializableData data)
		{
			return new Icon(data.SpriteID);
		}

		public static implicit operator int(Icon icon)
		{
			return icon.SpriteID;
		}

		public static implicit operator Icon(int sprite)
		{
			return new Icon(sprite);
		}

		[Serializable]
		public struct SerializableData
		{
			public int SpriteID;

			public SerializableData(int spriteID)	{
				this.SpriteID = spriteID;
			}
		}
	}
}
