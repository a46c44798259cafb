/*
 * Fills the ready-slot row for one party from that party's team list. OnStart stores the party
 * index and calls ApplyReadySlot, which picks the team for indexes 0 to 4, rebuilds every slot,
 * and saves the ready slots locally unless player data comes from the network. Rebuild first
 * blanks each slot, then shows a name and experience bar only where a team member exists at that
 * position.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReadySlotManager : MonoBehaviour
{

	public List<CharactorUI> minion;
	public List<MinionSlot> slot									=new List<MinionSlot>();
	public List<UILabel> slotname									=new List<UILabel>();
	public List<UISprite> slotexp									=new List<UISprite>();
	public int partyidx												=-1;



	public void OnStart(int _partyidx)
	{
		partyidx=_partyidx;
		ApplyReadySlot();
	}


	public void Rebuild()
	{
		for (int i=0; i<slot.Count; i++)
		{
			// Indexes continue across parties: with four slots, party 2 slot 1 gets 2*4+1 = 9, and
			// the minion below gets the same number.
			slot[i].index=partyidx*slot.Count+i;

			slot[i].UnitData=new PartyUnit();
			slot[i].UnitData.WHEREIAM
				=PartyManager.GetPartyIDByReadyslotIdx(slot[i].index);
			slot[i].UnitData.myCharUI=null;

			if(i < slotname.Count)
			{
				slotname[i].alpha=0f;
			}

			if(i < slotexp.Count)
			{
				UISprite[] sprites=slotexp[i].transform.parent.GetComponentsInChildren<UISprite>();
				for(int j=0; j<sprites.Length; j++)
				{
					sprites[j].alpha=0f;
				}

				slot[i].GetComponent<UISprite>().alpha=1f;
			}

			if(i < minion.Count)
			{
				CharactorUI mymini			=minion[i];
				mymini.idx					=i+partyidx*slot.Count;
				mymini.isreadyslot			=true;


				if(i < slot.Count)
				{
					slot[i].UnitData.myCharUI			=mymini;
				}
				if(i < slotname.Count)
				{
					slotname[i].alpha						=1f;
					slotname[i].text							=mymini.Name;
				}
				if(i < slotexp.Count)
				{
					UISprite[] sprites=slotexp[i].transform.parent.GetComponentsInChildren<UISprite>();
					for(int j=0; j<sprites.Length; j++)
					{
						sprites[j].alpha=1f;
					}

					if(mymini.lev < 40)
					{
						// A zero maximum or zero experience gives an empty bar and avoids dividing
						// by zero; from level 40 on the bar is drawn full.
						if(mymini.current_exp_Max == 0 || mymini.current_exp == 0)
						{
							slotexp[i].transform.localScale			=new Vector3(0f, 1f, 1f);
						}
						else
						{
							slotexp[i].transform.localScale			=new Vector3(mymini.current_exp/mymini.current_exp_Max, 0.1f, 0f);
						}
					}
					else
					{
						slotexp[i].transform.localScale			=new Vector3(1f, 0.1f, 0f);
					}
				}
			}

			slot[i].Rebuild();
		}
	}



	public void ApplyReadySlot()
	{
		// An index outside 0 to 4 leaves minion null.
		minion 				= null;

		if(partyidx==0)	minion		=PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY1).MYTEAMDATA;
		if(partyidx==1)	minion		=PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY2).MYTEAMDATA;
		if(partyidx==2)	minion		=PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY3).MYTEAMDATA;
		if(partyidx==3)	minion		=PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY4).MYTEAMDATA;
		if(partyidx==4)	minion		=PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY5).MYTEAMDATA;

		Rebuild();


		if(GameMain.instance.bNetworkPlayerData)
		{
		}
		else
		{
			PlayerData.instance.Save_ReadySlot();
		}
	}
}
