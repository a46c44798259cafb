using UnityEngine;

/*
 * 인터셉터
 */
public class AIBehaviorInterceptor : MonoBehaviour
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
