/*
 * Toggles the battle between normal and double speed and keeps the choice in PlayerData and
 * PlayerPrefs.
 */
using UnityEngine;

public class GameFast_Event : MonoBehaviour
{
    public bool bTurn;
	public BattleMain battleMain;
	public UISprite icon;
	
	/// <summary>
	/// Syncs bTurn and the icon with the saved setting; without PlayerData both stay as they were.
	/// </summary>
	public void OnStart()
	{
		if(PlayerData.instance != null)
		{
			if(PlayerData.instance.x2Fast == true)
			{
	    		bTurn = true;
				icon.spriteName = "x2";
			}
			else
			{
	    		bTurn = false;
				icon.spriteName = "x1";
			}
		}
	}
	
    public void OnSwitch()
    {
		// Works only during combat. The new state is saved under the player name plus "x2Fast" as
		// 1 or 0; without PlayerData the speed and icon still change but nothing is stored.
		if(battleMain.BATTLESTATE != EBattleState.BS_COMBAT) return;
		
        if(bTurn == true)
		{
			if(PlayerData.instance != null)
			{
				PlayerData.instance.x2Fast  = false;
			}
    		bTurn = false;
			battleMain.OnOriginFast();
			icon.spriteName = "x1";
        }
        else
		{
			if(PlayerData.instance != null)
			{
				PlayerData.instance.x2Fast  = true;
			}
    		bTurn = true;
			battleMain.OnDoubleFast();
			icon.spriteName = "x2";
        }
        
		if(PlayerData.instance != null)
		{
			PlayerPrefs.SetInt(PlayerData.instance.Playername + "x2Fast", PlayerData.instance.x2Fast == true ? 1 : 0 );
		}
    }
}
