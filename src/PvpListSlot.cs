/*
 * Renders one opponent row. OnSet only stores the entry, and nothing is drawn until OnRebuild.
 * OnRebuild hides every widget when the entry is null. Otherwise it shows them all, fills the
 * level, name, Elo, rank and win/loss labels, maps each of the three match results to a green, red
 * or none signal sprite, and sets a summary title from the tally.
 */
using UnityEngine;

public class PvpListSlot : MonoBehaviour {
	
	public PVPListData pVPListData;
	
	public UISprite background_icon;
	
	public UISprite unit_icon;
	public UILabel 	unitlev_label;
	public UILabel 	name_label;
	public UILabel 	elo_label;
	public UILabel 	rank_label;
	public UILabel 	win_label;
	public UILabel 	lose_label;
	
	public UISprite result_1_icon;
	public UISprite result_2_icon;
	public UISprite result_3_icon;
	
	public UILabel	result_label;
	
	public UISprite textBG;
	
	/// <summary>
	/// The change appears only after OnRebuild runs; PvpListPage calls OnRebuild on every slot
	/// after assigning them all.
	/// </summary>
	public void OnSet(PVPListData _pVPListData)
	{
		pVPListData = _pVPListData;
	}
	
	public void OnRebuild()
	{
		// A null entry hides every widget and returns early, so no field of the entry is read.
		if(pVPListData == null)
		{
			background_icon.gameObject.SetActiveRecursively(false);
			unit_icon.gameObject.SetActiveRecursively(false);
			unitlev_label.gameObject.SetActiveRecursively(false);
			name_label.gameObject.SetActiveRecursively(false);
			elo_label.gameObject.SetActiveRecursively(false);
			rank_label.gameObject.SetActiveRecursively(false);
			win_label.gameObject.SetActiveRecursively(false);
			lose_label.gameObject.SetActiveRecursively(false);		
			result_1_icon.gameObject.SetActiveRecursively(false);
			result_2_icon.gameObject.SetActiveRecursively(false);
			result_3_icon.gameObject.SetActiveRecursively(false);
			result_label.gameObject.SetActiveRecursively(false);
			textBG.gameObject.SetActiveRecursively(false);
			return;
		}		
		
		string WinIcon = "signal_green";
		string LoseIcon = "signal_red";
		string NoneIcon = "signal_none";
		
		int win =0;
		int lose = 0;
		int none = 0;
		
		background_icon.gameObject.SetActiveRecursively(true);
		unit_icon.gameObject.SetActiveRecursively(true);
		unitlev_label.gameObject.SetActiveRecursively(true);
		name_label.gameObject.SetActiveRecursively(true);
		elo_label.gameObject.SetActiveRecursively(true);
		rank_label.gameObject.SetActiveRecursively(true);
		win_label.gameObject.SetActiveRecursively(true);
		lose_label.gameObject.SetActiveRecursively(true);		
		result_1_icon.gameObject.SetActiveRecursively(true);
		result_2_icon.gameObject.SetActiveRecursively(true);
		result_3_icon.gameObject.SetActiveRecursively(true);
		result_label.gameObject.SetActiveRecursively(true);
		textBG.gameObject.SetActiveRecursively(true);
		
		unit_icon.spriteName = CharactorUI.ConvertUI(pVPListData.oppHighestUnit);
		
		unitlev_label.text = "Lv" + pVPListData.oppLev.ToString();
		
		name_label.text = pVPListData.oppName.ToString();
			
		// Elo is truncated to an int before display.
		elo_label.text = ((int)pVPListData.oppElo).ToString() +  Localization.instance.Get("Elo");
		
		rank_label.text =  pVPListData.oppRank.ToString() + Localization.instance.Get("Rank_Label");
		
		win_label.text = pVPListData.oppWins.ToString() + Localization.instance.Get("Win");
		
		lose_label.text =  pVPListData.oppLoses.ToString() + Localization.instance.Get("Lose");
			
		// Each result counts as a win, a loss or none. Anything other than WIN or LOSE counts as
		// none and shows the none signal.
		if(pVPListData.Result_1 == PVPResult.WIN)
		{
			win++;
			result_1_icon.spriteName = WinIcon;
		}
		else if(pVPListData.Result_1 == PVPResult.LOSE)
		{
			lose++;
			result_1_icon.spriteName = LoseIcon;
		}
		else
		{
			none++;
			result_1_icon.spriteName = NoneIcon;
		}
		
		if (pVPListData.Result_2 == PVPResult.WIN)
		{
			win++;
			result_2_icon.spriteName = WinIcon;
		}
		else if(pVPListData.Result_2 == PVPResult.LOSE)
		{
			lose++;
			result_2_icon.spriteName = LoseIcon;
		}
		else
		{
			none++;
			result_2_icon.spriteName = NoneIcon;
		}
		
		
		if(pVPListData.Result_3 == PVPResult.WIN)
		{
			win++;
			result_3_icon.spriteName = WinIcon;
		}
		else if(pVPListData.Result_3 == PVPResult.LOSE)
		{
			lose++;
			result_3_icon.spriteName = LoseIcon;
		}
		else
		{
			none++;
			result_3_icon.spriteName = NoneIcon;
		}
		
		// The title appears only when all three results are WIN or LOSE. Then win and lose add up
		// to 3 and cannot tie, so one of the four titles is always set. Three wins give
		// title_PVPPWin, three losses give title_PVPPLose, and WIN, LOSE, WIN (2 to 1) gives
		// title_PVPWin.
		if(none > 0)
		{
			result_label.text = string.Empty;
		}
		else
		{			
			result_label.text = string.Empty;
			
			if(win == 3)
				result_label.text = Localization.instance.Get("title_PVPPWin");
			else if(lose == 3)
				result_label.text = Localization.instance.Get("title_PVPPLose");
			else if(win > lose)
				result_label.text = Localization.instance.Get("title_PVPWin");
			else if(win < lose)
				result_label.text = Localization.instance.Get("title_PVPLose");
		}
	}
}
