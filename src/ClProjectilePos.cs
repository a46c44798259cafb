/*
 * Caches its transform, hides its object on Awake, reports its local position.
 */
using UnityEngine;

public class ClProjectilePos : MonoBehaviour {
	
	Transform myTransform;
	
	void Awake()
	{
		myTransform = transform;
		gameObject.active = false;
	}
	
	public Vector3 GetFirePos()
	{
		return myTransform.localPosition;
	}
}
