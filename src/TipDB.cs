/*
 * Returns a random tip from an inspector-filled list. Integer Random.Range never returns Count,
 * but an empty list throws.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TipDB : MonoBehaviour
{
	public  List<string> list_TipDB = new List<string>();
	
	//믹렏궼벶귟둷궻궕륋룷귟귞귟귏궥
	public string Get_RandomTip() {
		int randomIndex = Random.Range(0, list_TipDB.Count);
		return list_TipDB[ randomIndex ];
	}
}
