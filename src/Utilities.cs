/*
 * Stateless helpers for searching and toggling transform trees, formatting UI numbers and gauges,
 * and shuffling lists.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

// static class 로 사용!
public static class Utilities {

	
	/// <summary>
	/// Depth-first, root before children; the first match down the earliest branch wins, and a null
	/// root or no match gives null.
	/// </summary>
	public static Transform Find (Transform root, string name)
	{
		if (root != null) 
		{
			if (root.name == name)
			{
				return root;
			}
			
			foreach (Transform child in root) 
			{
				Transform result = Find(child, name);
				
				if (result != null)
				{
					return result;
				}
			}
		}
		return null;
	}
	
	/// <summary>
	/// Extension method; null both when no transform has the name and when the found one lacks a T.
	/// </summary>
	public static T FindComponent<T> (this Transform root, string name) where T : Component {
		Transform child = Find(root, name);
		
		if (child != null) 
		{
			return child.GetComponent<T>();
		}
		return null;
	}
	
	public static void SetActive (Transform transform, bool state) 
	{
		if (transform != null) 
		{
			if (state) 
			{
				Activate(transform);
			} 
			else 
			{
				Deactivate(transform);
			}
		}
	}
	
	private static void Activate(Transform transform) 
	{
		foreach (Transform child in transform) 
		{
			Activate(child);
		}
		transform.gameObject.active = true;
	}

	private static void Deactivate(Transform transform) 
	{
		foreach (Transform child in transform) 
		{
			Deactivate(child);
		}
		transform.gameObject.active = false;
	}
	
	
	// 현재값과 최대값을 입력하면 0~1 게이지 float 값으로 변경함
	public static float ToPercentage(float value, float maxValue) {
		
		// Clamps to 0..1: 30 of 120 gives 0.25, and any value at or over maxValue gives 1, so a
		// maxValue of 0 with a positive value gives 1.
		if (value <= 0) {
			return 0;
		} else {
			return (value < maxValue) ? value / maxValue : 1;
		}
	}	
	
	public static string CheckSpriteName(UISprite sprite, string name, string defaultName) {
		if (CheckSprite(sprite, name)) {
			return name;
		} else {
			return defaultName;
		}
	}
	
	public static bool CheckSprite(UISprite sprite, string name) {
		
		return (sprite.atlas.GetSprite(name) == null) ? false : true;
	}
	
	public static string ConvertToStringAddComma(int value) {
		
		// Zero and negatives both print "0"; 1234567 prints 1,234,567 where the culture groups
		// with commas.
		return (value > 0) ? value.ToString("#,#") : "0";
	}
	
	public static string ConvertToStringAddSign(int value) {
		
		// Only positives gain a plus, so 5 becomes +5.
		return (value <= 0) ? value.ToString() : "+"+value;
	}

	public static string ConvertToStringAddSign(float value) {
		
		return (value <= 0) ? value.ToString() : "+"+value;
	}







	
	// 테이블 값들을 랜덤으로 섞어준다.
	public static void Shuffle<T>(IList<T> list)
	{
		// Fisher-Yates shuffle drawing four random bytes per step. The rejection loop discards values
		// at or above n*(UInt32.MaxValue/n) so the modulo stays unbiased.
		RNGCryptoServiceProvider provider = new RNGCryptoServiceProvider();
		int n = list.Count;
		while (n > 1) 
		{
			byte[] box = new byte[4];
			uint r;
			do { provider.GetBytes(box); r = BitConverter.ToUInt32(box, 0); }
			while (!(r < (uint)n * (UInt32.MaxValue / (uint)n)));
			// With n = 3 the limit is 3 * 1431655765 = UInt32.MaxValue, so only that one value is
			// redrawn.
			int k = (int)(r % (uint)n);
			n--;
			T value = list[k];
			// Slot n, the last unshuffled one, takes the drawn element; lists of 0 or 1 items skip
			// the loop.
			list[k] = list[n];
			list[n] = value;
		}
	}
}
