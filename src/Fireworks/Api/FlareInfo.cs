using System;
using UnityEngine;

namespace Fireworks.Api
{
	/// <summary>
	/// Immutable flare: a roof and its slots, as built in the workshop and kept in the Inventory.
	/// </summary>
	[Serializable]
	public struct FlareInfo
	{
		private readonly int _id;
		private readonly RoofInfo _roofInfo;
		private readonly SlotInfo[] _slotInfos;
		private readonly Income _income;

		/// <summary>
		/// The income is stored as given, not summed from the roof and slots.
		/// </summary>
		public FlareInfo(int id, RoofInfo roofInfo, SlotInfo[] slotInfos, Income income)	{
			this._id = id;
			this._roofInfo = roofInfo;
			this._slotInfos = slotInfos;
			this._income = income;
		}

		public int ID {
			get {
				return _id;
			}
		}

		public RoofInfo RoofInfo {
			get {
				return _roofInfo;
			}
		}

		/// <summary>
		/// The stored array itself, not a copy. Copies of this value share it, which is what lets
		/// Inventory.Remove find the flare handed out by Inventory.Flares.
		/// </summary>
		public SlotInfo[] SlotInfos {
			get {
				return _slotInfos;
			}
		}

		public Income Income {
			get {
				return _income;
			}
		}

		public override string ToString()
		{
			return string.Format("FlareInfo : ( ID : {0} ) - ( RoofInfo : {1} ) - ( SlotInfos : {2} ) - ( Income : {3} )",
				ID,
				RoofInfo,
				SlotInfos,
				Income
			);
		}

		public static implicit operator SerializableData(FlareInfo flareInfo)
		{
			return new SerializableData(flareInfo.ID, flareInfo.RoofInfo, flareInfo.SlotInfos, flareInfo.Income);
		}

		/// <summary>
		/// data.SlotInfos must not be null. Each slot and the roof are converted back, which
		/// recomputes their incomes.
		/// </summary>
		public static implicit operator FlareInfo(SerializableData data)
		{
			int length = data.SlotInfos.Length;
			SlotInfo[] slotInfos = new SlotInfo[length];

			for( int i = 0 ; i < length ; i++ )	{
				slotInfos[i] = data.SlotInfos[i];
			}
			return new FlareInfo(data.ID, data.RoofInfo, slotInfos, data.Income);
		}

		/// <summary>
		/// The roof and slots in their serializable forms, so a whole flare goes through
		/// JsonUtility.
		/// </summary>
		[Serializable]
		public struct SerializableData
		{
			public int ID;
			public RoofInfo.SerializableData RoofInfo;
			public SlotInfo.SerializableData[] SlotInfos;
			public Income.SerializableData Income;

			/// <summary>
			/// slotInfos and the roof's parts must not be null here, or reading Length throws.
			/// </summary>
			public SerializableData(int id, RoofInfo roofInfo, SlotInfo[] slotInfos, Income income)	{
				this.ID = id;
				this.RoofInfo = roofInfo;
				this.Income = income;

				this.SlotInfos = new SlotInfo.SerializableData[slotInfos.Length];
				for( int i = 0 ; i < slotInfos.Length ; i++ )	{
					this.SlotInfos[i] = slotInfos[i];
				}
			}
		}
	}
}
