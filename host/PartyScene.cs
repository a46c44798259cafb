// The "Main" scene's pages of away report, parties and work, party edit, unit info and equipment, level-up, exams, unit creator (jobs 23-28, 51).
using System;
using System.Collections.Generic;

public static partial class Scenes
{
	static string[] PartyTable()
	{
		List<string> lines = new List<string>();
		string ui = "Knight Root/UI", list = ui + "/BottomLeft/List", edit = "04 - SubUI/03 - Party Edit", ready = "", have = "", names = "";
		// The lobby's party slots: a button under each state icon (Main.PartyEditOpen reads the party from its grandparent's name),
		// and the main party's marker (PartyAct.Confirm_Yes shows the main one's, the slots in party order; the first party's at first).
		foreach (string slot in new[] { "MainSlot", "Sub1Slot", "Sub2Slot", "Sub3Slot", "Sub4Slot" })
		{
			lines.Add("01 - Menu/bottom/List/01 - Knightage/00 - PartySlot/" + slot + "/01 - Stateicon/button: BoxCollider, UIButtonMessage; UIButtonMessage.target=01 - Menu; UIButtonMessage.functionName=PartyEditOpen");
			lines.Add((slot == "MainSlot" ? "" : "-") + "01 - Menu/bottom/List/01 - Knightage/00 - PartySlot/" + slot + "/00 - main");
		}
		// The party's five places (MinionSlot finds its icon, level and rarity beside its frame) and the reserve's page of five.
		for (int i = 0; i < 5; i++)
		{
			foreach (string at in new[] { list + "/slot" + i, edit + "/HaveSlot/slot" + i })
			{
				lines.Add(at + "/frame/button: MinionSlot, BoxCollider, UISprite; MinionSlot.slottype=" + (at.StartsWith(list) ? "MainSlot" : "HaveSlot"));
				lines.Add(at + "/icon: UISprite");
				lines.Add(at + "/level: UILabel");
				lines.Add(at + "/rarity: UISprite");
			}
			lines.Add(list + "/slot" + i + "/name: UILabel");
			ready += (i > 0 ? ", " : "") + list + "/slot" + i + "/frame/button";
			have += (i > 0 ? ", " : "") + edit + "/HaveSlot/slot" + i + "/frame/button";
			names += (i > 0 ? ", " : "") + list + "/slot" + i + "/name";
		}
		lines.Add(list + ": ReadySlotManager; ReadySlotManager.slot=[" + ready + "]; ReadySlotManager.slotname=[" + names + "]");
		lines.Add(ui + "/partystat: PartyStat");
		lines.Add(ui + "/Reorganize: UIButtonMessage; UIButtonMessage.target=" + ui + "; UIButtonMessage.functionName=OnReorganize");
		lines.Add(ui + "/Leftbotton: UISprite, UIButtonMessage; UIButtonMessage.target=" + ui + "; UIButtonMessage.functionName=OnLeftParty");
		lines.Add(ui + "/Rightbotton: UISprite, UIButtonMessage; UIButtonMessage.target=" + ui + "; UIButtonMessage.functionName=OnRightParty");
		lines.Add(ui + "/close: UIButtonMessage; UIButtonMessage.target=Knight Root; UIButtonMessage.functionName=OnClose");
		lines.Add(Button(ui + "/guardian", ui, "OnGuardian"));
		// The work pages PartyAct opens, each asking through the shared use-confirm page.
		foreach (string page in new[] { "SelectExplorer", "SelectTraining", "SelectStudy" })
			lines.Add("-" + ui + "/" + page + ": " + page);
		// The exploration's map levels (SelectExplorer.Set shows a level's button and its count where a map of it is held), and close.
		lines.Add(Button(ui + "/SelectExplorer/close", ui + "/SelectExplorer", "OnClose"));
		for (int i = 1; i <= 5; i++)
		{
			lines.Add(Button(ui + "/SelectExplorer/Lev" + i, ui + "/SelectExplorer", "TryLevel" + i, "BoxCollider, UIButtonMessage"));
			lines.Add(ui + "/SelectExplorer/Lev" + i + "/count: UILabel");
			lines.Add(ui + "/SelectExplorer; SelectExplorer.Lev" + i + "_Count=" + ui + "/SelectExplorer/Lev" + i + "/count");
		}
		// The party's five units (PartyAct.partyUnitObjMan): each preview with its name, level, experience, rarity, and the buttons
		// of its page and of its unspent points.
		string units = ui + "/Units", unit = units + "/unit", objs = "";
		for (int i = 0; i < 5; i++)
			objs += (i > 0 ? ", " : "") + unit + i;
		lines.Add(units + ": PartyUnitObjManager; PartyUnitObjManager.UnitInfo_ObjMans=[" + objs + "]; PartyUnitObjManager.UnitName=" + Slots(lines, unit, "name", "UILabel", 5)
			+ "; PartyUnitObjManager.UnitLv=" + Slots(lines, unit, "lev", "UILabel", 5) + "; PartyUnitObjManager.UnitexpMax=" + Slots(lines, unit, "exp", "UISprite", 5)
			+ "; PartyUnitObjManager.UnitexpNow=" + Slots(lines, unit, "exp/now", "UISprite", 5) + "; PartyUnitObjManager.UnitLevMax=" + Slots(lines, unit, "max", "UISprite", 5)
			+ "; PartyUnitObjManager.UnitRarity=" + Slots(lines, unit, "rarity", "UISprite", 5) + "; PartyUnitObjManager.UnitInfo=" + Slots(lines, unit, "info", "UISprite, BoxCollider, UIButtonMessage", 5)
			+ "; PartyUnitObjManager.UnitAdd=" + Slots(lines, unit, "add", "UISprite, BoxCollider, UIButtonMessage", 5));
		for (int i = 0; i < 5; i++)
		{
			lines.Add(unit + i + ": PartyUnitObj, BoxCollider");
			lines.Add(unit + i + "/info; UIButtonMessage.target=" + unit + i + "; UIButtonMessage.functionName=OnShowUnitinfo");
			lines.Add(unit + i + "/add; UIButtonMessage.target=" + unit + i + "; UIButtonMessage.functionName=OnShowAddPage");
		}
		// The party editor: the reserve, recommend, dismiss, done.
		lines.Add("-" + edit + ": PartyEdit, BoxCollider; PartyEdit.readySlot=" + list + "; PartyEdit.haveSlot=" + edit + "/HaveSlot; PartyEdit.backblock=" + edit);
		lines.Add(edit + "/HaveSlot: HaveSlotManager; HaveSlotManager.slot=[" + have + "]");
		lines.Add(Button(edit + "/HaveSlot/up", edit + "/HaveSlot", "pageUP"));
		lines.Add(Button(edit + "/HaveSlot/down", edit + "/HaveSlot", "pageDown"));
		lines.Add(edit + "/recommend: UIButtonMessage; UIButtonMessage.target=" + edit + "; UIButtonMessage.functionName=RecommendSort");
		lines.Add(edit + "/dismiss: UIButtonMessage; UIButtonMessage.target=" + edit + "; UIButtonMessage.functionName=ReadyDimiss");
		lines.Add("04 - SubUI/13 - DismissConfirm/yes: UIButtonMessage; UIButtonMessage.target=04 - SubUI/13 - DismissConfirm; UIButtonMessage.functionName=YES");
		lines.Add("04 - SubUI/13 - DismissConfirm/no: UIButtonMessage; UIButtonMessage.target=04 - SubUI/13 - DismissConfirm; UIButtonMessage.functionName=NO");
		lines.Add(edit + "/done: UIButtonMessage; UIButtonMessage.target=" + edit + "; UIButtonMessage.functionName=ReorganizeDone");
		// The work result (NoticeListManager finds it by name): a page a work, a row a unit, and close.
		string done = "04 - SubUI/22 - WorkDoneManager";
		lines.Add("-" + done + ": WorkDoneManager; WorkDoneManager.Explorer=" + done + "/Explorer; WorkDoneManager.Study=" + done + "/Study; WorkDoneManager.Training=" + done + "/Training");
		lines.AddRange(new[] { done + "/Base_Alpha", done + "/00 - BackBlock", done + "/CloseButton: UIButtonMessage; UIButtonMessage.target=" + done + "; UIButtonMessage.functionName=OnClose",
			done + "/Explorer/illust", done + "/Explorer/DayChance", done + "/Explorer/message: UILabel", done + "/Explorer/title/title: UILabel", done + "/Explorer/RewordBoxManager: RewordBoxManager, RewordBoxDB" + RewardBoxes() });
		foreach (string work in new[] { "Study", "Training" })
		{
			lines.Add(done + "/" + work + "/DayChance");
			for (int i = 1; i <= 5; i++)
				foreach (string part in new[] { "icon: UISprite", "name: UILabel", "lev: UILabel", "levelUP: UILabel", "exp_bar/exp: UISprite", "exp_bar/exp_add: UISprite", "exp_val: UILabel",
					"max_icon: UISprite", "new add_ratio: UILabel", "new add_icon: UISprite", "result_ratio: UILabel" })
					lines.Add(done + "/" + work + "/Unit" + i + "/" + part);
		}
		// The level-up page: a point to vitality, attack or defence, then confirm.
		string up = "04 - SubUI/LevelupUnit";
		lines.Add("-" + up + ": LevelupUnit");
		foreach (string button in new[] { "vitial_add: AddVital", "atk_add: AddATK", "def_add: AddDEF", "AddOptionObj/ok: ADD_Comfirm", "AddOptionObj/cancel: ADD_Cancel", "confirm: Confirm" })
			lines.Add(up + "/" + button.Substring(0, button.IndexOf(':')) + ": UISprite, BoxCollider, UIButtonMessage; UIButtonMessage.target=" + up + "; UIButtonMessage.functionName=" + button.Substring(button.IndexOf(':') + 2));
		// The unit's page (Main.unitinfo_page, opened from a party place): stat points, their rollback for rubies (a designer's
		// price: 10), equipment and the power skill.
		string info = "04 - SubUI/04 - Unit Info";
		lines.Add("-" + info + ": UnitInfoPage; UnitInfoPage.Rollback_cost=10; UnitInfoPage.m_kItemEquip=04 - SubUI/ItemEquip; UnitInfoPage.m_kPSkillUpgrade=04 - SubUI/PowerSkillUp"
			+ "; UnitInfoPage._SetUnit_ATKSPEED=" + info + "/atkspeed/value; UnitInfoPage._SetUnit_MOVESPEED=" + info + "/movespeed/value; UnitInfoPage._SetUnit_salary=" + info + "/salary/value"
			+ "; UnitInfoPage.Unit_SkillinvenMan=" + info + "/Unit_SkillinvenMan; UnitInfoPage.Unit_ObjMan=" + info + "/Unit_ObjMan; UnitInfoPage.Unit_invenMan=" + info + "/Unit_invenMan");
		UnitItems(lines, info);
		lines.Add(info + "/Unit_SkillinvenMan: SkillInventoryManager");
		lines.Add(info + "/Unit_ObjMan: UnitInfo_ObjManager");
		lines.Add(info + "/atkspeed/value: UILabel");	// rows Rebuild hides for a unit of the player's own
		lines.Add(info + "/movespeed/value: UILabel");
		lines.Add(info + "/salary/value: UILabel");	// the row Rebuild shows (the page's own children keep what the skill list hid)
		foreach (string button in new[] { "_SetUnit_Vital_ADD: AddVital", "_SetUnit_ATK_ADD: AddATK", "_SetUnit_DEF_ADD: AddDEF", "AddOptionObj/ok: ADD_Comfirm", "AddOptionObj/cancel: ADD_Cancel",
			"RoolBackButton: OnRollback", "IventoryEditButton: OnEquip", "CharInfoButton: OnCharInfo", "Unit_SkillinvenMan/m_kPSkillSlot: PowerSkillUpgrade", "close: OnClose" })
			lines.Add(info + "/" + button.Substring(0, button.IndexOf(':')) + ": UISprite, BoxCollider, UIButtonMessage; UIButtonMessage.target=" + info + "; UIButtonMessage.functionName=" + button.Substring(button.IndexOf(':') + 2));
		// A paragon's skill description (SkillInventoryManager.Rebuild shows its button) opens the shared tooltip, found by name.
		lines.Add(Button(info + "/Unit_SkillinvenMan/m_goParagonSkillDesc", info + "/Unit_SkillinvenMan", "OnClickParagonSkillDesc", "BoxCollider, UIButtonMessage"));
		lines.Add("-04 - SubUI/00 - Tooltip: Tooltip");
		lines.Add(Button("04 - SubUI/00 - Tooltip/close", "04 - SubUI/00 - Tooltip", "OnClose"));
		// The unit's character page (the unit page's and the found unit's page's charinfoPage), and its close.
		lines.Add(info + "; UnitInfoPage.charinfoPage=04 - SubUI/PersonaPage");
		lines.Add("-04 - SubUI/PersonaPage: PersonaPage");
		lines.Add(Button("04 - SubUI/PersonaPage/close", "04 - SubUI/PersonaPage", "OnClose"));
		lines.Add(info + "/Unit_SkillinvenMan/m_kPSkillSlot/icon: UISprite");
		lines.Add(info + "/Unit_SkillinvenMan/m_kPSkillSlot/text_level: UILabel");
		// The equipment page (ItemEquip finds its parts by name; beside the unit's page, which opens all its children): the unit's six
		// places (five items and a skill), the inventory's page of six, the confirm for the one picked, the paid skill removal and the
		// notice for the same skill.
		string equip = "04 - SubUI/ItemEquip", item = "icon: UISprite, Stars, level: UILabel, count: UILabel, new";
		lines.Add("-" + equip + ": ItemEquip");
		lines.Add(equip + "/UnitTable: EquipTable");
		lines.AddRange(new[] { equip + "/UnitTable/text_name: UILabel", equip + "/UnitTable/text_level: UILabel", equip + "/UnitTable/Exp/val: UISprite", equip + "/UnitTable/Exp/text_exp: UILabel",
			equip + "/UnitTable/unit_pos", equip + "/Inventory: EquipInventory", equip + "/Inventory/SlotInfo/text_slotnum: UILabel" });
		for (int i = 0; i < 6; i++)
		{
			lines.Add(equip + "/Inventory/ItemSlot/slot" + i + "/Item: InventoryItem, BoxCollider");
			foreach (string part in item.Split(", "))
			{
				lines.Add(equip + "/UnitTable/ItemSlot/slot" + i + "/Item/" + part);
				lines.Add(equip + "/Inventory/ItemSlot/slot" + i + "/Item/" + part);
			}
		}
		foreach (string part in (item + ", text_name: UILabel, text_attrib: UILabel").Split(", "))
			lines.Add(equip + "/Confirm/Item/" + part);
		foreach (string button in new[] { "Confirm/ok: EquipOk", "Confirm/cancel: EquipClose", "SkillEquip/ok: SkillEquipOk", "SkillEquip/cancel: SkillEquipClose", "Notice/ok: NoticeClose" })
			lines.Add(equip + "/" + button.Substring(0, button.IndexOf(':')) + ": UIButtonMessage; UIButtonMessage.target=" + equip + "/UnitTable; UIButtonMessage.functionName=" + button.Substring(button.IndexOf(':') + 2));
		lines.Add(equip + "/close: UIButtonMessage; UIButtonMessage.target=" + equip + "/Inventory; UIButtonMessage.functionName=Close");
		lines.Add(Button(equip + "/Inventory/prev", equip + "/Inventory", "SlotPrev"));
		lines.Add(Button(equip + "/Inventory/next", equip + "/Inventory", "SlotNext"));
		foreach (string page in new[] { "Confirm", "SkillEquip", "Notice" })
			lines.Add("-" + equip + "/" + page);
		// The power-skill upgrade (beside the unit's page too): the skill, its scrolls, this level and the next, the price, upgrade, close.
		string power = "04 - SubUI/PowerSkillUp";
		lines.Add("-" + power + ": PowerSkillUp; PowerSkillUp.m_kPSkillSlot=" + info + "/Unit_SkillinvenMan/m_kPSkillSlot");
		foreach (string part in new[] { "bg_icon: UISprite", "text_name: UILabel", "text_count: UILabel", "LevePrev/text_current_level: UILabel", "LevePrev/text_current_attrib: UILabel",
			"LeveNext/text_next_level: UILabel", "LeveNext/text_next_attrib: UILabel", "Info/text_gold: UILabel", "Info/text_price: UILabel", "text_notice", "Result/icon: UISprite", "-Result",
			"Upgrade: BoxCollider, UIButtonMessage; UIButtonMessage.target=" + power + "; UIButtonMessage.functionName=Confirm",
			"close: BoxCollider, UIButtonMessage; UIButtonMessage.target=" + power + "; UIButtonMessage.functionName=Close" })
			lines.Add((part.StartsWith("-") ? "-" + power + "/" + part.Substring(1) : power + "/" + part));
		// The promotion exam (Main.exam_page, the lobby's exam button; the exam notice finds it by name, UnitExam's back key names its
		// pages): the units that may sit it, the ways to try, the confirms (a paragon class's own), the results.
		string exam = "04 - SubUI/16 - UnitExam", choice = exam + "/02 - UnitMan", slots = "", paragon = exam + "/ParagonConfirm";
		for (int i = 0; i < 4; i++)
			slots += (i > 0 ? ", " : "") + choice + "/slot" + i;
		lines.Add("-" + exam + ": UnitExam; UnitExam.ExamUnitChoice=" + choice + "; UnitExam.ExamUnitChoice_Component=" + choice + "; UnitExam.Fail=" + exam + "/05 - Fail; UnitExam.Success=" + exam + "/05 - Success"
			+ "; UnitExam._careerChoicPage=" + exam + "/17 - CareersChoice; UnitExam.ParagonConfirm=" + paragon + "; UnitExam.ExamUnitConfirmObj=" + exam + "/03 - Confirm");
		lines.Add(choice + ": ExamUnitManger; ExamUnitManger.confirmPage=" + exam + "/03 - Confirm; ExamUnitManger.ExamUnitSlots=[" + slots + "]; ExamUnitManger.ParagonConfirm=" + paragon);
		foreach (string slot in slots.Split(", "))
			lines.Add(slot + ": ExamUnitSlot, BoxCollider");
		lines.Add("-" + Button(choice + "/UpButton", choice, "OnUp"));	// Rebuild shows Up when there is a page to go to
		lines.Add("-" + Button(choice + "/DownButton", choice, "OnDown"));
		foreach (string button in new[] { "TryExamButtom: OnTryExam", "ParagonExamButtom: OnTryExam", "SmallTalismanButtom: OnTrySmallTalismanExam", "BigTalismanButtom: OnTrySmallBigTalismanExam",
			"/ParagonConfirm/yes: ParagonYes", "/ParagonConfirm/no: ParagonNo" })
			lines.Add((button.StartsWith("/") ? exam : choice + "/") + button.Substring(0, button.IndexOf(':')) + ": UIButtonMessage; UIButtonMessage.target=" + choice + "; UIButtonMessage.functionName=" + button.Substring(button.IndexOf(':') + 2));
		lines.Add(choice + "/ParagonExamButtom/icon: UISprite");
		lines.Add("-" + paragon);
		foreach (string part in new[] { "text_class: UILabel", "text_attrib: UILabel", "text_ratio: UILabel", "text_add: UILabel", "text_price: UILabel", "icon_price: UISprite", "SmallTalisman", "BigTalisman", "unit_pos" })
			lines.Add(paragon + "/UnitInfo/" + part);
		lines.Add(paragon + "/desc: UILabel");
		lines.Add("-" + exam + "/03 - Confirm: ExamConfirm");
		lines.Add(exam + "/03 - Confirm/yes: UIButtonMessage; UIButtonMessage.target=" + exam + "/03 - Confirm; UIButtonMessage.functionName=OnYes");
		lines.Add(exam + "/03 - Confirm/no: UIButtonMessage; UIButtonMessage.target=" + exam + "/03 - Confirm; UIButtonMessage.functionName=OnNo");
		foreach (string result in new[] { "05 - Success: OnCareersChoice", "05 - Fail: OnClose" })
		{
			string page = exam + "/" + result.Substring(0, result.IndexOf(':'));
			foreach (string part in new[] { "unitIcon: UISprite", "unitLevel: UILabel", "unitName: UILabel", "unitBaseRatio: UILabel", "unitAddRatio: UILabel", "unitRatioDesc: UILabel" })
				lines.Add(page + "/" + part);
			lines.Add(page + "/ok: UIButtonMessage; UIButtonMessage.target=" + exam + "; UIButtonMessage.functionName=" + result.Substring(result.IndexOf(':') + 2));
		}
		// The class choice after a pass: each side's preview, name, skills (no power-skill slot, so no paragon skill description: the
		// page opens with all its children, and its sides are never paragons) and description, the detail page, OK.
		// Every page holding a preview or a skill list links its own by path (UnitInfoPage here, the machine's and the loading pages),
		// so none picks up another's by type.
		string careers = exam + "/17 - CareersChoice";
		lines.Add("-" + careers + ": CareersChoice; CareersChoice.examPage=" + exam + "; CareersChoice.classDetailPage=" + careers + "/detail");
		foreach (string side in new[] { "Left", "Right" })
		{
			lines.Add(careers + "/" + side + "Button: BoxCollider, UIButtonMessage; UIButtonMessage.target=" + careers + "; UIButtonMessage.functionName=On" + side);
			lines.Add(careers + "/" + side + "Button/unitobj: UnitInfo_ObjManager");
			lines.Add(careers + "/" + side + "Button/UnitSkill: SkillInventoryManager; SkillInventoryManager.m_kPSkillSlot=null; SkillInventoryManager.m_goParagonSkillDesc=null");
			lines.Add(careers + "/" + side + "Button/name: UILabel");
			lines.Add(careers + "/" + side + "Button/desc: UILabel");
		}
		foreach (string button in new[] { "detailButton: OnDetail", "ok: Confirm_Yes" })
			lines.Add(careers + "/" + button.Substring(0, button.IndexOf(':')) + ": UIButtonMessage; UIButtonMessage.target=" + careers + "; UIButtonMessage.functionName=" + button.Substring(button.IndexOf(':') + 2));
		lines.Add("-" + careers + "/detail: ClassUpDetailPage");
		lines.Add("01 - Menu/bottom/Exam: UIButtonMessage; UIButtonMessage.target=01 - Menu; UIButtonMessage.functionName=OnExam");
		// The debug unit creator (shown at showPos by ShowCreateMenu): a class, a tier and a specialisation box, then create; the
		// new unit's page.
		string cc = "01 - Menu/CharacterCreate", res = "04 - SubUI/AddUnitResult";
		lines.Add(cc + ": CharacterCreate; CharacterCreate.resultpage=" + res);
		lines.Add(cc + "/showPos; Transform.position=(0, 0, 0)");
		lines.Add(cc + "/hidePos; Transform.position=(0, -1000, 0)");
		foreach (string box in new[] { "archer", "defender", "elementalist", "goliath", "knight", "mage", "rogue", "spearman", "swordsman", "tierOne", "tierTwo", "tierThree", "classOne", "classTwo", "classThree", "classFour" })
			lines.Add(cc + "/" + box + "_Chk: UICheckbox; UICheckbox.eventReceiver=" + cc + "; UICheckbox.functionName=" + char.ToUpper(box[0]) + box.Substring(1) + "_Chk");
		foreach (string label in new[] { "classOne", "classTwo", "classThree", "classFour" })
			lines.Add(cc + "/" + label + "_Lbl: UILabel");
		lines.Add(cc + "/create: UIButtonMessage; UIButtonMessage.target=" + cc + "; UIButtonMessage.functionName=Create_Btn");
		lines.Add("01 - Menu/bottom/CharacterCreate: UIButtonMessage; UIButtonMessage.target=" + cc + "; UIButtonMessage.functionName=ShowCreateMenu");
		lines.Add("-" + res + ": AddUnitResult");
		lines.Add(res + "/close: UIButtonMessage; UIButtonMessage.target=" + res + "; UIButtonMessage.functionName=OnClose");
		return lines.ToArray();
	}

	// PlayerData's class tree (the inspector's CareersDB, design data that does not ship), in its plainest form: the swordsman
	// may sit the exam from level 10 for 1000 gold and rise to a warrior or a destroyer; the demolisher (a third-tier class the
	// unit creator makes) from level 30 for 1000 gold to its paragon.
	static string Careers()
	{
		// Every other class ends its line (no careers: the class details show the end-of-line description, no exam).
		string ends = "";
		foreach (string id in Enum.GetNames(typeof(UnitID)))
			if (id != "swordsman" && id != "demolisher")
				ends += ", {unitID=" + id + "}";
		return "[{unitID=swordsman, availableCareers=[warrior, destroyer], availableLevels=[10, 10], ExamPriceType=[gameGold, gameGold], ExamPrice=[1000, 1000]}, "
			+ "{unitID=demolisher, availableCareers=[paragon_demolisher], availableLevels=[30], ExamPriceType=[gameGold], ExamPrice=[1000]}" + ends + "]";
	}

	// PartyAct's inspector links to this part's objects (its line stands in MainScene.cs).
	static string PartyActLinks()
	{
		string ui = "Knight Root/UI";
		return "; PartyAct.m_trPartySlot=01 - Menu/bottom/List/01 - Knightage/00 - PartySlot; PartyAct.RedaySlotMan=" + ui + "/BottomLeft/List; PartyAct.partystat=" + ui + "/partystat; PartyAct.partyedit=04 - SubUI/03 - Party Edit; PartyAct.Reorganize_Button=" + ui + "/Reorganize"
			+ "; PartyAct.selectExplorerPage=" + ui + "/SelectExplorer; PartyAct.selectTrainingPage=" + ui + "/SelectTraining; PartyAct.selectStudyPage=" + ui + "/SelectStudy";
	}
}
