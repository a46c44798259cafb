/*
 * Shows one unit in a selectable slot. Set stores a CharactorUI and calls Rebuild, which fills the
 * icon, level, name, rarity star and party badge from it. With no unit, Rebuild fades every widget
 * to alpha 0 instead. Convert_partNum turns the unit's idx into a team badge sprite name, using
 * PlayerData.instance.PartyslotCanUse to decide which bands may show one. OnClick passes the slot
 * to UnitMan.SelectUnit, but only while a unit is set.
 */
using UnityEngine;

public class ExamUnitSlot : MonoBehaviour {

	
	public ExamUnitManger UnitMan;
	public CharactorUI UnitUI;
	
	public UISprite _frame;
	public UISprite _partynum;
	public UISprite _icon;
	public UILabel _lev;
	public UILabel _name;
	public UISprite rarity;	
	
	/// <summary>
	/// Copied from UnitUI.idx whenever Rebuild runs with a unit. It is -1 until the first unit
	/// arrives and keeps its last value after the slot is emptied.
	/// </summary>
	public int Idx = -1;



	public void Set ( CharactorUI UnitUI )
	{
		this.UnitUI = UnitUI;
		Rebuild();
	}
	
	public void Rebuild ()
	{
		
		if(UnitUI != null)
		{
			_frame.alpha = 1.0f;
			_partynum.alpha = 1.0f;
			_icon.alpha = 1.0f;
			_lev.alpha = 1.0f;
			_name.alpha = 1.0f;
			rarity.alpha = 1.0f;
			
			
			Idx = UnitUI.idx;
			
			// Only units flagged isreadyslot show the badge, and its sprite can still be empty
			// when Convert_partNum finds no usable band.
			if(UnitUI.isreadyslot == true)
			{
				_partynum.gameObject.active = true;
				_partynum.spriteName = Convert_partNum(UnitUI.idx);	
			}
			else
			{
				_partynum.gameObject.active = false;
			}
			
			
			if(_icon != null)
			{
				_icon.spriteName = UnitUI.spriteName;
			}

			_lev.text = "Lv" + UnitUI.lev.ToString();	
			
			
			_name.text = UnitUI.Name;
			if(UnitUI.rarity == Rarity.Common)
			{
				rarity.alpha = 1.0f;
				rarity.spriteName = "star1";	
			}
			else if(UnitUI.rarity == Rarity.Veteran)
			{
				rarity.alpha = 1.0f;
				rarity.spriteName = "star2";		
			}
			else if(UnitUI.rarity == Rarity.Elite)
			{
				rarity.alpha = 1.0f;
				rarity.spriteName = "star3";		
			}
			else if(UnitUI.rarity == Rarity.Ace)
			{	
				rarity.alpha = 1.0f;
				rarity.spriteName = "star4";		
			}
			else if(UnitUI.rarity == Rarity.Hero)
			{
				rarity.alpha = 1.0f;
				rarity.spriteName = "star5";			
			}
			else if(UnitUI.rarity == Rarity.Legendary)
			{
				rarity.alpha = 1.0f;
				rarity.spriteName = "star6";	
			}
			else
			{
				rarity.alpha = 0;
			}
		}
		else
		{
			// An empty slot is hidden by alpha alone, so the widgets stay active in the hierarchy.
			_frame.alpha = 0;
			_partynum.alpha = 0;
			_icon.alpha = 0;
			_lev.alpha = 0;
			_name.alpha = 0;
			rarity.alpha = 0;
		}

	}
	
	/// <summary>
	/// Splits index into bands of five: 0-4 is band 0, 5-9 is band 1, and so on up to 20-24 as band
	/// 4. For example, 12 falls in band 2 and returns "team_icon_3" when PartyslotCanUse[2] is
	/// true. Negative indices, indices of 25 or more, and bands switched off all return
	/// string.Empty.
	/// </summary>
	public string Convert_partNum(int index)
	{
		int temp = -1; 	
		
		if(index < 25)	
		{
			if(index < 20)
			{
				if(index < 15)
				{
					if(index < 10)
					{
						if(index < 5)
						{
							if(index >= 0)
							{
								if(PlayerData.instance.PartyslotCanUse[0] == true)
								{
									temp = 0;	
								}
							}	
						}
						else
						{
							if(PlayerData.instance.PartyslotCanUse[1] == true)
							{
								temp = 1;
							}
						}
					}
					else
					{
						if(PlayerData.instance.PartyslotCanUse[2] == true)
						{
							temp = 2;
						}
					}
				}
				else
				{
					if(PlayerData.instance.PartyslotCanUse[3] == true)
					{
						temp = 3;	
					}
				}
			}
			else
			{
				if(PlayerData.instance.PartyslotCanUse[4] == true)
				{
					temp = 4;
				}
			}
		}
		switch(temp)
		{
		case 0:
			return "team_icon_1";
		case 1:
			return "team_icon_2";
		case 2:
			return "team_icon_3";
		case 3:
			return "team_icon_4";
		case 4:
			return "team_icon_5";
		default:
			return string.Empty;
		}
	}
	
	public void OnClick ()
	{
		// Clicks on an empty slot are ignored.
		if(UnitUI != null)
		{	
			UnitMan.SelectUnit(this);	
		}
		
	}
}
