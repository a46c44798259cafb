/*
 * A post-battle prompt that offers to invite a named player and closes itself after five seconds.
 * OnOpen subscribes SendInvite to the network's invite-result event and starts the timer.
 * OnSendInvite sends at most one request per opening. Both a successful and a failed result lead
 * to OnClose, which unsubscribes and moves to the battle-end loading scene with the main scene as
 * the target.
 */
using UnityEngine;

public class BattleEndInvite : MonoBehaviour, IpanelDepthManager
{
	public UILabel message;
	private string InviteName = string.Empty;
	/// <summary>
	/// The number of seconds before the prompt closes by itself. OnOpen copies it into
	/// delta_waittime each time.
	/// </summary>
	private float waittime = 5;
	private float delta_waittime;
	private bool alreadysend = false;
	
	public void OnOpen()
	{
		alreadysend = false;
		InviteName = string.Empty;
		Singleton<MDNetwork>.Instance.FriendSearch_Invite_LoadPass += SendInvite;
		delta_waittime = waittime;
	}
	
	void Update()
	{
		// The countdown runs only while the value is positive, so after it reaches zero and closes
		// the prompt once, it stays idle until OnOpen resets it.
		if(delta_waittime>0)
		{
			delta_waittime -= Time.deltaTime;
			if(delta_waittime <= 0)
			{
				OnClose();
			}
		}
	}
	
	public void Set(string _Name)
	{
		InviteName = _Name;
		Rebuild();
	}
	
	public void Rebuild()
	{
		message.text = string.Format( Localization.instance.Get( "Invtie_GameEnd" ) , InviteName);
	}
	
	public void OnSendInvite()
	{
		if(alreadysend == false)
		{
			alreadysend = true;
			WebRequest(InviteName);
		}
	}
	
	public void WebRequest(string _Name)
	{
		Singleton<MDNetwork>.Instance.WebRequestInviteFriend(_Name);
	}
	
	public void SendInvite(bool _canInvite)
	{
		if(_canInvite)
		{
			//invite_ buff
			if( PlayerData.instance.tutorial_Enable && PlayerData.instance.tutorial_doneIdx[22] == 1 )
			{
				PlayerData.instance.tutorial_doneIdx[22] = 2;
                if (GameMain.instance.bNetworkPlayerData)
                {
                    PlayerData.instance.Save_Tutorial_NET();
                }
                else
                {
                    PlayerData.instance.Tutorial_Save();
                }
			}
			OnClose();
		}
		else
		{
			Debug.Log("SendInvite is fail");
			OnClose();
		}
	}
	
	public void OnClose()
	{
		// This matches the += in OnOpen, so reopening the prompt does not register SendInvite a
		// second time.
		Singleton<MDNetwork>.Instance.FriendSearch_Invite_LoadPass -= SendInvite;
		
		PlayerData.instance.TargetScene = SceneID.MainScene;
        SceneChangeManager.instance.SceneChange(SceneID.LoadingBattleEnd);
		
	    GameMain.instance.levelNameForQuit = "LoadingforBattleEnd";
		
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
