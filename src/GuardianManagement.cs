/*
 * Runs the guardian management panel, where the player browses guardians for a party slot, feeds
 * them experience and assigns one to the slot. OnOpen resets the panel, then Set_Partyindex picks
 * the slot and loads its guardian through Set_GuardianID, which reads the saved experience and
 * calls Rebuild to fill the name, art, skill text, stars and bar. OnLeft and OnRight step through
 * the unlocked guardians, and the four mode sub-panels open on the shown guardian. Those
 * sub-panels report gains back through ApllyEXP or ApllyEXP_Items, which write PlayerData, save it
 * and arm the fades that Update plays out frame by frame.
 */
using UnityEngine;
using System.Collections.Generic;


public class GuardianManagement : MonoBehaviour, IpanelDepthManager
{
	
	//Link
	public Warning warnningPage;
	public PartyAct PartyActPage;
	public StageInfo stageinfoPage;
	public DungeonInfo dungeoninfoPage;
	
	/// <summary>
	/// Slot being edited; OnOpen sets it to -1, so Set_Partyindex must run before OnSelect or
	/// Set_GuardianID index PlayerData with it.
	/// </summary>
	public int currentPartyIndex = -1;
	public GuardianID currentGuardianID;
	
	//talk
	public GameObject talkObj;
	public UILabel talk_label;
	/// <summary>
	/// Opacity of the talk bubble, shared with Update, which lowers it by 0.2 per second; setting
	/// it to 1 shows the bubble for about five seconds.
	/// </summary>
	public float talk_alpha;
	public GameObject ModeSelectObj;
	public GameObject SelectObj;
	
	//info
	public UILabel Name;
	public UISprite Illust;
	public UILabel TypeDesc;
	public UILabel Desc;
	
	//exp
	public UISprite current_Expbar;
	public UISprite preview_Expbar;
	
	/// <summary>
	/// Star i is lit when i is below the current level, so a level of 3 lights stars 0, 1 and 2.
	/// </summary>
	public List<UISprite> stars = new List<UISprite>();
	public float currentExp_value;
	public int currentLev_value;
	public float currentmaxExp_value;
	public float previewExp_value;
	
	/// <summary>
	/// Fill still to be added to current_Expbar; Update drains it at 0.5 per second, so a value of
	/// 0.5 animates for about one second.
	/// </summary>
	public float exp_diff;

	public GuardianEssenceMode EssenceMode;
	public GuardianGoldMode GoldMode;
	public GuardianCashMode CashMode;
	public GuardianItemMode ItemMode;
	
	public UILabel xp_label;

	public void OnOpen()
	{
		// Kept true until OnClose so other code can tell this panel is open.
		PlayerData.instance.GuardianManagermode = true;
		
		foreach(UIWidget w in talkObj.GetComponentsInChildren<UIWidget>())
		{
			// Pushes the current talk_alpha to the bubble widgets at once rather than waiting for
			// Update.
			w.alpha = talk_alpha;
		}
		
		// No slot is chosen yet; the caller follows with Set_Partyindex.
		currentPartyIndex = -1;
		
		// All sub-panels start hidden so CloseOrBack_SendMessage finds none active and closes the
		// whole page.
		SelectObj.SetActiveRecursively(false);
		EssenceMode.gameObject.SetActiveRecursively(false);
		GoldMode.gameObject.SetActiveRecursively(false);
		CashMode.gameObject.SetActiveRecursively(false);
		ItemMode.gameObject.SetActiveRecursively(false);
		xp_label.alpha = 0.0f;
	}
	
	public void Set_Partyindex(int _party_index)
	{
		// A nonzero slot stat blocks editing unless tutorial mode is on; in that case the slot
		// loads exactly as an unlocked one would.
		if(PlayerData.instance.PartyslotStat[_party_index] != 0)
		{
			if(PlayerData.instance.tutorialmode == true)
			{
				currentPartyIndex = _party_index;
				
				GuardianID tGuardianID = PlayerData.instance.PartyslotGuardian[currentPartyIndex];
		
				Set_GuardianID(tGuardianID);
			}
			else
			{
				warnningPage.gameObject.SetActiveRecursively(true);
				// The warning is raised before OnClose, so the warning stays visible while this
				// panel hides itself.
				warnningPage.Set("warning_title_Guardian",
				                 "message_title_Guardian",
				                 true);
				// OnClose also clears GuardianManagermode, so the blocked slot leaves no half-open
				// state behind.
				OnClose();
			}
		}
		else
		{
			currentPartyIndex = _party_index;
			
			GuardianID tGuardianID = PlayerData.instance.PartyslotGuardian[currentPartyIndex];
		
			Set_GuardianID(tGuardianID);
		}
		
	}

	/// <summary>
	/// Makes guardianID the shown guardian and rebuilds the page around it; currentPartyIndex must
	/// already hold a valid slot.
	/// </summary>
	private void Set_GuardianID(GuardianID guardianID)
	{
		currentGuardianID = guardianID;
		
		// Stops any running bubble fade and bar animation from the previous guardian so they don't
		// play on the new one.
		talk_alpha = 0.0f;
		exp_diff = 0.0f;
		
		foreach(UIWidget w in talkObj.GetComponentsInChildren<UIWidget>())
		{
			w.alpha = talk_alpha;
		}
		
		// Select is offered only when this guardian is not already in the slot and the slot stat
		// is zero; both other cases hide it.
		if(PlayerData.instance.PartyslotGuardian[currentPartyIndex] == currentGuardianID)
		{
			SelectObj.SetActiveRecursively(false);
		}
		else if(PlayerData.instance.PartyslotStat[currentPartyIndex] != 0)
		{
			SelectObj.SetActiveRecursively(false);
		}
		else
		{
			SelectObj.SetActiveRecursively(true);
		}

		// The enum value doubles as the index into the saved experience array.
		currentExp_value = PlayerData.instance.Guardian_exp[(int)currentGuardianID];
		currentLev_value = GuardianUI.CalcLevel((int)currentExp_value);
		currentmaxExp_value = GuardianUI.CalcMaxEXP(currentLev_value);
			
		// The preview starts equal to the real value, so nothing is pending when a guardian is
		// first shown.
		previewExp_value = currentExp_value;
		
		for(int i = 0; i < stars.Count; i++)
		{
			// All stars are dimmed here and Rebuild relights only those below the level, so none
			// stay lit from a higher-level guardian.
			stars[i].alpha = 0.0f;
		}
		
		//mode select button
		if(currentGuardianID == GuardianID.misswhite)
		{
			// misswhite never gets the feeding modes, and any other guardian loses them once it
			// reaches level 6.
			ModeSelectObj.SetActiveRecursively(false);
		}
		else if(currentLev_value < 6)
		{
			ModeSelectObj.SetActiveRecursively(true);
		}
		else
		{
			ModeSelectObj.SetActiveRecursively(false);
		}
		
		Rebuild();
	}
	
	/// <summary>
	/// Writes the name, art, skill text, stars, bar and counter from currentGuardianID and the
	/// three cached experience fields, so those must be set first.
	/// </summary>
	public void Rebuild()
	{
		Name.text = Localization.instance.Get(currentGuardianID.ToString() + "_Guardian");
		
		Illust.spriteName = "guardian_illust_" + currentGuardianID.ToString();
		
		// Guardians outside all four groups below leave this empty, so their description
		// placeholder is filled with an empty string.
		string swapstring = string.Empty;
		
		if(currentGuardianID == GuardianID.misswhite || 
		   currentGuardianID == GuardianID.chione || 
		   currentGuardianID == GuardianID.odin || 
		   currentGuardianID == GuardianID.tiamat || 
		   currentGuardianID == GuardianID.zephyr || 
		   currentGuardianID == GuardianID.minerva || 
		   currentGuardianID == GuardianID.fortuna || 
		   currentGuardianID == GuardianID.valkyrie || 
		   currentGuardianID == GuardianID.mimicker)
		{
			// Fraction skills become a whole percent; 0.155 becomes 15.5 and the int cast
			// truncates it to 15, giving "15%".
			float tempFloat1 = GuardianUI.Get_GuardianSkillValue(currentGuardianID, currentLev_value);
			
			float tempFloat2 = tempFloat1 * 100;
			
			int tInt = (int)tempFloat2;

			swapstring = tInt.ToString() + "%";
		}
		else if(currentGuardianID == GuardianID.parvati)
		{
			// parvati's value is shown as a whole number, so the cast drops any fraction, turning
			// 3.9 into "3".
			swapstring = ((int)GuardianUI.Get_GuardianSkillValue(currentGuardianID, currentLev_value)).ToString();
		}
		else if(currentGuardianID == GuardianID.phanes)
		{
			float tempFloat1 = GuardianUI.Get_GuardianSkillValue(currentGuardianID, currentLev_value);
			
			float tempFloat2 = tempFloat1 * 100;
			
			int tInt = (int)tempFloat2;

			// Same truncated percent as above, followed by a localized per-second unit, for
			// example "15%/" plus the "Second" text.
			swapstring = tInt.ToString() + "%/" + Localization.instance.Get("Second");
		}
		else if(currentGuardianID == GuardianID.thoth || 
		        currentGuardianID == GuardianID.hanuman || 
		        currentGuardianID == GuardianID.bellona)
		{
			float tempFloat = GuardianUI.Get_GuardianSkillValue(currentGuardianID, currentLev_value);
			
			// The f1 format keeps one decimal and rounds, so 2.46 shows as "2.5".
			swapstring = string.Format("{0:f1}", tempFloat);
		}
		
		GuardianType skillType = GuardianUI.Get_GuardianSkillType(currentGuardianID);
		
		TypeDesc.text = Localization.instance.Get(skillType.ToString() + "_Guardian_Type");
		
		// The skill description text is used as a format string, and swapstring fills its first
		// placeholder.
		Desc.text = Localization.instance.Get(currentGuardianID.ToString() + "_Guardian_Skill") + " : " +
				 string.Format(Localization.instance.Get(currentGuardianID.ToString() + "_Guardian_Skill_Desc"), swapstring);
		
		for(int i = 0; i < stars.Count; i++)
		{
			if(i < currentLev_value)
			{
				stars[i].alpha = 1.0f;
				
				// Stopping any running scale tween before resetting the size keeps a level-up pop
				// from overriding the reset.
				iTween.Stop(stars[i].gameObject);
				
				stars[i].transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			}
		}
		
		// The bar measures progress inside the current level, from the previous level's cap to
		// this one's. If CalcMaxEXP returned 100 for level 1 and 300 for level 2, then 200
		// experience at level 2 gives (200 - 100) / (300 - 100) = 0.5.
		float fromMaxEXP = GuardianUI.CalcMaxEXP(currentLev_value - 1);

		float slider_value = (currentExp_value - fromMaxEXP) / (currentmaxExp_value - fromMaxEXP);
		current_Expbar.fillAmount = slider_value;		
		// Both bars start at the same fill, so no pending gain is shown.
		preview_Expbar.fillAmount = slider_value;
		
		// From level 6 up the counter is hidden, matching the level at which the feeding modes are
		// removed.
		if(currentLev_value >= 6)
		{
			xp_label.alpha = 0.0f;
		}
		else
		{
			xp_label.alpha = 1.0f;
			// The counter shows progress relative to the level start, so with the numbers above it
			// reads "100 / 200".
			xp_label.text = (currentExp_value - fromMaxEXP).ToString() + " / " + (currentmaxExp_value - fromMaxEXP).ToString();
		}
	}
	
	public void OnLeft()
	{
		int guardianIndex = (int)currentGuardianID;
		
		// Moving left from index 0 wraps to the highest unlocked guardian. Index 0 is always open,
		// the Guardian_1 tutorial flag opens 1 to 6, and Guardian_2 to Guardian_8 open 7 to 13 one
		// by one. If no flag is set, pressing left at 0 does nothing.
		if(guardianIndex > 0){
			
			guardianIndex--;
			
			Set_GuardianID((GuardianID)guardianIndex);
		}
		else {
			if(PlayerData.instance.Guardian_8_TutorialDone){
				guardianIndex = 13;
				
				Set_GuardianID((GuardianID)guardianIndex);
			}
			else if(PlayerData.instance.Guardian_7_TutorialDone){
				guardianIndex = 12;
				
				Set_GuardianID((GuardianID)guardianIndex);
			}
			else if(PlayerData.instance.Guardian_6_TutorialDone){
				guardianIndex = 11;
				
				Set_GuardianID((GuardianID)guardianIndex);
			}
			else if(PlayerData.instance.Guardian_5_TutorialDone){
				guardianIndex = 10;
				
				Set_GuardianID((GuardianID)guardianIndex);
			}
			else if(PlayerData.instance.Guardian_4_TutorialDone){
				guardianIndex = 9;
				
				Set_GuardianID((GuardianID)guardianIndex);
			}
			else if(PlayerData.instance.Guardian_3_TutorialDone){
				guardianIndex = 8;
				
				Set_GuardianID((GuardianID)guardianIndex);
			}
			else if(PlayerData.instance.Guardian_2_TutorialDone){
				guardianIndex = 7;
				
				Set_GuardianID((GuardianID)guardianIndex);
			}
			else if(PlayerData.instance.Guardian_1_TutorialDone){
				guardianIndex = 6;
				
				Set_GuardianID((GuardianID)guardianIndex);
			}
		}
	}
	
	public void OnRight()
	{
		// While tutorial step 28 sits at an even stage from 6 to 16 and the first slot is edited,
		// pressing right hands that stage of Event_23 to TutorialManager; browsing still happens
		// afterwards.
		if(currentPartyIndex == 0 && PlayerData.instance.tutorial_doneIdx[28] == 6)
		{
			if(PlayerData.instance.tutorialDB == null){
				// The database is looked up by object name once and cached in PlayerData for later
				// calls.
				PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_23, 6);
			
			TutorialManager.instance.OnOk();
		}
		else if(currentPartyIndex == 0 && PlayerData.instance.tutorial_doneIdx[28] == 8)
		{
			if(PlayerData.instance.tutorialDB == null){
				PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_23, 8);
			
			TutorialManager.instance.OnOk();
		}
		else if(currentPartyIndex == 0 && PlayerData.instance.tutorial_doneIdx[28] == 10)
		{
			if(PlayerData.instance.tutorialDB == null){
				PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_23, 10);
			
			TutorialManager.instance.OnOk();
		}
		else if(currentPartyIndex == 0 && PlayerData.instance.tutorial_doneIdx[28] == 12)
		{
			if(PlayerData.instance.tutorialDB == null){
				PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_23, 12);
			
			TutorialManager.instance.OnOk();
		}
		else if(currentPartyIndex == 0 && PlayerData.instance.tutorial_doneIdx[28] == 14)
		{
			if(PlayerData.instance.tutorialDB == null){
				PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_23, 14);
			
			TutorialManager.instance.OnOk();
		}
		else if(currentPartyIndex == 0 && PlayerData.instance.tutorial_doneIdx[28] == 16)
		{
			if(PlayerData.instance.tutorialDB == null){
				PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_23, 16);
			
			TutorialManager.instance.OnOk();
		}
		
		// The chain tests the highest flag first, so the limit is the highest unlocked index. With
		// only Guardian_1 done, index 5 moves to 6 and index 6 wraps to 0; with Guardian_8 done,
		// 13 wraps to 0.
		int guardianIndex = (int)currentGuardianID;
		
		if(guardianIndex < 13 && PlayerData.instance.Guardian_8_TutorialDone){
			
			guardianIndex++;
			
			Set_GuardianID((GuardianID)guardianIndex);
		}
		else if(guardianIndex < 12 && PlayerData.instance.Guardian_7_TutorialDone){
			guardianIndex++;
			
			Set_GuardianID((GuardianID)guardianIndex);
		}
		else if(guardianIndex < 11 && PlayerData.instance.Guardian_6_TutorialDone){
			guardianIndex++;
			
			Set_GuardianID((GuardianID)guardianIndex);
			
		}
		else if(guardianIndex < 10 && PlayerData.instance.Guardian_5_TutorialDone){
			guardianIndex++;
			
			Set_GuardianID((GuardianID)guardianIndex);
		}
		else if(guardianIndex < 9 && PlayerData.instance.Guardian_4_TutorialDone){
			guardianIndex++;
			
			Set_GuardianID((GuardianID)guardianIndex);
		}
		else if(guardianIndex < 8 && PlayerData.instance.Guardian_3_TutorialDone){
			guardianIndex++;
			
			Set_GuardianID((GuardianID)guardianIndex);
		}
		else if(guardianIndex < 7 && PlayerData.instance.Guardian_2_TutorialDone){
			guardianIndex++;
			
			Set_GuardianID((GuardianID)guardianIndex);
		}
		else if(guardianIndex < 6 && PlayerData.instance.Guardian_1_TutorialDone){
			guardianIndex++;
			
			Set_GuardianID((GuardianID)guardianIndex);
		}
		else{
			// Reached at the top of the unlocked range, or when no flag is set, which keeps
			// browsing locked to index 0.
			guardianIndex = 0;
			
			Set_GuardianID((GuardianID)guardianIndex);
		}
	}

	
	/// <summary>
	/// Each mode handler activates its panel before calling OnOpen and Set on it, and passes the
	/// guardian and its current experience.
	/// </summary>
	public void OnEssenceMode()
	{
		EssenceMode.gameObject.SetActiveRecursively(true);
		
		EssenceMode.OnOpen();
		
		EssenceMode.Set(currentGuardianID, currentExp_value);
	}
	
	public void OnItemMode()
	{
		ItemMode.gameObject.SetActiveRecursively(true);
		
		ItemMode.OnOpen();
		
		// The item mode receives only the guardian, not its experience.
		ItemMode.Set(currentGuardianID);
	}
	
	public void OnGoldMode()
	{
		GoldMode.gameObject.SetActiveRecursively(true);
		
		GoldMode.OnOpen();
		
		GoldMode.Set(currentGuardianID, currentExp_value);
	}
	
	public void OnCashMode()
	{
		CashMode.gameObject.SetActiveRecursively(true);
		
		CashMode.OnOpen();
		
		CashMode.Set(currentGuardianID, currentExp_value);
	}
	
	/// <summary>
	/// Adds _exp to the shown guardian, multiplied by 1.5 when preffered is true, so 40 becomes 60.
	/// It then saves, updates the text and stars, and arms the bar animation in Update.
	/// </summary>
	public void ApllyEXP(float _exp, bool preffered)
	{
		float revised_exp = 0.0f;
		
		if(preffered == true)
		{
			revised_exp = _exp * 1.5f;
			
			talk_label.text = Localization.instance.Get("talk_preffered_Guardian");
			// A full-opacity bubble, which Update then fades out over about five seconds.
			talk_alpha = 1.0f;
			foreach(UIWidget w in talkObj.GetComponentsInChildren<UIWidget>())
			{
				w.alpha = talk_alpha;
			}
		}
		else
		{
			revised_exp = _exp;
			
			talk_label.text = Localization.instance.Get("talk_default_Guardian");
			talk_alpha = 1.0f;
			foreach(UIWidget w in talkObj.GetComponentsInChildren<UIWidget>())
			{
				w.alpha = talk_alpha;
			}
		}
		
		// The level before the gain is kept so a level-up and the newly earned stars can be
		// detected.
		int prevLevel = currentLev_value;
		
		//applying exp
		PlayerData.instance.Guardian_exp[(int)currentGuardianID] += revised_exp;
		
		currentExp_value = PlayerData.instance.Guardian_exp[(int)currentGuardianID];
		// The saved total is cut to an int before the level lookup, so fractions from the 1.5
		// multiplier don't affect the level.
		currentLev_value = GuardianUI.CalcLevel((int)currentExp_value);
		currentmaxExp_value = GuardianUI.CalcMaxEXP(currentLev_value);
		
		if(prevLevel != currentLev_value)
		{
			//pretty pretty star effect
			talk_label.text = Localization.instance.Get("talk_levelup_Guardian");
			
			for(int i = 0; i < stars.Count; i++)
			{
				// Lights only the newly earned stars; going from level 2 to 4 pops stars 2 and 3
				// from scale 0.2 down to 0.1 over three seconds.
				if(i > prevLevel - 1 && i < currentLev_value)
				{
					stars[i].alpha = 1.0f;
					
					stars[i].transform.localScale = new Vector3(0.2f, 0.2f, 0.1f);
						
					iTween.ScaleTo(stars[i].gameObject, 
									new Vector3(0.1f, 0.1f, 0.1f),
									3.0f);
				}
			}
			
			//update text label
			string swapstring = string.Empty;
		
			// Rebuilds the skill text because the skill value depends on the level; the formatting
			// matches Rebuild.
			if(currentGuardianID == GuardianID.misswhite || 
				currentGuardianID == GuardianID.chione || 
				currentGuardianID == GuardianID.odin || 
				currentGuardianID == GuardianID.tiamat || 
				currentGuardianID == GuardianID.zephyr || 
				currentGuardianID == GuardianID.minerva || 
				currentGuardianID == GuardianID.fortuna || 
				currentGuardianID == GuardianID.valkyrie || 
				currentGuardianID == GuardianID.mimicker)
			{
				float tempFloat1 = GuardianUI.Get_GuardianSkillValue(currentGuardianID, currentLev_value);
				float tempFloat2 = tempFloat1 * 100;
				int tInt = (int)tempFloat2;
	
				swapstring = tInt.ToString() + "%";
			}
			else if(currentGuardianID == GuardianID.parvati)
			{
				swapstring = ((int)GuardianUI.Get_GuardianSkillValue(currentGuardianID, currentLev_value)).ToString();
			}
			else if(currentGuardianID == GuardianID.phanes)
			{
				float tempFloat1 = GuardianUI.Get_GuardianSkillValue(currentGuardianID, currentLev_value);
				float tempFloat2 = tempFloat1 * 100;
				int tInt = (int)tempFloat2;
	
				swapstring = tInt.ToString() + "%/" + Localization.instance.Get("Second");
			}
			else if(currentGuardianID == GuardianID.thoth || 
			        currentGuardianID == GuardianID.hanuman || 
			        currentGuardianID == GuardianID.bellona)
			{
				float tempFloat = GuardianUI.Get_GuardianSkillValue(currentGuardianID, currentLev_value);
				
				swapstring = string.Format("{0:f1}", tempFloat);
			}
			
			Desc.text = Localization.instance.Get(currentGuardianID.ToString() + "_Guardian_Skill") + " : " +
					 string.Format(Localization.instance.Get(currentGuardianID.ToString() + "_Guardian_Skill_Desc"), swapstring);

			//exp bar animation
			float fromMaxEXP = GuardianUI.CalcMaxEXP(currentLev_value - 1);
			
			float currentexp_fillamount = (currentExp_value - fromMaxEXP) / (currentmaxExp_value - fromMaxEXP);
			
			// On level-up the real bar restarts empty and exp_diff is set to the whole new fill,
			// so Update sweeps it from 0 up to the preview.
			current_Expbar.fillAmount = 0.0f;

			preview_Expbar.fillAmount = currentexp_fillamount;
			
			if(currentLev_value >= 6)
			{
				xp_label.alpha = 0.0f;
			}
			else
			{
				xp_label.alpha = 1.0f;
				xp_label.text = (currentExp_value - fromMaxEXP).ToString() + " / " + (currentmaxExp_value - fromMaxEXP).ToString();
			}
			
			exp_diff = currentexp_fillamount;
		}
		else
		{
			float fromMaxEXP = GuardianUI.CalcMaxEXP(currentLev_value - 1);
			float currentexp_fillamount = (currentExp_value - fromMaxEXP) / (currentmaxExp_value - fromMaxEXP);
			
			preview_Expbar.fillAmount = currentexp_fillamount;
			
			if(currentLev_value >= 6)
			{
				xp_label.alpha = 0.0f;
			}
			else
			{
				xp_label.alpha = 1.0f;
				xp_label.text = (currentExp_value - fromMaxEXP).ToString() + " / " + (currentmaxExp_value - fromMaxEXP).ToString();
			}
			
			// Without a level change only the gap between the preview and the real bar is
			// animated, for example 0.7 - 0.4 = 0.3.
			exp_diff = currentexp_fillamount - current_Expbar.fillAmount;
		}

		// Network play saves the full experience data; otherwise only this guardian's entry is
		// saved locally.
		if(GameMain.instance.bNetworkPlayerData)
		{
			PlayerData.instance.Save_GuardianEXP_NET();
		}
		else
		{
			PlayerData.instance.Save_One_GuardianEXP(currentGuardianID);
		}
		
		//mode select button
		if(currentGuardianID == GuardianID.misswhite)
		{
			ModeSelectObj.SetActiveRecursively(false);
		}
		else if(currentLev_value < 6)
		{
			ModeSelectObj.SetActiveRecursively(true);
		}
		else
		{
			ModeSelectObj.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Works like ApllyEXP but applies _exp without the 1.5 multiplier, and picks the bubble text
	/// from the item count.
	/// </summary>
	public void ApllyEXP_Items(float _exp, int _count, bool preffered)
	{
		float revised_exp = 0.0f;
		
		revised_exp = _exp;
		
		// preffered matters only for a single item; any other count shows the "many" line.
		if(_count == 1)
		{
			if(preffered == true)
			{
				talk_label.text = Localization.instance.Get("talk_preffered_Guardian");
				talk_alpha = 1.0f;
				
			}
			else
			{
				talk_label.text = Localization.instance.Get("talk_default_Guardian");
				talk_alpha = 1.0f;
			}
		}
		else
		{
			talk_label.text = Localization.instance.Get("talk_many_Guardian");
			talk_alpha = 1.0f;
		}
		
		// Repeats the opacity set in each branch above, so every path shows the bubble.
		talk_alpha = 1.0f;

		foreach(UIWidget w in talkObj.GetComponentsInChildren<UIWidget>())
		{
			w.alpha = talk_alpha;
		}
		
		int prevLevel = currentLev_value;
		
		//applying exp
		PlayerData.instance.Guardian_exp[(int)currentGuardianID] += revised_exp;
		
		currentExp_value = PlayerData.instance.Guardian_exp[(int)currentGuardianID];
		currentLev_value = GuardianUI.CalcLevel((int)currentExp_value);
		currentmaxExp_value = GuardianUI.CalcMaxEXP(currentLev_value);
		
		if(prevLevel != currentLev_value)
		{
			//pretty pretty star effect
			talk_label.text = Localization.instance.Get("talk_levelup_Guardian");
			
			for(int i = 0; i < stars.Count; i++)
			{
				if(i > prevLevel - 1 && i < currentLev_value)
				{
					stars[i].alpha = 1.0f;
					
					stars[i].transform.localScale = new Vector3(0.2f, 0.2f, 0.1f);
						
					iTween.ScaleTo(stars[i].gameObject, 
									new Vector3(0.1f, 0.1f, 0.1f),
									3.0f);
				}
			}
			
			//update text label
			string swapstring = string.Empty;
		
			if(currentGuardianID == GuardianID.misswhite || 
				currentGuardianID == GuardianID.chione || 
				currentGuardianID == GuardianID.odin || 
				currentGuardianID == GuardianID.tiamat || 
				currentGuardianID == GuardianID.zephyr || 
				currentGuardianID == GuardianID.minerva || 
				currentGuardianID == GuardianID.fortuna || 
				currentGuardianID == GuardianID.valkyrie || 
				currentGuardianID == GuardianID.mimicker)
			{
				float tempFloat1 = GuardianUI.Get_GuardianSkillValue(currentGuardianID, currentLev_value);
				float tempFloat2 = tempFloat1 * 100;
				int tInt = (int)tempFloat2;
	
				swapstring = tInt.ToString() + "%";
			}
			else if(currentGuardianID == GuardianID.parvati)
			{
				swapstring = ((int)GuardianUI.Get_GuardianSkillValue(currentGuardianID, currentLev_value)).ToString();
			}
			else if(currentGuardianID == GuardianID.phanes)
			{
				float tempFloat1 = GuardianUI.Get_GuardianSkillValue(currentGuardianID, currentLev_value);
				float tempFloat2 = tempFloat1 * 100;
				int tInt = (int)tempFloat2;
	
				swapstring = tInt.ToString() + "%/" + Localization.instance.Get("Second");
			}
			else if(currentGuardianID == GuardianID.thoth || 
			        currentGuardianID == GuardianID.hanuman || 
			        currentGuardianID == GuardianID.bellona)
			{
				float tempFloat = GuardianUI.Get_GuardianSkillValue(currentGuardianID, currentLev_value);
				
				swapstring = string.Format("{0:f1}", tempFloat);
			}
			
			Desc.text = Localization.instance.Get(currentGuardianID.ToString() + "_Guardian_Skill") + " : " +
					 string.Format(Localization.instance.Get(currentGuardianID.ToString() + "_Guardian_Skill_Desc"), swapstring);
			
			//exp bar animation
			float fromMaxEXP = GuardianUI.CalcMaxEXP(currentLev_value - 1);
			
			float currentexp_fillamount = (currentExp_value - fromMaxEXP) / (currentmaxExp_value - fromMaxEXP);
			
			current_Expbar.fillAmount = 0.0f;

			preview_Expbar.fillAmount = currentexp_fillamount;
			
			if(currentLev_value >= 6)
			{
				xp_label.alpha = 0.0f;
			}
			else
			{
				xp_label.alpha = 1.0f;
				xp_label.text = (currentExp_value - fromMaxEXP).ToString() + " / " + (currentmaxExp_value - fromMaxEXP).ToString();
			}

			exp_diff = currentexp_fillamount;
		}
		else
		{
			float fromMaxEXP = GuardianUI.CalcMaxEXP(currentLev_value - 1);
			float currentexp_fillamount = (currentExp_value - fromMaxEXP) / (currentmaxExp_value - fromMaxEXP);
			
			preview_Expbar.fillAmount = currentexp_fillamount;
			
			if(currentLev_value >= 6)
			{
				xp_label.alpha = 0.0f;
			}
			else
			{
				xp_label.alpha = 1.0f;
				xp_label.text = (currentExp_value - fromMaxEXP).ToString() + " / " + (currentmaxExp_value - fromMaxEXP).ToString();
			}
			
			exp_diff = currentexp_fillamount - current_Expbar.fillAmount;
		}
		
		if(GameMain.instance.bNetworkPlayerData)
		{
			PlayerData.instance.Save_GuardianEXP_NET();
		}
		else
		{
			PlayerData.instance.Save_One_GuardianEXP(currentGuardianID);
		}
		
		//mode select button
		if(currentGuardianID == GuardianID.misswhite)
		{
			ModeSelectObj.SetActiveRecursively(false);
		}
		else if(currentLev_value < 6)
		{
			ModeSelectObj.SetActiveRecursively(true);
		}
		else
		{
			ModeSelectObj.SetActiveRecursively(false);
		}

	}
	
	/// <summary>
	/// Runs every frame to fade the talk bubble and to grow current_Expbar toward the preview bar
	/// while exp_diff is positive.
	/// </summary>
	void Update()
	{
		if(talk_alpha > 0.0f)
		{
			talk_alpha -= Time.deltaTime * 0.2f;
			
			if(talk_alpha < 0.0f)
			{
				talk_alpha = 0.0f;
			}		
			
			// Widgets are looked up again every frame while the fade runs, so children added later
			// also fade.
			foreach(UIWidget w in talkObj.GetComponentsInChildren<UIWidget>())
			{
				w.alpha = talk_alpha;
			}
		}
		
		//bar animation
		if(exp_diff > 0.0f)
		{
			// Both the bar and the pending amount move by half a unit per second; at 60 frames per
			// second each step is about 0.0083.
			float revised = Time.deltaTime * 0.5f;
			exp_diff -= revised;
			
			current_Expbar.fillAmount += revised;
			
			if(exp_diff < 0.0f)
			{
				exp_diff = 0.0f;
			}
		}
		
	}
	
	/// <summary>
	/// Puts the shown guardian into the current slot, saves it and pushes the choice to whichever
	/// calling page is active.
	/// </summary>
	public void OnSelect()
	{
		PlayerData.instance.PartyslotGuardian[currentPartyIndex] = currentGuardianID;
		
		if(GameMain.instance.bNetworkPlayerData)
		{
			PlayerData.instance.Save_PartySlot_NET();
		}
		else
		{
			PlayerData.instance.Save_One_PartySlot(currentPartyIndex);
		}
		
		// With stageinfoMode on, both the stage and the dungeon info pages take the new guardian
		// icon and stars.
		if(PlayerData.instance.stageinfoMode == true)
		{
			stageinfoPage.selectGuardianID = currentGuardianID;
			
			stageinfoPage.Guardianicon.spriteName = "guardian_illust_" + currentGuardianID.ToString();
			
			dungeoninfoPage.selectGuardianID = currentGuardianID;
			
			dungeoninfoPage.Guardianicon.spriteName = "guardian_illust_" + currentGuardianID.ToString();
			
			stageinfoPage.Set_GuardianStarIcon();
			dungeoninfoPage.Set_GuardianStarIcon();
		}
		
		// partyActMode is checked before ChallengeMode, so only one of the two pages is told of
		// the change.
		if(PlayerData.instance.partyActMode == true)
		{
			PartyActPage.currentGuardianID = currentGuardianID;
			PartyActPage.Rebuild();
		}
		else if(PlayerData.instance.ChallengeMode == true)
		{
			// The challenge page is found by its scene object name, so renaming that object would
			// break this path.
			GameObject.Find("55 - ChallengeMode").GetComponent<ChallengeMode>().SetPlayerGuardian(currentGuardianID);
		}
		
		// The guardian now holds the slot, so Select is hidden, matching the rule in
		// Set_GuardianID.
		SelectObj.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Hides the panel, first advancing tutorial step 28 to stage 20 of Event_23 when the first
	/// slot was being edited at that stage.
	/// </summary>
	public void OnClose()
	{
		if(currentPartyIndex == 0 && PlayerData.instance.tutorial_doneIdx[28] == 20)
		{
			if(PlayerData.instance.tutorialDB == null){
				PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
			}
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_23, 20);
			
			TutorialManager.instance.OnOk();
		}
		
		// Cleared so that Update is not still fading the bubble the next time the panel opens.
		talk_alpha = 0.0f;
		
		PlayerData.instance.GuardianManagermode = false;
		
		gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// A back press closes one layer at a time: the first active sub-panel in the order gold, cash,
	/// item, essence; the page itself closes only when none is open.
	/// </summary>
	public void CloseOrBack_SendMessage()
	{
		// Children are found by name, so each sub-panel object must keep these exact names.
		if(transform.FindChild("GoldMode").gameObject.activeSelf == true)
		{
			transform.FindChild("GoldMode").GetComponent<GuardianGoldMode>().OnClose();
		}
		else if(transform.FindChild("CashMode").gameObject.activeSelf == true)
		{
			transform.FindChild("CashMode").GetComponent<GuardianCashMode>().OnClose();
		}
		else if(transform.FindChild("ItemMode").gameObject.activeSelf == true)
		{
			transform.FindChild("ItemMode").GetComponent<GuardianItemMode>().OnClose();
		}
		else if(transform.FindChild("EssenceMode").gameObject.activeSelf == true)
		{
			transform.FindChild("EssenceMode").GetComponent<GuardianEssenceMode>().OnClose();
		}
		else
		{
			OnClose();
		}
	}
	
	/// <summary>
	/// Returns the panel's own object, as the IpanelDepthManager interface requires.
	/// </summary>
	public GameObject GetGameobject()
	{
		return gameObject;
	}
	
}
