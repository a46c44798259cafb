using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the root objects of the scenes shown in Main ("InGame Root", "Knight Root"), each added by
/// its scene component in Awake, and the BattleMain of the current level.
/// </summary>
public class SceneManager : Singleton<SceneManager>
{
	public BattleMain m_kBattle;

	List<GameObject> m_kSceneList = new List<GameObject>();

	/// <summary>
	/// Roots destroyed with an earlier level are dropped here, so a reloaded scene replaces them.
	/// </summary>
	public void AddSceneList(GameObject scene)
	{
		m_kSceneList.RemoveAll(go => go == null);
		if (!m_kSceneList.Contains(scene))
		{
			m_kSceneList.Add(scene);
		}
	}

	public void RemoveAllSceneList()
	{
		m_kSceneList.Clear();
	}

	/// <summary>
	/// The scene component T of the first root that has one, or null.
	/// </summary>
	public T GetScene<T>() where T : Component
	{
		foreach (GameObject go in m_kSceneList)
		{
			if (go == null)
				continue;

			T scene = go.GetComponent<T>();
			if (scene != null)
				return scene;
		}
		return null;
	}

	/// <summary>
	/// The root with this name, or null.
	/// </summary>
	public GameObject GetScene(string rootName)
	{
		foreach (GameObject go in m_kSceneList)
		{
			if (go != null && go.name == rootName)
				return go;
		}
		return null;
	}
}
