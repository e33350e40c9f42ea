/*
 * Immutable description of a slot: colour, effect, level, income and whether it has been bought.
 * Income is recomputed in the constructor from the colour and effect incomes, so each Set method
 * and the conversion from SerializableData produce a value whose income follows those two.
 * SerializableData is the mutable form with public fields for saving.
 */
using System;
using UnityEngine;

namespace Fireworks.Api
{
	[Serializable]
	public struct SlotInfo
	{
		private readonly ColourInfo _colourInfo;
		private readonly EffectInfo _effect;
		private readonly Level _level;
		private readonly Income _income;
		private readonly bool _isBought;

		/// <summary>
		/// Copy constructor routed through the main one, so income is recomputed.
		/// </summary>
		public SlotInfo(SlotInfo slotInfo) : this(slotInfo.ColourInfo, slotInfo.Effect, slotInfo.Level, slotInfo.Income, slotInfo.IsBought) {	}

		public SlotInfo(ColourInfo colourInfo, EffectInfo effect, Level level, Income income, bool isBought)	{
			this._colourInfo = colourInfo;
			this._effect = effect;
			this._level = level;
			this._isBought = isBought;
			this._income = 0;

			this._income += this._colourInfo.Income;
			// Worked example: colour income 3 and effect income 7 give a slot income of 10.
			this._income += this._effect.Income;
		}

		public ColourInfo ColourInfo {
			get {
				return _colourInfo;
			}
		}

		public EffectInfo Effect {
			get {
				return _effect;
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

		public bool IsBought {
			get {
				return _isBought;
			}
		}

		public override string ToString()
		{
			return string.Format("Slot : ( ColourInfo : {0} - Level : {1} - Income : {2} - IsBought : {3} ).", ColourInfo.ToString(), Level, Income, IsBought);
		}

		public SlotInfo SetColourInfo(ColourInfo colourInfo)			{
			// Returns a new slot; this one is left unchanged.
			return new SlotInfo(colourInfo, Effect, Level, Income, IsBought);
		}
		
		public SlotInfo SetEffect(EffectInfo effect)			{
			return new SlotInfo(ColourInfo, effect, Level, Income, IsBought);
		}
		
		public SlotInfo SetLevel(Level level)			{
			return new SlotInfo(ColourInfo, Effect, level, Income, IsBought);
		}

		public SlotInfo SetIncome(Income income)			{
			return new SlotInfo(ColourInfo, Effect, Level, income, IsBought);
		}
		
		public SlotInfo SetIsBought(bool isBought)			{
			return new SlotInfo(ColourInfo, Effect, Level, Income, isBought);
		}

		public static implicit operator SerializableData( SlotInfo info )
		{
			return new SerializableData( info.ColourInfo, info.Effect, info.Level, info.Income, info.IsBought );
		}

		public static implicit operator SlotInfo( SerializableData data )
		{
			// Nested colour and effect data convert back through their own implicit conversions.
			return new SlotInfo(data.ColourInfo, data.Effect, data.Level, data.Income, data.IsBought);
		}

		[Serializable]
		public struct SerializableData
		{
			public ColourInfo.SerializableData ColourInfo;
			public EffectInfo.SerializableData Effect;
			/// <summary>
			/// Level and income are kept as plain ints here; the Level and Income int conversions
			/// fill them and turn them back.
			/// </summary>
			public int Level;
			public int Income;
			public bool IsBought;
			
			public SerializableData(ColourInfo colourInfo, EffectInfo effect, int level, int income, bool isBought)	{
				this.ColourInfo = colourInfo;
				this.Effect = effect;
				this.Level = level;
				this.Income = income;
				this.IsBought = isBought;
			}
		}
	}
}
