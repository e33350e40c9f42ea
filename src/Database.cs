using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The catalogue: colours and effects with their prices, sprites by ID and roofs. One shared
/// instance is loaded from Resources/Database on first use.
/// </summary>
public class Database : ScriptableObject {
	public List<Fireworks.Api.ColourData> Colours;
	public Fireworks.Api.EffectData[] Effects;
	public SpriteData[] SpriteDatas;
	public Fireworks.Api.RoofData[] RoofDatas;

	private static Database _database;

	public static Database GetDatabase () {
		if (_database == null) {
			_database = Resources.Load<Database> ("Database");
		}
		return _database;
	}
}
