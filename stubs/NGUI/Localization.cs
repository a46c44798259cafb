// Replacement for NGUI: Localization, the text table of the current language; a key with no text gives the key back.
using System.Collections.Generic;
using UnityEngine;

public class Localization : MonoBehaviour
{
	static Localization mInstance;

	Dictionary<string, string> mDictionary = new Dictionary<string, string>();
	string mLanguage;

	/// <summary>The scene's Localization, or a new one on its own object when the scene has none.</summary>
	public static Localization instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = FindObjectOfType(typeof(Localization)) as Localization;
				if (mInstance == null) mInstance = new GameObject("Localization").AddComponent<Localization>();
			}
			return mInstance;
		}
	}

	// As NGUI's, the language chosen is kept in PlayerPrefs ("Language"): the next scene's Localization starts in it.
	void Awake()
	{
		if (mInstance == null) mInstance = this;
		currentLanguage = PlayerPrefs.GetString("Language");
	}

	void OnDestroy()
	{
		if (mInstance == this) mInstance = null;
	}

	/// <summary>Setting a language loads its "key = text" lines from the text asset of that name, when one ships.</summary>
	public string currentLanguage
	{
		get { return mLanguage; }
		set
		{
			mLanguage = value;
			PlayerPrefs.SetString("Language", value);
			mDictionary.Clear();
			TextAsset asset = string.IsNullOrEmpty(value) ? null : Resources.Load(value, typeof(TextAsset)) as TextAsset;
			if (asset == null) return;
			foreach (string line in asset.text.Split('\n'))
			{
				int eq = line.IndexOf('=');
				if (eq > 0) mDictionary[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
			}
		}
	}

	public string Get(string key)
	{
		string text;
		if (key != null && mDictionary.TryGetValue(key, out text)) return text;
		return key;
	}
}
