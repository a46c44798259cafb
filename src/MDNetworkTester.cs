/*
 * Logs once at startup whether the MDNetwork singleton instance exists.
 */
using UnityEngine;

public class MDNetworkTester : MonoBehaviour {
	
	void Start () {
		if(MDNetwork.Instance != null)
		{
			Debug.Log("FOUND NETWORK");
		}
	}

	void Update () {}

	void OnGUI ()
	{}
}
