using System;
using UnityEngine;

namespace Fireworks.Api
{
	/// <summary>
	/// Immutable wrapper around a Color. Implicit conversions to and from Color and
	/// SerializableData let it pass as a plain colour and be saved with JsonUtility.
	/// </summary>
	[Serializable]
	public struct Colour
	{
		private readonly Color _color;

		public Colour(Color color)
		{
			this._color = color;
		}

		public Color Color {
			get {
				return _color;
			}
		}

		public override string ToString()
		{
			return string.Format("Colour : ( Color : {0} )", _color);
		}

		public static implicit operator SerializableData(Colour colour)
		{
			return new SerializableData(colour.Color);
		}

		public static implicit operator Colour(SerializableData data)
		{
			return new Colour(data.Color);
		}

		public static implicit operator Color(Colour colour)
		{
			return colour.Color;
		}

		public static implicit operator Colour(Color color)
		{
			return new Colour(color);
		}

		/// <summary>
		/// Public-field copy for JsonUtility, which skips the readonly _color.
		/// </summary>
		[Serializable]
		public struct SerializableData
		{
			public Color Color;

			public SerializableData(Color color)	{
				this.Color = color;
			}
		}
	}
}
