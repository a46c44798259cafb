/*
 * Runs the career-choice screen where a unit picks one of two advanced careers, then applies the
 * pick. OnOpen resets state, Set reads the two options from the unit's careers data and Rebuild
 * fills both buttons. OnLeft and OnRight record the pick in selectCareerID, and OnDetail toggles
 * the comparison page while clearing the pick. Confirm_Yes writes the pick into the unit and calls
 * SetUnit, which gives the unit a name and skills, moves items between the unit, the owned
 * inventory and the reward stack, saves, drops the exam notice, updates the Master achievements
 * and closes the pages.
 */
using UnityEngine;
using System.Collections.Generic;

public class CareersChoice : MonoBehaviour
{
	public ClassUpDetailPage classDetailPage;
	public UnitExam examPage;
	public Warning warningPage;

	/// <summary>
	/// Unit being promoted; Set stores it and Confirm_Yes overwrites its unitID with the chosen
	/// career before SetUnit saves it.
	/// </summary>
	public CharactorUI prevUnitUI = null;
	/// <summary>
	/// Chosen career; stays UnitID.None until OnLeft or OnRight succeeds, and OnOpen and OnDetail
	/// put it back to None.
	/// </summary>
	public UnitID selectCareerID = UnitID.None;

	public GameObject LeftButton;
	public GameObject RightButton;

	/// <summary>
	/// The two options come from availableCareers[0] and [1] of the unit's careers data; both stay
	/// None until Set runs.
	/// </summary>
	public UnitID leftUnitID = UnitID.None;
	public UnitID rightUnitID = UnitID.None;

	/// <summary>
	/// Index of the exam notice that SetUnit removes once the career is applied; -1 until Set
	/// supplies it.
	/// </summary>
	public int Noticeindex = -1;

	/// <summary>
	/// Highlights for the picked side; at most one is active after OnLeft or OnRight, and OnOpen
	/// and OnDetail hide both.
	/// </summary>
	public GameObject LeftSelectObj;
	public GameObject RightSelectObj;

	/// <summary>
	/// Lets OnDetail toggle the detail page; OnOpen and OnClose set it back to false.
	/// </summary>
	public bool bDetailShow = false;

	/// <summary>
	/// Resets all selection state and hides both highlights but does not touch the buttons, so Set
	/// should follow to fill them. CareerChoicemode stays true until SetUnit clears it.
	/// </summary>
	public void OnOpen()
    {
        bDetailShow = false;
        PlayerData.instance.CareerChoicemode = true;
        prevUnitUI = null;
        selectCareerID = UnitID.None;

        leftUnitID = UnitID.None;
        rightUnitID = UnitID.None;
        Noticeindex = -1;

        LeftSelectObj.SetActiveRecursively(false);
        RightSelectObj.SetActiveRecursively(false);
    }

	/// <summary>
	/// Binds the screen to a unit and its exam notice. The unit's careers data must list at least
	/// two careers, since indexes 0 and 1 are read unchecked; index 0 becomes the left option and 1
	/// the right.
	/// </summary>
	public void Set(CharactorUI prevUI, int NoticeIdx)
	{
		Noticeindex = NoticeIdx;

        prevUnitUI = prevUI;
        leftUnitID = PlayerData.instance.careersDB.GetCareersData((UnitID)prevUnitUI.unitID).availableCareers[0];
		rightUnitID = PlayerData.instance.careersDB.GetCareersData((UnitID)prevUnitUI.unitID).availableCareers[1];

        Rebuild();
    }

    /// <summary>
    /// Fills both buttons the same way: a display-only CharactorUI (index -1, Common rarity, level
    /// 1) drives the model, the enum name is the title's localization key, and that name plus
    /// "_simple_desc" gives the description key. An ID whose name is N therefore looks up N and
    /// N_simple_desc.
    /// </summary>
    public void Rebuild()
    {

        UnitInfo_ObjManager LeftObjManager = Utilities.FindComponent<UnitInfo_ObjManager>(LeftButton.transform, "unitobj");
		CharactorUI Leftkunit = new CharactorUI(-1, (EUnitID)leftUnitID, Rarity.Common, 1);
		LeftObjManager.SetUnitData(Leftkunit);

        // set name
        UILabel LeftNameLabel = Utilities.FindComponent<UILabel>(LeftButton.transform, "name");
		LeftNameLabel.color = Color.white;
		LeftNameLabel.text = Localization.instance.Get(leftUnitID.ToString());

        // set Skill
        SkillInventoryManager LeftskillInventoryManager = Utilities.FindComponent<SkillInventoryManager>(LeftButton.transform, "UnitSkill");
		// A new inventory on every rebuild, so skills from earlier options never linger before
		// OpenStart shows them.
		LeftskillInventoryManager.inventory = new SkillInventory();
		LeftskillInventoryManager.inventory.skill = LeftskillInventoryManager.inventory.GetHaveSkill((EUnitID)leftUnitID);

        LeftskillInventoryManager.OpenStart();

        // set description
        UILabel LeftDescLabel = Utilities.FindComponent<UILabel>(LeftButton.transform, "desc");

		LeftDescLabel.text = Localization.instance.Get(leftUnitID.ToString() + "_simple_desc");

        // right
        UnitInfo_ObjManager RightObjManager = Utilities.FindComponent<UnitInfo_ObjManager>(RightButton.transform, "unitobj");
		CharactorUI Rightkunit = new CharactorUI(-1, (EUnitID)rightUnitID, Rarity.Common, 1);
		RightObjManager.SetUnitData(Rightkunit);

        // set name
        UILabel RightNameLabel = Utilities.FindComponent<UILabel>(RightButton.transform, "name");
		RightNameLabel.color = Color.white;
		RightNameLabel.text = Localization.instance.Get(rightUnitID.ToString());

        // set Skill
        SkillInventoryManager RightskillInventoryManager = Utilities.FindComponent<SkillInventoryManager>(RightButton.transform, "UnitSkill");
		RightskillInventoryManager.inventory = new SkillInventory();
		RightskillInventoryManager.inventory.skill = RightskillInventoryManager.inventory.GetHaveSkill((EUnitID)rightUnitID);

        RightskillInventoryManager.OpenStart();

        // set description
        UILabel RightDescLabel = Utilities.FindComponent<UILabel>(RightButton.transform, "desc");

		RightDescLabel.text = Localization.instance.Get(rightUnitID.ToString() + "_simple_desc");
    }

	/// <summary>
	/// Selects the left career only if its model has loaded (_Set_UnitObj is set); otherwise the
	/// pick is unchanged and the warning page opens. On success the left name turns red and plays
	/// the victory motion, the right side goes back to white and idle, and only the left highlight
	/// shows.
	/// </summary>
	public void OnLeft()
	{
		UnitInfo_ObjManager LeftObjManager = Utilities.FindComponent<UnitInfo_ObjManager>(LeftButton.transform, "unitobj");
		if(LeftObjManager._Set_UnitObj != null)
		{
			UILabel LeftNameLabel = Utilities.FindComponent<UILabel>(LeftButton.transform, "name");
			LeftNameLabel.color = Color.red;
			UILabel RightNameLabel = Utilities.FindComponent<UILabel>(RightButton.transform, "name");		
			RightNameLabel.color = Color.white;

			LeftObjManager.PlayVictory();
			UnitInfo_ObjManager RightObjManager = Utilities.FindComponent<UnitInfo_ObjManager>(RightButton.transform, "unitobj");
			RightObjManager.PlayIdle();

			LeftSelectObj.SetActiveRecursively(true);
			RightSelectObj.SetActiveRecursively(false);

			selectCareerID = leftUnitID;
		}
		else
		{
			warningPage.gameObject.SetActiveRecursively(true);
			warningPage.Set("warning_title_CareersChoice", "warning_message_CareersChoice", true);
		}
	}

	/// <summary>
	/// Mirror of OnLeft for the right option.
	/// </summary>
	public void OnRight()
	{
		UnitInfo_ObjManager RightObjManager = Utilities.FindComponent<UnitInfo_ObjManager>(RightButton.transform, "unitobj");
		if(RightObjManager._Set_UnitObj != null)
		{
			UILabel LeftNameLabel = Utilities.FindComponent<UILabel>(LeftButton.transform, "name");
			LeftNameLabel.color = Color.white;
			UILabel RightNameLabel = Utilities.FindComponent<UILabel>(RightButton.transform, "name");		
			RightNameLabel.color = Color.red;

			RightObjManager.PlayVictory();
			UnitInfo_ObjManager LeftObjManager = Utilities.FindComponent<UnitInfo_ObjManager>(LeftButton.transform, "unitobj");
			LeftObjManager.PlayIdle();

			LeftSelectObj.SetActiveRecursively(false);
			RightSelectObj.SetActiveRecursively(true);

			selectCareerID = rightUnitID;
		}
		else
		{
			warningPage.gameObject.SetActiveRecursively(true);
			warningPage.Set("warning_title_CareersChoice", "warning_message_CareersChoice", true);
		}
	}
	/// <summary>
	/// Toggles the page comparing both options, then in either branch clears the pick and returns
	/// both sides to white names, idle motion and hidden highlights, so the player picks again
	/// after viewing details.
	/// </summary>
	public void OnDetail()
    {
        if (bDetailShow == false)
        {
            bDetailShow = true;
            classDetailPage.gameObject.SetActiveRecursively(true);
            classDetailPage.Set((EUnitID)leftUnitID, (EUnitID)rightUnitID);
        }
        else
        {
            bDetailShow = false;
            classDetailPage.OnClose();
        }

        // clear
		selectCareerID = UnitID.None;
		LeftSelectObj.SetActiveRecursively(false);
		RightSelectObj.SetActiveRecursively(false);

        UILabel LeftNameLabel = Utilities.FindComponent<UILabel>(LeftButton.transform, "name");
        LeftNameLabel.color = Color.white;
        UILabel RightNameLabel = Utilities.FindComponent<UILabel>(RightButton.transform, "name");
        RightNameLabel.color = Color.white;

        UnitInfo_ObjManager OldRightObjManager = Utilities.FindComponent<UnitInfo_ObjManager>(RightButton.transform, "unitobj");
        OldRightObjManager.PlayIdle();

        UnitInfo_ObjManager OldLeftObjManager = Utilities.FindComponent<UnitInfo_ObjManager>(LeftButton.transform, "unitobj");
        OldLeftObjManager.PlayIdle();
    }

	/// <summary>
	/// Closes both preview models, sets the unit's ID to selectCareerID and hands the unit to
	/// SetUnit. This screen is hidden last, after SetUnit has already closed the detail and exam
	/// pages.
	/// </summary>
	public void Confirm_Yes()
	{
        // Exam Network Result Data Save
        Singleton<MDNetwork>.Instance.WebRequestSaveExamSuccessResult(-1);
        // clear
		UnitInfo_ObjManager LeftObjManager = Utilities.FindComponent<UnitInfo_ObjManager>(LeftButton.transform, "unitobj");
		LeftObjManager.OnClose();
		UnitInfo_ObjManager RightObjManager = Utilities.FindComponent<UnitInfo_ObjManager>(RightButton.transform, "unitobj");
		RightObjManager.OnClose();

        prevUnitUI.unitID = (EUnitID)selectCareerID;

		SetUnit(prevUnitUI);
		
		gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// Rebuilds and saves a unit whose ID has just changed. The new ID must already be set, because
	/// exam price, gender, item checks and sprite all read kUnit.unitID.
	/// </summary>
	public void SetUnit(CharactorUI kUnit)
	{
		// Exam price fields are refreshed only if the new career can take an exam at the unit's
		// level; otherwise they keep their old values.
		if(CharactorUI.Check_CanExam((UnitID)kUnit.unitID, kUnit.lev))
		{
			kUnit.ExamPirceType = kUnit.Get_ExamPriceType();
			kUnit.ExamPrice     = kUnit.Get_ExamPrice();
		}

		// Random.Range with int bounds excludes the upper bound, so male draws 1 to 175 and female
		// 1 to 280. Any other gender keeps the current name.
		if (PlayerData.instance.unitpackDB.GetUnitGender((UnitID)kUnit.unitID) == UnitGender.Male)
        {
            kUnit.nameidx = CharactorUI.Convert_Name(UnityEngine.Random.Range(1, 176), UnitGender.Male);
            kUnit.Name = CharactorUI.Find_Name(kUnit.nameidx, UnitGender.Male);
        }
        else if (PlayerData.instance.unitpackDB.GetUnitGender((UnitID)kUnit.unitID) == UnitGender.Female)
        {
            kUnit.nameidx = CharactorUI.Convert_Name(UnityEngine.Random.Range(1, 281), UnitGender.Female);
            kUnit.Name = CharactorUI.Find_Name(kUnit.nameidx, UnitGender.Female);
        }

        kUnit.Set_Skill();


        #region 신화템 부분
        // Items with an ID above 2000 are held aside while the other equipment is sorted, and
        // added back only after Set_DefaultItem has run.
        ItemUI Legendaryitemui = null;
		foreach (ItemUI itemui in kUnit.heroinven.item)
		{
			if ((int)itemui.itemID > 2000)
            { 
                // 신화템 변경
                Legendaryitemui = itemui;
                // The continue keeps such items out of the reward-stack check below.
                continue;
            }
			// base아이템(제한아이템)이 아니거나 초월템일때 스택아이템에 추가한다.
			if (!ItemUI.Check_BaseItem(itemui.itemID) || itemui.star > 0)
			{
				PlayerData.instance.Stack_rewardItem.item.Add(itemui);
			}
		}

		// base아이템(제한)이 있다면 디폴트 아이템으로 셋팅, 디폴트 아이템 존재하지 않으면 생성
		kUnit.Set_DefaultItem();

		if(Legendaryitemui != null)
			kUnit.heroinven.item.Add(Legendaryitemui);


		// Runs after the held-aside item is re-added, so it sees the final item list.
		kUnit.Apply_Inventory();
		#endregion

		#region 중복된 장비 아이템 스택아이템으로 옮김
		// 중복된장비가 morethan 1 이면, 높은놈을 스택으로 넘김
		List<ItemUI> Med_List = new List<ItemUI>();

		// Picks one copy to move out for each owned item ID that Can_Check_Item accepts for this
		// unit. Med_List both collects picks and dedupes by ID: once an ID is in it, later owned
		// copies with that ID are skipped.
		for (int i = 0; i < PlayerData.instance.Have_inventory.item.Count; i++)
		{
			bool bBreak = false;
			foreach (ItemUI Find in Med_List)
			{
				if (Find.itemID == PlayerData.instance.Have_inventory.item[i].itemID)
				{
					bBreak = true;
					break;
				}
			}
			if (bBreak == true) continue;
			
			if(PlayerData.instance.Can_Check_Item(PlayerData.instance.Have_inventory.item[i], kUnit))
			{
				// 가장 높은 장비의 스타로 지정해두고, 현재위치가 더높다면 변경
				ItemUI _item = PlayerData.instance.Have_inventory.item[i];
				// The unit's own copy replaces the owned one when its star is higher, or when star
				// and durability both match; with several matches the last qualifying one wins.
				// Example: owned star 1 against worn star 2 picks the worn copy.
				for (int j = 0; j < kUnit.heroinven.item.Count; j++)
				{
					if (kUnit.heroinven.item[j].itemID == PlayerData.instance.Have_inventory.item[i].itemID)
					{
						if ((int)kUnit.heroinven.item[j].star > (int)PlayerData.instance.Have_inventory.item[i].star
						    || (kUnit.heroinven.item[j].star == PlayerData.instance.Have_inventory.item[i].star
						    && kUnit.heroinven.item[j].durability == PlayerData.instance.Have_inventory.item[i].durability))
						{
							_item = kUnit.heroinven.item[j];
						}
					}
				}
				// 높은스타의 장비는 스택템으로 넘김
				Debug.Log("Want to Add Stack_rewardItem - " + _item.ToString());
				Med_List.Add(_item);
			}
		}

		// remove operation
		foreach (ItemUI saveitem in Med_List)
		{
			// Removal runs as a separate pass so Have_inventory is not changed while the index
			// loop above walks it.
			Debug.Log("Add Stack_rewardItem - " + saveitem.ToString());
			// If the chosen copy came from the unit's own inventory, the unit keeps it and the stack
			// does not gain it.
			if (PlayerData.instance.Have_inventory.item.Contains(saveitem))
				PlayerData.instance.Stack_rewardItem.item.Add(saveitem);

			Debug.Log("Remove Have_inventory - " + saveitem.ToString());
			PlayerData.instance.Have_inventory.item.Remove(saveitem);

            PlayerData.instance.ReSortHaveInventory();
		}
		#endregion

		#region save
		// bNetworkPlayerData chooses between network and local saving for both item lists; the
		// same flag gates the notice save below.
		if (GameMain.instance.bNetworkPlayerData)
        {
            PlayerData.instance.Save_StackRewardItem_NET();
            PlayerData.instance.Save_HaveInventory_NET();
		}
		else
        {
			PlayerData.instance.Stack_rewardItem.Save();
			PlayerData.instance.Have_inventory.Save();
        }
		#endregion

			// The sprite is derived from the new unitID, so it must come after the ID change.
			kUnit.spriteName = CharactorUI.ConvertUI(kUnit.unitID);

		#region save
		CharactorUI find = null;
        PlayerData.instance.GetCharactorUI(kUnit.WholeIdx, ref find);
		find = kUnit;
		CharactorUI.Save_Unit(find);
		#endregion

		// Removes the exam notice at the index Set supplied and always saves the notice list
		// locally, adding a network save when network data is on.
		PlayerData.instance.CareerChoicemode = false;
		NoticeListManager.instance.noticLists.RemoveExamNotice(Noticeindex);
		PlayerData.instance.Stack_ExamNotice_Save();
        if (GameMain.instance.bNetworkPlayerData)
        {
			PlayerData.instance.Save_StackExamNotice_NET();
		}

		// 직업중 동등선상의 UnitID가 있다면, 업적 체크
		if (kUnit.unitID == EUnitID.C_DEMOLISHER)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterSwordsman, 0);
		}
		else if (kUnit.unitID == EUnitID.C_BERSERKER)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterSwordsman, 1);
		}
		else if (kUnit.unitID == EUnitID.C_SWORDMASTER)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterSwordsman, 2);
		}
		else if (kUnit.unitID == EUnitID.C_SWORDDANCER)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterSwordsman, 3);
		}
		// This check runs whatever career was chosen, not only the four swordsman careers above
		// that set slots 0 to 3; when it reports true, slot 4 is readied and its completion window
		// shown.
		if (PlayerData.instance.AchivementMan.Check_LeftLast_One_Achivement(AchivementID.MasterSwordsman))
		{
			PlayerData.instance.SetAchivement_ReadyReward(AchivementID.MasterSwordsman, 4);
			PlayerData.instance.AchivementMan.ShowUp_Complete_RewardWindow(AchivementID.MasterSwordsman, 4);
		}
		
		// Each remaining family follows the same pattern: one of four careers sets slot 0 to 3,
		// then the slot-4 check runs unconditionally.
		if (kUnit.unitID == EUnitID.C_AUGERSHOOTER)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterArcher, 0);
		}
		else if (kUnit.unitID == EUnitID.C_INTERCEPTOR)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterArcher, 1);
		}
		else if (kUnit.unitID == EUnitID.C_HAWKEYE)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterArcher, 2);
		}
		else if (kUnit.unitID == EUnitID.C_STINGER)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterArcher, 3);
		}
		if (PlayerData.instance.AchivementMan.Check_LeftLast_One_Achivement(AchivementID.MasterArcher))
		{
			PlayerData.instance.SetAchivement_ReadyReward(AchivementID.MasterArcher, 4);
			PlayerData.instance.AchivementMan.ShowUp_Complete_RewardWindow(AchivementID.MasterArcher, 4);
		}
		
		if (kUnit.unitID == EUnitID.C_FIREMASTER)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterMage, 0);
		}
		else if (kUnit.unitID == EUnitID.C_DOOMCASTER)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterMage, 1);
		}
		else if (kUnit.unitID == EUnitID.C_DEATHBRINGER)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterMage, 2);
		}
		else if (kUnit.unitID == EUnitID.C_SILENCER)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterMage, 3);
		}
		if (PlayerData.instance.AchivementMan.Check_LeftLast_One_Achivement(AchivementID.MasterMage))
		{
			PlayerData.instance.SetAchivement_ReadyReward(AchivementID.MasterMage, 4);
			PlayerData.instance.AchivementMan.ShowUp_Complete_RewardWindow(AchivementID.MasterMage, 4);
		}
		
		if (kUnit.unitID == EUnitID.C_STRIKER)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterKnight, 0);
		}
		else if (kUnit.unitID == EUnitID.C_STEELKNIGHT)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterKnight, 1);
		}
		else if (kUnit.unitID == EUnitID.C_DRAGONKNIGHT)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterKnight, 2);
		}
		else if (kUnit.unitID == EUnitID.C_BASHER)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterKnight, 3);
		}
		if (PlayerData.instance.AchivementMan.Check_LeftLast_One_Achivement(AchivementID.MasterKnight))
		{
			PlayerData.instance.SetAchivement_ReadyReward(AchivementID.MasterKnight, 4);
			PlayerData.instance.AchivementMan.ShowUp_Complete_RewardWindow(AchivementID.MasterKnight, 4);
		}
		
		if (kUnit.unitID == EUnitID.C_DREADNAUGHT)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterDefender, 0);
		}
		else if (kUnit.unitID == EUnitID.C_GUARDIAN)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterDefender, 1);
		}
		else if (kUnit.unitID == EUnitID.C_SMASHER)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterDefender, 2);
		}
		else if (kUnit.unitID == EUnitID.C_SUPPRESSOR)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterDefender, 3);
		}
		if (PlayerData.instance.AchivementMan.Check_LeftLast_One_Achivement(AchivementID.MasterDefender))
		{
			PlayerData.instance.SetAchivement_ReadyReward(AchivementID.MasterDefender, 4);
			PlayerData.instance.AchivementMan.ShowUp_Complete_RewardWindow(AchivementID.MasterDefender, 4);
		}
		
		if (kUnit.unitID == EUnitID.C_WINDELEMENTALIST)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterElementalist, 0);
		}
		else if (kUnit.unitID == EUnitID.C_FIREELEMENTALIST)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterElementalist, 1);
		}
		else if (kUnit.unitID == EUnitID.C_WATERELEMENTALIST)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterElementalist, 2);
		}
		else if (kUnit.unitID == EUnitID.C_EARTHELEMENTALIST)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterElementalist, 3);
		}
		if (PlayerData.instance.AchivementMan.Check_LeftLast_One_Achivement(AchivementID.MasterElementalist))
		{
			PlayerData.instance.SetAchivement_ReadyReward(AchivementID.MasterElementalist, 4);
			PlayerData.instance.AchivementMan.ShowUp_Complete_RewardWindow(AchivementID.MasterElementalist, 4);
		}
		
		if (kUnit.unitID == EUnitID.C_EXECUTIONER)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterSpearman, 0);
		}
		else if (kUnit.unitID == EUnitID.C_SPARTAN)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterSpearman, 1);
		}
		else if (kUnit.unitID == EUnitID.C_SWEEPER)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterSpearman, 2);
		}
		else if (kUnit.unitID == EUnitID.C_HASTATI)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterSpearman, 3);
		}
		if (PlayerData.instance.AchivementMan.Check_LeftLast_One_Achivement(AchivementID.MasterSpearman))
		{
			PlayerData.instance.SetAchivement_ReadyReward(AchivementID.MasterSpearman, 4);
			PlayerData.instance.AchivementMan.ShowUp_Complete_RewardWindow(AchivementID.MasterSpearman, 4);
		}
		
		if (kUnit.unitID == EUnitID.C_GIGANTES)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterGoliath, 0);
		}
		else if (kUnit.unitID == EUnitID.C_COLOSSUS)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterGoliath, 1);
		}
		else if (kUnit.unitID == EUnitID.C_ATLAS)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterGoliath, 2);
		}
		else if (kUnit.unitID == EUnitID.C_STOMPER)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterGoliath, 3);
		}
		if (PlayerData.instance.AchivementMan.Check_LeftLast_One_Achivement(AchivementID.MasterGoliath))
		{
			PlayerData.instance.SetAchivement_ReadyReward(AchivementID.MasterGoliath, 4);
			PlayerData.instance.AchivementMan.ShowUp_Complete_RewardWindow(AchivementID.MasterGoliath, 4);
		}
		
		if (kUnit.unitID == EUnitID.C_PIRATECAPTAIN)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterRogue, 0);
		}
		else if (kUnit.unitID == EUnitID.C_PIRATESWORDSMAN)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterRogue, 1);
		}
		else if (kUnit.unitID == EUnitID.C_NINJA)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterRogue, 2);
		}
		else if (kUnit.unitID == EUnitID.C_ASSASSIN)
		{
			PlayerData.instance.SetAchivement_isReward(AchivementID.MasterRogue, 3);
		}
		if (PlayerData.instance.AchivementMan.Check_LeftLast_One_Achivement(AchivementID.MasterRogue))
		{
			PlayerData.instance.SetAchivement_ReadyReward(AchivementID.MasterRogue, 4);
			PlayerData.instance.AchivementMan.ShowUp_Complete_RewardWindow(AchivementID.MasterRogue, 4);
		}

		// 창닫기
		OnClose();
	}

	/// <summary>
	/// Closes the detail and exam pages and clears exammode; it does not hide this screen, which
	/// Confirm_Yes does after SetUnit returns.
	/// </summary>
	public void OnClose()
	{
		bDetailShow = false;
		classDetailPage.OnClose();

		PlayerData.instance.exammode = false;
		examPage.OnClose();
	}
}
