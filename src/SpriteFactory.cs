/*
 * Maps integer sprite IDs to sprites and back using the database's sprite list. When nothing
 * matches, it falls back to a generated placeholder sprite with ID 0, cut from Unity's built-in
 * white texture. Lookups are linear scans that stop at the first match. Every public lookup calls
 * Init first, so the database and placeholders are loaded on demand.
 */
using UnityEngine;

public static class SpriteFactory {
	public static Texture2D WhiteTexture = Texture2D.whiteTexture;

	private static Database _database;

	private static Sprite _emptySprite;
	public static Sprite EmptySprite {
		get {
			return _emptySprite;
		}
	}

	private static SpriteData _emptySpriteData;
	public static SpriteData EmptySpriteData {
		get {
			return _emptySpriteData;
		}
	}

	static SpriteFactory () {
		// Runs on first access, and each lookup calls Init again, so a database that was missing
		// at this point is retried later.
		Init ();
	}

	/// <summary>
	/// An unknown ID, or a missing sprite list, yields EmptySprite instead of a sprite from the
	/// list.
	/// </summary>
	public static Sprite GetSprite (int id) {
		Init ();

		Sprite sprite = null;

		SpriteData[] spriteDatas = _database.SpriteDatas;
		if (spriteDatas != null) {
			int length = spriteDatas.Length;
			if (length > 0) {
				for (int i = 0; i < length; i++) {
					SpriteData spriteData = spriteDatas[i];
					if (spriteData.ID.Equals (id)) {
						sprite = spriteData.Sprite;
						break;
					}
				}
			}
		}

		if (sprite == null) {
			sprite = _emptySprite;
		}

		return sprite;
	}

	/// <summary>
	/// Returns 0 for a null or unlisted sprite, which is also the placeholder's ID, so an unknown
	/// sprite and the placeholder share an ID.
	/// </summary>
	public static int GetSpriteID (Sprite sprite) {
		Init ();

		int id = 0;

		SpriteData[] spriteDatas = _database.SpriteDatas;
		if (sprite != null && spriteDatas != null) {
			int length = spriteDatas.Length;
			if (length > 0) {
				for (int i = 0; i < length; i++) {
					SpriteData spriteData = spriteDatas[i];
					// Sprites match by Equals on the Unity object, not by pixel content.
					if (sprite.Equals (spriteData.Sprite)) {
						id = spriteData.ID;
						break;
					}
				}
			}
		}

		return id;
	}

	/// <summary>
	/// Returns EmptySpriteData instead of null when no entry has the ID.
	/// </summary>
	public static SpriteData GetSpriteData (int id) {
		Init ();

		SpriteData spriteData = null;

		SpriteData[] spriteDatas = _database.SpriteDatas;
		if (spriteDatas != null) {
			int length = spriteDatas.Length;
			if (length > 0) {
				for (int i = 0; i < length; i++) {
					SpriteData data = spriteDatas[i];
					if (data.ID.Equals (id)) {
						spriteData = data;
						break;
					}
				}
			}
		}

		if (spriteData == null) {
			spriteData = _emptySpriteData;
		}

		return spriteData;
	}

	private static SpriteData CreateSpriteData () {
		SpriteData spriteData = new SpriteData ();
		spriteData.ID = 0;
		spriteData.Sprite = CreateSprite ();
		return spriteData;
	}

	private static Sprite CreateSprite () {
		// Cuts a 2 by 2 pixel rect from the white texture, with the pivot at its centre.
		return Sprite.Create (WhiteTexture, new Rect (new Vector2 (0, 0), new Vector2 (2, 2)), new Vector2 (0.5f, 0.5f));
	}

	private static void Init () {
		if (_database == null) {
			_database = Database.GetDatabase ();
		}

		if (_emptySprite == null) {
			_emptySprite = CreateSprite ();
		}

		if (_emptySpriteData == null) {
			_emptySpriteData = CreateSpriteData ();
		}
	}
}
