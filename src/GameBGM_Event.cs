/*
 * Toggles background music from a button: bgmCnt 0 means on, 2 means off, and each change is saved
 * with Save_Option. OnStart syncs bTurn and the icon from the saved value, and leaves both
 * unchanged for any other value. Turning music on picks the track by mode: league play gets the
 * PVP track, dungeon play gets the dungeon track, and anything else gets the stage track. With no
 * PlayerData, it replays BGSound instead.
 */
using UnityEngine;

public class GameBGM_Event : MonoBehaviour {
	
	public UISprite	icon	= null;
	public bool		bTurn	= true;
	
	
	public void OnStart()
	{		
		if(PlayerData.instance != null) {
			if(PlayerData.instance.bgmCnt == 0) {
				bTurn = true;
				icon.spriteName = "music_on";
			} else if(PlayerData.instance.bgmCnt == 2) {
				bTurn = false;
				icon.spriteName = "music_off";
			}
		}
	}
	
	public void OnSwitch()
	{
		if(bTurn) {
			if(PlayerData.instance != null) {
				PlayerData.instance.bgmCnt = 2;
				PlayerData.instance.Save_Option();
			}
			bTurn = false;
			SoundManager.instance.StopBGMAudio();
			icon.spriteName = "music_off";
		} else {
			if(PlayerData.instance != null) {
				PlayerData.instance.bgmCnt = 0;
				PlayerData.instance.Save_Option();
			}
			bTurn = true;
			
			if(PlayerData.instance != null) {
				if(PlayerData.instance.bLeague) {
					// bgmCnt was just set to 0, so on this path the play branch is the one taken
					// in each mode.
					if(PlayerData.instance.bgmCnt == 0) {
						SoundManager.instance.PlayBGMAudioProcess(PlayerData.instance.GetPVPBgm(), false, true);						
					} else if(PlayerData.instance.bgmCnt == 2)  {
						SoundManager.instance.StopBGMAudio();	
					}
				} else if(!PlayerData.instance.bLeague && PlayerData.instance.bDungeon) {
					if(PlayerData.instance.bgmCnt == 0) {
						SoundManager.instance.PlayBGMAudioProcess(PlayerData.instance.GetDungeonBgm(), false, true);						
					} else if(PlayerData.instance.bgmCnt == 2)  {
						SoundManager.instance.StopBGMAudio();	
					}
				} else if(!PlayerData.instance.bLeague && !PlayerData.instance.bDungeon && PlayerData.instance.bDefend) {
					if(PlayerData.instance.bgmCnt == 0) {
						SoundManager.instance.PlayBGMAudioProcess(PlayerData.instance.GetStageBgm(), false, true);						
					} else if(PlayerData.instance.bgmCnt == 2)  {
						SoundManager.instance.StopBGMAudio();	
					}
				} else {
					if(PlayerData.instance.bgmCnt == 0) {
						SoundManager.instance.PlayBGMAudioProcess(PlayerData.instance.GetStageBgm(), false, true);						
					} else if(PlayerData.instance.bgmCnt == 2)  {
						SoundManager.instance.StopBGMAudio();	
					}
				}
			} else {
            	SoundManager.instance.BGSound.Play();
			}
			icon.spriteName = "music_on";
		}
	}
}
