using System;
using UnityEngine;

namespace Fireworks.Api
{
	/// <summary>
	/// A catalogue colour and its price, set in the database. The colour is stored in its
	/// serializable form because JsonUtility skips the readonly fields of ColourInfo.
	/// </summary>
	[Serializable]
	public class ColourData
	{
		[SerializeField]
		private ColourInfo.SerializableData _data;
		public int Cost;

		public ColourInfo Data {
			get {
				return _data;
			}
		}
	}
}
