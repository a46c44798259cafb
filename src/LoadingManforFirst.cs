/*
 * Runs the first loading screen, showing a random unit card and walking posX from 0 to 90 through
 * ten PlayerData load flags. It then loads PlayerData.instance.TargetScene_forFirstLoading itself
 * with Application.LoadLevelAsync and maps that load's progress onto the last ten points of the
 * bar. The Unity Start message clears the UI mode flags, picks the music and calls Set, and Set
 * calls Set_Show. Set_Show resets the load flags, arms the chain and calls PlayerData.Load unless
 * GameMain has network player data. The last-real-date request is sent from Update once the
 * authentication step passes.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class LoadingManforFirst : MonoBehaviour
{
	// 로딩에 등장할 유닛 아이디.
	public LoadingManforBattleEnd_DB loadingUnitIDDB;
	
	public UISlider scriptPercent;
	
	public UILabel textscript;
	
	/// <summary>
	/// Bar value from 0 to 100. Start does not reset it, so its serialized value must be 0 for the
	/// first step in Update to match.
	/// </summary>
	public int posX;
	
	/// <summary>
	/// Scene load operation created by StartLoad; it stays null until the two-second wait ends.
	/// </summary>
	AsyncOperation async;
	/// <summary>
	/// IsReadyLoadData keeps the stepped walk active, IsLoadData marks all ten steps done, and
	/// IsLoadGame marks that the level load was started, so it is not started twice.
	/// </summary>
	bool	IsReadyLoadData;
	bool	IsLoadData;
	bool	IsLoadGame;
	
	/// <summary>
	/// Unity calls this before Start. It collects generation 0 only.
	/// </summary>
	void Awake()
	{
		System.GC.Collect(0);
	}
	
	/// <summary>
	/// Started once from Update by name. After two seconds of scaled time it lowers the background
	/// loading priority and starts the async level load. It records the scene name in
	/// GameMain.levelNameForQuit, then yields every frame until the operation reports done.
	/// </summary>
	public IEnumerator StartLoad(string strSceneName)
	{
		yield return new WaitForSeconds(2f);

		// Low priority keeps background loading from taking much of each frame, so loading is
		// slower but the loading screen keeps updating.
		Application.backgroundLoadingPriority = ThreadPriority.Low;
		async = Application.LoadLevelAsync(strSceneName);
		GameMain.instance.levelNameForQuit = strSceneName;

		// The loop only waits: once isDone turns true the coroutine ends.
		while (true) {
			yield return null;
			
			if (async.isDone)
			{
				break;
			}
		}
	}
	
	
	/// <summary>
	/// Runs every frame once both the PlayerData and GameMain singletons exist. The else-if chain
	/// takes at most one step per frame, in a fixed order, whatever order the flags turn true in.
	/// </summary>
	void Update()
	{
		if (PlayerData.instance != null && GameMain.instance != null)
		{
			if (IsReadyLoadData == true)
			{
				// The first gate also sends the last-real-date request, so it goes out only after
				// authentication has finished. The other gates only add 9 to posX.
				if (posX == 0 && PlayerData.instance.isLoadAuthData_Done == true)
				{
					PlayerData.instance.Load_LastRealDateInitial_Done = false;
					PlayerData.instance.Load_LastRealDate_NET();
					posX = posX + 9;
				}
				else if (posX == 9 && PlayerData.instance.Load_CampaignData_Done == true)
				{
					posX = posX + 9;
				}
				else if (posX == 18 && PlayerData.instance.Load_InitHaveSlot_Done == true)
				{
					posX = posX + 9;
				}
				else if (posX == 27 && PlayerData.instance.Load_ReadySlot_Done == true)
				{
					posX = posX + 9;
				}
				else if (posX == 36 && PlayerData.instance.Load_HaveSlot_Done == true)
				{
					posX = posX + 9;
				}
				else if (posX == 45 && PlayerData.instance.Load_Have_inventory_Done == true)
				{
					posX = posX + 9;
				}
				else if (posX == 54 && PlayerData.instance.Load_Stack_rewardItem_Done == true)
				{
					posX = posX + 9;
				}
				else if (posX == 63 && (PlayerData.instance.Load_PartySlot_Done == true || PlayerData.instance.Load_PartySlot_Done == false))
				{
					posX = posX + 9;
				}
				else if (posX == 72 && PlayerData.instance.Load_Essence_Done == true)
				{
					posX = posX + 9;
				}
				else if (posX == 81 && PlayerData.instance.Load_Tutorial_Done == true)
				{
					posX = posX + 9;
				}
				else if (posX == 90)
				{
					IsReadyLoadData = false;
					PlayerData.instance.isLoadAuthData_Done = false;
					PlayerData.instance.Load_CampaignData_Done = false;
					PlayerData.instance.Load_InitHaveSlot_Done = false;
					PlayerData.instance.Load_ReadySlot_Done = false;
					PlayerData.instance.Load_HaveSlot_Done = false;
					PlayerData.instance.Load_Have_inventory_Done = false;
					PlayerData.instance.Load_Stack_rewardItem_Done = false;
					PlayerData.instance.Load_PartySlot_Done = false;
					PlayerData.instance.Load_Essence_Done = false;
					PlayerData.instance.Load_Tutorial_Done = false;
					IsLoadData = true;
				}
			}
			
			// Runs before the start check below, so async is null during the two-second wait and
			// posX stays at 90. Once loading, progress from 0 to 1 is scaled by 10 and rounded:
			// progress 0.63 gives 6.3, which rounds to 6, so posX is 96.
			if (IsLoadGame == true && null != async)
			{
				float percent = async.progress * 10f;
				int percentInt = Mathf.RoundToInt(percent);
				
				posX = 90;
				posX += percentInt;
			}
			
			// Fires when all steps have passed or GameMain has network player data; in the network
			// case the steps are skipped. IsLoadGame keeps the level load from starting twice.
			// Here posX is not pinned to 100; the progress block above sets it instead.
			if (IsLoadData == true || GameMain.instance.bNetworkPlayerData == true)
			{
				if (IsLoadGame == false)
				{
					IsLoadGame = true;
					
					// The string form of StartCoroutine passes one argument, which is the scene
					// name read from PlayerData.
					StartCoroutine ("StartLoad", PlayerData.instance.TargetScene_forFirstLoading);
				}
			}
			
			// Shown every frame: posX 96 reads as 96 on the label and 0.96 on the slider.
			textscript.text = posX.ToString();
			scriptPercent.sliderValue = posX * 0.01f;
		}
	}
	
	/// <summary>
	/// Built in Set for the randomly chosen unit id and passed to the card icon and the skill
	/// panel.
	/// </summary>
	public CharactorUI loadingUnitUI;
	
	public UILabel ID_label;
	
	public UILabel Tag_label;
	
	 public LoadingUnitObj	icon;
	
	public UILabel Desc_label;
	
	/// <summary>
	/// Class chain for the shown unit, replaced in Set by the list from CharactorUI.Get_Class_Tree.
	/// Its count, from 1 to 4, decides which tier group is used.
	/// </summary>
	public List<EUnitID> ClassTree = new List<EUnitID>();
	public SkillInventoryManager	SkillMan;
	
	/// <summary>
	/// Each tierNObj must contain N child groups named tier1 to tierN, each holding an icon
	/// UISprite and an ID UILabel.
	/// </summary>
	public GameObject tier1Obj;
	
	public GameObject tier2Obj;
	
	public GameObject tier3Obj;
	
	public GameObject tier4Obj;
	
	/// <summary>
	/// Chooses the unit, points SkillMan at its skill data, fetches its class tree and activates
	/// the matching tier object before calling Set_Show.
	/// </summary>
	void Set()
	{
		// The int overload excludes the upper bound, so with four ids the index is 0 to 3. The
		// list must not be empty for the index access to succeed.
		int tempUnit = Random.Range(0, loadingUnitIDDB.listEUnitIDDB.Count);
		EUnitID unitID = loadingUnitIDDB.listEUnitIDDB[tempUnit];
		
		loadingUnitUI = new CharactorUI(-1, unitID, Rarity.Common, 1, 0f, false);
		
		SkillMan.inventory = loadingUnitUI.heroskill;
		SkillMan.inventory.skill = SkillMan.inventory.GetHaveSkill(loadingUnitUI.unitID);
		
		// 클래스 트리
		ClassTree.Clear();
		ClassTree = CharactorUI.Get_Class_Tree(unitID);
		
		// A count of zero or above four matches no branch, so no tier object is toggled here and
		// no tier labels are filled later.
		if (ClassTree.Count == 1)
		{
			tier1Obj.SetActiveRecursively(true);
			
			tier2Obj.SetActiveRecursively(false);
			tier3Obj.SetActiveRecursively(false);
			tier4Obj.SetActiveRecursively(false);
			
		}
		else if (ClassTree.Count == 2)
		{
			tier1Obj.SetActiveRecursively(false);
			
			tier2Obj.SetActiveRecursively(true);
			tier3Obj.SetActiveRecursively(false);
			tier4Obj.SetActiveRecursively(false);
		}
		else if (ClassTree.Count == 3)
		{
			tier1Obj.SetActiveRecursively(false);
			tier2Obj.SetActiveRecursively(false);
			
			tier3Obj.SetActiveRecursively(true);
			tier4Obj.SetActiveRecursively(false);
		}
		else if (ClassTree.Count == 4)
		{
			tier1Obj.SetActiveRecursively(false);
			tier2Obj.SetActiveRecursively(false);
			tier3Obj.SetActiveRecursively(false);
			
			tier4Obj.SetActiveRecursively(true);
		}
		
		Set_Show();
	}
	
	/// <summary>
	/// Fills the card from Localization keys and opens the skill panel. It then clears the done
	/// flags, arms the chain and, in the non-network case, starts PlayerData.Load.
	/// </summary>
	void Set_Show()
	{
		// Casting to UnitID makes the key that enum member's name, and the description key adds
		// _desc to it.
		ID_label.text =	Localization.instance.Get(((UnitID)loadingUnitUI.unitID).ToString());
		Tag_label.text = Localization.instance.Get(loadingUnitUI.tag.ToString());
		
		icon.SetUnitData(loadingUnitUI);
		
		Desc_label.text = Localization.instance.Get(((UnitID)loadingUnitUI.unitID).ToString() + "_desc");
		
		SkillMan.OpenStart();
		
		// Clearing the flags before Load runs means only this load's completions can move the bar.
		if (PlayerData.instance != null)
		{
			PlayerData.instance.isLoadAuthData_Done = false;
			PlayerData.instance.Load_CampaignData_Done = false;
			PlayerData.instance.Load_InitHaveSlot_Done = false;
			PlayerData.instance.Load_ReadySlot_Done = false;
			PlayerData.instance.Load_HaveSlot_Done = false;
			PlayerData.instance.Load_Have_inventory_Done = false;
			PlayerData.instance.Load_Stack_rewardItem_Done = false;
			PlayerData.instance.Load_PartySlot_Done = false;
			PlayerData.instance.Load_Essence_Done = false;
			PlayerData.instance.Load_Tutorial_Done = false;
		}
		
		IsReadyLoadData = true;
		
		// ClassTree[0] fills the child tier1, ClassTree[1] fills tier2, and so on inside the
		// active tier object. The local icon hides the field of that name within each block.
		if (ClassTree.Count == 1)
		{
			Transform group = Utilities.Find(tier1Obj.transform, "tier1");
			
			UISprite icon = group.FindComponent<UISprite>("icon");
			icon.spriteName = CharactorUI.ConvertUI(ClassTree[0]);
			
			UILabel namelabel = group.FindComponent<UILabel>("ID");
			namelabel.text = Localization.instance.Get(((UnitID)ClassTree[0]).ToString());
		}
		else if (ClassTree.Count == 2)
		{
			Transform group = Utilities.Find(tier2Obj.transform, "tier1");
			
			UISprite icon = group.FindComponent<UISprite>("icon");
			icon.spriteName = CharactorUI.ConvertUI(ClassTree[0]);
			
			UILabel namelabel = group.FindComponent<UILabel>("ID");
			namelabel.text = Localization.instance.Get(((UnitID)ClassTree[0]).ToString());
			
			Transform group2 = Utilities.Find(tier2Obj.transform, "tier2");
			
			UISprite icon2 = group2.FindComponent<UISprite>("icon");
			icon2.spriteName = CharactorUI.ConvertUI(ClassTree[1]);
			
			UILabel namelabel2 = group2.FindComponent<UILabel>("ID");
			namelabel2.text = Localization.instance.Get(((UnitID)ClassTree[1]).ToString());
		}
		else if (ClassTree.Count == 3)
		{
			Transform group = Utilities.Find(tier3Obj.transform, "tier1");
			
			UISprite icon = group.FindComponent<UISprite>("icon");
			icon.spriteName = CharactorUI.ConvertUI(ClassTree[0]);
			
			UILabel namelabel = group.FindComponent<UILabel>("ID");
			namelabel.text = Localization.instance.Get(((UnitID)ClassTree[0]).ToString());
			
			Transform group2 = Utilities.Find(tier3Obj.transform, "tier2");
			
			UISprite icon2 = group2.FindComponent<UISprite>("icon");
			icon2.spriteName = CharactorUI.ConvertUI(ClassTree[1]);
			
			UILabel namelabel2 = group2.FindComponent<UILabel>("ID");
			namelabel2.text = Localization.instance.Get(((UnitID)ClassTree[1]).ToString());
			
			Transform group3 = Utilities.Find(tier3Obj.transform, "tier3");
			
			UISprite icon3 = group3.FindComponent<UISprite>("icon");
			icon3.spriteName = CharactorUI.ConvertUI(ClassTree[2]);
			
			UILabel namelabel3 = group3.FindComponent<UILabel>("ID");
			namelabel3.text = Localization.instance.Get(((UnitID)ClassTree[2]).ToString());
		}
		else if (ClassTree.Count == 4)
		{
			Transform group = Utilities.Find(tier4Obj.transform, "tier1");
			
			UISprite icon = group.FindComponent<UISprite>("icon");
			icon.spriteName = CharactorUI.ConvertUI(ClassTree[0]);
			
			UILabel namelabel = group.FindComponent<UILabel>("ID");
			namelabel.text = Localization.instance.Get(((UnitID)ClassTree[0]).ToString());
			
			Transform group2 = Utilities.Find(tier4Obj.transform, "tier2");
			
			UISprite icon2 = group2.FindComponent<UISprite>("icon");
			icon2.spriteName = CharactorUI.ConvertUI(ClassTree[1]);
			
			UILabel namelabel2 = group2.FindComponent<UILabel>("ID");
			namelabel2.text = Localization.instance.Get(((UnitID)ClassTree[1]).ToString());
			
			Transform group3 = Utilities.Find(tier4Obj.transform, "tier3");
			
			UISprite icon3 = group3.FindComponent<UISprite>("icon");
			icon3.spriteName = CharactorUI.ConvertUI(ClassTree[2]);
			
			UILabel namelabel3 = group3.FindComponent<UILabel>("ID");
			namelabel3.text = Localization.instance.Get(((UnitID)ClassTree[2]).ToString());
			
			Transform group4 = Utilities.Find(tier4Obj.transform, "tier4");
			
			UISprite icon4 = group4.FindComponent<UISprite>("icon");
			icon4.spriteName = CharactorUI.ConvertUI(ClassTree[3]);
			
			UILabel namelabel4 = group4.FindComponent<UILabel>("ID");
			namelabel4.text = Localization.instance.Get(((UnitID)ClassTree[3]).ToString());
		}
		
		// With network player data present, Load is skipped and Update starts the level load
		// without the stepped walk.
		if (GameMain.instance != null)
		{
			if (GameMain.instance.bNetworkPlayerData == false)
			{
				PlayerData.instance.Load();
			}
		}
	}
	
	/// <summary>
	/// Does the same setup as the battle-end screen's OnStart, but as the Unity Start message. It
	/// resets neither posX nor the local flags, and it sends no date request here.
	/// </summary>
	void Start()
	{
		loadingUnitIDDB = this.gameObject.GetComponent<LoadingManforBattleEnd_DB>();
		
		if (PlayerData.instance != null)
		{			
			// bgmCnt 0 plays the named clip and 2 stops the music; any other value leaves it
			// unchanged.
			if (PlayerData.instance.bgmCnt == 0)
				SoundManager.instance.PlayBGMAudioProcess(SoundManager.instance.GetBGAudioClip("wild grass filed"), false);
			else if (PlayerData.instance.bgmCnt == 2)
				SoundManager.instance.StopBGMAudio();
		}

		// Every listed mode and showing flag is cleared so none is still on when the card is
		// built.
		if (PlayerData.instance != null)
		{
			PlayerData.instance.Cutain_Close = false;
			
			PlayerData.instance.stackitem_showing = false;
			PlayerData.instance.stackunit_showing = false;
			
			PlayerData.instance.partyActMode = false;
			PlayerData.instance.partyEditorMode = false;
			PlayerData.instance.partyDismissMode = false;
			
			PlayerData.instance.itemRemoveMode = false;
			
			PlayerData.instance.stageinfoMode = false;
			
			PlayerData.instance.itemEditMode = false;
			
			PlayerData.instance.machinemode = false;
			
			PlayerData.instance.unitsearchmode = false;
			PlayerData.instance.unitsearchplacemode = false;
			
			PlayerData.instance.exammode = false;
			PlayerData.instance.workdonemode = false;
			
			PlayerData.instance.tutorialmode = false;
			
			PlayerData.instance.DayChancemode = false;
			PlayerData.instance.CareerChoicemode = false;
			
			PlayerData.instance.Unitinfomode = false;
			PlayerData.instance.levelupUnitmode = false;
			
			PlayerData.instance.TutorialRewordmode = false;
			
			PlayerData.instance.RandomSlotmode = false;
			PlayerData.instance.FinancialTroublemode = false;
			PlayerData.instance.Personainfomode = false;
			PlayerData.instance.Reportmode = false;
			PlayerData.instance.PartyNameChange = false;
			PlayerData.instance.Storemode = false;
			PlayerData.instance.Achivementmode = false;
			PlayerData.instance.GuardianManagermode = false;
			PlayerData.instance.LeagueInfomode = false;
			PlayerData.instance.FriendManagermode = false;
			PlayerData.instance.RankManagermode = false;
			PlayerData.instance.LeagueDefineInfomode = false;
			PlayerData.instance.LeagueTierUpConfirmmode = false;
			PlayerData.instance.ServerGiftmode = false;
		}
		
		Set();
	}
}
