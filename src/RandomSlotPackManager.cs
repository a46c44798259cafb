/*
 * Runs the reveal screen for a unit search. ReadySlot settles any chance card use, rolls a new
 * unit's bonus points, temperament and name, reports the search to the server and sets SlotAnim.
 * Update then fades each page's widgets in and out in turn. After the last page has faded in,
 * Update passes the unit to randomslotPack through SendResult and hides this object. Start must
 * run first so that only the page at index is shown, with its widgets at zero alpha.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomSlotPackManager : MonoBehaviour,IpanelDepthManager
{
	public RandomSlotPack randomslotPack;
	
	/// <summary>
	/// Selection state filled in elsewhere. ReadySlot reports the place, buy type and price to the
	/// server, and SendResult forwards all four to randomslotPack.
	/// </summary>
	public SearchID selectModeID;
	public SearchPlaceID _selectPlaceID;
	public Buytype selectBuytype;
	public int selectPrice;
	
	/// <summary>
	/// Only searchID is read here: RareSearch narrows the temperament rolls to Standard and above.
	/// </summary>
	public UnitPackDB.SearchData _SelectSearchData;
	
	public List<UnitPackDB.UnitPack> unitpacks = new List<UnitPackDB.UnitPack> ();
	
	public bool SlotAnim = false;
	public List<CharactorUI> resultUnit = new List<CharactorUI>();
	/// <summary>
	/// Fade progress from 0 (hidden) to 1 (fully shown), written as the alpha of every widget in
	/// _widgets.
	/// </summary>
	public float _deltatime = 0.0f;
	
	public int index = 0 ;
	
	public List<GameObject> pages = new List<GameObject>();
	
	/// <summary>
	/// Seconds per fade. Each frame moves _deltatime by Time.deltaTime / delaytime, so 0.5 gives a
	/// half-second fade, about 30 frames at 60 fps.
	/// </summary>
	public float delaytime = 0.5f;
	/// <summary>
	/// False while the current page fades in, true once it is fully shown.
	/// </summary>
	public bool bshowup = false;
	
	public List<UIWidget> _widgets = new List<UIWidget>();
	
	
	Dictionary<UnitID,float> knigdomBonuses = new Dictionary<UnitID, float>();
	Dictionary<UnitID,float> forestBonuses = new Dictionary<UnitID, float>();

    Dictionary<UnitID, float> desertBonuses = new Dictionary<UnitID, float>();
    Dictionary<UnitID, float> seasideBonuses = new Dictionary<UnitID, float>();
    Dictionary<UnitID, float> volcanoBonuses = new Dictionary<UnitID, float>();

    Dictionary<UnitID, float> plateauBonuses = new Dictionary<UnitID, float>();
    Dictionary<UnitID, float> valleyBonuses = new Dictionary<UnitID, float>();

	public bool isElite;
	
	public NoticeListManager NoticeListMan;
	public NoticeListManagerMain NoticeListManMain;
	public MainIconStore Storebutton;
	public MainIconFriend Friendbutton;
	public MainIconAchivement Achivebutton;
	public MainIconInventory Inventory_Button;
	public TaxCollectManager taxcollectMan;
	public MainIconGift servergift_button;
	
	
	public AudioClip Spin_Sound;
	
	public void Awake ()
	{
		// Each table is filled only when it is empty, so running Awake again does not hit the
		// exception Dictionary.Add throws for a duplicate key.
		if (knigdomBonuses.Count == 0) {
			knigdomBonuses.Add (UnitID.swordsman, .25f);
			knigdomBonuses.Add (UnitID.archer, .25f);
			knigdomBonuses.Add (UnitID.mage, .25f);
		}
		
		if (forestBonuses.Count == 0) {
			forestBonuses.Add (UnitID.mage, .4f);
			forestBonuses.Add (UnitID.elementalist, .25f);
		}

        if (desertBonuses.Count == 0) {
            desertBonuses.Add(UnitID.spearman, .4f);
            desertBonuses.Add(UnitID.knight, .3f);
        }

        if (seasideBonuses.Count == 0) {
            seasideBonuses.Add(UnitID.rogue, .4f);
            seasideBonuses.Add(UnitID.swordsman, .3f);
        }

        if (volcanoBonuses.Count == 0) {
            volcanoBonuses.Add(UnitID.defender, .4f);
            volcanoBonuses.Add(UnitID.spearman, .3f);
        }

        if (plateauBonuses.Count == 0) {
            plateauBonuses.Add(UnitID.goliath, .4f);
            plateauBonuses.Add(UnitID.archer, .3f);
        }

        if (valleyBonuses.Count == 0) {
            valleyBonuses.Add(UnitID.elementalist, .4f);
            valleyBonuses.Add(UnitID.rogue, .3f);
        }
	}
	
	// Use this for initialization
	public void Start ()
	{
		PlayerData.instance.RandomSlotmode = true;	
		
		NoticeListMan.gameObject.SetActiveRecursively(true); 
		NoticeListMan.Rebuild();
		
		NoticeListManMain.gameObject.SetActiveRecursively(true); 
		NoticeListManMain.Rebuild();
		
		if(PlayerData.instance.StoreTutorialDone) Storebutton.OnShow();

        Achivebutton.OnShow();
        Friendbutton.OnShow();
        Inventory_Button.OnShow();
        taxcollectMan.OnShow();
        servergift_button.OnShow();
		
		foreach (GameObject go in pages)
		{
			go.SetActiveRecursively(false);
		}
		pages[index].SetActiveRecursively(true);
		
		
		// Zero the shown page's widgets so Update can fade it in from nothing.
		_widgets = new List<UIWidget>(pages[index].GetComponentsInChildren<UIWidget>());
		
		foreach (UIWidget wd in _widgets)
		{
			wd.alpha = 0f;
			_deltatime = 0f;
		}
	}
	
	// Update is called once per frame
	public void Update ()
	{
		if (SlotAnim)
		{
			
			if (!bshowup)
			{
				if (_deltatime < 1f)
				{ 
					// This can overshoot 1 on a long frame; the next frame clamps it to 1 and
					// marks the page as shown.
					_deltatime = _deltatime + (Time.deltaTime / delaytime);				
				}
				else
				{
					_deltatime = 1f;
					bshowup = true;
				}
			}
			else
			{
				if (index < pages.Count-1)
				{//해당페이지를 꺼주고 다음 페이지 킴.
					// Fade out at the same rate. At zero, switch pages and zero the new page's
					// widgets so that it fades in next.
					if (_deltatime > 0f)
					{ 
						_deltatime = _deltatime - (Time.deltaTime / delaytime);				
					}
					else
					{
						_deltatime = 0f;
						pages[index].SetActiveRecursively(false);
						index++;
						pages[index].SetActiveRecursively(true);
						
						_widgets = new List<UIWidget>(pages[index].GetComponentsInChildren<UIWidget>());
			
						foreach (UIWidget wd in _widgets)
						{
							wd.alpha = 0f;
							_deltatime = 0f;
						}
						
						bshowup = false;
					}
				}
				else
				{
					// The last page is hidden as soon as it is fully shown, with no fade out.
					pages[index].SetActiveRecursively(false);
					
					_widgets = new List<UIWidget>(pages[index].GetComponentsInChildren<UIWidget>());
			
					foreach (UIWidget wd in _widgets)
					{
						wd.alpha = 0f;
						_deltatime = 0f;
					}
					
					SlotAnim = false;
					
					SendResult(resultUnit);
				}
			}

			if (_deltatime != 1f)
			{ 				
				if (_widgets!= null)
				{
					foreach (UIWidget wd in _widgets)
					{
						wd.alpha = _deltatime;
					}
				}
				
			}
			
		}
	}

	
	/// <summary>
	/// Builds one unit from kReceive, reports the search and starts the reveal. resultUnit is
	/// cleared first so it holds only this unit.
	/// </summary>
	public void ReadySlot (ReceiveUnit kReceive)
	{
		PlayerData.instance.RandomSlotmode = true;
		
		//확정권 사용 혹은 천장에 의한 확정일 경우 확인하여 처리한다.
		if (kReceive.bUseChanceCard)
		{
			// A card is consumed only when its place matches today's chance data.
			if (_selectPlaceID == PlayerData.instance.DayChance_unitComaDatas.searchPlaceID)
			{ 
				NoticeListManager.instance.noticLists.RemoveChanceCardNotice();
				
				// If several entries match both place and rarity, the last one is removed; if none
				// match, nothing is removed.
				int removeindex = -1;
				for (int i=0;i<PlayerData.instance.unitComaDatas.Count;++i)
		        {
					if (PlayerData.instance.unitComaDatas[i].searchPlaceID == PlayerData.instance.DayChance_unitComaDatas.searchPlaceID && 
						PlayerData.instance.unitComaDatas[i].rarity == PlayerData.instance.DayChance_unitComaDatas.rarity)
						removeindex = i;
				}
				
				if (removeindex > -1)
					PlayerData.instance.unitComaDatas.RemoveAt(removeindex);
				PlayerData.instance.currentChanceCard = ChanceCard.none;
				PlayerData.instance.DayChance_unitComaDatas = null;
				PlayerData.instance.bUse_todayChance = true;
				
				PlayerData.instance.currentChanceCard_Type = ChanceCardType.NowApply;
				
				
				// Save to the server or locally, matching where player data is kept.
				if (GameMain.instance.bNetworkPlayerData)	
				{
					PlayerData.instance.Save_LastRealDate_NET();
					PlayerData.instance.Save_UnitComaDatas_NET();
				}
				else
				{
					PlayerData.instance.lastRealDate_Save();
					PlayerData.instance.unitComaDatas_Save();
				}
				
				
				
				// Refresh the in-game unit coma UI. If its component is missing, the method logs
				// and returns before a unit is built, so nothing is sent and SlotAnim stays false.
				GameObject inGameRoot = Singleton<SceneManager>.Instance.GetScene("InGame Root");
			    UnitComaUIManager unitcomaMan = inGameRoot.transform.Find("00 - Table/UnitComaUIManager").GetComponent<UnitComaUIManager>();
				if (unitcomaMan == null)
				{
					Debug.LogError("Not Found Nod : InGame Root/00 - Table/StageManager");
					return;
				}
				unitcomaMan.Rebuild();
			}
			
			// isElite is cleared for any chance card use, even when the place did not match.
			isElite = false;
		}
		
		CharactorUI newUnit = null;
		
		newUnit = new CharactorUI(kReceive,-1);
		// Each rarity step gives five points, spread at random over ATK, DEF and EXP. A rarity
		// cast to 3 gives 15 points, so the three totals always add up to 15; a rarity of 0 gives
		// none.
		int rarityEffect = (int)kReceive.eRarity*5;
        float AddATK = 0;
		float AddDEF = 0;
		float AddEXP = 0;
		while(rarityEffect>0)
			{
			// The integer Range excludes its maximum, so this returns 0, 1 or 2, and every pass
			// spends one point.
			int randomEffect = UnityEngine.Random.Range(0,3);
			switch(randomEffect)
			{
			case 0 : 
				AddATK ++;
				rarityEffect--;
				break;
			case 1 : 
				AddDEF ++;
				rarityEffect--;
				break;
			case 2 : 
				AddEXP ++;
				rarityEffect--;
				break;
			}

			}
	
        Diligence Dilig = Diligence.None;
		Intelligence Inteil = Intelligence.None;
		Physical Physic = Physical.None;
		Courage Corage = Courage.None;
		// Rare searches draw each trait from Standard upward; other searches draw from Lazybones,
		// Fool, Feeble or Coward upward. The +1 makes the top value reachable, because the integer
		// Range excludes its maximum.
		if(_SelectSearchData.searchID == SearchID.RareSearch)
		{
		 Dilig = (Diligence)UnityEngine.Random.Range((int)Diligence.Standard,(int)Diligence.Workholick+1);
		 Inteil = (Intelligence)UnityEngine.Random.Range((int)Intelligence.Standard,(int)Intelligence.Genius+1);
		 Physic = (Physical)UnityEngine.Random.Range((int)Physical.Standard,(int)Physical.Athletic+1);
		 Corage = (Courage)UnityEngine.Random.Range((int)Courage.Standard,(int)Courage.Heroic+1);
		}
		else
		{
		 Dilig = (Diligence)UnityEngine.Random.Range((int)Diligence.Lazybones,(int)Diligence.Workholick+1);
		 Inteil = (Intelligence)UnityEngine.Random.Range((int)Intelligence.Fool,(int)Intelligence.Genius+1);
		 Physic = (Physical)UnityEngine.Random.Range((int)Physical.Feeble,(int)Physical.Athletic+1);
		 Corage = (Courage)UnityEngine.Random.Range((int)Courage.Coward,(int)Courage.Heroic+1);
		}
		
		// Base stats are fixed at 10; the rolled points go in as bonus stats.
		newUnit.Set_Stat(10, 10, 10,Dilig , Inteil, Physic, Corage);
		newUnit.Set_ADDStat(AddATK,AddDEF,AddEXP,0);
		newUnit.Set_Skill();
		newUnit.Set_DefaultItem();
		
        // Male names come from index 1 to 175 and female names from 1 to 280. A unit of any other
        // gender gets no name here.
        if (PlayerData.instance.unitpackDB.GetUnitGender((UnitID)newUnit.unitID) == UnitGender.Male)
        {
            newUnit.nameidx = CharactorUI.Convert_Name(UnityEngine.Random.Range(1, 176), UnitGender.Male);
            newUnit.Name = CharactorUI.Find_Name(newUnit.nameidx, UnitGender.Male);
        }
        else if (PlayerData.instance.unitpackDB.GetUnitGender((UnitID)newUnit.unitID) == UnitGender.Female)
        {
            newUnit.nameidx = CharactorUI.Convert_Name(UnityEngine.Random.Range(1, 281), UnitGender.Female);
            newUnit.Name = CharactorUI.Find_Name(newUnit.nameidx, UnitGender.Female);
        }
		
		Singleton<MDNetwork>.Instance.WebRequestUnitSearch(_selectPlaceID, selectBuytype, selectPrice, newUnit.unitID, newUnit.rarity);
		
		resultUnit.Clear();
		resultUnit.Add(newUnit);
		
		SlotAnim = true;
    }

    /// <summary>
    /// Activates the result panel and gives it the units and the selection. Its Awake is called
    /// after the data is set, and then this screen is hidden.
    /// </summary>
    public void SendResult(List<CharactorUI> resultlist)
	{
		randomslotPack.gameObject.SetActiveRecursively(true);
		randomslotPack.Res_RunSlot(resultlist, selectModeID, _selectPlaceID, selectBuytype, selectPrice);
		randomslotPack.Awake();
		
		this.gameObject.SetActiveRecursively(false);
    }

    public void CloseOrBack_SendMessage()
    {
    }
	
	public GameObject GetGameobject()
	{
		return (this.gameObject);
	}
}
