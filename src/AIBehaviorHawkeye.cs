using UnityEngine;

/*
 * 호크아이
 */
public class AIBehaviorHawkeye : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
