/*
 * Pauses the battle and opens the pause page, but only during combat.
 */
using UnityEngine;

public class GamePause_Event : MonoBehaviour
{
	public PausePage pausePage;
	
	public BattleMain battleMain;
	
	public void OnPause()
	{
		if(battleMain.BATTLESTATE != EBattleState.BS_COMBAT) return;
		
		battleMain.OnPause();
		pausePage.gameObject.SetActiveRecursively(true);
    }
}
