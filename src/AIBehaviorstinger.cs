using UnityEngine;

/*
 * 스팅어
 */
public class AIBehaviorstinger : MonoBehaviour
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
