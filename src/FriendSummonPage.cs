/*
 * Summon picker panel that previews the chosen friend in summonSlot and remembers whether the
 * choice came from the recommended list. On confirm it applies the friend to both the stage and
 * dungeon info pages, then closes. Opening the panel resets the choice and opens the
 * current-friend list.
 */
using UnityEngine;

public class FriendSummonPage : MonoBehaviour, IpanelDepthManager {
	
	public StageInfo					stageinfoPage				= null;
	public  DungeonInfo					dungeoninfoPage				= null;
	
	public FriendSummonCurrentFriend	CurrentFriendMan			= null;
	
	public FriendData					friendData					= null;
	public FriendSummonSlot				summonSlot					= null;
	
	/// <summary>
	/// True when the choice came through TrySelect_Recommand; passed to both ApplyFriendSummon
	/// calls.
	/// </summary>
	bool								recommand_friend 			= false;
	
	public AudioSource						mSoundSource;
	
	public AudioClip FriendClick_Sound;

	public void OnOpen()
	{
		friendData = null;
		
		summonSlot.Set(null);
		summonSlot.Rebuild();
		
		CurrentFriendMan.OnOpen();
	}
	
	public void TrySelect(FriendData _friendData)
	{
		friendData = _friendData;
		recommand_friend = false;
		
		summonSlot.Set(friendData);
		summonSlot.Rebuild();
	}
	
	public void TrySelect_Recommand(FriendData _friendData)
	{
		friendData = _friendData;
		recommand_friend = true;
		
		summonSlot.Set(friendData);
		summonSlot.Rebuild();
	}
	
	public void OnSelect()
	{
		// Confirm does nothing until a friend has been chosen.
		if(friendData != null)
		{
			if(SoundManager.instance != null) {
				SoundManager.instance.PlaySEAudioProcess(FriendClick_Sound, false);
			}						
			
			stageinfoPage.ApplyFriendSummon(friendData, recommand_friend);
			dungeoninfoPage.ApplyFriendSummon(friendData, recommand_friend);
			
			OnClose();
		}
	}
	
	public void OnClose()
	{
		// Closing the list first clears its ready flag, so it sends no further request until its
		// Wait runs again.
		CurrentFriendMan.OnClose();
		 
		gameObject.SetActiveRecursively(false);
	}
	
	public void CloseOrBack_SendMessage()
	{
		OnClose();    	
	}
	
	public GameObject GetGameobject()
	{
		return gameObject;
	}
}
