/*
 * Spends gold, in multiples of 3,000, to raise the selected guardian's experience. OnOpen clears
 * the labels and the slider, and if gold is below 3,000 it shows a warning and closes the page.
 * Set then computes Max, and OnSliderChange derives the chosen gold and its experience. OnConfirm
 * deducts the gold and saves it, refreshes the gold display and, in party-act mode, the party
 * page, and then applies the experience. Set must run after OnOpen, which zeroes Max.
 */
using UnityEngine;

public class GuardianGoldMode : MonoBehaviour
{
	public PartyAct partyActPage;
	
	public Warning warningPage;
	public GuardianManagement guardianManPage;
	
	public GuardianID selectGuardianId;
	
	public int Min;
	public int currentvalue;
	public int Max;
	
	public float currentexpvalue;
	
	public UILabel value_label;
	public UILabel xpvalue_label;
	
	public UtilitiesSlider _Slider;
	
	private int step = 3000;
	
	public void OnOpen()
	{
		this.Min = 0;
		this.currentvalue = 0;
		this.Max = 0;
		
		this.value_label.text = string.Empty;
		this.xpvalue_label.text = string.Empty;
		
		this._Slider.OnReset();

		if(PlayerData.instance.gold < this.step)
		{
			this.warningPage.gameObject.SetActiveRecursively(true);
			this.warningPage.Set ( "title_goldless_Guardian", "message_goldless_Guardian", true );
			this.OnClose();
		}
	}
	
	public void Set(GuardianID _guardianID, float currentExp)
	{
		this.selectGuardianId = _guardianID;
		
		float leftMaxExp = GuardianUI.Check_LeftMaxExp(currentExp);
		int temp = GuardianUI.Clac_ExpToGold(leftMaxExp);
		
		// Example: 10,500 gold against 20,000 needed gives Max = 10,500/3,000*3,000 = 9,000,
		// because integer division drops the remainder.
		if(PlayerData.instance.gold < temp)
			this.Max = (PlayerData.instance.gold/this.step)*this.step;
		else
			this.Max = (temp/this.step)*this.step;
	}
	
	public void OnSliderChange(float ratio)
	{
		// With Max 9,000 and ratio 0.5 the product is 4,500, which is 1.5 steps, truncated to one
		// step of 3,000.
		this.currentvalue = (int)(Max * ratio / this.step) * this.step;
		this.currentexpvalue = GuardianUI.Clac_GoldToExp(this.currentvalue);
		
		this.value_label.text = string.Format(Localization.instance.Get("goldMode_value_Guardian"), this.currentvalue);
		this.xpvalue_label.text = string.Format(Localization.instance.Get("goldMode_expvalue_Guardian"), (int)this.currentexpvalue);
	}
	
	public void OnConfirm()
	{
		if(this.currentvalue > 0)
		{
			PlayerData.instance.gold -= this.currentvalue;
			
			if( !GameMain.instance.bNetworkPlayerData )
				PlayerData.instance.Gold_Save();
			else
				PlayerData.instance.Save_Gold_NET ( EGoldSource.GS_GUARDIAN_MINUS, this.currentvalue );
			
			GoldManager.instance.Rebuild();
			
			if(PlayerData.instance.partyActMode)
				this.partyActPage.Gold_Rebuild();
			
			this.guardianManPage.ApllyEXP(this.currentexpvalue, GuardianUI.Check_Preferred_Gold( this.selectGuardianId ));
			
			this.OnClose();
		}
	}
	
	public void OnClose()
	{
		this.gameObject.SetActiveRecursively(false);
	}
}
