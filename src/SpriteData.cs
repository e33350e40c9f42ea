/*
 * Serializable pairing of an integer ID with a Sprite, so Unity can store the pair as data.
 */
using System;
using UnityEngine;

[Serializable]
public class SpriteData {
	public int ID;
	public Sprite Sprite;
}
