/*
 * Immutable part of a roof: icon, colour, level and income. The constructor sets income from the
 * colour's income alone, so the Set methods and the conversions return a new part whose income
 * follows its colour. SerializableData mirrors each field in its serializable form.
 */
using System;
using UnityEngine;

namespace Fireworks.Api
{
	[Serializable]
	public struct RoofPart
	{
		private readonly Icon _icon;
		private readonly ColourInfo _colourInfo;
		private readonly Level _level;
		private readonly Income _income;

		/// <summary>
		/// Copy constructor; it goes through the main constructor, so the copy's income is
		/// recomputed from its colour.
		/// </summary>
		public RoofPart(RoofPart roofPart) : this(roofPart.Icon, roofPart.ColourInfo, roofPart.Level, roofPart.Income) {  }

		public RoofPart(Icon icon, ColourInfo colourInfo, Level level, Income income)	{
			this._icon = icon;
			this._colourInfo = colourInfo;
			this._level = level;

			this._income = 0;
			// Starts from zero and adds the colour's income: a colour worth 4 gives a part worth
			// 4.
			this._income += this._colourInfo.Income;
		}

		public Icon Icon {
			get {
				return _icon;
			}
		}

		public ColourInfo ColourInfo {
			get {
				return _colourInfo;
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

		public RoofPart SetIcon(Icon icon)
		{
			// Returns a new part; the struct it was called on is unchanged.
			return new RoofPart(icon, ColourInfo, Level, Income);
		}

		public RoofPart SetColourInfo(ColourInfo colourInfo)
		{
			return new RoofPart(Icon, colourInfo, Level, Income);
		}

		public RoofPart SetLevel(Level level)
		{
			return new RoofPart(Icon, ColourInfo, level, Income);
		}

		public RoofPart SetIncome(Income income)
		{
			return new RoofPart(Icon, ColourInfo, Level, income);
		}

		public override string ToString()
		{
			return string.Format("RoofPart : ( Icon : {0} ) - ( ColourInfo : {1} ) - ( Level : {2} ) - ( Income : {3} )", 
				Icon,
				ColourInfo,
				Level,
				Income
			);
		}

		public static implicit operator SerializableData(RoofPart roofPart)
		{
			return new SerializableData(roofPart.Icon, roofPart.ColourInfo, roofPart.Level, roofPart.Income);
		}

		public static implicit operator RoofPart(SerializableData data)
		{
			return new RoofPart(data.Icon, data.ColourInfo, data.Level, data.Income);
		}

		[Serializable]
		public struct SerializableData
		{
			/// <summary>
			/// Each field uses its type's serializable form, filled through the implicit
			/// conversions in the constructor below.
			/// </summary>
			public Icon.SerializableData Icon;
			public ColourInfo.SerializableData ColourInfo;
			public Level.SerializableData Level;
			public Income.SerializableData Income;

			public SerializableData(Icon icon, ColourInfo colourInfo, Level level, Income income)	{
				this.Icon = icon;
				this.ColourInfo = colourInfo;
				this.Level = level;
				this.Income = income;
			}
		}
	}
}
