/*
 * Drives a row of unit portrait slots, where the nth sprite in each list belongs to the nth unit
 * in Units. Set hides every slot, stores the units and calls Rebuild, which shows each unit's
 * portrait and a full health bar and gives it an effect timer. OnUpdate, run with elapsed time,
 * refreshes health and death markers and fades effect icons started by ShowEffect.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnitPortraitHPManager : MonoBehaviour 
{
	public List<BaseUnit> Units = new List<BaseUnit>();
	public List<UISprite> icons = new List<UISprite>();
	public List<UISprite> deadicons = new List<UISprite>();
	public List<UISprite> hpbar = new List<UISprite>();
	public List<UISprite> effecticons = new List<UISprite>();
	public List<float> effect_timer = new List<float>();
	public List<UISprite> raritys = new List<UISprite>();

	/// <summary>
	/// Seconds an effect icon stays visible, and the divisor that turns remaining time into alpha.
	/// </summary>
	float effect_time = 2f;
	
	public UnitPortraitHPManager()
	{
	}
	
	public void Set(List<BaseUnit> _Units)
	{
		for(int c=0; c< icons.Count; c++) {
			icons[c].alpha = 0;
		}
		for(int c=0; c< deadicons.Count; c++) {
			deadicons[c].alpha = 0;
		}
		for(int c=0; c< hpbar.Count; c++) {
			hpbar[c].alpha = 0;
		}
		for(int c=0; c< effecticons.Count; c++) {
			effecticons[c].alpha = 0;
		}
		Units = _Units;
		// Cleared because Rebuild appends one timer per unit, keeping timer n aligned with unit n.
		effect_timer.Clear();
		Rebuild();
	}

	public void SetRarity(List<Rarity> _rarity)
	{
		for(int c=0; c< raritys.Count; c++) {
			raritys[c].alpha = 0;
		}
		// Each rarity entry needs a matching sprite in raritys, since this index is not
		// range-checked.
		for(int c=0; c< _rarity.Count; c++) {
			if(_rarity[c] == Rarity.Common)
			{
				raritys[c].alpha = 1;
				raritys[c].spriteName = "star1";
			}
			else if(_rarity[c] == Rarity.Veteran)
			{
				raritys[c].alpha = 1;
				raritys[c].spriteName = "star2";
			}
			else if(_rarity[c] == Rarity.Elite)
			{
				raritys[c].alpha = 1;
				raritys[c].spriteName = "star3";
			}
			else if(_rarity[c] == Rarity.Ace)
			{
				raritys[c].alpha = 1;
				raritys[c].spriteName = "star4";
			}
			else if(_rarity[c] == Rarity.Hero)
			{
				raritys[c].alpha = 1;
				raritys[c].spriteName = "star5";
			}
			else if(_rarity[c] == Rarity.Legendary)
			{
				raritys[c].alpha = 1;
				raritys[c].spriteName = "star6";
			}
			else
			{
				raritys[c].alpha = 0;
			}
		}
	}

	public void Rebuild()
	{
		for(int c=0; c< Units.Count; c++) {
			if(c < icons.Count){
			icons[c].alpha = 1;
			icons[c].spriteName = "portrait_"+((UnitID)Units[c].unitID).ToString();
			}
			if(c < hpbar.Count)
			{
				hpbar[c].alpha = 1;
				hpbar[c].fillAmount = 1f;
			}
			effect_timer.Add(0f);
		}
	}

	public void ShowEffect(BaseUnit baseUnit)
	{
		for(int i=0; i<Units.Count; i++)
		{
			// Matches by reference and stops at the first hit, so only one slot restarts.
			if(Units[i] == baseUnit)
			{
				if(effect_timer.Count > i){
					effect_timer[i] = effect_time;
				}
				if(effecticons.Count > i){
					effecticons[i].alpha = 1;
				}
				break;
			}
		}
	}
	
	public void OnUpdate (float _deltatime) 
	{
		for(int n=0; n< Units.Count; n++) 
		{
			if(n < hpbar.Count){
				 hpbar[n].fillAmount = Units[n].hitPoints / Units[n].maxHitPoints;
			}
			if(n < deadicons.Count){
				// Shown at zero or negative hit points, and hidden again if health rises.
				if(Units[n].hitPoints <= 0){
					deadicons[n].alpha = 1;
				}
				else{
					deadicons[n].alpha = 0;
				}
			}
		}
		for(int n=0; n< effect_timer.Count; n++) 
		{
			if(effect_timer[n] > 0)
			{
				effect_timer[n] -= _deltatime;
				if(n < effecticons.Count){
					// Fades linearly: 0.5 s into a 2 s effect leaves 1.5, so alpha is 0.75.
					effecticons[n].alpha = effect_timer[n]/effect_time;
				}
				if(effect_timer[n] <= 0)
				{
					if(n < effecticons.Count){
						effecticons[n].alpha = 0;
					}
					// Clamped to zero so the slot stays idle until ShowEffect restarts it.
					effect_timer[n] = 0;
				}
			}
		}
	}
}
