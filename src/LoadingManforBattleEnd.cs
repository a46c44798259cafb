/*
 * Runs the loading screen shown between a battle and the next scene. It picks a random unit from
 * the sibling LoadingManforBattleEnd_DB list and fills labels, a skill panel and a class-tree
 * group for it. Unless GameMain reports network player data, it then calls PlayerData.Load.
 * OnStart clears PlayerData's UI mode flags and calls Set, which calls Set_Show; Set_Show resets
 * the ten load-done flags and raises IsReadyLoadData. Update then walks posX from 0 to 90 in steps
 * of 9 as each flag turns true, jumps to 100, and runs StartLoad, which changes to
 * PlayerData.instance.TargetScene after three seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class LoadingManforBattleEnd : MonoBehaviour
{
	// 로딩에 등장할 유닛 아이디.
	public LoadingManforBattleEnd_DB loadingUnitIDDB;

	/// <summary>
	/// Filled as posX * 0.01, so posX 45 shows a bar at 0.45.
	/// </summary>
	public UISlider scriptPercent;

	public UILabel textscript;

	/// <summary>
	/// Progress shown on screen, from 0 to 100. The loading steps raise it by 9 at a time up to 90,
	/// and the scene change sets it to 100. Update only advances it from the exact values 0, 9,
	/// ..., 81, so any other value stalls the steps.
	/// </summary>
	public int posX;

	AsyncOperation async;
	/// <summary>
	/// IsReadyLoadData means the stepped walk in Update is active. IsLoadData means all ten steps
	/// have passed. IsLoadGame means the scene change has been started, which keeps StartLoad from
	/// being started twice.
	/// </summary>
	bool	IsReadyLoadData;
	bool	IsLoadData;
	bool IsLoadGame;

	/// <summary>
	/// This is an ordinary public method, not the Unity Awake message, so it runs only when other
	/// code calls it. It collects generation 0 only.
	/// </summary>
	public void OnAwake()
	{
		System.GC.Collect(0);
	}

	/// <summary>
	/// Started once from Update. WaitForSeconds uses scaled time, so with Time.timeScale at 0 the
	/// scene change never happens.
	/// </summary>
	public IEnumerator StartLoad()
	{
		yield return new WaitForSeconds(3f);
		Debug.Log("LoadingManforBattleEnd Target :" + PlayerData.instance.TargetScene);
		SceneChangeManager.instance.SceneChange(PlayerData.instance.TargetScene);
	}

	
	/// <summary>
	/// Runs every frame, even before OnStart is called, and does nothing until both the PlayerData
	/// and GameMain singletons exist. At most one step is taken per frame because the checks form
	/// an else-if chain. If every flag is already true, posX reaches 90 on frame ten, and on frame
	/// eleven the chain finishes and posX becomes 100.
	/// </summary>
	void Update()
	{
		if (PlayerData.instance != null && GameMain.instance != null)
		{
			if (IsReadyLoadData == true)
			{
				// Each gate needs posX at its exact value and the matching PlayerData flag. The
				// steps therefore pass in this fixed order even when the flags turn true in
				// another order.
				if (posX == 0 && PlayerData.instance.isLoadAuthData_Done == true)
				{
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
			
			// Fires when all steps have finished, or when GameMain says player data comes from the
			// network. In the network case Set_Show skipped PlayerData.Load, so the steps are
			// bypassed. IsLoadGame makes this fire once, and posX is pinned to 100 for the
			// display.
			if (IsLoadData == true || GameMain.instance.bNetworkPlayerData == true)
			{
				if (IsLoadGame == false)
				{
					IsLoadGame = true;
					posX = 100;
					StartCoroutine(StartLoad());
				}
			}

			// Refreshed every frame from posX: at 54 the label reads 54 and the slider sits at
			// 0.54.
			textscript.text = posX.ToString();
			scriptPercent.sliderValue = posX * 0.01f;
		}
	}

	/// <summary>
	/// Built fresh in Set from the randomly chosen unit id and shared with the card icon and the
	/// skill panel.
	/// </summary>
	public CharactorUI loadingUnitUI;

	public UILabel ID_label;

	public UILabel Tag_label;

	 public BattleEndEffect	icon;

	public UILabel Desc_label;

	/// <summary>
	/// Class chain returned by CharactorUI.Get_Class_Tree for the shown unit. Set replaces this
	/// list with the returned one, and its count picks which tier group is shown.
	/// </summary>
	public List<EUnitID> ClassTree = new List<EUnitID>();
	public SkillInventoryManager	SkillMan;

	/// <summary>
	/// Each tierNObj must hold N child groups named tier1 to tierN, each with an icon UISprite and
	/// an ID UILabel, which Set_Show looks up by name.
	/// </summary>
	public GameObject tier1Obj;

	public GameObject tier2Obj;

	public GameObject tier3Obj;

	public GameObject tier4Obj;

	/// <summary>
	/// Picks the unit, wires its skill data into SkillMan, fetches its class tree and activates
	/// only the tier group whose size matches, then hands on to Set_Show.
	/// </summary>
	void Set()
	{
		// Random.Range with int bounds excludes the upper bound: with three ids, tempUnit is 0, 1
		// or 2. The list must hold at least one id for the index access to succeed.
		int tempUnit = Random.Range(0, loadingUnitIDDB.listEUnitIDDB.Count);
		EUnitID unitID = loadingUnitIDDB.listEUnitIDDB[tempUnit];

  		loadingUnitUI = new CharactorUI(-1, unitID, Rarity.Common, 1, 0f, false);

		// SkillMan is pointed at the new unit's heroskill, and its skill list is filled for this
		// unit id before Set_Show calls SkillMan.OpenStart.
		SkillMan.inventory = loadingUnitUI.heroskill;
		SkillMan.inventory.skill = SkillMan.inventory.GetHaveSkill(loadingUnitUI.unitID);

		// 클래스 트리
		ClassTree.Clear();
		ClassTree = CharactorUI.Get_Class_Tree(unitID);

		// A tree of zero or more than four entries matches no branch. The tier objects then keep
		// their current active state, and Set_Show fills no tier labels.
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
	/// Fills the card texts from Localization keys and opens the skill panel. It then arms the
	/// progress chain before starting the data load.
	/// </summary>
	void Set_Show()
	{
		// The EUnitID value is cast to UnitID, so the key is that UnitID member's name. The
		// description key is the same name plus _desc.
		ID_label.text = Localization.instance.Get(((UnitID)loadingUnitUI.unitID).ToString());
		Tag_label.text = Localization.instance.Get(loadingUnitUI.tag.ToString());

  		icon.SetUnitData(loadingUnitUI);

		Desc_label.text = Localization.instance.Get(((UnitID)loadingUnitUI.unitID).ToString() + "_desc");

		SkillMan.OpenStart();

		// The done flags are cleared before IsReadyLoadData is raised and before PlayerData.Load
		// runs, so a flag left true by an earlier load cannot advance the bar.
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

		// Each branch fills the children of the tier object activated in Set: ClassTree[0] goes to
		// tier1, ClassTree[1] to tier2 and so on. Inside these blocks the local named icon hides
		// the field of the same name.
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

		// PlayerData.Load is called only when GameMain has no network player data. Otherwise
		// Update goes straight to the scene change.
		if (GameMain.instance != null)
		{
			if (GameMain.instance.bNetworkPlayerData == false)
			{
				PlayerData.instance.Load();
			}
		}
	}
	
	
	/// <summary>
	/// Entry point called by other code. It resets the local progress, requests the last real date,
	/// picks the music by bgmCnt, clears the UI mode flags, then calls Set.
	/// </summary>
	public void OnStart()
	{
		posX = 0;

		IsReadyLoadData = false;
		IsLoadData = false;
		IsLoadGame = false;

		PlayerData.instance.Load_LastRealDateInitial_Done = false;
		PlayerData.instance.Load_LastRealDate_NET();

		loadingUnitIDDB = this.gameObject.GetComponent<LoadingManforBattleEnd_DB>();

		if (PlayerData.instance != null)
		{			
			// bgmCnt 0 starts the named background clip and 2 stops the music. Any other value
			// leaves the current music as it is.
			if (PlayerData.instance.bgmCnt == 0)
				SoundManager.instance.PlayBGMAudioProcess(SoundManager.instance.GetBGAudioClip("wild grass filed"), true);
			if (PlayerData.instance.bgmCnt == 2)
				SoundManager.instance.StopBGMAudio();
		}

		// Sets each listed PlayerData mode and showing flag to false, so none of them is still on
		// when this screen builds its card.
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
