/*
 * Draws one calendar cell from fields the page sets before calling Rebuild: the day number, an
 * icon and text chosen by reward type, and the stamp state. Those fields are NonSerialized, so
 * they come only from code and are never saved with the scene.
 */
using UnityEngine;
using System;

public class DailyRewardSlot : MonoBehaviour
{
	[NonSerialized]
	public DayRewardID dayRewardID;
	[NonSerialized]
	public bool rewardDone;
	[NonSerialized]
	public bool rewardDoing;

	[NonSerialized]
	public DayRewardType dayRewardType;
	[NonSerialized]
	public int Charge;

	public UISprite reward_icon;
	public UILabel reward_daynum;
	public UILabel reward_charge;
	public GameObject reward_DoneObj;
	public void Rebuild()
	{
		
		reward_daynum.text = ((int)dayRewardID).ToString();
		switch (dayRewardType)
		{
			case DayRewardType.Gold:
				reward_icon.alpha = 1;
				// Example: day 1's 5000 gold shows the plain gold sprite, while day 4's 10000
				// shows the card sprite.
				if (Charge >= 10000)
					reward_icon.spriteName = "card_icon_gold_chancecard";
				else
					reward_icon.spriteName = "gold";

				reward_charge.text = Charge.ToString();
				break;
			case DayRewardType.Ruby:
				reward_icon.alpha = 1;
				// Ruby uses a threshold of 30 for the card sprite.
				if (Charge >= 30)
					reward_icon.spriteName = "card_icon_ruby_chancecard";
				else
					reward_icon.spriteName = "gem";

				reward_charge.text = Charge.ToString();
				break;
			case DayRewardType.Item:
				reward_icon.alpha = 1;
				reward_icon.spriteName = "card_icon_item_chancecard";
				reward_charge.text = Localization.instance.Get("reward_item_DailyReward");
				break;

			case DayRewardType.Essence:
				reward_icon.alpha = 1;
				reward_icon.spriteName = "card_icon_essence_chancecard";
				reward_charge.text = Charge.ToString();
				break;
			case DayRewardType.Key:
				reward_icon.alpha = 1;
				reward_icon.spriteName = "key";
				reward_charge.text = Charge.ToString();
				break;
			case DayRewardType.Char3Star:
				reward_icon.alpha = 1;
				reward_icon.spriteName = "star3";
				reward_charge.text = Localization.instance.Get("reward_char3_DailyReward");
				break;
			case DayRewardType.Char4Star:
				reward_icon.alpha = 1;
				reward_icon.spriteName = "star4";
				reward_charge.text = Localization.instance.Get("reward_char4_DailyReward");
				break;
			case DayRewardType.BigTalisman:
				reward_icon.alpha = 1;
				reward_icon.spriteName = "pass_talisman_2";
				reward_charge.text = Localization.instance.Get("reward_bigtalisman_DailyReward");
				break;
			case DayRewardType.KnightSupport:
				// The support types hide the icon without changing its sprite; every other branch
				// sets alpha back to 1 when the slot is reused.
				reward_icon.alpha = 0;
				reward_charge.text = Localization.instance.Get("reward_knightsupport_DailyReward");
				break;
			case DayRewardType.HeroSupport:
				reward_icon.alpha = 0;
				reward_charge.text = Localization.instance.Get("reward_herosupport_DailyReward");
				break;
		}




		// Today's stamp wins over the done flag: it starts at triple size and shrinks to normal
		// over one second. The page's OnClose and fail handler remove the iTween component.
		if (rewardDoing)
		{
			reward_DoneObj.SetActiveRecursively(true);
			reward_DoneObj.transform.localScale = new Vector3(3,3,3);
			iTween.ScaleTo(reward_DoneObj, new Vector3(1f, 1f, 1f), 1f);
		}
		else if (rewardDone)
		{

			reward_DoneObj.SetActiveRecursively(true);
			// The scale is reset so a settled stamp shows at normal size, even if an earlier tween
			// was cut off mid-scale.
			reward_DoneObj.transform.localScale = new Vector3(1f,1f,1f);
		}
		else
		{
			reward_DoneObj.SetActiveRecursively(false);
		}
	}
	
}
