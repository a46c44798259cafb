/*
 * Shows the outcome of one experience-feeding run on a single unit and lets the player spend any
 * stat points it earned. Success_Result scales the incoming experience by the result grade and by
 * an optional event multiplier, then recalculates the unit's level, updates achievements, fills
 * either the level-up or the no-level-up panel and saves the unit. While the level-up panel is
 * open, AddVital, AddATK and AddDEF move points from addPoint into the temp_ fields, and
 * AddPoint_Rebuild redraws the panel. ADD_Comfirm and OnClose commit those pending points to the
 * unit's *_ADD stats, while ADD_Cancel hands them back to addPoint. Success_Result must run before
 * the other methods, because they read the targetUnit, prevLevel and addexp that it sets.
 */
using UnityEngine;

/// <summary>
/// Holds the pending, unconfirmed stat allocation for one unit. The temp_ fields are floats, but
/// here they only change by steps of 1 or are reset to 0, so they always hold whole numbers.
/// </summary>
public class MachineResult : MonoBehaviour, IpanelDepthManager
{
	public Machine machinePage;

	/// <summary>
	/// Experience actually granted after grade and event scaling; AddPoint_Rebuild redisplays it as
	/// "+N XP".
	/// </summary>
	public int addexp;

	public CharactorUI targetUnit;

	/// <summary>
	/// Level before the experience was added; compared with the new level to detect a level-up and
	/// to compute how many points were earned.
	/// </summary>
	public int prevLevel;

	/// <summary>
	/// Pending points for each stat. Shown on screen as part of the totals but not yet written into
	/// VITAL_ADD, ATK_ADD or DEF_ADD.
	/// </summary>
	public float temp_ADDVITAL;

	public float temp_ADDATK;

	public float temp_ADDDEF;

	/// <summary>
	/// Shown only while the three pending values sum to more than zero.
	/// </summary>
	public GameObject AddOptionObj;

	public GameObject Success_not_levelup;

	public GameObject Success_levelup;

	public UILabel Desc_MachinResult;

	public AudioClip LevelUP_Sound;

	public void Success_Result(CharactorUI _targetUnit, float _addexp, MachineResultType result)
	{
		// Clears any pending points left from an earlier result, so the displayed stats start from
		// the saved values.
		temp_ADDVITAL = 0f;
		temp_ADDATK = 0f;
		temp_ADDDEF = 0f;
		targetUnit = _targetUnit;
		prevLevel = targetUnit.lev;
		addexp = 0;
		if (result == MachineResultType.Fail)
		{
			Desc_MachinResult.text = Localization.instance.Get("Fail_Desc_MachinResult");
			// Fail grants 90% of the input, truncated toward zero; for example, 105 becomes 94.5
			// and then 94.
			addexp = (int)(_addexp * 0.9f);
			if (!string.IsNullOrEmpty(PlayerData.instance.m_TimeEventPromotion_Essence))
			{
				// A non-empty event string is parsed with float.Parse, which uses the current
				// culture and throws on non-numeric text, and then multiplies the already-scaled
				// amount. For example, a value of 2 turns 94 into 188.
				float num = float.Parse(PlayerData.instance.m_TimeEventPromotion_Essence) * (float)addexp;
				addexp = (int)num;
			}
			if (SoundManager.instance != null)
			{
				// The last argument, 0, 1 or 2, follows the grade: Fail, Standard or Success.
				SoundManager.instance.PlayVoiceProcess(VoiceEventType.MachineResult, 0);
			}
		}
		else if (result == MachineResultType.Standard)
		{
			Desc_MachinResult.text = Localization.instance.Get("Standard_Desc_MachinResult");
			// Standard grants the input unchanged apart from truncation to int.
			addexp = (int)_addexp;
			if (!string.IsNullOrEmpty(PlayerData.instance.m_TimeEventPromotion_Essence))
			{
				float num2 = float.Parse(PlayerData.instance.m_TimeEventPromotion_Essence) * (float)addexp;
				addexp = (int)num2;
			}
			if (SoundManager.instance != null)
			{
				SoundManager.instance.PlayVoiceProcess(VoiceEventType.MachineResult, 1);
			}
		}
		else if (result == MachineResultType.Success)
		{
			Desc_MachinResult.text = Localization.instance.Get("Success_Desc_MachinResult");
			// Success grants 110%; for example, 105 × 1.1 = 115.5, which truncates to 115.
			addexp = (int)(_addexp * 1.1f);
			if (!string.IsNullOrEmpty(PlayerData.instance.m_TimeEventPromotion_Essence))
			{
				float num3 = float.Parse(PlayerData.instance.m_TimeEventPromotion_Essence) * (float)addexp;
				addexp = (int)num3;
			}
			if (SoundManager.instance != null)
			{
				SoundManager.instance.PlayVoiceProcess(VoiceEventType.MachineResult, 2);
			}
		}
		// If the result matches none of the three grades, addexp stays 0 and the description keeps
		// its old text, but the level recalculation and the save below still run.
		targetUnit.exp += addexp;
		// The level is derived from total experience. current_exp is the progress past the
		// previous level's threshold, and current_exp_Max is the width of the current level. If
		// CalcMaxEXP(4)=100, CalcMaxEXP(5)=150 and exp=120 at level 5, the values are 20 of 50.
		targetUnit.lev = CharactorUI.CalcLevel((int)targetUnit.exp);
		targetUnit.exp_Max = CharactorUI.CalcMaxEXP(targetUnit.lev);
		targetUnit.current_exp = targetUnit.exp - CharactorUI.CalcMaxEXP(targetUnit.lev - 1);
		targetUnit.current_exp_Max = CharactorUI.CalcMaxEXP(targetUnit.lev) - CharactorUI.CalcMaxEXP(targetUnit.lev - 1);
		// One point is earned per level gained, so a jump of three levels adds 3. These points add
		// to any that were never spent.
		targetUnit.addPoint += targetUnit.lev - prevLevel;
		// Achivement_value[29] is incremented on every result that leaves the unit at level 40 or
		// above, including when it was already there before this run.
		if (targetUnit.lev >= 40)
		{
			PlayerData.instance.Achivement_value[29]++;
			// The achievement is saved locally or through the network path, depending on
			// bNetworkPlayerData, and is then checked in both cases.
			if (!GameMain.instance.bNetworkPlayerData)
			{
				PlayerData.instance.Save_One_Achivement(AchivementID.MasterSoldier);
			}
			else
			{
				PlayerData.instance.Save_Achvmnt_MasterSoldier_NET();
			}
			PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.MasterSoldier);
		}
		if (prevLevel != targetUnit.lev)
		{
			if (SoundManager.instance != null)
			{
				SoundManager.instance.PlaySEAudioProcess(LevelUP_Sound, isBGMoff: true);
			}
			// Sums the levels of every unit in masterUnitDic and overwrites Achivement_value[17]
			// with that total, instead of incrementing it.
			int num4 = 0;
			foreach (CharactorUI value in PlayerData.instance.masterUnitDic.Values)
			{
				num4 += value.lev;
			}
			PlayerData.instance.Achivement_value[17] = num4;
			if (!GameMain.instance.bNetworkPlayerData)
			{
				PlayerData.instance.Save_One_Achivement(AchivementID.ExpertKnitage);
			}
			else
			{
				PlayerData.instance.Save_Achvmnt_ExpertKnitage_NET();
			}
			PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.ExpertKnitage);
			PlayerData.instance.SalaryCheck = false;
			Success_levelup.SetActiveRecursively(state: true);
			Success_not_levelup.SetActiveRecursively(state: false);
			// No points are pending yet, because the temps were cleared at the top, so the
			// confirm/cancel object is hidden.
			AddOptionObj.SetActiveRecursively(state: false);
			if (result == MachineResultType.Fail)
			{
				Utilities.Find(Success_levelup.transform, "message").GetComponent<UILabel>().text = Localization.instance.Get("Fail_Desc_MachinResult1");
			}
			else if (result == MachineResultType.Standard)
			{
				Utilities.Find(Success_levelup.transform, "message").GetComponent<UILabel>().text = Localization.instance.Get("Standard_Desc_MachinResult1");
			}
			else if (result == MachineResultType.Success)
			{
				Utilities.Find(Success_levelup.transform, "message").GetComponent<UILabel>().text = Localization.instance.Get("Success_Desc_MachinResult1");
			}
			Utilities.Find(Success_levelup.transform, "unit icon").GetComponent<UISprite>().spriteName = targetUnit.spriteName;
			Utilities.Find(Success_levelup.transform, "char name").GetComponent<UILabel>().text = targetUnit.Name;
			Utilities.Find(Success_levelup.transform, "level val_prev").GetComponent<UILabel>().text = "Lv" + prevLevel;
			Utilities.Find(Success_levelup.transform, "level val").GetComponent<UILabel>().text = "Lv" + targetUnit.lev;
			// At level 30 or higher the bar is drawn full, whatever current_exp holds.
			if (targetUnit.lev >= 30)
			{
				Utilities.Find(Utilities.Find(Success_levelup.transform, "exp bar"), "exp").localScale = new Vector3(1f, 1f, 1f);
			}
			else
			{
				Utilities.Find(Utilities.Find(Success_levelup.transform, "exp bar"), "exp").localScale = new Vector3(targetUnit.current_exp / targetUnit.current_exp_Max, 1f, 1f);
			}
			Utilities.Find(Success_levelup.transform, "exp val").GetComponent<UILabel>().text = "+" + addexp + "XP";
			// The pending total passed to Get_Salary is 0 at this point.
			Utilities.Find(Utilities.Find(Success_levelup.transform, "salary"), "val").GetComponent<UILabel>().text = CharactorUI.Get_Salary(targetUnit, temp_ADDVITAL + temp_ADDATK + temp_ADDDEF).ToString();
			// Each displayed stat is base + confirmed bonus + pending points, truncated to int.
			Utilities.Find(Utilities.Find(Success_levelup.transform, "00 - Vital"), "val").GetComponent<UILabel>().text = ((int)(targetUnit.VITAL + targetUnit.VITAL_ADD + temp_ADDVITAL)).ToString();
			Utilities.Find(Utilities.Find(Success_levelup.transform, "01 - ATK"), "val").GetComponent<UILabel>().text = ((int)(targetUnit.ATK + targetUnit.ATK_ADD + temp_ADDATK)).ToString();
			Utilities.Find(Utilities.Find(Success_levelup.transform, "02 - DEF"), "val").GetComponent<UILabel>().text = ((int)(targetUnit.DEF + targetUnit.DEF_ADD + temp_ADDDEF)).ToString();
			// The per-stat add objects and the points label are shown only while unspent points
			// remain.
			if (targetUnit.addPoint <= 0)
			{
				Utilities.Find(Success_levelup.transform, "addPoint").GetComponent<UILabel>().text = string.Empty;
				Utilities.Find(Utilities.Find(Success_levelup.transform, "00 - Vital"), "add").gameObject.SetActiveRecursively(state: false);
				Utilities.Find(Utilities.Find(Success_levelup.transform, "01 - ATK"), "add").gameObject.SetActiveRecursively(state: false);
				Utilities.Find(Utilities.Find(Success_levelup.transform, "02 - DEF"), "add").gameObject.SetActiveRecursively(state: false);
			}
			else
			{
				Utilities.Find(Success_levelup.transform, "addPoint").GetComponent<UILabel>().text = string.Format(Localization.instance.Get("addpoint_MachineResult"), targetUnit.addPoint);
				Utilities.Find(Utilities.Find(Success_levelup.transform, "00 - Vital"), "add").gameObject.SetActiveRecursively(state: true);
				Utilities.Find(Utilities.Find(Success_levelup.transform, "01 - ATK"), "add").gameObject.SetActiveRecursively(state: true);
				Utilities.Find(Utilities.Find(Success_levelup.transform, "02 - DEF"), "add").gameObject.SetActiveRecursively(state: true);
			}
		}
		else
		{
			// No level change: the simpler panel shows level, bar and experience only, with no
			// stats or points. Unlike the level-up panel, its bar is not forced full at level 30.
			Success_levelup.SetActiveRecursively(state: false);
			Success_not_levelup.SetActiveRecursively(state: true);
			if (result == MachineResultType.Fail)
			{
				Utilities.Find(Success_not_levelup.transform, "message").GetComponent<UILabel>().text = Localization.instance.Get("Fail_Desc_MachinResult1");
			}
			else if (result == MachineResultType.Standard)
			{
				Utilities.Find(Success_not_levelup.transform, "message").GetComponent<UILabel>().text = Localization.instance.Get("Standard_Desc_MachinResult1");
			}
			else if (result == MachineResultType.Success)
			{
				Utilities.Find(Success_not_levelup.transform, "message").GetComponent<UILabel>().text = Localization.instance.Get("Success_Desc_MachinResult1");
			}
			Utilities.Find(Success_not_levelup.transform, "unit icon").GetComponent<UISprite>().spriteName = targetUnit.spriteName;
			Utilities.Find(Success_not_levelup.transform, "char name").GetComponent<UILabel>().text = targetUnit.Name;
			Utilities.Find(Success_not_levelup.transform, "level val").GetComponent<UILabel>().text = "Lv" + targetUnit.lev;
			Utilities.Find(Utilities.Find(Success_not_levelup.transform, "exp bar"), "exp").localScale = new Vector3(targetUnit.current_exp / targetUnit.current_exp_Max, 1f, 1f);
			Utilities.Find(Success_not_levelup.transform, "exp val").GetComponent<UILabel>().text = "+" + addexp + "XP";
		}
		// Saves in both branches, so the new experience, level and addPoint persist even if the
		// panel is closed without any allocation.
		CharactorUI.Save_Unit(targetUnit);
	}

	/// <summary>
	/// Redraws the level-up panel from targetUnit and the current temp_ values after every
	/// allocation step. It does not set the message or name labels, which keep the text written by
	/// Success_Result.
	/// </summary>
	public void AddPoint_Rebuild()
	{
		Success_levelup.SetActiveRecursively(state: true);
		Success_not_levelup.SetActiveRecursively(state: false);
		Utilities.Find(Success_levelup.transform, "unit icon").GetComponent<UISprite>().spriteName = targetUnit.spriteName;
		Utilities.Find(Success_levelup.transform, "level val_prev").GetComponent<UILabel>().text = "Lv" + prevLevel;
		Utilities.Find(Success_levelup.transform, "level val").GetComponent<UILabel>().text = "Lv" + targetUnit.lev;
		if (targetUnit.lev >= 30)
		{
			Utilities.Find(Utilities.Find(Success_levelup.transform, "exp bar"), "exp").localScale = new Vector3(1f, 1f, 1f);
		}
		else
		{
			Utilities.Find(Utilities.Find(Success_levelup.transform, "exp bar"), "exp").localScale = new Vector3(targetUnit.current_exp / targetUnit.current_exp_Max, 1f, 1f);
		}
		Utilities.Find(Success_levelup.transform, "exp val").GetComponent<UILabel>().text = "+" + addexp + "XP";
		Utilities.Find(Utilities.Find(Success_levelup.transform, "salary"), "val").GetComponent<UILabel>().text = CharactorUI.Get_Salary(targetUnit, temp_ADDVITAL + temp_ADDATK + temp_ADDDEF).ToString();
		Utilities.Find(Utilities.Find(Success_levelup.transform, "00 - Vital"), "val").GetComponent<UILabel>().text = (targetUnit.VITAL + targetUnit.VITAL_ADD + temp_ADDVITAL).ToString();
		Utilities.Find(Utilities.Find(Success_levelup.transform, "01 - ATK"), "val").GetComponent<UILabel>().text = (targetUnit.ATK + targetUnit.ATK_ADD + temp_ADDATK).ToString();
		Utilities.Find(Utilities.Find(Success_levelup.transform, "02 - DEF"), "val").GetComponent<UILabel>().text = (targetUnit.DEF + targetUnit.DEF_ADD + temp_ADDDEF).ToString();
		if (targetUnit.addPoint <= 0)
		{
			Utilities.Find(Success_levelup.transform, "addPoint").GetComponent<UILabel>().text = string.Empty;
			Utilities.Find(Utilities.Find(Success_levelup.transform, "00 - Vital"), "add").gameObject.SetActiveRecursively(state: false);
			Utilities.Find(Utilities.Find(Success_levelup.transform, "01 - ATK"), "add").gameObject.SetActiveRecursively(state: false);
			Utilities.Find(Utilities.Find(Success_levelup.transform, "02 - DEF"), "add").gameObject.SetActiveRecursively(state: false);
		}
		else
		{
			Utilities.Find(Success_levelup.transform, "addPoint").GetComponent<UILabel>().text = string.Format(Localization.instance.Get("addpoint_MachineResult"), targetUnit.addPoint);
			Utilities.Find(Utilities.Find(Success_levelup.transform, "00 - Vital"), "add").gameObject.SetActiveRecursively(state: true);
			Utilities.Find(Utilities.Find(Success_levelup.transform, "01 - ATK"), "add").gameObject.SetActiveRecursively(state: true);
			Utilities.Find(Utilities.Find(Success_levelup.transform, "02 - DEF"), "add").gameObject.SetActiveRecursively(state: true);
		}
		// Shows the confirm/cancel object only while at least one point is pending.
		if (temp_ADDVITAL + temp_ADDATK + temp_ADDDEF > 0f)
		{
			AddOptionObj.SetActiveRecursively(state: true);
		}
		else
		{
			AddOptionObj.SetActiveRecursively(state: false);
		}
	}

	/// <summary>
	/// Takes a point from addPoint immediately and holds it as pending Vital. Nothing here checks
	/// addPoint, so a call at 0 would push it negative. The rebuild hides the add objects once
	/// addPoint reaches 0.
	/// </summary>
	public void AddVital()
	{
		targetUnit.addPoint--;
		temp_ADDVITAL += 1f;
		AddPoint_Rebuild();
	}

	/// <summary>
	/// Hides all three add objects before spending the point. AddPoint_Rebuild then shows them
	/// again if points remain, so the end state matches AddVital.
	/// </summary>
	public void AddATK()
	{
		Utilities.Find(Utilities.Find(Success_levelup.transform, "00 - Vital"), "add").gameObject.SetActiveRecursively(state: false);
		Utilities.Find(Utilities.Find(Success_levelup.transform, "01 - ATK"), "add").gameObject.SetActiveRecursively(state: false);
		Utilities.Find(Utilities.Find(Success_levelup.transform, "02 - DEF"), "add").gameObject.SetActiveRecursively(state: false);
		targetUnit.addPoint--;
		temp_ADDATK += 1f;
		AddPoint_Rebuild();
	}

	/// <summary>
	/// Same sequence as AddATK, but the pending point goes to DEF.
	/// </summary>
	public void AddDEF()
	{
		Utilities.Find(Utilities.Find(Success_levelup.transform, "00 - Vital"), "add").gameObject.SetActiveRecursively(state: false);
		Utilities.Find(Utilities.Find(Success_levelup.transform, "01 - ATK"), "add").gameObject.SetActiveRecursively(state: false);
		Utilities.Find(Utilities.Find(Success_levelup.transform, "02 - DEF"), "add").gameObject.SetActiveRecursively(state: false);
		targetUnit.addPoint--;
		temp_ADDDEF += 1f;
		AddPoint_Rebuild();
	}

	/// <summary>
	/// Moves the pending values into the unit's *_ADD stats and clears them, then saves. addPoint
	/// is left alone because it was already reduced as each point was picked. After the rebuild,
	/// the displayed totals stay the same.
	/// </summary>
	public void ADD_Comfirm()
	{
		targetUnit.VITAL_ADD += temp_ADDVITAL;
		targetUnit.ATK_ADD += temp_ADDATK;
		targetUnit.DEF_ADD += temp_ADDDEF;
		temp_ADDVITAL = 0f;
		temp_ADDATK = 0f;
		temp_ADDDEF = 0f;
		CharactorUI.Save_Unit(targetUnit);
		AddPoint_Rebuild();
	}

	/// <summary>
	/// Returns the pending points to addPoint; the int cast is exact because the temps only hold
	/// whole numbers. The *_ADD stats are left unchanged.
	/// </summary>
	public void ADD_Cancel()
	{
		targetUnit.addPoint += (int)(temp_ADDVITAL + temp_ADDATK + temp_ADDDEF);
		CharactorUI.Save_Unit(targetUnit);
		temp_ADDVITAL = 0f;
		temp_ADDATK = 0f;
		temp_ADDDEF = 0f;
		AddPoint_Rebuild();
	}

	/// <summary>
	/// Commits pending points the same way ADD_Comfirm does, so closing keeps an allocation instead
	/// of discarding it.
	/// </summary>
	public void OnClose()
	{
		targetUnit.VITAL_ADD += temp_ADDVITAL;
		targetUnit.ATK_ADD += temp_ADDATK;
		targetUnit.DEF_ADD += temp_ADDDEF;
		CharactorUI.Save_Unit(targetUnit);
		temp_ADDVITAL = 0f;
		temp_ADDATK = 0f;
		temp_ADDDEF = 0f;
		if (SoundManager.instance != null)
		{
			SoundManager.instance.StopSEAudio();
		}
		bool hasLevel9Unit = false;
		// The level-9 scan runs only while the tutorial is enabled and tutorial_doneIdx[17] is
		// below 6.
		if (PlayerData.instance.tutorial_Enable && PlayerData.instance.tutorial_doneIdx[17] < 6)
		{
			foreach (CharactorUI value in PlayerData.instance.masterUnitDic.Values)
			{
				if (value.lev >= 9)
				{
					hasLevel9Unit = true;
					break;
				}
			}
		}
		bool canPartyWork = false;
		// With no notice list, canPartyWork stays false, and the tutorial branch cannot run.
		if (NoticeListManager.instance.noticLists != null)
		{
			canPartyWork = NoticeListManager.instance.noticLists.Can_PartyWork(0);
		}
		// Both conditions met: resets that tutorial index to 0, starts Event_15, fully closes the
		// Machine page and hides this panel.
		if (hasLevel9Unit && canPartyWork)
		{
			if (machinePage.Unit_ObjMan != null)
			{
				machinePage.Unit_ObjMan.Close();
			}
			PlayerData.instance.tutorial_doneIdx[17] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(state: true);
			TutorialManager.instance.Set(TutorialType.Event_15, 0);
			machinePage.OnClose();
			gameObject.SetActiveRecursively(state: false);
		}
		else
		{
			if (machinePage.Unit_ObjMan != null)
			{
				machinePage.Unit_ObjMan.Close();
			}
			// Otherwise the Machine page is put back into mode selection for another run: flags
			// and selections are cleared, scales are reset to 1 and the panels are hidden.
			machinePage.OnClose_forRetry();
			machinePage.gameObject.SetActiveRecursively(state: true);
			machinePage.isSetMode = false;
			machinePage.expMode = false;
			machinePage.mixMode = false;
			machinePage.MixxerObj.animation.Rewind();
			// A speed of -1 plays the "Take 001" clip backwards.
			machinePage.MixxerObj.animation["Take 001"].speed = -1f;
			machinePage.MixxerObj.animation.Play("Take 001");
			machinePage.ActiveButton.SetActiveRecursively(state: false);
			machinePage._delta_scale = 1f;
			machinePage._UnitObj.transform.localScale = new Vector3(machinePage._delta_scale, machinePage._delta_scale, machinePage._delta_scale);
			machinePage._SacrificeXPObj.transform.localScale = new Vector3(machinePage._delta_scale, machinePage._delta_scale, machinePage._delta_scale);
			if (machinePage.Unit_ObjMan != null)
			{
				machinePage.Unit_ObjMan.Close();
			}
			if (machinePage.Unit_ObjMan2 != null)
			{
				machinePage.Unit_ObjMan2.Close();
			}
			machinePage.selectXPessence = 0f;
			machinePage.selectXPessenceLabel.text = string.Empty;
			machinePage.EssenceMan.OnClose();
			machinePage.isSetUnit = false;
			machinePage.isSetUnit2 = false;
			machinePage.isSetCard = false;
			machinePage.isShowconfirm = false;
			machinePage.bActive = false;
			machinePage.bAnimDone = false;
			PlayerData.instance.machinemode = true;
			machinePage.ModeSelect.gameObject.SetActiveRecursively(state: true);
			machinePage.UnitMan.transform.gameObject.SetActiveRecursively(state: false);
			machinePage.XPCardMan.gameObject.SetActiveRecursively(state: false);
			machinePage._BlockFrame_Essence.gameObject.SetActiveRecursively(state: false);
			machinePage._BlockFrame_Mix.gameObject.SetActiveRecursively(state: false);
			machinePage.m_MachineStarPig.gameObject.SetActive(value: false);
			gameObject.SetActiveRecursively(state: false);
		}
	}

	/// <summary>
	/// The close/back entry point runs the same commit-and-close path as OnClose.
	/// </summary>
	public void CloseOrBack_SendMessage()
	{
		OnClose();
	}

	/// <summary>
	/// Returns this panel's own object for the IpanelDepthManager interface.
	/// </summary>
	public GameObject GetGameobject()
	{
		return gameObject;
	}
}
