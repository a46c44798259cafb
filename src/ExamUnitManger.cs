/*
 * Runs the unit exam selection screen. Ready gathers every unit that may take an exam into
 * ExamUnits, Rebuild shows them a page at a time in ExamUnitSlots, and SelectUnit fills the detail
 * panel for the tapped slot. The three OnTry methods set m_kCategory, then open either ExamConfirm
 * or, when the unit's first available career ID is 91 or higher, the paragon panel built by
 * ActiveParagonExam. A paid confirmation ends in Confirm_Yes, which starts the exam on examPage; a
 * coupon exam first goes through a network request whose reply handler finishes the same step.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExamUnitManger : MonoBehaviour {
	
	public UnitExam				examPage;
	public Warning  			warningPage;
	public ExamConfirm 			confirmPage;
	public GameObject			waitRunPage;

	public GameObject	ParagonConfirm;
	
	public CharactorUI			SelectUnitData;
	
	public UISprite 			SelectUnit_icon;
	public UILabel  			SelectUnit_level;
	public UILabel 				SelectUnit_name;
	
	public UILabel				SelectUnit_examratiolabel;
	public UILabel  			SelectUnit_examratio;

	public UISprite 			SelectUnit_pricetype;
	public UILabel 				SelectUnit_price;
	
	public GameObject			m_goParagonTesting;
	
	public List<CharactorUI> ExamUnits = new List<CharactorUI>();
	public List<ExamUnitSlot> ExamUnitSlots = new List<ExamUnitSlot>();
	
	public GameObject 			UpButton;
	public GameObject			DownButton;
	public GameObject			TryExamButtom;
	public GameObject			ParagonExamButtom;
	
	public GameObject			SmallTalismanButtom;
	public GameObject			BigTalismanButtom;
	
	public AudioClip ExamUnitClick_Sound;
	
	/// <summary>
	/// Zero-based page index into ExamUnits. Page p starts at entry p times the slot count.
	/// </summary>
	public int 					currntidx;
	
	/// <summary>
	/// Coupon count passed to Ready. A positive count makes the big talisman button show the count
	/// and makes its exam use a coupon.
	/// </summary>
	int							bigtalismanCouponCount;
	public UISprite 			bigtalisman_priceicon;
	public UILabel				bigtalisman_countlabel;
		
	/// <summary>
	/// Unit model shown on the paragon panel. SetUnit replaces it and ParagonNo destroys it.
	/// </summary>
	GameObject 					m_kUnitObj;
	/// <summary>
	/// Category of the exam being confirmed, read by ActiveParagonExam, ParagonYes and Confirm_Yes.
	/// </summary>
	ExamCategory 				m_kCategory;
	
	
	/// <summary>
	/// Resets the page and selection and hides all detail labels and buttons. It then rebuilds
	/// ExamUnits from PlayerData indices 0 up to WholeUnitIdx, keeping units that load, are not
	/// already listed by WholeIdx and pass Check_CanExam.
	/// </summary>
	public void Ready(int _bigtalismanCouponCount)
	{
		bigtalismanCouponCount = _bigtalismanCouponCount;
		currntidx = 0;
		SelectUnitData = null;
		SelectUnit_icon.alpha = 0;
		SelectUnit_level.alpha = 0;
		SelectUnit_name.alpha = 0;
		SelectUnit_examratiolabel.alpha = 0;
        SelectUnit_examratio.alpha = 0;
        SelectUnit_pricetype.alpha = 0;
        SelectUnit_price.alpha = 0;
		TryExamButtom.SetActiveRecursively(false);
		ParagonExamButtom.SetActiveRecursively(false);
		SmallTalismanButtom.SetActiveRecursively(false);
		BigTalismanButtom.SetActiveRecursively(false);
		DownButton.SetActiveRecursively(false);
		UpButton.SetActiveRecursively(false);
		
		ExamUnits.Clear();
        for (int i = 0; i < PlayerData.instance.WholeUnitIdx; i++)
        {
            CharactorUI t_unit = null;
            if (PlayerData.instance.GetCharactorUI(i, ref t_unit)
                &&  Check_AlreadyAdd(t_unit.WholeIdx) == false
			    && CharactorUI.Check_CanExam((UnitID)t_unit.unitID, t_unit.lev))
            {
                ExamUnits.Add(t_unit);
            }
        }
		
		Rebuild();
	} 	
	
	/// <summary>
	/// Linear search by WholeIdx that keeps each unit in the list once.
	/// </summary>
	public bool Check_AlreadyAdd(int Wholeidx)
	{
		foreach(CharactorUI unit in ExamUnits)
		{
			if(unit.WholeIdx == Wholeidx){
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Resets the category so the next opening starts from a plain exam.
	/// </summary>
	public void OnClose(){
		ExamUnits.Clear();
		m_kCategory = ExamCategory.None;
	}
	 
	void Rebuild()
	{
		// With 3 coupons the label reads "x3" in place of the gem price icon.
		if(bigtalismanCouponCount > 0)
		{
			bigtalisman_priceicon.alpha = 0;
			bigtalisman_countlabel.alpha = 1;
			bigtalisman_countlabel.text = "x" + bigtalismanCouponCount.ToString();
		}
		else{
			bigtalisman_priceicon.alpha = 1;
			bigtalisman_countlabel.alpha = 0;
		}
		
		for(int i = 0 ; i < ExamUnitSlots.Count ; i ++)
		{
			// With 4 slots, page 1 fills the slots from units 4 to 7. Slots past the end of the
			// list get null.
			int t_idx = (currntidx * ExamUnitSlots.Count) + i;
			if(ExamUnits.Count > t_idx)
			{
				ExamUnitSlots[i].Set(ExamUnits[t_idx]);
			}
			else
			{	
				ExamUnitSlots[i].Set(null);
			}
		}
				
        // The sum reduces to (currntidx + 1) * slot count, so Up shows only if units remain after
        // this page. For example, 9 units, 4 slots and page 1 give 9 > 8.
        if (ExamUnits.Count > (currntidx * ExamUnitSlots.Count) + (ExamUnitSlots.Count - 1) + 1)
        {
            UpButton.SetActiveRecursively(true);
        }
        else
        {
            UpButton.SetActiveRecursively(false);
        }
		
		
		// Re-enables every slot collider, undoing the disable that SelectUnit applies to the
		// chosen slot. The call that follows clears the selection, so any page change drops it.
		foreach(ExamUnitSlot _Slot in ExamUnitSlots) 
		{
			BoxCollider[] colliders = _Slot.transform.GetComponentsInChildren<BoxCollider>();
			foreach(BoxCollider _collider in colliders){
				_collider.enabled = true;
			}
		}	
		UnSelectUnit();
	}
	
	public void OnDown(){
		// At page 0 nothing is rebuilt, and the press only hides the Down button.
		if(currntidx > 0){
			currntidx --;
			Rebuild();
		}
		else{
			currntidx = 0;
			DownButton.SetActiveRecursively(false);
		}
	}
	
	public void OnUp(){		
		
		// Integer division sets the last reachable page. For example, 9 units over 4 slots gives 9
		// / 4 = 2, so pages 0 to 2 can be reached.
		if(currntidx < (ExamUnits.Count / ExamUnitSlots.Count)){
			currntidx ++;		
			Rebuild();
			DownButton.SetActiveRecursively(true);
		}
		else{
			UpButton.SetActiveRecursively(false);
		}
	}
	
	public void SelectUnit(ExamUnitSlot targetUnitSlot){
		
		if (SoundManager.instance != null)
		{
			SoundManager.instance.PlaySEAudioProcess(ExamUnitClick_Sound, false);
		}
		
		// Every slot is rebuilt first, then the tapped slot's frame is set to alpha 0.5 to mark
		// it.
		for(int i = 0 ; i < ExamUnitSlots.Count ; i ++){
			ExamUnitSlots[i].Rebuild();
		}
		
		targetUnitSlot._frame.alpha = 0.5f;
		
		foreach(ExamUnitSlot _Slot in ExamUnitSlots) 
		{
			BoxCollider[] colliders = _Slot.transform.GetComponentsInChildren<BoxCollider>();
			foreach(BoxCollider _collider in colliders){
				_collider.enabled = true;
			}
		}
		
		// The chosen slot's colliders are turned off after all the others are turned on, so it
		// cannot be tapped again while it is selected.
		BoxCollider[] t_colliders = targetUnitSlot.transform.GetComponentsInChildren<BoxCollider>();
		foreach(BoxCollider _collider in t_colliders){
			_collider.enabled = false;
		}
		
		SelectUnitData 				= targetUnitSlot.UnitUI;
		SelectUnit_icon.spriteName 	= SelectUnitData.spriteName; 
		SelectUnit_icon.alpha 		= 1;
		SelectUnit_level.text 		= "Lv" + SelectUnitData.lev.ToString();  
		SelectUnit_level.alpha 		= 1;
		SelectUnit_name.text 		= SelectUnitData.Name;
		SelectUnit_name.alpha 		= 1;
		SelectUnit_examratiolabel.alpha = 1;
		
		// Same pass-chance formula as ExamConfirm.Rebuild: intelligence truncated, times 10
		// percent, plus Exam_ratio_ADD, shown as a padded percentage.
		SelectUnitData.exam_ratio 	= (int)SelectUnitData.intelligence * 10 * 0.01f;
        
		SelectUnit_examratio.text = string.Format("{0:00}%", (SelectUnitData.exam_ratio + SelectUnitData.Exam_ratio_ADD) * 100 );
        SelectUnit_examratio.alpha = 1;
		// The price stays hidden for any ExamPirceType other than gold or cash item.
		if(SelectUnitData.ExamPirceType == Buytype.gameGold)
		{
			SelectUnit_pricetype.spriteName = "gold";
			SelectUnit_pricetype.alpha = 1;
			SelectUnit_price.text 		= SelectUnitData.ExamPrice.ToString();
			SelectUnit_price.alpha = 1;
		}
		else if(SelectUnitData.ExamPirceType == Buytype.CashItem)
		{
			SelectUnit_pricetype.spriteName = "gem";
			SelectUnit_pricetype.alpha = 1;
			SelectUnit_price.text 		= SelectUnitData.ExamPrice.ToString();
			SelectUnit_price.alpha = 1;
		}		
		
		
		UnitID t_ChangeType = PlayerData.instance.careersDB.GetCareersData((UnitID)SelectUnitData.unitID).availableCareers[  0  ];
		bool bParagon = false;
		// Only the first entry of availableCareers is checked. An ID of 91 or more swaps the
		// normal exam button for the paragon button with that career's portrait.
		if((int)t_ChangeType >= 91)
		{
			UISprite t_sprite = ParagonExamButtom.transform.Find("icon").GetComponent<UISprite>();
			t_sprite.spriteName = "portrait_" + t_ChangeType.ToString();
			bParagon = true;
			
		}
		
		TryExamButtom.SetActiveRecursively(!bParagon);
		ParagonExamButtom.SetActiveRecursively(bParagon);
		SmallTalismanButtom.SetActiveRecursively(true);
		BigTalismanButtom.SetActiveRecursively(true);
	}	
	
	/// <summary>
	/// Clears the selection and hides the detail panel and all exam buttons. Unlike Ready, it
	/// leaves Up and Down as Rebuild set them.
	/// </summary>
	public void UnSelectUnit(){
		SelectUnitData = null;
		SelectUnit_icon.alpha = 0;
		SelectUnit_level.alpha = 0;
		SelectUnit_name.alpha = 0;
		SelectUnit_examratiolabel.alpha = 0;
        SelectUnit_examratio.alpha = 0;
        SelectUnit_pricetype.alpha = 0;
        SelectUnit_price.alpha = 0;
		TryExamButtom.SetActiveRecursively(false);
		ParagonExamButtom.SetActiveRecursively(false);
		SmallTalismanButtom.SetActiveRecursively(false);
		BigTalismanButtom.SetActiveRecursively(false);
	}
	
	public void OnTryExam(){
		
		// The category is set before the branch because ActiveParagonExam reads it to choose the
		// price and texts.
		m_kCategory = ExamCategory.None;
		UnitID t_ChangeType = PlayerData.instance.careersDB.GetCareersData((UnitID)SelectUnitData.unitID).availableCareers[0];
		
		if((int)t_ChangeType < 91)
		{
			confirmPage.gameObject.SetActiveRecursively(true);
			confirmPage.Set(SelectUnitData, m_kCategory, (int)SelectUnitData.ExamPrice);
		}
		else{
			ActiveParagonExam();
		}
	}
	
	public void OnTrySmallTalismanExam(){
		
		m_kCategory = ExamCategory.SmallTalisman;
		UnitID t_ChangeType = PlayerData.instance.careersDB.GetCareersData((UnitID)SelectUnitData.unitID).availableCareers[0];
		if((int)t_ChangeType < 91)
		{
			confirmPage.gameObject.SetActiveRecursively(true);
			confirmPage.Set(SelectUnitData, m_kCategory, (int)SelectUnitData.ExamPrice);
		}
		else{
			ActiveParagonExam();
		}
	}
	
	public void OnTrySmallBigTalismanExam(){
		
		m_kCategory = ExamCategory.BigTalisman;
		// A held coupon takes priority: with any coupon, the exam uses it instead of 10 gems.
		if(bigtalismanCouponCount > 0)
		{
			m_kCategory = ExamCategory.BigTalisman_Coupon;
		}
		
		UnitID t_ChangeType = PlayerData.instance.careersDB.GetCareersData((UnitID)SelectUnitData.unitID).availableCareers[0];
		if((int)t_ChangeType < 91)
		{
			confirmPage.gameObject.SetActiveRecursively(true);
			confirmPage.Set(SelectUnitData, m_kCategory, (int)SelectUnitData.ExamPrice);
		}
		else{
			ActiveParagonExam();
		}
	}

	/// <summary>
	/// Maps the category onto examPage.SelectUnit's two flags: plain (false, false), small talisman
	/// (true, false) and big talisman (false, true). These paths also save the exam notice and
	/// close the list.
	/// </summary>
	public void Confirm_Yes(ExamCategory _category){
		
		if(_category == ExamCategory.None)
		{
			examPage.SelectUnit(SelectUnitData, false, false);
			confirmPage.gameObject.SetActiveRecursively(false);
			PlayerData.instance.LeftExamNotice_Save();
			OnClose();
		}
		else if(_category == ExamCategory.SmallTalisman)
		{
			examPage.SelectUnit(SelectUnitData, true, false);
			confirmPage.gameObject.SetActiveRecursively(false);
			PlayerData.instance.LeftExamNotice_Save();
			OnClose();
		}
		else if(_category == ExamCategory.BigTalisman)
		{
			examPage.SelectUnit(SelectUnitData, false, true);
			confirmPage.gameObject.SetActiveRecursively(false);
			PlayerData.instance.LeftExamNotice_Save();
			OnClose();
		}
		else if(_category == ExamCategory.BigTalisman_Coupon)
		{
			// A coupon exam waits for the server. The wait page stays up until
			// ExamRun_UseBigtalismanCoupon_LoadPass runs, and OnClose happens there.
			WebRequestExamRun();
			waitRunPage.gameObject.SetActiveRecursively(true);
			confirmPage.gameObject.SetActiveRecursively(false);
			
		}			
	}
	
	public void WebRequestExamRun()
	{
		// The handler is added before the request is sent, so it is in place for the reply. Each
		// request adds one subscription and each reply removes one.
		Singleton<MDNetwork>.Instance.Exam_Run_UseBigtalismanCoupon_Pass += ExamRun_UseBigtalismanCoupon_LoadPass;
		Singleton<MDNetwork>.Instance.WebRequestExamRun_UseBigtalismancoupon();
	}
	
	/// <summary>
	/// Runs once per reply because it unsubscribes first. When the flag is set, the coupon count is
	/// zeroed and both this list and examPage close without an exam. Otherwise one coupon is spent
	/// and the exam starts with the big talisman flag.
	/// </summary>
	public void ExamRun_UseBigtalismanCoupon_LoadPass(bool isCheat)
	{
		Singleton<MDNetwork>.Instance.Exam_Run_UseBigtalismanCoupon_Pass -= ExamRun_UseBigtalismanCoupon_LoadPass;
		
		if(isCheat)
		{
			PlayerData.instance.bigtalismanCount = 0;
			waitRunPage.gameObject.SetActiveRecursively(false);
			OnClose();
			examPage.OnClose();
		}
		else
		{
			
			PlayerData.instance.bigtalismanCount --;
			
			examPage.SelectUnit(SelectUnitData, false, true);
			waitRunPage.gameObject.SetActiveRecursively(false);
			PlayerData.instance.LeftExamNotice_Save();
			OnClose();
		}
	}

	public void Confirm_No(){
		// Only hides the confirmation panel. The selection and category stay, so another OnTry
		// call can reopen it.
		confirmPage.gameObject.SetActive(false);	
	}
	
    #region paragon

	/// <summary>
	/// Fills the paragon panel. The class name and description come from localization keys built
	/// from the career ID's name, and the pass chance is recomputed. m_kCategory picks the bonus
	/// text, the price and the talisman marker: small talisman is the exam price times 2, big
	/// talisman is fixed at 10 gems, and a coupon shows no price.
	/// </summary>
	void ActiveParagonExam()
	{	
		SelectUnitData.exam_ratio 	= (int)SelectUnitData.intelligence * 10 * 0.01f;
		Transform		texts		= ParagonConfirm.transform.Find("UnitInfo");
		
		UnitID t_ChangeType = PlayerData.instance.careersDB.GetCareersData((UnitID)SelectUnitData.unitID).availableCareers[  0  ];
		
		UILabel ctrl_Class = texts.Find("text_class").GetComponent<UILabel>();
		ctrl_Class.text = Localization.instance.Get(t_ChangeType.ToString());
		
		UILabel ctrl_Attrib = texts.Find("text_attrib").GetComponent<UILabel>();		
		ctrl_Attrib.text = Localization.instance.Get(t_ChangeType.ToString() + "_desc") ;
		
		UILabel ctrl_Ratio = texts.Find("text_ratio").GetComponent<UILabel>();
		ctrl_Ratio.text = string.Format("{0:00}%", (SelectUnitData.exam_ratio + SelectUnitData.Exam_ratio_ADD) * 100);
		
		UILabel 	ctrl_Add = texts.Find("text_add").GetComponent<UILabel>();
		UILabel 	ctrl_Price = texts.Find("text_price").GetComponent<UILabel>();
		UISprite 	ctrl_Icon = texts.Find("icon_price").GetComponent<UISprite>();
		
		
		bool bSmall = false;
		bool bBig = false;
		string t_desc = Localization.instance.Get("desc_UnitExam2_immediate");
		
		if(m_kCategory == ExamCategory.None)
		{
			t_desc = Localization.instance.Get("desc_UnitExam2");
			ctrl_Add.text = string.Empty;
			ctrl_Price.text = SelectUnitData.ExamPrice.ToString();
			ctrl_Icon.spriteName = "gold";
		}
		else if(m_kCategory == ExamCategory.SmallTalisman)
		{
			ctrl_Add.text = "+ 10%";
			ctrl_Price.text = (SelectUnitData.ExamPrice * 2).ToString();
			ctrl_Icon.spriteName = "gold";
			bSmall = true;
		}
		else if(m_kCategory == ExamCategory.BigTalisman)
		{
			ctrl_Add.text = "+ 50%";
			ctrl_Price.text 	= "10";
			ctrl_Icon.spriteName = "gem";
			bBig = true;
		}
		else if(m_kCategory == ExamCategory.BigTalisman_Coupon)
		{
			ctrl_Add.text = "+ 50%";
			// This branch sets no icon sprite, so the icon keeps whatever an earlier opening set.
			ctrl_Price.text = string.Empty;
		}
		
		UILabel ctrl_desc = ParagonConfirm.transform.Find("desc").GetComponent<UILabel>();
		ctrl_desc.text = t_desc;
		
		GameObject obj1 = texts.Find("SmallTalisman").gameObject;
		GameObject obj2 = texts.Find("BigTalisman").gameObject;
		obj1.SetActive(bSmall);
		obj2.SetActive(bBig);
		
		SetUnit(texts);
		
		ParagonConfirm.SetActive(true);
	}
	
	
	/// <summary>
	/// Places a model of the career unit under "unit_pos", destroying any earlier one so only one
	/// preview exists at a time.
	/// </summary>
	void SetUnit(Transform kTrans)
	{
		GameObject unitPos = kTrans.Find("unit_pos").gameObject;
		if( unitPos == null )
		{
			return;
		}
		
		if( m_kUnitObj != null )
		{
			DestroyImmediate(m_kUnitObj);
		}

		UnitID ChangeType = PlayerData.instance.careersDB.GetCareersData((UnitID)SelectUnitData.unitID).availableCareers[  0  ];
		string resourcePath = CharactorUI.Get_UnitObj_Path( (EUnitID)ChangeType );
		m_kUnitObj = NGUITools.AddChild( unitPos,(GameObject)Resources.Load(resourcePath));
		
		if( m_kUnitObj == null )
		{
			return;
		}
		
		Transform  transforms = m_kUnitObj.GetComponent<Transform>();
						
		// Iterating a Transform visits only its direct children, so colliders deeper in the model
		// stay enabled.
		foreach (Transform _trans in transforms)
		{
			if (_trans.collider) 
			{
				_trans.collider.enabled = false;
			}
		}
		
		if (m_kUnitObj.GetComponent<MobileUnit>() != null)
		{
			m_kUnitObj.GetComponent<MobileUnit>().enabled = false;
		}
		
		NGUITools.SetLayer(m_kUnitObj, 19);
		
		// 크기 보정
		if(SelectUnitData.unitID == EUnitID.P_GIGANTES)
		{
			// Scaling is keyed on the selected unit's own ID, not on the career ID the model was
			// loaded for. The two IDs in the next branch are shown at 0.75 of the prefab scale.
			m_kUnitObj.transform.localScale *= 0.9f;
		}
		else if(SelectUnitData.unitID == EUnitID.P_COLOSSUS || SelectUnitData.unitID == EUnitID.P_STOMPER)
		{
			m_kUnitObj.transform.localScale *= 0.75f;
		}

		// 가만히 있는 애니메이션 틀기
		if (m_kUnitObj.animation.GetClip("idle") != null)
		{
			m_kUnitObj.animation.Play("idle");
		}
		
		Debug.LogWarning("Unit ID : " + ((int)SelectUnitData.unitID).ToString() + "    WholeId : " + SelectUnitData.WholeIdx );
	}
	
	/// <summary>
	/// Charges like ExamConfirm.OnYes, with prices taken from the selected unit: gold at ExamPrice
	/// or twice it, 10 gems, or a coupon check. Paid paths hide the panel and call Confirm_Yes; the
	/// coupon path sends the network request directly and shows the wait page.
	/// </summary>
	public void ParagonYes()
	{
		int price = (int)SelectUnitData.ExamPrice;
		if(m_kCategory == ExamCategory.None)
		{
			if(PlayerData.instance.gold >= price)
			{
				PlayerData.instance.gold -= price;
				PlayerData.instance.today_etc_subgold += price;
				if(GameMain.instance.bNetworkPlayerData == false)
				{
					PlayerData.instance.Gold_Save();
				}
				else {
					PlayerData.instance.Save_Gold_NET( EGoldSource.GS_EXAM_MINUS, price );
				}
				
				GoldManager.instance.Rebuild();
				ParagonConfirm.gameObject.SetActive(false);
				PlayerData.instance.LeftExamNotice_Save();
				Confirm_Yes(m_kCategory);
			}
			else{
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("waring_lessgold_title_UnitExam_2", "waring_lessgold_desc_UnitExam_2", true);
			}	
		}
		else if(m_kCategory == ExamCategory.SmallTalisman)
		{
			int smallprice = price * 2;
			if(PlayerData.instance.gold >= smallprice)
			{
				PlayerData.instance.gold -= smallprice;
				PlayerData.instance.today_etc_subgold += smallprice;
				if(GameMain.instance.bNetworkPlayerData == false)
				{
					PlayerData.instance.Gold_Save();
				}
				else {
					PlayerData.instance.Save_Gold_NET( EGoldSource.GS_EXAM_MINUS, smallprice );
				}
				
				GoldManager.instance.Rebuild();
				ParagonConfirm.gameObject.SetActive(false);
				PlayerData.instance.LeftExamNotice_Save();
				Confirm_Yes(m_kCategory);
			}
			else{
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("waring_lessgold_title_UnitExam_2", "waring_lessgold_desc_UnitExam_2", true);
			}
		}
		else if(m_kCategory == ExamCategory.BigTalisman)
		{
			if(PlayerData.instance.cash >= 10)
			{
				PlayerData.instance.cash -= 10;
				if(GameMain.instance.bNetworkPlayerData == false)
				{
					PlayerData.instance.Cash_Save();
				}
				else {
					PlayerData.instance.Save_Cash_NET( ERubySource.RS_BIGTALISMAN_MINUS, 10 );
				}
				
				CashManager.instance.Rebuild();
				ParagonConfirm.gameObject.SetActive(false);
				PlayerData.instance.LeftExamNotice_Save();
				Confirm_Yes(m_kCategory);
			}
			else{
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("waring_lesscash_title_UnitExam_2", "waring_lesscash_desc_UnitExam_2", true);
			}	
		}
		else if(m_kCategory == ExamCategory.BigTalisman_Coupon)
		{
			if(PlayerData.instance.bigtalismanCount >= 1)
			{
				CashManager.instance.Rebuild();
				
				WebRequestExamRun();
				waitRunPage.gameObject.SetActiveRecursively(true);
				
				ParagonConfirm.gameObject.SetActive(false);
			}
			else{
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("waring_lessbigtalismancoupon_title_UnitExam_2", "waring_lessbigtalismancoupon_desc_UnitExam_2", true);
			}	
		}
	}
	
	public void ParagonNo()
	{
		// Destroys the preview model and hides the panel; m_kCategory is left as it was.
		DestroyImmediate( m_kUnitObj );
		ParagonConfirm.SetActive(false);
	}
    #endregion
}
