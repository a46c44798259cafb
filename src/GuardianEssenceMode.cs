/*
 * Converts the player's essence into experience for the selected guardian in steps of 100. OnOpen
 * resets the state and, if essence is below one step, shows a warning and closes the page. Set
 * computes MaxEssence, OnSliderChange maps the slider ratio to an amount, and OnConfirm spends it.
 * Set must follow OnOpen, because OnOpen zeroes MaxEssence. The experience is applied with a
 * preference flag from GuardianUI.Check_Preferred_Essence.
 */
using UnityEngine;

public class GuardianEssenceMode : MonoBehaviour
{
	public Warning warningPage;
	public GuardianManagement guardianManPage;
	
	public GuardianID selectGuardianId;
	
	public int MinEssence;
	public int currentvalue;
	public int MaxEssence;
	
	public float currentexpvalue;
	
	public UILabel value_label;
	public UILabel xpvalue_label;
	
	public UtilitiesSlider _Slider;
	
	private int step = 100;
	
	public void OnOpen()
	{
		this.MinEssence = 0;
		this.currentvalue = 0;
		this.MaxEssence = 0;
		
		this.value_label.text = string.Empty;
		this.xpvalue_label.text = string.Empty;
		
		this._Slider.OnReset();

		if(PlayerData.instance.current_Essence < this.step)
		{
			this.warningPage.gameObject.SetActiveRecursively(true);
			this.warningPage.Set ( "title_essenceless_Guardian", "message_essenceless_Guardian", true );
			this.OnClose();
		}
	}
	
	public void Set(GuardianID _guardianID, float currentExp)
	{
		this.selectGuardianId = _guardianID;
		
		float leftMaxExp = GuardianUI.Check_LeftMaxExp(currentExp);
		int temp = GuardianUI.Clac_ExpToEssence(leftMaxExp);
		
		// The cap is floored to a multiple of 100: with 1,250 essence and 3,000 needed, MaxEssence
		// is 1,200.
		if(PlayerData.instance.current_Essence < temp)
			this.MaxEssence = (PlayerData.instance.current_Essence/this.step)*this.step;
		else
			this.MaxEssence = (temp/this.step)*this.step;
	}
	
	public void OnSliderChange(float ratio)
	{
		// With MaxEssence 1,200, ratio 0.5 gives 600/100 = 6 steps, so 600; ratio 0.4 gives 4.8
		// steps, truncated to 4, so 400.
		this.currentvalue = (int)(MaxEssence * ratio / this.step) * this.step;
		this.currentexpvalue = GuardianUI.Clac_EssenceToExp(this.currentvalue);
		
		this.value_label.text = string.Format(Localization.instance.Get("essenceMode_value_Guardian"), this.currentvalue);
		this.xpvalue_label.text = string.Format(Localization.instance.Get("essenceMode_expvalue_Guardian"), (int)this.currentexpvalue);
	}
	
	public void OnConfirm()
	{
		if(this.currentvalue > 0)
		{
			PlayerData.instance.current_Essence -= this.currentvalue;
			
			// The network save receives the change as a negative number, while the cash and gold
			// pages pass a positive amount together with a source.
			if( !GameMain.instance.bNetworkPlayerData )
				PlayerData.instance.Save_Essence();
			else
				PlayerData.instance.Save_Essence_NET ( this.currentvalue * -1 );
			
			EssenceManager.instance.Rebuild();
			
			this.guardianManPage.ApllyEXP(this.currentexpvalue, GuardianUI.Check_Preferred_Essence(this.selectGuardianId));
			
			this.OnClose();
		}
	}
	
	public void OnClose()
	{
		this.gameObject.SetActiveRecursively(false);
	}
}
