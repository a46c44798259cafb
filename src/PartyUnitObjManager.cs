/*
 * Fills a fixed row of party slots from a list of units. Each index i ties one PartyUnitObj to its
 * name, level, exp, rarity, add-point and info widgets in the parallel lists. Set stores the units
 * and calls Rebuild. Rebuild hides every slot and then fills slots in order.
 */
using UnityEngine;
using System.Collections.Generic;

public class PartyUnitObjManager : MonoBehaviour
{
	public List<CharactorUI> UnitUIs = new List<CharactorUI>();	
	public List<PartyUnitObj> UnitInfo_ObjMans = new List<PartyUnitObj>();
	public List<UISprite> UnitAdd = new List<UISprite>();
	public List<UILabel> UnitName = new List<UILabel>();
	public List<UILabel> UnitLv = new List<UILabel>();
	public List<UISprite> UnitexpMax = new List<UISprite>();
	public List<UISprite> UnitexpNow = new List<UISprite>();
	public List<UISprite> UnitLevMax = new List<UISprite>();
	public List<UISprite> UnitRarity = new List<UISprite>();
	public List<UISprite> UnitInfo = new List<UISprite>();

	public void Set(List<CharactorUI> _Units, int partyindex)
	{
		UnitUIs = _Units;

		Rebuild();
	}

	public void Rebuild()
	{
		// Clears every slot, including its model and collider, so slots left over from an earlier
		// party never stay visible. Every parallel list must be at least as long as
		// UnitInfo_ObjMans.
		for( int i = 0; i < UnitInfo_ObjMans.Count; i++ )
		{
			UnitInfo_ObjMans[i].Close();
			UnitInfo_ObjMans[i].GetComponent<BoxCollider>().enabled = false;
			UnitAdd[i].gameObject.SetActiveRecursively( false );
			UnitInfo[i].gameObject.SetActiveRecursively( false );
			UnitName[i].alpha = 0;
			UnitLv[i].alpha = 0;
			UnitexpMax[i].alpha = 0;
			UnitexpNow[i].alpha = 0;
			UnitLevMax[i].alpha = 0;
			UnitRarity[i].alpha = 0;
		}

		// Stops at the shorter of the two lists, so extra units are ignored. A unitID of 0 leaves
		// its slot empty.
		for( int i = 0; i < UnitUIs.Count && i < UnitInfo_ObjMans.Count; i++ )
		{
			if( UnitUIs[i].unitID == 0 )
				continue;

			UnitInfo_ObjMans[i].SetUnitData( UnitUIs[i] );
			UnitInfo_ObjMans[i].GetComponent<BoxCollider>().enabled = true;
			UnitName[i].alpha = 1; UnitName[i].text = UnitUIs[i].Name;
			UnitLv[i].alpha = 1; UnitLv[i].text = "Lv" + UnitUIs[i].lev.ToString();

			// Below level 40, the exp bar's x scale is current_exp divided by current_exp_Max.
			// From level 40 up, the max-level sprite shows instead.
			if( UnitUIs[i].lev < 40 )
			{											
				UnitexpMax[i].alpha = 1;
				UnitexpNow[i].alpha = 1;
				
				UnitexpNow[i].transform.localScale = new Vector3( UnitUIs[i].current_exp/UnitUIs[i].current_exp_Max, 1, 1 );
			}
			else
			{
				UnitLevMax[i].alpha = 1;
			}
			
			// Common to Legendary map to star1 through star6. Any other rarity hides the sprite.
			if( UnitUIs[i].rarity == Rarity.Common )
			{
				UnitRarity[i].alpha = 1; UnitRarity[i].spriteName = "star1";
			}
			else if( UnitUIs[i].rarity == Rarity.Veteran )
			{
				UnitRarity[i].alpha = 1; UnitRarity[i].spriteName = "star2";
			}
			else if( UnitUIs[i].rarity == Rarity.Elite )
			{
				UnitRarity[i].alpha = 1; UnitRarity[i].spriteName = "star3";
			}
			else if( UnitUIs[i].rarity == Rarity.Ace )
			{
				UnitRarity[i].alpha = 1; UnitRarity[i].spriteName = "star4";
			}
			else if( UnitUIs[i].rarity == Rarity.Hero )
			{
				UnitRarity[i].alpha = 1; UnitRarity[i].spriteName = "star5";
			}
			else if( UnitUIs[i].rarity == Rarity.Legendary )
			{
				UnitRarity[i].alpha = 1; UnitRarity[i].spriteName = "star6";
			}
			else
			{
				UnitRarity[i].alpha = 0;
			}
			
			// The add badge shows only when addPoint is above zero.
			if( UnitUIs[i].addPoint > 0 )
			{
				UnitAdd[i].gameObject.SetActiveRecursively( true );
			}

			UnitInfo[i].gameObject.SetActiveRecursively( true );
		}
	}
	
	/// <summary>
	/// Destroys each slot's model but leaves the labels and sprites as they are.
	/// </summary>
	public void OnClose()
	{
		for( int i = 0; i < UnitInfo_ObjMans.Count; i++ )
		{
			UnitInfo_ObjMans[i].Close();
		}
	}
}
