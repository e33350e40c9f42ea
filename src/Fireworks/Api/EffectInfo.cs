using System;
using UnityEngine;

namespace Fireworks.Api
{
	/// <summary>
	/// Immutable effect: the icon shown for it, the explosion it spawns and its income. Set methods
	/// return a new copy.
	/// </summary>
	[Serializable]
	public struct EffectInfo
	{
		private readonly Icon _icon;
		private readonly Effect _effect;
		private readonly Income _income;

		public EffectInfo(Icon icon, Effect effect, Income income)	{
			this._icon = icon;
			this._effect = effect;
			this._income = income;
		}

		public Icon Icon {
			get {
				return _icon;
			}
		}

		public Effect Effect {
			get {
				return _effect;
			}
		}

		public Income Income {
			get {
				return _income;
			}
		}

		public EffectInfo SetIcon(Icon icon)
		{
			return new EffectInfo(icon, Effect, Income);
		}

		public override string ToString()
		{
			return string.Format("EffectInfo : ( Icon : {0} ) - ( Effect : {1} ) - ( Income : {2} )",
				Icon,
				Effect,
				Income
			);
		}

		public static implicit operator SerializableData(EffectInfo effectInfo)
		{
			return new SerializableData(effectInfo.Icon, effectInfo.Effect, effectInfo.Income);
		}

		public static implicit operator EffectInfo(SerializableData data)
		{
			return new EffectInfo(data.Icon, data.Effect, data.Income);
		}

		/// <summary>
		/// Nested serializable forms so the whole effect can go through JsonUtility.
		/// </summary>
		[Serializable]
		public struct SerializableData
		{
			public Icon.SerializableData Icon;
			public Effect.SerializableData Effect;
			public Income.SerializableData Income;

			public SerializableData(Icon icon, Effect effect, Income income)	{
				this.Icon = icon;
				this.Effect = effect;
				this.Income = income;
			}
		}
	}
}
