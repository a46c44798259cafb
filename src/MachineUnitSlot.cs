/*
 * Displays one unit in the picker and forwards clicks to MachineUnitManger. Rebuild sets bselect
 * and then calls Set, which either hides the slot for null or fills its party badge, icon,
 * experience bar, level, name and rarity stars. OnClick passes the slot back to SelectUnit only
 * while the slot isn't selected.
 */
using UnityEngine;

public class MachineUnitSlot : MonoBehaviour 
{
	/// <summary>
	/// Copied from the unit's idx by Set. It keeps its old value when the slot is hidden.
	/// </summary>
	public int Idx = -1;
	
	public MachineUnitManger UnitMan;

	public CharactorUI UnitUI;

	public UISprite _partynum;

	public UISprite _icon;
	public UISprite _exp;
	public UILabel _lev;
	public UILabel _name;
	
	public UISprite rarity;

	/// <summary>
	/// Written by Rebuild before Set. It dims the icon and blocks OnClick.
	/// </summary>
	public bool bselect = false;

	public void Set(CharactorUI UnitUI)
	{
		if (UnitUI != null)
		{
            this.gameObject.SetActiveRecursively(true);
			
			this.UnitUI = UnitUI;

			Idx = UnitUI.idx;

            // Only units flagged as sitting in a ready slot get the party badge.
            if (UnitUI.isreadyslot)
            {
                _partynum.alpha = 1;
                _partynum.spriteName = Convert_partNum(UnitUI.idx);
            }
            else
            {
                _partynum.alpha = 0;
            }

			// _icon is optional; when it is missing, the dimming and sprite are skipped.
			if(_icon != null)
			{
				if(bselect)
				{
					_icon.alpha = 0.5f;
				}
				else
				{
					_icon.alpha = 1.0f;
				}
				_icon.spriteName = UnitUI.spriteName;
			}

            // A zero max or zero exp gives an empty bar and avoids a division by zero. Example: 30
            // of 120 scales the bar to 0.25, and a negative ratio is raised to 0.
            if (UnitUI.current_exp_Max == 0 || UnitUI.current_exp == 0)
            {
                _exp.transform.localScale = new Vector3(0, 1, 1);
            }
            else
            {
                float f1 = (float)UnitUI.current_exp / (float)UnitUI.current_exp_Max;

                if (f1 < 0) f1 = 0;

                _exp.transform.localScale = new Vector3(f1, 1, 1);
            }
            
			_lev.text = "Lv" + UnitUI.lev;

            // The name is filled from nameidx on first display when it is empty.
            if (string.IsNullOrEmpty(UnitUI.Name))
            {
                UnitUI.Set_Name(UnitUI.nameidx);
            }
            
			_name.text = UnitUI.Name;


			// Six rarities map to star1 through star6, and any other value hides the stars.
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

            else if (UnitUI.rarity == Rarity.Legendary)
            {
                rarity.alpha = 1.0f;
                rarity.spriteName = "star6";

            }

			else
			{
				rarity.alpha = 0.0f;
			}            
		}
		else
		{
            this.gameObject.SetActiveRecursively(false);
		}
	}

    /// <summary>
    /// Maps a party position from 0 to 24 to its party's badge, five positions per party, but only
    /// when PartyslotCanUse allows that party. Example: idx 12 belongs to party 2 and gives
    /// team_icon_3. Out-of-range positions and unusable parties give an empty string.
    /// </summary>
    public string Convert_partNum(int index)
    {
        int num = -1;

        if (index < 25)
        {
            if (index < 20)
            {
                if (index < 15)
                {
                    if (index < 10)
                    {
                        if (index < 5)
                        {
                            if (index >= 0)
                            {
                                if (PlayerData.instance.PartyslotCanUse[0])
                                    num = 0;
                            }
                        }
                        else
                        {
                            if (PlayerData.instance.PartyslotCanUse[1])
                                num = 1;
                        }
                    }
                    else
                    {
                        if (PlayerData.instance.PartyslotCanUse[2])
                            num = 2;
                    }
                }
                else
                {
                    if (PlayerData.instance.PartyslotCanUse[3])
                        num = 3;
                }
            }
            else
            {
                if (PlayerData.instance.PartyslotCanUse[4])
                    num = 4;
            }
        }

        switch (num)
        {
            case 0: return "team_icon_1";
            case 1: return "team_icon_2";
            case 2: return "team_icon_3";
            case 3: return "team_icon_4";
            case 4: return "team_icon_5";
        }

        return string.Empty;
    }

	public void OnClick()
	{
		// Selected units can't be picked a second time.
		if (bselect == false) 
		{
			UnitMan.SelectUnit(this);
		}
	}
}
