/*
 * Shows one ranking row. Set stores the data, and Rebuild either fills in the rank, name, leader
 * icon and level or hides every element when no data is set.
 */
using UnityEngine;

public class RankChangeUISlot : MonoBehaviour {
	
	
	public RankData RankingData;
	
	public UILabel RankLabel;
	public UILabel NameLabel;
	
	public UISprite HeroIcon;
	public UILabel LevLabel;
	
    public UISprite background;
    public UISprite background_hightlight;
	
	public void Set(RankData _rankingData)
    {
        RankingData = _rankingData;
    }
	
	public void Rebuild ()
	{
		if(RankingData != null)
		{
	        background.alpha = 1;
            // The highlight sprite is optional and is only touched when assigned.
            if (background_hightlight!= null) background_hightlight.alpha = 1;
            
			RankLabel.alpha = 1;
			RankLabel.text =  RankingData.Rank.ToString();
			
			NameLabel.alpha = 1;
			NameLabel.text = RankingData.Name;
			
			HeroIcon.alpha = 1;
			HeroIcon.spriteName = CharactorUI.ConvertUI(RankingData.LeaderID);
			
			LevLabel.alpha = 1;
			// Level 12, for example, is shown as Lv12.
			LevLabel.text = "Lv" + RankingData.LeaderLev.ToString();
		}
        else
        {
            // With no data the row is hidden by zero alpha, not by deactivating it.
            background.alpha = 0;
            if (background_hightlight != null)background_hightlight.alpha = 0;
            RankLabel.alpha = 0;
			NameLabel.alpha = 0;			
			HeroIcon.alpha = 0;			
			LevLabel.alpha = 0;
        }
	}
	
}
