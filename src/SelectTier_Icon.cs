/*
 * Forwards a click to the league page with this icon's Tier.
 */
using UnityEngine;

public class SelectTier_Icon : MonoBehaviour {

	public LeagueDefinePage _leagueDefinePage;
	public LeagueTier		Tier = LeagueTier.tier_1;
	
	public void OnClick(){
		
		_leagueDefinePage.Select_Tier(Tier);
	}

}
