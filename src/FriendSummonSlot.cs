/*
 * One list row showing a friend's leader character. Set only stores the FriendData and Rebuild
 * draws it, so callers run Set, then Rebuild. Rebuild shows the name, icon and level. Vitality,
 * attack and defense are each the leader's base value plus its ADD value plus bonuses from
 * equipped items. OnClick hands the friend to the owning manager, which decides how the selection
 * is routed.
 */
using UnityEngine;

public class FriendSummonSlot : MonoBehaviour {
	
	/// <summary>
	/// The owning list; it receives this slot's clicks.
	/// </summary>
	public FriendSummonManagement		friendSummonManPage				= null;
	
	public FriendData		friendData										= null;
	
	public UISprite			background										= null;
	public UILabel			name_label										= null;
	public UISprite			leader_icon										= null;
	public UILabel			leaderlev_label									= null;
	
	public UILabel			vital_label										= null;
	public UILabel			atk_label										= null;
	public UILabel			def_label										= null;
	
	public void Set(FriendData _friendData)
	{
		friendData = _friendData;
	}
	
	public void Rebuild()
	{
		// Reset on every redraw, which clears the 0.5 dimming a manager applies to the selected
		// slot.
		background.alpha = 1.0f;
		
		if(friendData != null)
		{
			gameObject.SetActiveRecursively(true);
			
			name_label.text = friendData.Name;
			
			leader_icon.spriteName = CharactorUI.ConvertUI(friendData.LeaderChar.unitID);
			leaderlev_label.text = "Lv"+friendData.LeaderChar.lev.ToString();
			
			float proVital 	= 0;
			float proDamage = 0;
			float proDefense = 0;
			float proAttackSpeed = 0;
			float proMove = 0;
			
			// Items whose ID is not in the item database are skipped. Each item adds to the total
			// chosen by its StatEffected: star 0 uses StatBase, and Star1 to Star5 use the
			// matching StatNStar value, so a vitality item at Star2 with Stat2Star 5 adds 5.
			foreach(ItemUI tempitemidx in friendData.LeaderChar.heroinven.item) {
				ItemData data = PlayerData.instance.itemDB.GetItemData(tempitemidx.itemID);
				if(data == null) {
					continue;
				}
				
				
				if(data.StatEffected == EUnitStatistic.USTAT_VITATLITY) {
					if(tempitemidx.star == 0) {
						proVital += data.StatBase;
					} else if(tempitemidx.star == ItemStar.Star1) {
						proVital += data.Stat1Star;
					} else if(tempitemidx.star == ItemStar.Star2) {
						proVital += data.Stat2Star;
					} else if(tempitemidx.star == ItemStar.Star3) {
						proVital += data.Stat3Star;
					} else if(tempitemidx.star == ItemStar.Star4) {
						proVital += data.Stat4Star;
					} else if(tempitemidx.star == ItemStar.Star5) {
						proVital += data.Stat5Star;
					}
				}
				
				if(data.StatEffected == EUnitStatistic.USTAT_DAMAGE) {
					if(tempitemidx.star == 0) {
						proDamage += data.StatBase;
					} else if(tempitemidx.star == ItemStar.Star1) {
						proDamage += data.Stat1Star;
					} else if(tempitemidx.star == ItemStar.Star2) {
						proDamage += data.Stat2Star;
					} else if(tempitemidx.star == ItemStar.Star3) {
						proDamage += data.Stat3Star;
					} else if(tempitemidx.star == ItemStar.Star4) {
						proDamage += data.Stat4Star;
					} else if(tempitemidx.star == ItemStar.Star5) {
						proDamage += data.Stat5Star;
					}
				}
				
				if(data.StatEffected == EUnitStatistic.USTAT_DEFENSE) {
					if(tempitemidx.star == 0) {
						proDefense += data.StatBase;
					} else if(tempitemidx.star == ItemStar.Star1) {
						proDefense += data.Stat1Star;
					} else if(tempitemidx.star == ItemStar.Star2) {
						proDefense += data.Stat2Star;
					} else if(tempitemidx.star == ItemStar.Star3) {
						proDefense += data.Stat3Star;
					} else if(tempitemidx.star == ItemStar.Star4) {
						proDefense += data.Stat4Star;
					} else if(tempitemidx.star == ItemStar.Star5) {
						proDefense += data.Stat5Star;
					}
				}
				
				if(data.StatEffected == EUnitStatistic.USTAT_ATTACKSPEED) {
					if(tempitemidx.star == 0) {
						proAttackSpeed += data.StatBase;
					} else if(tempitemidx.star == ItemStar.Star1) {
						proAttackSpeed += data.Stat1Star;
					} else if(tempitemidx.star == ItemStar.Star2) {
						proAttackSpeed += data.Stat2Star;
					} else if(tempitemidx.star == ItemStar.Star3) {
						proAttackSpeed += data.Stat3Star;
					} else if(tempitemidx.star == ItemStar.Star4) {
						proAttackSpeed += data.Stat4Star;
					} else if(tempitemidx.star == ItemStar.Star5) {
						proAttackSpeed += data.Stat5Star;
					}
				}

				if(data.StatEffected == EUnitStatistic.USTAT_MOVESPEED) {
					if(tempitemidx.star == 0) {
						proMove += data.StatBase;
					} else if(tempitemidx.star == ItemStar.Star1) {
						proMove += data.Stat1Star;
					} else if(tempitemidx.star == ItemStar.Star2) {
						proMove += data.Stat2Star;
					} else if(tempitemidx.star == ItemStar.Star3) {
						proMove += data.Stat3Star;
					} else if(tempitemidx.star == ItemStar.Star4) {
						proMove += data.Stat4Star;
					} else if(tempitemidx.star == ItemStar.Star5) {
						proMove += data.Stat5Star;
					}
				}
			}			
			
	        // Totals are truncated to int for display; for example, VITAL 10, VITAL_ADD 2 and an
	        // item bonus of 3.5 give "15".
	        vital_label.text 	= ((int)(friendData.LeaderChar.VITAL + friendData.LeaderChar.VITAL_ADD + proVital)).ToString();
			atk_label.text 		= ((int)(friendData.LeaderChar.ATK + friendData.LeaderChar.ATK_ADD + proDamage)).ToString();
        	def_label.text 		= ((int)(friendData.LeaderChar.DEF + friendData.LeaderChar.DEF_ADD + proDefense)).ToString();
		}
		else
		{
			// Deactivates the slot and its children, then reactivates only the slot object itself,
			// so an empty slot shows nothing while its own GameObject stays active.
			gameObject.SetActiveRecursively(false);
			gameObject.active = true;
		}
	}
	
	public void OnClick()
	{
		// Clicks on an empty slot are ignored.
		if(friendData != null)
		{
			friendSummonManPage.OnTrySelect(friendData);
		}
	}
}
