/*
 * Lets the player spend cash to give the selected guardian experience through a slider. OnOpen
 * clears the labels and the slider. If cash is below one step, it shows a warning and closes the
 * page. Set then caps Max at the smaller of the player's cash and the cash cost of the guardian's
 * remaining experience. OnSliderChange turns the slider ratio into an amount and its experience,
 * and OnConfirm deducts that amount, saves it and refreshes the other pages. Set must run after
 * OnOpen, because OnOpen zeroes Max.
 */
using UnityEngine;

public class GuardianCashMode : MonoBehaviour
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
	
	/// <summary>
	/// Granularity of every amount; with a step of 1 the rounding in Set and OnSliderChange changes
	/// nothing.
	/// </summary>
	private int step = 1;
	
	public void OnOpen()
	{
		this.Min = 0;
		this.currentvalue = 0;
		this.Max = 0;
		
		this.value_label.text = string.Empty;
		this.xpvalue_label.text = string.Empty;
		
		this._Slider.OnReset();

		if(PlayerData.instance.cash < this.step)
		{
			this.warningPage.gameObject.SetActiveRecursively(true);
			this.warningPage.Set ( "title_cashless_Guardian", "message_cashless_Guardian", true );
			this.OnClose();
		}
	}
	
	public void Set(GuardianID _guardianID, float currentExp)
	{
		this.selectGuardianId = _guardianID;
		
		float leftMaxExp = GuardianUI.Check_LeftMaxExp(currentExp);
		int temp = GuardianUI.Clac_ExpToCash(leftMaxExp);
		
		if(PlayerData.instance.cash < temp)
			this.Max = (PlayerData.instance.cash/this.step)*this.step;
		else
			this.Max = (temp/this.step)*this.step;
	}
	
	public void OnSliderChange(float ratio)
	{
		// The cast truncates toward zero: with Max 250, ratio 0.999 gives 249.75, which becomes
		// 249, so only ratio 1 reaches Max.
		this.currentvalue = (int)(Max * ratio / this.step) * this.step;
		this.currentexpvalue = GuardianUI.Clac_CashToExp(this.currentvalue);
		
		this.value_label.text = string.Format(Localization.instance.Get("cashMode_value_Guardian"), this.currentvalue);
		this.xpvalue_label.text = string.Format(Localization.instance.Get("cashMode_expvalue_Guardian"), (int)this.currentexpvalue);
	}
	
	public void OnConfirm()
	{
		if(this.currentvalue > 0)
		{
			PlayerData.instance.cash -= this.currentvalue;
			
			if( !GameMain.instance.bNetworkPlayerData )
				PlayerData.instance.Cash_Save();
			else
				PlayerData.instance.Save_Cash_NET ( ERubySource.RS_GUARDIAN_MINUS, this.currentvalue );
			
			CashManager.instance.Rebuild();
			
			if(PlayerData.instance.partyActMode)
				this.partyActPage.Rebuild();
			
			this.guardianManPage.ApllyEXP(this.currentexpvalue, false);
			
			this.OnClose();
		}
	}
	
	public void OnClose()
	{
		this.gameObject.SetActiveRecursively(false);
	}
}
