/*
 * Confirmation panel for one unit exam. ExamUnitManger calls Set with the selected unit, the exam
 * category and the base price, and Rebuild then fills in the name, icon, pass chance, bonus text,
 * currency and price for that category. OnYes checks the player's gold, gems or coupon count,
 * deducts and saves the cost locally or over the network, and refreshes the currency display. It
 * then reports back through _target.Confirm_Yes, while OnNo hands back through _target.Confirm_No.
 */
using UnityEngine;

public class ExamConfirm : MonoBehaviour {
   
	public ExamUnitManger		_target;
	
	public CharactorUI 			selectUI;	
	public ExamCategory			examCategory;
	int	basicPrice;
	int smallTalismanPrice;
	/// <summary>
	/// Gem cost of the big talisman, fixed here; ExamUnitManger's paragon path charges the same 10.
	/// </summary>
	int BigTalismanPrice = 10;
	
	public UILabel    _desc;
	public UILabel 		_unitname;
	public UISprite 	_uniticon;
	
	public UILabel		_unitstat;
	public UILabel  	_add_unitstat;
	
	public Warning  	warningPage;
	
	public UISprite 	_priceicon;
	public UILabel 		_priceval;
	
	public GameObject	SmallTalismanObj;
	public GameObject	BigTalismanObj;
	
	public void Set(CharactorUI _selectUI, ExamCategory _examCategory, int _basicprice)
	{
		selectUI 		= _selectUI;
		examCategory 	= _examCategory;
		basicPrice 		= _basicprice;
		// The small talisman doubles the gold price, so a base of 300 costs 600.
		smallTalismanPrice = basicPrice * 2;
		
		Rebuild();
	}
	
	public void Rebuild()
	{
		_unitname.text  = selectUI.Name;
		_uniticon.spriteName = selectUI.spriteName;
		
		
		// Writes back to the unit. The cast applies to intelligence alone, so 7.8 becomes 7, then
		// 7 * 10 * 0.01 = 0.7. With an Exam_ratio_ADD of 0.1 the label reads "80%", and the 00
		// format pads 5 to "05%".
		selectUI.exam_ratio = (int)selectUI.intelligence * 10 * 0.01f;
        
		_unitstat.text = string.Format("{0:00}%", (selectUI.exam_ratio + selectUI.Exam_ratio_ADD) * 100);
		
		
		if(examCategory == ExamCategory.None){
			_desc.text = Localization.instance.Get("desc_UnitExam2");
			_add_unitstat.text = string.Empty;
			_priceicon.alpha = 1; _priceval.alpha = 1;
			_priceicon.spriteName = "gold";
			_priceval.text = basicPrice.ToString();

            SmallTalismanObj.SetActiveRecursively(false);
            BigTalismanObj.SetActiveRecursively(false);
		}
		else if(examCategory == ExamCategory.SmallTalisman){
			_desc.text = Localization.instance.Get("desc_UnitExam2_immediate");
			_add_unitstat.text = "+ 10%";
			_priceicon.alpha = 1; _priceval.alpha = 1;
			_priceicon.spriteName = "gold";
			_priceval.text = smallTalismanPrice.ToString();
			
			SmallTalismanObj.SetActiveRecursively(true);
			BigTalismanObj.SetActiveRecursively(false);
		}
		else if(examCategory == ExamCategory.BigTalisman)
		{
			_desc.text = Localization.instance.Get("desc_UnitExam2_immediate");
			_add_unitstat.text = "+ 50%";
			_priceicon.alpha = 1; _priceval.alpha = 1;
			_priceicon.spriteName = "gem";		
			_priceval.text = BigTalismanPrice.ToString();
			
			SmallTalismanObj.SetActiveRecursively(false);
			BigTalismanObj.SetActiveRecursively(true);
		}
		else if(examCategory == ExamCategory.BigTalisman_Coupon)
		{
			_desc.text = Localization.instance.Get("desc_UnitExam2_immediate");
			_add_unitstat.text = "+ 50%";
			// A coupon exam shows no price, so the icon and value are hidden by alpha rather than
			// changed.
			_priceicon.alpha = 0; _priceval.alpha = 0;
			
			SmallTalismanObj.SetActiveRecursively(false);
			BigTalismanObj.SetActiveRecursively(true);
		}
	}
	
	public void OnYes(){
		
		if(examCategory == ExamCategory.None){
			// Gold paths also add the cost to today_etc_subgold. bNetworkPlayerData chooses
			// between a local save and a network save tagged with the spending source.
			if(PlayerData.instance.gold >= basicPrice)
			{
				PlayerData.instance.gold -= basicPrice;
				PlayerData.instance.today_etc_subgold += basicPrice;
				if(GameMain.instance.bNetworkPlayerData == false)
				{
					PlayerData.instance.Gold_Save();
				}
				else {
					PlayerData.instance.Save_Gold_NET( EGoldSource.GS_EXAM_MINUS, basicPrice );
				}
				
				GoldManager.instance.Rebuild();
				_target.Confirm_Yes(examCategory);
			}
			else{
				// When funds are short the panel stays open and the shared warning popup shows the
				// matching title and description keys.
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("waring_lessgold_title_UnitExam_2", "waring_lessgold_desc_UnitExam_2", true);
			}
		}
		else if(examCategory == ExamCategory.SmallTalisman){
			if(PlayerData.instance.gold >= smallTalismanPrice)
			{
				PlayerData.instance.gold -= smallTalismanPrice;
				PlayerData.instance.today_etc_subgold += smallTalismanPrice;
				if(GameMain.instance.bNetworkPlayerData == false)
				{
					PlayerData.instance.Gold_Save();
				}
				else {
					PlayerData.instance.Save_Gold_NET( EGoldSource.GS_EXAM_MINUS, smallTalismanPrice );
				}
				
				GoldManager.instance.Rebuild();
				_target.Confirm_Yes(examCategory);
			}
			else{
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("waring_lessgold_title_UnitExam_2", "waring_lessgold_desc_UnitExam_2", true);
			}
		}
		else if(examCategory == ExamCategory.BigTalisman)
		{
			if(PlayerData.instance.cash >= BigTalismanPrice)
			{
				PlayerData.instance.cash -= BigTalismanPrice;
				if(GameMain.instance.bNetworkPlayerData == false)
				{
					PlayerData.instance.Cash_Save();
				}
				else {
					PlayerData.instance.Save_Cash_NET( ERubySource.RS_BIGTALISMAN_MINUS, BigTalismanPrice );
				}
				
				CashManager.instance.Rebuild();
				_target.Confirm_Yes(examCategory);
			}
			else{
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("waring_lesscash_title_UnitExam_2", "waring_lesscash_desc_UnitExam_2", true);
			}	
		}
		else if(examCategory == ExamCategory.BigTalisman_Coupon)
		{
			// Only checks that a coupon exists. The count is lowered in
			// ExamUnitManger.ExamRun_UseBigtalismanCoupon_LoadPass once the server reply arrives.
			if(PlayerData.instance.bigtalismanCount >= 1)
			{
				CashManager.instance.Rebuild();
				_target.Confirm_Yes(examCategory);
			}
			else{
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("waring_lessbigtalismancoupon_title_UnitExam_2", "waring_lessbigtalismancoupon_desc_UnitExam_2", true);
			}	
		}
	}
	
	public void OnNo(){
		_target.Confirm_No();
	}	
}
