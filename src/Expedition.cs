/*
 * A popup that reports away-match results and pays out their rewards. Init finds the labels, sets
 * Expeditionmode, registers GetAwayMatch and asks MDNetwork for results under the player's name.
 * GetAwayMatch fills in the labels, works out the gold and honor, and unlocks the OK button.
 * OnClick_Ok does nothing until then. After that it clears Expeditionmode, applies the reward,
 * hides the popup and defers to the base class. Back or close requests go through the same OK
 * path.
 */
using UnityEngine;
using System.Collections.Generic;


public class Expedition : PopupBase, IpanelDepthManager
{
	
	UILabel m_LabelLeagueResult;
	UILabel m_LabelInavasionResult;
	UILabel m_LabelHelpResult;
	
	UILabel m_LabelAttackResult;
	
	UILabel m_LabelLeagueGold;
	UILabel m_LabelInvasionGold;
	UILabel m_LabelHelpHonor;
	
	int		m_LeagueGold;
	int		m_InvasionGold;
	int		m_honorPoint;
	
	/// <summary>
	/// Stays false until GetAwayMatch has computed the rewards, so OK cannot grant anything before
	/// the reply arrives.
	/// </summary>
	private bool m_CanClickOkButton;
	
	public override void Init()
	{
		InitUI();
		InitVariable();
		
		m_CanClickOkButton = false;
		
		// Assigning with = replaces any earlier handler, so only this popup receives the reply.
		Singleton<MDNetwork>.Instance.CallbackGetAwayMatch = new MDNetwork.Callback_GetAwayMatch(GetAwayMatch);
		
		Singleton<MDNetwork>.Instance.WebRequestGetAwayMath(PlayerData.instance.Playername);
		
	}
	
	void InitVariable()
	{
		PlayerData.instance.Expeditionmode = true;
	}
	
	void GetAwayMatch(List<int> _leagueList, List<int> _invasionList, List<int> _helpList, List<int> _attackList)
	{
		m_LabelLeagueResult.text = string.Format("{0}{1}", _leagueList[0], Localization.instance.Get("Win"), _leagueList[1]);
		m_LabelInavasionResult.text = string.Format("{0}{1}", _invasionList[0], Localization.instance.Get("Win"));
		m_LabelHelpResult.text = string.Format("{0} {1}", _helpList[0], Localization.instance.Get("Cycle"));
		
		
		// Each league or invasion win is worth 1000 gold, so 3 and 2 wins give 3000 and 2000.
		// Honor is the help count unchanged.
		m_LeagueGold	= _leagueList[0] * 1000;
		m_InvasionGold	= _invasionList[0] * 1000;
		m_honorPoint	= _helpList[0];
	
		m_LabelLeagueGold.text	= m_LeagueGold.ToString();
		m_LabelInvasionGold.text	= m_InvasionGold.ToString();
		m_LabelHelpHonor.text	= m_honorPoint.ToString();
		
		
		m_CanClickOkButton = true;
		
	}
	
	void SetReward()
	{
		// get gold
		PlayerData.instance.gold += m_LeagueGold + m_InvasionGold;
		

		PlayerData.instance.honor += m_honorPoint;
		
		// The gold is added locally first, then the combined league and invasion amount is sent to
		// the network save as a single value. Honor is saved through its own request.
		PlayerData.instance.Save_Gold_NET(EGoldSource.GS_AWAYMATCH_PLUS, (m_LeagueGold + m_InvasionGold));
		
		
		GoldManager.instance.Rebuild();
		
		Singleton<HonorManager>.Instance.RequestHonorSave(m_honorPoint);
	}
	
	public override void OnClick_Ok()
	{
		if(!m_CanClickOkButton)
		{
			return;
		}

		
		PlayerData.instance.Expeditionmode = false;
		
		SetReward();
		ActiveFalse();
			
		base.OnClick_Ok();
	}




	/// <summary>
	/// Each label is looked up under Frame only while its field is still null. Repeated Init calls
	/// therefore reuse the earlier references, and only newly found result labels get the loading
	/// text.
	/// </summary>
	public override void InitUI()
	{
		Transform root = transform.FindChild("Frame");
		
		if(m_LabelLeagueResult == null)
		{
			Transform leagueNode = root.FindChild("LeagueExpedition");
			
			m_LabelLeagueResult = leagueNode.FindChild("Label_Result").GetComponent<UILabel>();
			m_LabelLeagueResult.text = Localization.instance.Get("DATA_LOADING");
		}

		
		if(m_LabelInavasionResult == null)
		{
			Transform invasionNode = root.FindChild("Invasion");
			m_LabelInavasionResult = invasionNode.FindChild("Label_Result").GetComponent<UILabel>();
			m_LabelInavasionResult.text = Localization.instance.Get("DATA_LOADING");
		}
		
		if(m_LabelHelpResult == null)
		{
			Transform helpNode = root.FindChild("Help");
			m_LabelHelpResult = helpNode.FindChild("Label_Result").GetComponent<UILabel>();
			m_LabelHelpResult.text = Localization.instance.Get("DATA_LOADING");
		}
		
		
	
		if(m_LabelLeagueGold == null)
		{
			Transform leagueNode = root.FindChild("LeagueExpedition");
			m_LabelLeagueGold = leagueNode.FindChild("Label_Gold").GetComponent<UILabel>();
		}
		

		
		if(m_LabelInvasionGold == null)
		{
			Transform invasionNode = root.FindChild("Invasion");
			m_LabelInvasionGold = invasionNode.FindChild("Label_Gold").GetComponent<UILabel>();
		}
		
		if(m_LabelHelpHonor == null)
		{
			Transform helpNode = root.FindChild("Help");
			m_LabelHelpHonor = helpNode.FindChild("Label_Honor").GetComponent<UILabel>();
		}
		
	}



	/// <summary>
	/// Back or close runs OnClick_Ok. It is blocked the same way until results arrive, and
	/// afterwards it also grants the reward.
	/// </summary>
	public void CloseOrBack_SendMessage()
	{
		OnClick_Ok();
	}
	
	public GameObject GetGameobject()
	{
		return gameObject;
	}
}
