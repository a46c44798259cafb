/*
 * Inspector list of unit ids the loading screens pick from.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class LoadingManforBattleEnd_DB : MonoBehaviour
{
	public List<EUnitID> listEUnitIDDB = new List<EUnitID>();
}
