using UnityEngine;

/// <summary>
/// EnemyStat for one of the player's own parties, taken by its index (0-4). Callers add league
/// bonuses to the sums afterwards and call Rebuild again.
/// </summary>
public class PartyStat : EnemyStat
{
	public void SetParty(int partyIdx)
	{
		ForReady(PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY1 + partyIdx).MYTEAMDATA);
	}
}
