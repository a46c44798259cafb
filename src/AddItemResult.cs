/*
 * Decides which unit, if any, receives a newly obtained item, then shows the outcome in this
 * popup. Check_Item searches in three passes: the main party, then the other parties merged, then
 * the bench. Each pass is sorted by summed stat bonuses, highest first, and the first unit that
 * can equip the item and gains from it wins. A party hit goes to Set_add_ready and a bench hit to
 * Set_add_have; both fill the same labels and sprites and swap the item into that unit's
 * equipment. With no hit, or with auto-equip off, Set_Notexist shows the item alone and stores it
 * in the player's inventory. Check_Item raises PlayerData's stackitem_showing flag, and OnClose
 * lowers it.
 */
using UnityEngine;
using System.Collections.Generic;



/// <summary>
/// Popup component; its IpanelDepthManager members let a panel manager close it or fetch its
/// GameObject.
/// </summary>
public class AddItemResult : MonoBehaviour, IpanelDepthManager 
{
	public	UISprite			_partyicon;
	public	UILabel				_partylabel;
	public	UILabel				_name;
	public	UISprite			_id;
	public	UISprite			_uniticon;
	public	UILabel				_message;
	public	UISprite				_itemicon;
	/// <summary>
	/// Parent of the child labels named "max" and "now", looked up by name each time an item is
	/// shown.
	/// </summary>
	public Transform			Transform_durability;
	public UILabel				_itemName;
	public 	UILabel				_itemDesc;
	/// <summary>
	/// Shows the recipient unit's rarity as star1 to star6; it is hidden when no unit is shown or
	/// the rarity is none of those six.
	/// </summary>
	public 	UISprite			rarity;
	/// <summary>
	/// The item passed to the latest Check_Item call.
	/// </summary>
	public		ItemUI			targetItem;
	/// <summary>
	/// Atlas for item ids below 2000; m_kSkllAtlas serves ids from 2000 up, which are handled as
	/// power skills.
	/// </summary>
	public UIAtlas m_kItemAtlas;
	public UIAtlas m_kSkllAtlas;

	/// <summary>
	/// Entries 0 to 4 show cumulative stars for Base through Star4, and entry 5 alone stands for
	/// Star5. Entries are indexed directly when stars are shown, so the list needs at least six;
	/// only the hiding loop skips null entries.
	/// </summary>
	public List<UISprite>		star_icon = new List<UISprite>();

	public InventoryManager	m_kInventoryMgr;
	public UnitInvenEdit m_kInventory;

	/// <summary>
	/// Picks a recipient for itemUI and shows the result. One of Set_add_ready, Set_add_have or
	/// Set_Notexist runs, and the search stops at the first unit that qualifies.
	/// </summary>
	public void Check_Item(ItemUI itemUI)
	{
		// Raised before the auto-equip check, so it is set on every path; OnClose clears it.
		PlayerData.instance.stackitem_showing = true;

		targetItem = itemUI;
	
		CharactorUI		tempUnitUI = null;
		List<CharactorUI> PartyUnitSortList = new List<CharactorUI>();
		bool			CheckContinue = false;
		bool			CheckContinue_	= false;
		bool			CheckContinue__ = false;

		// With auto-equip off, no unit is considered and the item goes straight to the inventory.
		if(PlayerData.instance.m_bIsAutoEquip == false)
		{
			Set_Notexist (targetItem);
			return;
		}
		
		int PartyIdx = -1;
		int Partyslot_main_Idx = -1;
		// The first slot flagged true in PartyslotbMain is the main party. If none is flagged,
		// PartyIdx stays -1 and no branch below matches, so the first two passes get empty lists
		// and only the bench is searched.
		for (int i = 0; i < PlayerData.instance.PartyslotbMain.Count; i++) {
			if( PlayerData.instance.PartyslotbMain[i] ) {
				PartyIdx = i;
				break;
			}
		}

		PartyUnitSortList.Clear ();
		
		Partyslot_main_Idx = PartyIdx;
		if (PartyIdx == 0) {
			// The new List means the sort below reorders this copy, not the party's own
			// MYTEAMDATA.
			PartyUnitSortList = new List<CharactorUI>( PlayerData.instance._PartyManager.GetPartyByID (EPartyID.PID_PARTY1).MYTEAMDATA );
		} else if (PartyIdx == 1) {
			PartyUnitSortList = new List<CharactorUI>( PlayerData.instance._PartyManager.GetPartyByID (EPartyID.PID_PARTY2).MYTEAMDATA );
		} else if (PartyIdx == 2) {
			PartyUnitSortList = new List<CharactorUI>( PlayerData.instance._PartyManager.GetPartyByID (EPartyID.PID_PARTY3).MYTEAMDATA );
		} else if (PartyIdx == 3) {
			PartyUnitSortList = new List<CharactorUI>( PlayerData.instance._PartyManager.GetPartyByID (EPartyID.PID_PARTY4).MYTEAMDATA );
		} else if (PartyIdx == 4) {
			PartyUnitSortList = new List<CharactorUI>( PlayerData.instance._PartyManager.GetPartyByID (EPartyID.PID_PARTY5).MYTEAMDATA );
		}
		
		foreach( CharactorUI tempTeamData in PartyUnitSortList )
		{
			// Sort key: the three stat bonuses plus addPoint, written onto each unit before
			// sorting.
			tempTeamData.m_fTotalStat = tempTeamData.VITAL_ADD + tempTeamData.ATK_ADD + tempTeamData.DEF_ADD + tempTeamData.addPoint;
		}
		
		// Comparing t2 to t1 sorts descending, so the strongest unit is offered the item first.
		// List.Sort is not stable, so units with equal totals may come in any order.
		PartyUnitSortList.Sort(
			delegate(
				CharactorUI t1, 
				CharactorUI t2
				)
		{
				return t2.m_fTotalStat.CompareTo(t1.m_fTotalStat);
			}
		);
		
		foreach( CharactorUI tempUnitUI_ in PartyUnitSortList )
		{
			// Units whose type can't equip the item are skipped before CheckContinue is touched.
			if( !PlayerData.instance.itemDB.Can_Equip( targetItem.itemID, (UnitID)tempUnitUI_.unitID ) ) continue;
			// Starts true, so a unit with nothing equipped in the item's category accepts the
			// item.
			CheckContinue = true;
			
			for( int i=0; i<tempUnitUI_.heroinven.item.Count; i++ )
			{
				// Only equipped items in the new item's category are compared.
				if( ItemDB.Get_ItemCategory( targetItem.itemID ) == ItemDB.Get_ItemCategory( tempUnitUI_.heroinven.item[i].itemID ) )
				{


			// More stars wins outright, equal stars needs strictly higher durability, and fewer
			// stars rejects the unit. Example: a new Star2 beats an equipped Star1, but a new
			// Star2 at durability 5 loses to an equipped Star2 at durability 5.
			if(targetItem.star > (ItemStar)((int)tempUnitUI_.heroinven.item[i].star))
				{
						CheckContinue = true;
				}
				else if(targetItem.star == tempUnitUI_.heroinven.item[i].star)
					{
				if (targetItem.durability > tempUnitUI_.heroinven.item[i].durability)
				{
					CheckContinue = true;
						}
						else
						{
					CheckContinue = false;
					// The first losing comparison ends this unit's check with CheckContinue false.
					break;
				}
			}
			else
			{
				CheckContinue =false;
				break;
			}
				}
			}
			
			if( CheckContinue )
			{
				tempUnitUI = tempUnitUI_;
				// Main-party hit: the main slot index picks the team icon and party name.
				Set_add_ready( tempUnitUI, targetItem , Partyslot_main_Idx);
				return;
			}
		}
		
		
		
		
		
		
		
		
		
		
		// Second pass: every party except the main one, appended in party order into one list.
		PartyIdx = -1;
		PartyUnitSortList.Clear ();
		
		if (Partyslot_main_Idx == 0) 
		{
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY2).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY3).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY4).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY5).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
		} 
		else if (Partyslot_main_Idx == 1) 
		{
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY1).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY3).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY4).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY5).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
		} 
		else if (Partyslot_main_Idx == 2) 
		{
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY1).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY2).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY4).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY5).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
		} 
		else if (Partyslot_main_Idx == 3) 
		{
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY1).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY2).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY3).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY5).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
		} 
		else if (Partyslot_main_Idx == 4) 
		{
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY1).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY2).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY3).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
			foreach( CharactorUI tempTeamData_ in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY4).MYTEAMDATA )
			{
				PartyUnitSortList.Add( tempTeamData_ );
			}
		} 





		
		
		
		// Same stat sum and descending sort as the first pass, now across all merged parties. A
		// strong unit in a later party can therefore come before a weak unit in an earlier one.
		foreach( CharactorUI tempTeamData in PartyUnitSortList )
		{
			tempTeamData.m_fTotalStat = tempTeamData.VITAL_ADD + tempTeamData.ATK_ADD + tempTeamData.DEF_ADD + tempTeamData.addPoint;
		}
		
		PartyUnitSortList.Sort(
			delegate(
				CharactorUI t1, 
				CharactorUI t2
				)
		{
			return t2.m_fTotalStat.CompareTo(t1.m_fTotalStat);
		}
		);
		
		
		foreach( CharactorUI tempUnitUI_ in PartyUnitSortList )
		{
			// Same upgrade rule as the first pass, tracked in CheckContinue_.
			if( !PlayerData.instance.itemDB.Can_Equip( targetItem.itemID, (UnitID)tempUnitUI_.unitID ) ) continue;
			CheckContinue_ = true;
			
			for( int i=0; i<tempUnitUI_.heroinven.item.Count; i++ )
			{
				if( ItemDB.Get_ItemCategory( targetItem.itemID ) == ItemDB.Get_ItemCategory( tempUnitUI_.heroinven.item[i].itemID ) )
				{
					
					
					if(targetItem.star > (ItemStar)((int)tempUnitUI_.heroinven.item[i].star))
					{
						CheckContinue_ = true;
					}
					else if(targetItem.star == tempUnitUI_.heroinven.item[i].star)
					{
						if (targetItem.durability > tempUnitUI_.heroinven.item[i].durability)
						{
							CheckContinue_ = true;
						}
						else
						{
							CheckContinue_ = false;
							break;
						}
					}
					else
					{
						CheckContinue_ =false;
						break;
					}
				}
			}
			
			if( CheckContinue_ )
			{
				tempUnitUI = tempUnitUI_;


				// The merged list has no party membership, so the unit's party is found again by
				// WholeIdx, checking party 1 through 5 in order. If none contains the unit,
				// PartyIdx stays -1.
				if( PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY1).CheckContainUnit ( tempUnitUI.WholeIdx ) )
				{
					PartyIdx = 0;
				} else if( PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY2).CheckContainUnit ( tempUnitUI.WholeIdx ) )
				{
					PartyIdx = 1;
				} else if( PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY3).CheckContainUnit ( tempUnitUI.WholeIdx ) )
				{
					PartyIdx = 2;
				} else if( PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY4).CheckContainUnit ( tempUnitUI.WholeIdx ) )
				{
					PartyIdx = 3;
				} else if( PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY5).CheckContainUnit ( tempUnitUI.WholeIdx ) )
				{
					PartyIdx = 4;
				}
				
				Set_add_ready( tempUnitUI, targetItem , PartyIdx);
						return;
					}
					}
		
		
		
		
		
		
		
		
		
		
		
		// Third pass: bench units only, with the same sort and upgrade rule.
		PartyIdx = -1;
		PartyUnitSortList.Clear ();
		
		PartyUnitSortList = new List<CharactorUI>( PlayerData.instance._PartyManager.GetPartyByID (EPartyID.PID_BENCH).MYTEAMDATA );
		
		
		
		
		
		
		foreach( CharactorUI tempTeamData in PartyUnitSortList )
		{
			tempTeamData.m_fTotalStat = tempTeamData.VITAL_ADD + tempTeamData.ATK_ADD + tempTeamData.DEF_ADD + tempTeamData.addPoint;
		}
		
		PartyUnitSortList.Sort(
			delegate(
				CharactorUI t1, 
				CharactorUI t2
				)
		{
			return t2.m_fTotalStat.CompareTo(t1.m_fTotalStat);
		}
		);
		
		
		foreach( CharactorUI tempUnitUI_ in PartyUnitSortList )
		{
			if( !PlayerData.instance.itemDB.Can_Equip( targetItem.itemID, (UnitID)tempUnitUI_.unitID ) ) continue;
			CheckContinue__ = true;
			
			for( int i=0; i<tempUnitUI_.heroinven.item.Count; i++ )
			{
				if( ItemDB.Get_ItemCategory( targetItem.itemID ) == ItemDB.Get_ItemCategory( tempUnitUI_.heroinven.item[i].itemID ) )
				{
					
					
					if(targetItem.star > (ItemStar)((int)tempUnitUI_.heroinven.item[i].star))
					{
						CheckContinue__ = true;
					}
					else if(targetItem.star == tempUnitUI_.heroinven.item[i].star)
					{
						if (targetItem.durability > tempUnitUI_.heroinven.item[i].durability)
						{
							CheckContinue__ = true;
						}
						else
						{
							CheckContinue__ = false;
							break;
						}
					}
					else
					{
						CheckContinue__ =false;
						break;
					}
				}
			}
			
			if( CheckContinue__ )
			{
				tempUnitUI = tempUnitUI_;
				// Bench hit: the same swap as a party hit, but shown without a party icon or
				// label.
				Set_add_have (tempUnitUI, targetItem);
				return;
			}
		}
		
	 
		// No eligible unit gains from the item, so it is kept in the inventory instead.
		Set_Notexist (targetItem);
		
	}
	
	/// <summary>
	/// Shows the chosen party unit and the item, then equips the item on that unit. partyidx 0 to 4
	/// selects team_icon_1 to team_icon_5 and the matching party_name entry.
	/// </summary>
	public void Set_add_ready(CharactorUI _UnitUI, ItemUI itemUI, int partyidx)
	{
			CharactorUI		tempUnitUI = null;
			// Looks up the unit by WholeIdx and falls back to the passed unit when the lookup
			// gives null. Every change below, including the equipment swap, lands on whichever
			// object was picked.
			PlayerData.instance.GetCharactorUI( _UnitUI.WholeIdx, ref tempUnitUI );
			
			if( tempUnitUI == null )
			{
				tempUnitUI = _UnitUI;
			}
		
		
		
			// The switch covers 0 to 4 only; for any other value, the sprite name and label text
			// keep what they already held.
			_partyicon.alpha = 1f;
			_partylabel.alpha = 1f;

			//	파티 아이콘
		switch (partyidx) {
		case 0 :
				_partyicon.spriteName = "team_icon_1";
			_partylabel.text = PlayerData.instance.party_name[(int)partyidx];
				break;
		case 1 :
			_partyicon.spriteName = "team_icon_2";
			_partylabel.text = PlayerData.instance.party_name[(int)partyidx];
			break;
		case 2 :
			_partyicon.spriteName = "team_icon_3";
			_partylabel.text = PlayerData.instance.party_name[(int)partyidx];
			break;
		case 3 :
			_partyicon.spriteName = "team_icon_4";
			_partylabel.text = PlayerData.instance.party_name[(int)partyidx];
			break;
		case 4 :
			_partyicon.spriteName = "team_icon_5";
			_partylabel.text = PlayerData.instance.party_name[(int)partyidx];
			break;
		}

			//	캐릭터 이름	
			_name.alpha = 1f;
		_name.text = tempUnitUI.Name;
			
			//	캐릭터 타이틀
			_id.alpha = 1f;
			// The title sprite name is "title_" followed by the unit id's ToString text.
			_id.spriteName = "title_" + tempUnitUI.unitID.ToString();
			
			//	캐릭터 이미지
			_uniticon.alpha = 1f;
		_uniticon.spriteName = tempUnitUI.spriteName;
			
			//	캐릭터 희귀도
		if(tempUnitUI.rarity == Rarity.Common) {
				rarity.alpha = 1f;
				rarity.spriteName = "star1";
			}
		else if(tempUnitUI.rarity == Rarity.Veteran) {
				rarity.alpha = 1f;
				rarity.spriteName = "star2";
			}
		else if(tempUnitUI.rarity == Rarity.Elite) {
				rarity.alpha = 1f;
				rarity.spriteName = "star3";
			}
		else if(tempUnitUI.rarity == Rarity.Ace) {
				rarity.alpha = 1f;
				rarity.spriteName = "star4";
			}
		else if(tempUnitUI.rarity == Rarity.Hero) {
				rarity.alpha = 1f;
				rarity.spriteName = "star5";
			}
		else if(tempUnitUI.rarity == Rarity.Legendary) {
				rarity.alpha = 1f;
				rarity.spriteName = "star6";
			}
		else {
				rarity.alpha = 0f;
			}
			
			//	메세지 출력
			_message.text = Localization.instance.Get( "addready_additemresult" );
			
			//	아이템 이미지
			_itemicon.spriteName = itemUI.spritename;
			
			//	아이템 별개수
			foreach(UISprite star in star_icon) {
				// Hides every star first, so stars from a previously shown item don't remain
				// visible.
				if(star != null)
					star.alpha = 0;
			}
			
		// Base shows one star and each tier adds one, so Star4 shows five. Star5 hides those five
		// and shows entry 5 alone. Any other value leaves every star hidden.
		if(itemUI.star == ItemStar.Base) star_icon[0].alpha = 1f;
			else if(itemUI.star == ItemStar.Star1) { star_icon[0].alpha = 1f; star_icon[1].alpha = 1f; }
			else if(itemUI.star == ItemStar.Star2) { star_icon[0].alpha = 1f; star_icon[1].alpha = 1f; star_icon[2].alpha = 1f; }
			else if(itemUI.star == ItemStar.Star3) { star_icon[0].alpha = 1f; star_icon[1].alpha = 1f; star_icon[2].alpha = 1f; star_icon[3].alpha = 1f; }
			else if(itemUI.star == ItemStar.Star4) { star_icon[0].alpha = 1f; star_icon[1].alpha = 1f; star_icon[2].alpha = 1f; star_icon[3].alpha = 1f; star_icon[4].alpha = 1f; }
			else if(itemUI.star == ItemStar.Star5) { star_icon[0].alpha = 0f; star_icon[1].alpha = 0f; star_icon[2].alpha = 0f; star_icon[3].alpha = 0f; star_icon[4].alpha = 0f; star_icon[5].alpha = 1f; }
			

			//	아이템 내구성
			UILabel max1 = Utilities.FindComponent<UILabel>(Transform_durability, "max");
			UILabel now = Utilities.FindComponent<UILabel>(Transform_durability, "now");

		// A base item at Base star shows no durability. Otherwise both labels show with empty
		// text, and only the colour of "now" carries meaning: black above 4, red at 4 or below. So
		// durability 5 is black and 4 is red.
		if (itemUI.isbaseitem == true && itemUI.star == ItemStar.Base)
		{
			max1.alpha = 0;
				now.alpha = 0;
			}
			else
			{
				max1.alpha = 1;
				now.alpha = 1;
						
				max1.text = string.Empty;
				now.text = string.Empty;
				
			if(itemUI.durability > 4)  {
					now.color = Color.black;
				}
				else {
					now.color = Color.red;
				}
			}
			
			
						
			// key becomes the name lookup and strKey the description stem, both starting from the
			// itemID's text.
			string key = itemUI.itemID.ToString();
		string strKey = itemUI.itemID.ToString();

		// For Star5, the first "h_" found anywhere in the text is removed. The name key then gets
		// the "HonorStoreItem_" prefix and is upper-cased. Example: "h_abc" gives the name key
		// "HonorStoreItem_ABC" and the description stem "abc".
		if(itemUI.star == ItemStar.Star5) {
			string remove = "h_";
			int index = key.IndexOf( remove);
			key = (index < 0) ? key : key.Remove( index, remove.Length);
			
			key = "HonorStoreItem_" + key.ToUpper();
			
			index = strKey.IndexOf( remove);
			strKey = (index < 0) ? strKey : strKey.Remove( index, remove.Length);
		}
		
		_itemName.text = Localization.instance.Get( key );
			
		// Ids below 2000 are items, and their description key is stem + numeric star value +
		// "_desc", so stem "abc" with star value 2 reads "abc2_desc". Ids from 2000 up are power
		// skills.
		if((int)itemUI.itemID < 2000) {
			_itemDesc.text = Localization.instance.Get( strKey + ((int)itemUI.star).ToString() + "_desc" );
		}
		else {
			// The power skill id is the item id minus 2000, so 2003 gives 3. The skill's amount at
			// the item's level is formatted into the localized text, so m_iLevel must be a valid
			// index into m_kAmount.
			PowerSkillID powerSkillID = (PowerSkillID)((int)itemUI.itemID - 2000);
			SceneInGame scene = SceneManager.Instance.GetScene<SceneInGame>();
			PowerSkillInfo powerSkillInfo = scene.GetPowerSkillInfo( powerSkillID );

			float		Amount = powerSkillInfo.m_kAmount[itemUI.m_iLevel];
			_itemDesc.text = string.Format(Localization.instance.Get(strKey + "_desc"), Amount);
			}
			
		// Clears the unit's slot for the new item. A base item at Base star is simply removed; any
		// other item in that category is first added to the stacked reward items and saved.
		for( int i=0; i<tempUnitUI.heroinven.item.Count; i++ )
			{
				if( ItemDB.Get_ItemCategory( itemUI.itemID ) == ItemDB.Get_ItemCategory( tempUnitUI.heroinven.item[i].itemID ) )
				{

				if( tempUnitUI.heroinven.item[i].isbaseitem == true && tempUnitUI.heroinven.item[i].star == ItemStar.Base)
					{
						tempUnitUI.heroinven.item.RemoveAt (i);
					}
					else {

					PlayerData.instance.Stack_rewardItem.item.Add (tempUnitUI.heroinven.item[i]);
						
					// Saves over the network when bNetworkPlayerData is set and locally otherwise;
					// the save runs once per displaced item.
					if( GameMain.instance.bNetworkPlayerData ) { 
						PlayerData.instance.Save_StackRewardItem_NET();
					}
					else {
						PlayerData.instance.Stack_rewardItem.Save();
					}
					tempUnitUI.heroinven.item.RemoveAt (i);
					}
				}
			}
			
			
			// The new item is appended only after the old ones are removed, and Apply_Inventory
			// runs once the list is final.
			tempUnitUI.heroinven.item.Add (itemUI);
		tempUnitUI.Apply_Inventory();
	}
	
	
	
	/// <summary>
	/// Same display and equipment swap as Set_add_ready, but for a bench unit: the party icon and
	/// label are hidden and the addhave message is shown.
	/// </summary>
	public void Set_add_have(CharactorUI _UnitUI, ItemUI itemUI)
	{
		CharactorUI		tempUnitUI = null;
		PlayerData.instance.GetCharactorUI( _UnitUI.WholeIdx, ref tempUnitUI );
		
		if( tempUnitUI == null )
		{
			tempUnitUI = _UnitUI;
		}
		
		
		
		// Bench units belong to no party, so these widgets stay hidden.
		_partyicon.alpha = 0f;
		_partylabel.alpha = 0f;


		//	캐릭터 이름	
		_name.alpha = 1f;
		_name.text = tempUnitUI.Name;
		
		//	캐릭터 타이틀
		_id.alpha = 1f;
		_id.spriteName = "title_" + tempUnitUI.unitID.ToString();
		
		//	캐릭터 이미지
		_uniticon.alpha = 1f;
		_uniticon.spriteName = tempUnitUI.spriteName;
		
		//	캐릭터 희귀도
		if(tempUnitUI.rarity == Rarity.Common) {
			rarity.alpha = 1;
			rarity.spriteName = "star1";
		}
		else if(tempUnitUI.rarity == Rarity.Veteran) {
			rarity.alpha = 1;
			rarity.spriteName = "star2";
		}
		else if(tempUnitUI.rarity == Rarity.Elite) {
			rarity.alpha = 1;
			rarity.spriteName = "star3";
		}
		else if(tempUnitUI.rarity == Rarity.Ace) {
			rarity.alpha = 1;
			rarity.spriteName = "star4";
		}
		else if(tempUnitUI.rarity == Rarity.Hero) {
			rarity.alpha = 1;
			rarity.spriteName = "star5";
		}
		else if(tempUnitUI.rarity == Rarity.Legendary) {
			rarity.alpha = 1;
			rarity.spriteName = "star6";
		}
		else {
			rarity.alpha = 0;
		}
		
		//	메세지 출력
		_message.text = Localization.instance.Get( "addhave_additemresult" );
		
		//	아이템 이미지
		if((int)itemUI.itemID < 2000) {
			// Items take m_kItemAtlas and power skills m_kSkllAtlas, split at id 2000. The atlas
			// is set before spriteName so the name resolves in that atlas.
			_itemicon.atlas = m_kItemAtlas;
		}
		else {
			_itemicon.atlas = m_kSkllAtlas;
		}
		_itemicon.spriteName = itemUI.spritename;
		
		//	아이템 별개수
		foreach(UISprite star in star_icon) {
			if(star != null)
				star.alpha = 0;
		}
		
		// Same star mapping as Set_add_ready: one star per tier up to five, with Star5 shown by
		// entry 5 alone.
		if(itemUI.star == ItemStar.Base) star_icon[0].alpha = 1f;
		else if(itemUI.star == ItemStar.Star1) { star_icon[0].alpha = 1f; star_icon[1].alpha = 1f; }
		else if(itemUI.star == ItemStar.Star2) { star_icon[0].alpha = 1f; star_icon[1].alpha = 1f; star_icon[2].alpha = 1f; }
		else if(itemUI.star == ItemStar.Star3) { star_icon[0].alpha = 1f; star_icon[1].alpha = 1f; star_icon[2].alpha = 1f; star_icon[3].alpha = 1f; }
		else if(itemUI.star == ItemStar.Star4) { star_icon[0].alpha = 1f; star_icon[1].alpha = 1f; star_icon[2].alpha = 1f; star_icon[3].alpha = 1f; star_icon[4].alpha = 1f; }
		else if(itemUI.star == ItemStar.Star5) { star_icon[0].alpha = 0f; star_icon[1].alpha = 0f; star_icon[2].alpha = 0f; star_icon[3].alpha = 0f; star_icon[4].alpha = 0f; star_icon[5].alpha = 1f; }
		
		
		//	아이템 내구성
		UILabel max1 = Utilities.FindComponent<UILabel>(Transform_durability, "max");
		UILabel now = Utilities.FindComponent<UILabel>(Transform_durability, "now");
		
		// A base item at Base star hides durability; otherwise "now" is black above 4 and red at 4
		// or below.
		if (itemUI.isbaseitem == true && itemUI.star == ItemStar.Base)
		{
			max1.alpha = 0;
			now.alpha = 0;
		}
		else
		{
			max1.alpha = 1;
			now.alpha = 1;
			
			max1.text = string.Empty;
			now.text = string.Empty;

			if(itemUI.durability > 4)  {
				now.color = Color.black;
			}
			else {
				now.color = Color.red;
			}
		}
		
		
		
		string key = itemUI.itemID.ToString();
		string strKey = itemUI.itemID.ToString();
		

		// Same Star5 rewrite as Set_add_ready: drop the first "h_", then prefix and upper-case the
		// name key.
		if(itemUI.star == ItemStar.Star5) {
			string remove = "h_";
			int index = key.IndexOf( remove);
			key = (index < 0) ? key : key.Remove( index, remove.Length);
			
			key = "HonorStoreItem_" + key.ToUpper();
			
			index = strKey.IndexOf( remove);
			strKey = (index < 0) ? strKey : strKey.Remove( index, remove.Length);
		}
		
		_itemName.text = Localization.instance.Get( key );
		
		// Same split at 2000 between item descriptions keyed by star and power-skill descriptions
		// formatted with the level's amount.
		if((int)itemUI.itemID < 2000) {
			_itemDesc.text = Localization.instance.Get( strKey + ((int)itemUI.star).ToString() + "_desc" );
		}
		else {
			PowerSkillID powerSkillID = (PowerSkillID)((int)itemUI.itemID - 2000);
			SceneInGame scene = SceneManager.Instance.GetScene<SceneInGame>();
			PowerSkillInfo powerSkillInfo = scene.GetPowerSkillInfo( powerSkillID );
			
			float		Amount = powerSkillInfo.m_kAmount[itemUI.m_iLevel];
			_itemDesc.text = string.Format(Localization.instance.Get(strKey + "_desc"), Amount);
		}
		
		
		
	// Same slot swap as Set_add_ready. Displaced non-base items go to the stacked rewards and are
	// saved; the new item is then appended and applied.
	for( int i=0; i<tempUnitUI.heroinven.item.Count; i++ )
		{
			if( ItemDB.Get_ItemCategory( itemUI.itemID ) == ItemDB.Get_ItemCategory( tempUnitUI.heroinven.item[i].itemID ) )
			{

			if( tempUnitUI.heroinven.item[i].isbaseitem == true && tempUnitUI.heroinven.item[i].star == ItemStar.Base)
				{
					tempUnitUI.heroinven.item.RemoveAt (i);
				}
				else {

				PlayerData.instance.Stack_rewardItem.item.Add (tempUnitUI.heroinven.item[i]);
					
				if( GameMain.instance.bNetworkPlayerData ) { 
					PlayerData.instance.Save_StackRewardItem_NET();
				}
				else {
					PlayerData.instance.Stack_rewardItem.Save();
				}
				tempUnitUI.heroinven.item.RemoveAt (i);
				}
			}
		}
		
		
		tempUnitUI.heroinven.item.Add (itemUI);
		tempUnitUI.Apply_Inventory();
	}
	
	
	/// <summary>
	/// Shows the item without a unit and keeps it in Have_inventory. Reached when auto-equip is off
	/// or no unit in any pass gains from the item.
	/// </summary>
	public void Set_Notexist(ItemUI itemUI)
	{
		// Every unit widget is hidden, since no unit receives the item.
		_partyicon.alpha = 0f;
		_partylabel.alpha = 0f;
		
		//	캐릭터 이름	
		_name.alpha = 0f;
		
		//	캐릭터 타이틀
		_id.alpha = 0f;
		
		//	캐릭터 이미지
		_uniticon.alpha = 0f;
		
		//	캐릭터 희귀도
		rarity.alpha = 0f;
		
		//	메세지 출력
		_message.text = Localization.instance.Get( "addnotexist_additemresult" );
		
		// Picks the atlas with the 2000 split; the same choice is made again just before the
		// sprite name is set.
		if((int)itemUI.itemID < 2000) {
			_itemicon.atlas = m_kItemAtlas;
		}
		else {
			_itemicon.atlas = m_kSkllAtlas;
		}
		
		//	아이템 이미지
		if((int)itemUI.itemID < 2000) {
			_itemicon.atlas = m_kItemAtlas;
		}
		else {
			_itemicon.atlas = m_kSkllAtlas;
		}
		_itemicon.spriteName = itemUI.spritename;
		
		//	아이템 별개수
		foreach(UISprite star in star_icon) {
			if(star != null)
				star.alpha = 0;
		}
		
		// One star per tier from Base to Star4; Star5 is shown by entry 5 alone.
		if(itemUI.star == ItemStar.Base) star_icon[0].alpha = 1f;
		else if(itemUI.star == ItemStar.Star1) { star_icon[0].alpha = 1f; star_icon[1].alpha = 1f; }
		else if(itemUI.star == ItemStar.Star2) { star_icon[0].alpha = 1f; star_icon[1].alpha = 1f; star_icon[2].alpha = 1f; }
		else if(itemUI.star == ItemStar.Star3) { star_icon[0].alpha = 1f; star_icon[1].alpha = 1f; star_icon[2].alpha = 1f; star_icon[3].alpha = 1f; }
		else if(itemUI.star == ItemStar.Star4) { star_icon[0].alpha = 1f; star_icon[1].alpha = 1f; star_icon[2].alpha = 1f; star_icon[3].alpha = 1f; star_icon[4].alpha = 1f; }
		else if(itemUI.star == ItemStar.Star5) { star_icon[0].alpha = 0f; star_icon[1].alpha = 0f; star_icon[2].alpha = 0f; star_icon[3].alpha = 0f; star_icon[4].alpha = 0f; star_icon[5].alpha = 1f; }
		
		
		//	아이템 내구성
		UILabel max1 = Utilities.FindComponent<UILabel>(Transform_durability, "max");
		UILabel now = Utilities.FindComponent<UILabel>(Transform_durability, "now");
		
		// A base item at Base star hides durability; otherwise both labels show and "now" turns
		// red at durability 4 or below.
		if (itemUI.isbaseitem == true && itemUI.star == ItemStar.Base)
		{
			max1.alpha = 0;
			now.alpha = 0;
		}
		else
		{
			max1.alpha = 1;
			now.alpha = 1;
			
			max1.text = string.Empty;
			now.text = string.Empty;

			if(itemUI.durability > 4)  {
				now.color = Color.black;
			}
			else {
				now.color = Color.red;
			}
		}
		
		
		
		string key = itemUI.itemID.ToString();
		string strKey = itemUI.itemID.ToString();
		
		// Star5 items drop the first "h_" and take the upper-cased "HonorStoreItem_" name key, as
		// in the other two display methods.
		if(itemUI.star == ItemStar.Star5) {
			string remove = "h_";
			int index = key.IndexOf( remove);
			key = (index < 0) ? key : key.Remove( index, remove.Length);
			
			key = "HonorStoreItem_" + key.ToUpper();
			
			index = strKey.IndexOf( remove);
			strKey = (index < 0) ? strKey : strKey.Remove( index, remove.Length);
		}

		_itemName.text = Localization.instance.Get( key );
		
		if((int)itemUI.itemID < 2000) {
			_itemDesc.text = Localization.instance.Get( strKey + ((int)itemUI.star).ToString() + "_desc" );
		}
		else {
			PowerSkillID powerSkillID = (PowerSkillID)((int)itemUI.itemID - 2000);
			SceneInGame scene = SceneManager.Instance.GetScene<SceneInGame>();
			PowerSkillInfo powerSkillInfo = scene.GetPowerSkillInfo( powerSkillID );
			
			float		Amount = powerSkillInfo.m_kAmount[itemUI.m_iLevel];
			_itemDesc.text = string.Format(Localization.instance.Get(strKey + "_desc"), Amount);
		}

		// The item is kept rather than equipped; no unit's equipment changes on this path.
		PlayerData.instance.Have_inventory.item.Add (itemUI);
		
		
		// Saves over the network when bNetworkPlayerData is set and locally otherwise.
		if( GameMain.instance.bNetworkPlayerData ) { 
			PlayerData.instance.Save_HaveInventory_NET();
		}
		else {
		PlayerData.instance.Have_inventory.Save();
	}
	}
	
	/// <summary>
	/// Lowers the stackitem_showing flag raised by Check_Item and deactivates this popup together
	/// with its children.
	/// </summary>
	public void OnClose()
	{
		PlayerData.instance.stackitem_showing = false;
		gameObject.SetActiveRecursively(false);
	}

	#region IpanelDepthManager implementaion

	/// <summary>
	/// Close or back requests from the panel manager close the popup the same way OnClose does.
	/// </summary>
	public void CloseOrBack_SendMessage() 
	{
		OnClose();
	}

	/// <summary>
	/// Gives the panel manager this popup's GameObject.
	/// </summary>
	public GameObject GetGameobject() {
		return gameObject;
	}
	#endregion
}
