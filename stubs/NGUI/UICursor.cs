// Replacement for NGUI: UICursor, the sprite that follows the pointer while something is dragged.
using UnityEngine;

public static class UICursor
{
	static UIAtlas mAtlas;
	static string mSpriteName;
	static float mScale = 1f;

	public static void Set(UIAtlas atlas, string sprite, float scale = 1f)
	{
		mAtlas = atlas;
		mSpriteName = sprite;
		mScale = scale;
	}

	public static void Clear()
	{
		mAtlas = null;
		mSpriteName = null;
		mScale = 1f;
	}
}
