using System;
using UnityEngine;

namespace Fireworks.Api
{
	/// <summary>
	/// Immutable colour with its level and income. Set methods return a new copy instead of
	/// changing this one.
	/// </summary>
	[Serializable]
	public struct ColourInfo
	{
		private readonly Colour _colour;
		private readonly Level _level;
		private readonly Income _income;

		/// <summary>
		/// The income is stored as given. For example, new ColourInfo(Color.white, 0, 10) is white,
		/// level 0, income 10.
		/// </summary>
		public ColourInfo(Colour colour, Level level, Income income)	{
			this._colour = colour;
			this._level = level;
			this._income = income;
		}

		public Colour Colour {
			get {
				return _colour;
			}
		}

		/// <summary>
		/// Shortcut for Colour.Color.
		/// </summary>
		public Color Color {
			get {
				return _colour.Color;
			}
		}

		public Level Level {
			get {
				return _level;
			}
		}

		public Income Income {
			get {
				return _income;
			}
		}

		public ColourInfo SetColour(Colour colour)
		{
			return new ColourInfo(colour, Level, Income);
		}

		public ColourInfo SetLevel(Level level)
		{
			return new ColourInfo(Colour, level, Income);
		}

		public ColourInfo SetIncome(Income income)
		{
			return new ColourInfo(Colour, Level, income);
		}

		public override string ToString()
		{
			return string.Format("ColourInfo : ( Colour : {0} ) - ( Level : {1} ) - ( Income : {2} )",
				Colour,
				Level,
				Income
			);
		}

		public static implicit operator SerializableData(ColourInfo colourInfo)
		{
			return new SerializableData(colourInfo.Colour, colourInfo.Level, colourInfo.Income);
		}

		public static implicit operator ColourInfo(SerializableData data)
		{
			return new ColourInfo(data.Colour, data.Level, data.Income);
		}

		/// <summary>
		/// Nested serializable forms so the whole colour can go through JsonUtility.
		/// </summary>
		[Serializable]
		public struct SerializableData
		{
			public Colour.SerializableData Colour;
			public Level.SerializableData Level;
			public Income.SerializableData Income;

			public SerializableData(Colour colour, Level level, Income income)	{
				this.Colour = colour;
				this.Level = level;
				this.Income = income;
			}
		}
	}
}
