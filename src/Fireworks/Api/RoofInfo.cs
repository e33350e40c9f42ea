/*
 * Immutable description of a roof: its parts, level and income. Income is not stored as given but
 * recomputed in the constructor as the sum of the parts' incomes. Every Set method and the
 * conversion from SerializableData therefore yield a value whose income follows the parts.
 */
using System;
using UnityEngine;

namespace Fireworks.Api
{
	[Serializable]
	public struct RoofInfo
	{
		private readonly RoofPart[] _parts;
		private readonly Level _level;
		private readonly Income _income;

		public RoofInfo(RoofPart[] parts, Level level, Income income)
		{
			this._parts = parts;
			this._level = level;
			this._income = 0;

			if( this._parts != null )	{
				for( int i = 0 ; i < this._parts.Length ; i++ )	{
					RoofPart part = this._parts[i];
					// Income has no + operator; both sides convert to int and the sum converts
					// back, so parts earning 10 and 5 give 15.
					this._income += part.Income;
				}
			}
		}

		public RoofPart[] Parts {
			get {
				return _parts;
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
		
		public RoofInfo SetRoofParts( RoofPart[] parts )
		{
			return new RoofInfo(parts, Level, Income);
		}
		
		public RoofInfo SetLevel( Level level )
		{
			return new RoofInfo(Parts, level, Income);
		}
		
		public RoofInfo SetIncome( Income income )
		{
			return new RoofInfo(Parts, Level, income);
		}
		
		public override string ToString()
		{
			// {0} formats the array object, not the parts inside it.
			return string.Format("RoofInfo : ( RoofParts : {0} ) - ( Level : {1} ) - ( Income : {2})", Parts, Level, Income);
		}
		
		public static implicit operator SerializableData(RoofInfo roofInfo)
		{
			return new SerializableData(roofInfo.Parts, roofInfo.Level, roofInfo.Income);
		}
		
		public static implicit operator RoofInfo(SerializableData data)
		{
			int length = data.Parts.Length;
			RoofPart[] parts = new RoofPart[length];
			
			// Each saved part converts back through RoofPart's own conversion, which recomputes
			// its income too.
			for( int i = 0 ; i < length ; i++ )	{
				parts[i] = data.Parts[i];
			}
			return new RoofInfo(parts, data.Level, data.Income);
		}
		
		[Serializable]
		public struct SerializableData
		{
			public RoofPart.SerializableData[] Parts;
			public Level.SerializableData Level;
			public Income.SerializableData Income;
			
			public SerializableData(RoofPart[] parts, Level level, Income income)	{
				this.Level = level;
				this.Income = income;

				this.Parts = new RoofPart.SerializableData[parts.Length];
				for( int i = 0 ; i < parts.Length ; i++ )	{
					this.Parts[i] = parts[i];
				}
			}
		}
	}
}
