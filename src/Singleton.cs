using UnityEngine;

/// <summary>
/// Base of the scene managers reached through Instance. Instance is the object of type T in the
/// scene, found on first use and kept; it is found again once the kept one has been destroyed, and
/// it is null while the scene holds none.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (T)FindObjectOfType(typeof(T));
			}
			return instance;
		}
	}

	public virtual void Init()
	{
	}
}
