/*
 * Immutable integer income, with implicit conversions to and from int and to and from
 * SerializableData for saving.
 */
using System;
using UnityEngine;

namespace Fireworks.Api
{
	[Serializable]
	public struct Income
	{
		private readonly int _amount;

		/// <summary>
		/// Zero and Ten are shared preset values.
		/// </summary>
		public static readonly Income Zero = new Income(0);
		public static readonly Income Ten = new Income(10);

		public Income(int amount)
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
			return string.Format("Income: ( {0} ).", _amount);
		}

		public static implicit operator SerializableData(Income income)
		{
			return new SerializableData(income.Amount);
		}

		public static implicit operator Income(SerializableData data)
		{
			return new Income(data.Amount);
		}

		/// <summary>
		/// With the int conversions, income += other works without an operator: 10 + 5 becomes the
		/// int 15 and converts back to Income(15).
		/// </summary>
		public static implicit operator int(Income income)
		{
			return income.Amount;
		}

		public static implicit operator Income(int amount)
		{
			return new Income(amount);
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
