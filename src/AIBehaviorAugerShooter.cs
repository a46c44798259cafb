using UnityEngine;

/*
 * 아거샷 행동
 */
public class AIBehaviorAugerShooter : MonoBehaviour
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
