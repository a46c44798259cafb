/*
 * Shows the bench party's minions a page at a time across a fixed list of slot widgets.
 * ApplyHaveSlot takes the list from the bench party, rebuilds the slots and saves. The page
 * buttons move currentpage and call Rebuild, which refills every slot from that list.
 */
using System.Collections.Generic;
using UnityEngine;

public class HaveSlotManager : MonoBehaviour 
{
    public int currentpage = 0;
	
	public List<MinionSlot> slot = new List<MinionSlot>();
	public List<CharactorUI> minion = new List<CharactorUI>();

    public AudioClip HaveSlotClickArrow_Sound;
    
    public void Start()
    {
		currentpage = 0;
       ApplyHaveSlot();
       Rebuild();
	}

    public void Rebuild()
    {
        // The first minion on a page is the page number times the slot count: with 5 slots, page 2
        // starts at minion 10, and slots past the end of the list stay empty.
        ushort index = (ushort)(currentpage * this.slot.Count);
		for (int i = 0; i < this.slot.Count; i++)
		{
            this.slot[i].UnitData = new PartyUnit();
            this.slot[i].UnitData.WHEREIAM = EPartyID.PID_BENCH;
		    this.slot[i].UnitData.myCharUI = null;
            if (index < minion.Count)
			{
				minion[index].isreadyslot = false;
                this.slot[i].UnitData.myCharUI = minion[index];
				index++;
			}

			this.slot[i].Rebuild();
		}
	}

    public void pageUP()
    {
        if (SoundManager.instance != null) SoundManager.instance.PlaySEAudioProcess(HaveSlotClickArrow_Sound , false );
	    

        // Integer division: 12 minions over 5 slots gives 2, so pages 0 to 2.
        int totalPage = this.minion.Count / this.slot.Count;
	    
        if (this.currentpage >= totalPage)
        {
            this.currentpage = totalPage;
        }
        else
        {
            this.currentpage ++ ;	
        }
		
		this.Rebuild();
	}

	public void pageDown()
    {
        if (SoundManager.instance != null) SoundManager.instance.PlaySEAudioProcess(HaveSlotClickArrow_Sound, false);
        
        
		if (this.currentpage == 0 )
		{
			this.currentpage = 0;
		}
        else
        {
            this.currentpage --;	
        }
		
		this.Rebuild();			
	}
	
	
	public void ApplyHaveSlot()
	{
		this.minion = null;
		this.minion = PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_BENCH).MYTEAMDATA;
		this.Rebuild();
		PlayerData.instance.Save_HaveSlot();
	}
}
