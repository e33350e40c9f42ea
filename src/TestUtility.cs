using Fireworks.Api;
using UnityEngine;

/// <summary>
/// Random values drawn from the catalogue for the views' [ContextMenu] Test entries.
/// </summary>
public static class TestUtility {
	/// <summary>
	/// A random catalogue colour with its level and income.
	/// </summary>
	public static ColourInfo CreateRandomColourInfo () {
		Database database = Database.GetDatabase ();
		return database.Colours[Random.Range (0, database.Colours.Count)].Data;
	}

	public static Color CreateRandomColor () {
		return ColorUtility.GetRandomColor (default (Color));
	}

	/// <summary>
	/// A bought slot with a random catalogue colour and effect. Its income is recomputed from
	/// them by the SlotInfo constructor.
	/// </summary>
	public static SlotInfo CreateRandomSlotInfo () {
		Database database = Database.GetDatabase ();
		EffectInfo effect = database.Effects[Random.Range (0, database.Effects.Length)].Data;
		return new SlotInfo (CreateRandomColourInfo (), effect, Level.One, Income.Zero, true);
	}
}
