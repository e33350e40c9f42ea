/*
 * Serializable pairing of a base sprite with a set of pattern sprites.
 */
using System;
using UnityEngine;

namespace Fireworks.Api
{
	[Serializable]
	public class RoofData
	{
		public Sprite Base;
		public Sprite[] Patterns;
	}
}
