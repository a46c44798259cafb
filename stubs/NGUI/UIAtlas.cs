// Replacement for NGUI: UIAtlas, a named list of sprites (no images ship, so the list starts empty).
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public class Sprite
	{
		public string name;
	}

	public List<Sprite> spriteList = new List<Sprite>();

	/// <summary>The sprite of that name, or null when the atlas has none.</summary>
	public Sprite GetSprite(string name)
	{
		foreach (Sprite s in spriteList)
		{
			if (s.name == name) return s;
		}
		return null;
	}
}
