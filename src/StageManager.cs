/*
 * Builds and drives the stage map. At wake it attaches a StageUI to each of 7×12 child objects and
 * numbers them from 1, adds colliders and dungeon components to two named child roots, and draws
 * path lines up to the player's current stage. Rebuild and Rebuild_NotZoom then push PlayerData
 * into each StageUI: progress, per-stage HP, invasion and restore lists, and server building
 * levels and timers. Rebuild also chooses where the camera zooms. Camera moves go through
 * Set_StageZoom or the upgrade-done chain, with Update stepping the zoom until it settles, and the
 * remaining methods cover invasion rolls, restore timers, tax sums, building timer math and static
 * act lookups over StageID ranges.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class StageManager : Singleton<StageManager>
{
	/// <summary>
	/// Mirror of PlayerData.currentStageidx; AddDrawLine, Rebuild and Rebuild_NotZoom refresh it,
	/// and the other methods compare each stage_idx against it.
	/// </summary>
	public StageID currentStageID = StageID.Start;
	
	/// <summary>
	/// Filled by AddStage in act-then-stage order, so element i holds the StageUI whose stage_idx
	/// is i+1; CheckEarnTax's early break and AddDrawLine's neighbour lookup rely on that ascending
	/// order.
	/// </summary>
	public List<StageUI> stages = new List<StageUI>();
	
	//--- DungeonManager
	public DungeonManager DungeonMan;
	
	//--- Effect
	public GameObject UnlockEffectObj;
	/// <summary>
	/// Latest unlock effect instance made by Building_Animation_Effect; each new one replaces the
	/// reference.
	/// </summary>
	public GameObject currentUnlockEffectObj;
	
	//--- Camera Ref
	public Main_MainCamea mainCamera;
	/// <summary>
	/// Last object passed to Set_StageZoom.
	/// </summary>
	public GameObject currentStageObj;
	
	/// <summary>
	/// Camera destination computed by Set_StageZoom and Set_BuildingUpgradeDoneZoom from the
	/// focused object's position.
	/// </summary>
	public Vector3 target_Pos = new Vector3();
	/// <summary>
	/// Tween duration passed to iTween as its time argument.
	/// </summary>
	public float movetime = 3.0f;
	/// <summary>
	/// Per-frame zoom and field-of-view step used by Update, and also the gap below which the start
	/// zoom counts as finished.
	/// </summary>
	public float zoomduration = 0.5f;
	
	//--- Clear check
	private bool isClear = false;
	
	//--- Materials
	public List<MeshRenderer> _meshrenderers = new List<MeshRenderer>();
	
	//--- Root Transform
	private Transform m_trRootLand;
	/// <summary>
	/// Found once in AddLandCollider together with the land root; both stay cached for the life of
	/// this component.
	/// </summary>
	private Transform m_trRootDungeon;
	
	//--- Draw Line
	private LineRenderer m_LineRenderer = null;
	
	/// <summary>
	/// True from Awake until the end of the first Rebuild; while set, SetBuildingAndHavestTimer
	/// derives harvest and upgrade timers from server values, afterwards it uses client-side full
	/// durations instead.
	/// </summary>
	private bool m_receiveServerUpgradeAndHarvestData = false;
	
	/// <summary>
	/// Holds at most two StageIDs, oldest first, for StageUITweenIconChange.
	/// </summary>
	private List<StageID> m_tweenIconStageIndexList = new List<StageID>();
	
	/// <summary>
	/// Queue of buildings whose upgrade finished; OnComplete removes each after its camera move and
	/// zooms to the next while any remain.
	/// </summary>
	[HideInInspector]
	public List<GameObject> m_UpgradeFinishBuildingList = new List<GameObject>();
	
	// SlideMenu
	public BuildingInfoSlideMenu m_buildingInfoSlideMenu = null;
	
	/// <summary>
	/// Zoom target set to 7 by both zoom setters and chased by Update.
	/// </summary>
	public float target_zoom;
	
	public void OffBoxCollider()
	{
		
	}
	
	public void OnBoxCollider()
	{
		
	}
	
	/// <summary>
	/// Order matters: AddStage must fill stages before they are numbered and before AddDrawLine
	/// indexes them, and the server-data flag is raised last so the following Rebuild reads server
	/// timers.
	/// </summary>
	public void Awake()
	{
		AddStage();
		
		// m_buildingInfoSlideMenu must be assigned before wake, as it is dereferenced here without
		// a check.
		m_buildingInfoSlideMenu.Init();
		
		for(int i=0; i<stages.Count; ++i)
		{
			// Numbers stages from 1, so with 84 entries stage_idx runs 1..84 and the list index is
			// stage_idx - 1.
			stages[i].stage_idx = (StageID)(i+1);
		}

		AddLandCollider();
		
		AddDrawLine();
		
		m_receiveServerUpgradeAndHarvestData = true;
	}
	
	/// <summary>
	/// Attaches a new StageUI to each stage object, taking the first seven children of this
	/// transform as acts and the first twelve children of each act as stages; a hierarchy with
	/// fewer children makes GetChild throw.
	/// </summary>
	void AddStage()
	{
		// Fixed layout of 7 acts with 12 stages each, giving 84 StageUI entries.
		int ActValue = 7;
		int StageValue = 12;
		
		for(int i=0;i<ActValue;++i)
		{
			Transform tempMapTransform = this.transform.GetChild(i);
			
			for(int j=0;j<StageValue;++j)
			{
				StageUI tempStage = tempMapTransform.GetChild(j).gameObject.AddComponent<StageUI>();
				stages.Add(tempStage);
			}
		}
	}
	
	/// <summary>
	/// Draws one LineRenderer per reached stage, each running from that stage to the next one in
	/// list order, 0.2 above both. Example: currentStageidx 3 draws lines on stages 1, 2 and 3
	/// (list indices 0 to 2) ending at stages 2, 3 and 4, so the path reaches the next stage to
	/// play.
	/// </summary>
	void AddDrawLine()
	{
		// currentStageID is refreshed from PlayerData first because the loop bound depends on it.
		currentStageID = (StageID)(PlayerData.instance.currentStageidx);
		
		// The material is loaded from Resources on every call and shared by all lines.
		Material temp_Material = Resources.Load("UI/Materials/DrawLine",typeof(Material)) as Material;
		
		for(int i=0;i<(int)currentStageID; ++i)
		{
			if(stages[i].GetComponent<LineRenderer>() == null)
			{
				m_LineRenderer = stages[i].gameObject.AddComponent<LineRenderer>();
			}
			
			m_LineRenderer.material = temp_Material;
			
			Vector3 TempVec = new Vector3(0, 0.2f, 0);
			m_LineRenderer.SetPosition(0, stages[i].transform.position + TempVec);
			m_LineRenderer.SetWidth(0.02f, 0.02f);
			
			// The last list entry has no successor, so its line ends on itself instead of indexing
			// past the list.
			if(i == stages.Count - 1)
			{
				m_LineRenderer.SetPosition(1, stages[i].transform.position + TempVec);
			}
			else
			{
				m_LineRenderer.SetPosition(1, stages[i+1].transform.position + TempVec);
			}
		}
	}
	
	/// <summary>
	/// The body runs only while the land root is uncached, so colliders and dungeon components are
	/// added on the first call only.
	/// </summary>
	void AddLandCollider()
	{
		if(m_trRootLand == null)
		{
			GameObject tempObj = GameObject.Find("00 - Main Camera");
			
			// Both named children must exist under this transform; their child counts are read
			// without a null check.
			m_trRootLand = transform.FindChild("collider");
			m_trRootDungeon = transform.FindChild("dungeon");
			
			//-- Stage
			for(int i=0; i<m_trRootLand.childCount;++i)
			{
				// Adds a MeshCollider and moves the child to layer 28 only if it has no
				// MeshCollider yet.
				if(m_trRootLand.GetChild(i).GetComponent<MeshCollider>() == null)
				{
					m_trRootLand.GetChild(i).gameObject.AddComponent<MeshCollider>();
					m_trRootLand.GetChild(i).gameObject.layer = 28;
				}
			}
			
			//-- Dungeon
			for(int i=0;i<m_trRootDungeon.childCount;++i)
			{
				// Each dungeon child gets one dungeonUIAddVer component; existing ones are kept.
				if(m_trRootDungeon.GetChild(i).GetComponent<dungeonUIAddVer>() == null)
				{
					m_trRootDungeon.GetChild(i).gameObject.AddComponent<dungeonUIAddVer>();
				}
			}
		}
	}
	
	/// <summary>
	/// Full refresh with camera focus: pads tutorial flags, seeds stage HP when empty, then walks
	/// every stage to apply ownership, invasion, HP and restore state, sets up reached and next
	/// stages, and zooms or runs the tutorial focus. It passes true to SetBuildingAndHavestTimer so
	/// that method does not rebuild stages itself, and it clears the server-data flag at the end,
	/// so only the first Rebuild after Awake uses server timers.
	/// </summary>
	public void Rebuild()
	{
		AddDrawLine();
		
		// Pads tutorial_doneIdx with -1 until it holds 111 entries, so later reads such as
		// tutorial_doneIdx[0] stay in range; longer lists are left alone.
		if(PlayerData.instance.tutorial_doneIdx.Count < 111)
		{
			int a = 111 - PlayerData.instance.tutorial_doneIdx.Count;
			for(int i=0;i<a;++i)
			{
				PlayerData.instance.tutorial_doneIdx.Add(-1);
			}
		}
		
		// In machinemode the stage state is left untouched; only the line drawing, padding and
		// flag reset happen.
		if(PlayerData.instance.machinemode == false)
		{
			currentStageID = (StageID)PlayerData.instance.currentStageidx;
			
			//----- Find currentStage and build it.
			foreach(StageUI tempStage in stages) 
			{
				// First pass: every stage is activated and those past the current stage are marked
				// uncleared, before the second pass refines them.
				tempStage.gameObject.SetActiveRecursively(true);
				
				//-- Stage UI setting ( Faild )
				if(currentStageID < tempStage.stage_idx)
				{
					tempStage.NoClearStage();
				}
			}
			
			//-- HP Setting
			if(PlayerData.instance.StageCurrentHP.Count <= stages.Count)
			{
				// HP is seeded only when at most one entry exists: the list is cleared, filled
				// with 10 for each value below Act7_12, then topped up until its count exceeds
				// every stage_idx, so StageCurrentHP[stage_idx] is in range for every stage; the
				// result is then saved.
				if(PlayerData.instance.StageCurrentHP.Count <= 1)
				{
					PlayerData.instance.StageCurrentHP.Clear();

					for(int i=0; i<(int)StageID.Act7_12; ++i)
				   	{
						PlayerData.instance.StageCurrentHP.Add(10.0f);
				   	}
				
					foreach(StageUI tempStage in stages)
					{
						if(PlayerData.instance.StageCurrentHP.Count <= (int)tempStage.stage_idx)
						{
							PlayerData.instance.StageCurrentHP.Add(10.0f);
						}
					}
					
					// Network players save through Save_StageState_NET, others through
					// StageState_Save.
					if(GameMain.instance.bNetworkPlayerData)
					{
						PlayerData.instance.Save_StageState_NET();
					}
					else
					{
						PlayerData.instance.StageState_Save();
					}
				}
			}
			
			// Second pass: test stages are hidden; every other stage gets timers and state
			// according to its position relative to currentStageID.
			foreach(StageUI tempStage in stages)
			{
				if(tempStage.testStage == true)
				{
					tempStage.gameObject.SetActiveRecursively(false);
				}
				else
				{
					//-- GS server time setting
					if(tempStage.stage_idx <= currentStageID + 1)
					{
						// Timers are set for every reached stage plus the next one; true keeps
						// SetBuildingAndHavestTimer from calling Rebuild, since the branches below
						// do it.
						SetBuildingAndHavestTimer(tempStage, true);
					}
					
					//-- Current, Last Stage Setting
					if(tempStage.stage_idx <= currentStageID)
					{
						// Reached stage: reset to owned with no attacker, then overwritten by any
						// invasion entry; with several entries for one stage the last one wins.
						tempStage.gameObject.SetActiveRecursively(true);	
						tempStage.haveStage = true;
						tempStage.AttackerName = string.Empty;
						
						//-- Invasion Check
						foreach(InvasionData tempInvasion in PlayerData.instance.InvasionStage_List)
						{
							if(tempInvasion.stageID == tempStage.stage_idx)
							{
								tempStage.haveStage = false;
								tempStage.AttackerName = tempInvasion.AttackerName;
							}
						}
						
						// Restore defaults are set before the HP and restore-list checks so those
						// checks can override them.
						tempStage.doing_restore = false;
						tempStage.restore = true;
						tempStage.restore_seconds = 0;
						
						//-- HP Setting
						tempStage.hp = (int)PlayerData.instance.StageCurrentHP[(int)tempStage.stage_idx];
						// Zero or negative HP clears restore.
						if(tempStage.hp <= 0)
						{
							tempStage.restore = false;
						}

						//-- Restore Stage
						foreach(RestoreData tempRestoreData in PlayerData.instance.RestoreStage_List)
						{
							// A pending restore entry marks the stage as restoring, clears restore
							// and copies the remaining Seconds; the last matching entry sets the
							// seconds.
							if(tempStage.stage_idx == tempRestoreData.stageID)
							{
								tempStage.doing_restore = true;
								tempStage.restore = false;
								tempStage.restore_seconds = tempRestoreData.Seconds;
							}
						}
						
						// StageUI.Rebuild runs after all flags and HP are set, so it sees the
						// final state.
						tempStage.Rebuild();
					}
					//-- Next Stage - Show or Hide
					else if(currentStageID == StageID.Start && tempStage.stage_idx == currentStageID + 2)
					{
						// From the Start state the stage two after Start is set up here as the
						// first target; the stage right after Start still goes through the
						// next-stage branch below.
						tempStage.gameObject.SetActiveRecursively(true);	
						tempStage.haveStage = true;
						
						tempStage.AttackerName = string.Empty;
						
						tempStage.doing_restore = false;
						tempStage.restore = true;
						tempStage.restore_seconds = 0;
						
						//-- Invasion Check
						foreach(InvasionData tempInvasion in PlayerData.instance.InvasionStage_List)
						{
							if(tempStage.stage_idx == tempInvasion.stageID)
							{
								tempStage.haveStage = false;
								tempStage.AttackerName = tempInvasion.AttackerName;
							}
						}
						
						//-- HP Setting
						tempStage.hp = (int)PlayerData.instance.StageCurrentHP[(int)tempStage.stage_idx];
						if(tempStage.hp == 0)
						{
							tempStage.restore = false;
						}

						//-- Restore Stage
						foreach(RestoreData tempRestoreData in PlayerData.instance.RestoreStage_List)
						{
							if(tempStage.stage_idx == tempRestoreData.stageID)
							{
								tempStage.doing_restore = true;
								tempStage.restore = false;
								tempStage.restore_seconds = tempRestoreData.Seconds;
							}
						}
						
						tempStage.Rebuild();
						
						// During the tutorial (flag set and first tutorial_doneIdx entry below 15)
						// the next stage is passed to InVisable and the camera focuses on Act1_12
						// instead, forced to full state with hp 10.
						if(PlayerData.instance.tutorial_Enable == true && PlayerData.instance.tutorial_doneIdx[0] < 15)
						{
							InVisable(tempStage);
							
							foreach(StageUI ts in stages)
							{
								if(ts.stage_idx == StageID.Act1_12)
								{
									ts.gameObject.SetActiveRecursively(true);	
									ts.haveStage = true;
									ts.AttackerName = string.Empty;
									
									ts.doing_restore = false;
									ts.restore = true;
									ts.restore_seconds = 0;
									ts.hp = 10;
									
									ts.Rebuild();
									Set_StageZoom(ts.gameObject);
								}
							}
						}
						else
						{
							// Outside the tutorial, returning from a stage battle passes the stage
							// to InVisable before Set_CurrentStageZoom chooses the camera target.
							if(PlayerData.instance.prevBattle == BattleType.Stage)
							{
								InVisable(tempStage);
							}
							
							//-- Zoom and UI Enable
							Set_CurrentStageZoom();
							EnableUIsprite(tempStage);
						}
					}
					else if(tempStage.stage_idx == currentStageID + 1)
					{
						// Next stage to play: same reset, invasion, HP and restore steps as above,
						// then the same tutorial or normal zoom choice.
						tempStage.gameObject.SetActiveRecursively(true);	
						tempStage.haveStage = true;
						tempStage.AttackerName = string.Empty;
						
						tempStage.doing_restore = false;
						tempStage.restore = true;
						tempStage.restore_seconds = 0;
						
						//-- Invasion Check
						foreach(InvasionData tempInvasion in PlayerData.instance.InvasionStage_List)
						{
							if(tempStage.stage_idx == tempInvasion.stageID)
							{
								tempStage.haveStage = false;
								tempStage.AttackerName = tempInvasion.AttackerName;
							}
						}
						
						//-- HP Setting
						tempStage.hp = (int)PlayerData.instance.StageCurrentHP[(int)tempStage.stage_idx];
						if(tempStage.hp == 0)
						{
							tempStage.restore = false;
						}
						
						//-- Restore Stage
						foreach(RestoreData tempRestoreData in PlayerData.instance.RestoreStage_List)
						{
							if(tempStage.stage_idx == tempRestoreData.stageID)
							{
								tempStage.doing_restore = true;
								tempStage.restore = false;
								tempStage.restore_seconds = tempRestoreData.Seconds;
							}
						}
						
						tempStage.Rebuild();
						
						if(PlayerData.instance.tutorial_Enable == true && PlayerData.instance.tutorial_doneIdx[0] < 15)
						{
							InVisable(tempStage);
							
							foreach(StageUI ts in stages)
							{
								if(ts.stage_idx == StageID.Act1_12)
								{
									ts.gameObject.SetActiveRecursively(true);	
									ts.haveStage = true;
									ts.AttackerName = string.Empty;
									
									ts.doing_restore = false;
									ts.restore = true;
									ts.restore_seconds = 0;
									ts.hp = 10;
									
									ts.Rebuild();
									Set_StageZoom(ts.gameObject);
								}
							}
						}
						else
						{
							if(PlayerData.instance.prevBattle == BattleType.Stage)
							{
								InVisable(tempStage);
							}
							
							//-- Zoom and UI Enable
							Set_CurrentStageZoom();
							EnableUIsprite(tempStage);
						}
					}
					
					//-- Final Stage
					if(currentStageID == StageID.Act7_12 && tempStage.stage_idx == StageID.Act7_12)
					{
						// At the last stage there is no next stage to trigger the zoom above, so
						// it is triggered here.
						Set_CurrentStageZoom();
					}
				}
			}
		}
		
		// Clearing the flag makes later SetBuildingAndHavestTimer calls use client-side durations.
		m_receiveServerUpgradeAndHarvestData = false;
	}
	
	/// <summary>
	/// Refreshes stage state like Rebuild but never moves the camera or applies the tutorial focus;
	/// Apply_Invasion and Apply_Restore call it after changing PlayerData. It passes false to
	/// SetBuildingAndHavestTimer, which then rebuilds upgrading stages itself, and it leaves the
	/// server-data flag as it is.
	/// </summary>
	public void Rebuild_NotZoom()
	{
		AddDrawLine();
		
		if(PlayerData.instance.tutorial_doneIdx.Count < 111)
		{
			int a = 111 - PlayerData.instance.tutorial_doneIdx.Count;
			for(int i=0;i<a;++i)
			{
				PlayerData.instance.tutorial_doneIdx.Add(-1);
			}
		}
	
		if(PlayerData.instance.machinemode == false)
		{
			currentStageID = (StageID)PlayerData.instance.currentStageidx;
			
			//----- Find currentStage and build it.
			foreach(StageUI tempStage in stages) 
			{
				tempStage.gameObject.SetActiveRecursively(true);
				
				//-- Stage UI setting ( Faild )
				if(currentStageID < tempStage.stage_idx)
				{
					tempStage.NoClearStage();
				}
			}
			
			//-- HP Setting
			if(PlayerData.instance.StageCurrentHP.Count <= stages.Count)
			{
				// Here the top-up loop and the save run whenever the HP list has no more entries
				// than stages, not only after a reset.
				if(PlayerData.instance.StageCurrentHP.Count <= 1)
				{
					PlayerData.instance.StageCurrentHP.Clear();

					for(int i=0; i<(int)StageID.Act7_12; ++i)
				   {
						PlayerData.instance.StageCurrentHP.Add(10.0f);
				   }
				}
				
				foreach(StageUI tempStage in stages)
				{
					if(PlayerData.instance.StageCurrentHP.Count <= (int)tempStage.stage_idx)
					{
						PlayerData.instance.StageCurrentHP.Add(10.0f);
					}
				}
				
				if(GameMain.instance.bNetworkPlayerData)
				{
					PlayerData.instance.Save_StageState_NET();
				}
				else
				{
					PlayerData.instance.StageState_Save();
				}
			}
			
			foreach(StageUI tempStage in stages)
			{
				// Here test stages stay active rather than hidden.
				if(tempStage.testStage == true)
				{
					tempStage.gameObject.SetActiveRecursively(true);
				}
				else
				{
					//-- GS server time setting
					if(tempStage.stage_idx <= currentStageID + 1)
					{
						SetBuildingAndHavestTimer(tempStage, false);
					}
					
					//-- Current, Last Stage Setting
					if(tempStage.stage_idx <= currentStageID)
					{
						tempStage.gameObject.SetActiveRecursively(true);	
						tempStage.haveStage = true;
						tempStage.AttackerName = string.Empty;
						
						//-- Invasion Check
						foreach(InvasionData tempInvasion in PlayerData.instance.InvasionStage_List)
						{
							if(tempInvasion.stageID == tempStage.stage_idx)
							{
								tempStage.haveStage = false;
								tempStage.AttackerName = tempInvasion.AttackerName;
							}
						}
						
						tempStage.doing_restore = false;
						tempStage.restore = true;
						tempStage.restore_seconds = 0;
						
						//-- HP Setting
						tempStage.hp = (int)PlayerData.instance.StageCurrentHP[(int)tempStage.stage_idx];
						if(tempStage.hp == 0)
						{
							tempStage.restore = false;
						}
						
						//-- Restore Stage
						foreach(RestoreData tempRestoreData in PlayerData.instance.RestoreStage_List)
						{
							if(tempStage.stage_idx == tempRestoreData.stageID)
							{
								tempStage.doing_restore = true;
								tempStage.restore = false;
								tempStage.restore_seconds = tempRestoreData.Seconds;
							}
						}
						
						tempStage.Rebuild();
					}
					//-- Next Stage - Show or Hide
					else if(currentStageID == StageID.Start && tempStage.stage_idx == currentStageID + 2)
					{
						tempStage.gameObject.SetActiveRecursively(true);	
						tempStage.haveStage = true;
						
						tempStage.AttackerName = string.Empty;
						
						tempStage.doing_restore = false;
						tempStage.restore = true;
						tempStage.restore_seconds = 0;
						
						//-- Invasion Check
						foreach(InvasionData tempInvasion in PlayerData.instance.InvasionStage_List)
						{
							if(tempStage.stage_idx == tempInvasion.stageID)
							{
								tempStage.haveStage = false;
								tempStage.AttackerName = tempInvasion.AttackerName;
							}
						}
						
						//-- HP Setting
						tempStage.hp = (int)PlayerData.instance.StageCurrentHP[(int)tempStage.stage_idx];
						if(tempStage.hp == 0)
						{
							tempStage.restore = false;
						}

						//-- Restore Stage
						foreach(RestoreData tempRestoreData in PlayerData.instance.RestoreStage_List)
						{
							if(tempStage.stage_idx == tempRestoreData.stageID)
							{
								tempStage.doing_restore = true;
								tempStage.restore = false;
								tempStage.restore_seconds = tempRestoreData.Seconds;
							}
						}
						
						tempStage.Rebuild();
					}
					else if(tempStage.stage_idx == currentStageID + 1)
					{
						tempStage.gameObject.SetActiveRecursively(true);	
						tempStage.haveStage = true;
						tempStage.AttackerName = string.Empty;
						
						tempStage.doing_restore = false;
						tempStage.restore = true;
						tempStage.restore_seconds = 0;
						
						//-- Invasion Check
						foreach(InvasionData tempInvasion in PlayerData.instance.InvasionStage_List)
						{
							if(tempStage.stage_idx == tempInvasion.stageID)
							{
								tempStage.haveStage = false;
								tempStage.AttackerName = tempInvasion.AttackerName;
							}
						}
						
						//-- HP Setting
						tempStage.hp = (int)PlayerData.instance.StageCurrentHP[(int)tempStage.stage_idx];
						if(tempStage.hp == 0)
						{
							tempStage.restore = false;
						}
						
						//-- Restore Stage
						foreach(RestoreData tempRestoreData in PlayerData.instance.RestoreStage_List)
						{
							if(tempStage.stage_idx == tempRestoreData.stageID)
							{
								tempStage.doing_restore = true;
								tempStage.restore = false;
								tempStage.restore_seconds = tempRestoreData.Seconds;
							}
						}
						
						tempStage.Rebuild();
					}
					//-- Invisible Stage
					else
					{
						// Stages beyond the next one stay active but are marked uncleared.
						tempStage.gameObject.SetActiveRecursively(true);
						tempStage.NoClearStage();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Clears all pending restores, asks the server for fresh stage state, and restores at once
	/// every reached stage whose StageUI reports it destroyed.
	/// </summary>
	public void ImmediatelyRestore()
	{
		PlayerData.instance.RestoreStage_List.Clear();
		
		Singleton<MDNetwork>.Instance.WebRequestGetStageState();

		foreach(StageUI tempStage in stages)
		{
			if(tempStage.stage_idx <= currentStageID && tempStage.CheckISDestroyed() == true)
			{
				tempStage.ImmediatelyRestore();
			}
		}
	}
	
	/// <summary>
	/// Picks the camera target in priority order: the stage last fought, the dungeon last fought,
	/// the final stage, the stage two after Start, or else the stage after the current one.
	/// </summary>
	public void Set_CurrentStageZoom()
	{
		if(PlayerData.instance.prevBattle == BattleType.Stage)
		{
			foreach(StageUI tempStage in stages) 
			{
				// PlayerData.Stageidx is compared as a StageID; if no stage matches, the camera is
				// not moved.
				if(tempStage.stage_idx == (StageID)PlayerData.instance.Stageidx)
				{
					Set_StageZoom(tempStage.gameObject);
				}
			}
		}
		else if(PlayerData.instance.prevBattle == BattleType.Dungeon)
		{
			// Dungeon focus is handed to DungeonManager, with Dungeonidx cast to DungeonID.
			DungeonMan.Set_DungeonZoom((DungeonID)PlayerData.instance.Dungeonidx);
		}
		else if(currentStageID == StageID.Act7_12)
		{
			foreach(StageUI tempStage in stages) 
			{
				if(tempStage.stage_idx == StageID.Act7_12)
				{
					Set_StageZoom(tempStage.gameObject);
					EnableUIsprite(tempStage);
					break;
				}
			}
		}
		else if(currentStageID == StageID.Start)
		{
			foreach(StageUI tempStage in stages) 
			{
				if(tempStage.stage_idx == currentStageID + 2)
				{
					Set_StageZoom(tempStage.gameObject);
					EnableUIsprite(tempStage);
					break;
				}
			}
		}
		else
		{
			foreach(StageUI tempStage in stages) 
			{
				if(tempStage.stage_idx == currentStageID + 1)
				{
					Set_StageZoom(tempStage.gameObject);
					EnableUIsprite(tempStage);
					break;
				}
			}
		}
	}
	
	public void InVisable(StageUI tempStage)
	{
	}
	
	private void EnableUIsprite(StageUI tempStage)
	{
	}
	
	/// <summary>
	/// Coroutine: shows the building's sprites, waits one second, and marks the stage animated the
	/// first time it is shown; the spawn animation and unlock effect play only once overall,
	/// guarded by PlayerData.firstanimation.
	/// </summary>
	private IEnumerator Building_Animation(StageUI tempStage)
	{
		if(tempStage.show_animation == true)
		{
			foreach(UISprite tempRender in tempStage.Obj.GetComponentsInChildren<UISprite>())
			{
				tempRender.enabled = true;
			}
		}
		
		if(PlayerData.instance.firstanimation == true)
		{
			foreach(UISprite tempRender in tempStage.Obj.GetComponentsInChildren<UISprite>())
			{
				tempRender.enabled = true;
			}
		}
		
		yield return new WaitForSeconds(1.0f);
		
		if(tempStage.show_animation == false)
		{
			foreach(UISprite tempRender in tempStage.Obj.GetComponentsInChildren<UISprite>())
			{
				tempRender.enabled = true;
			}
			
			tempStage.show_animation = true;
			
			if(PlayerData.instance.firstanimation == false)
			{
				// Set before playing so no later stage repeats the spawn animation.
				PlayerData.instance.firstanimation = true;
				
				tempStage.Obj.animation.enabled = true;
				tempStage.Obj.animation.enabled = true;
				tempStage.Obj.animation.Play("building spawn anim");
				
				// Started by name, so this string must match the coroutine method below.
				StartCoroutine("Building_Animation_Effect", tempStage.gameObject);
			}
		}
	}
	
	/// <summary>
	/// Waits half a second, then parents a copy of UnlockEffectObj under the stage at local origin;
	/// nothing happens if no prefab is assigned.
	/// </summary>
	private IEnumerator Building_Animation_Effect(GameObject _Obj)
	{
		yield return new WaitForSeconds(0.5f);
		
		GameObject tempUnlockEffectObj = this.UnlockEffectObj;
		
		if(tempUnlockEffectObj != null)
		{
			currentUnlockEffectObj = NGUITools.AddChild(_Obj, tempUnlockEffectObj);
			currentUnlockEffectObj.transform.localPosition = new Vector3(0, 0, 0);
		}
	}
	
	/// <summary>
	/// Focuses the camera on obj: stops CameraSmoothMove's late update, sets zoom limits 5..20 with
	/// target 7, near clip 10 and a fixed rotation, and places the camera at an offset from obj.
	/// Example: obj at (3, 0, 10) gives target (2.9, 26.67303, -25.8). Before the first zoom-in the
	/// camera tweens there over movetime; after it, the camera snaps and field of view is set to
	/// the target zoom.
	/// </summary>
	public void Set_StageZoom(GameObject obj)
	{
		currentStageObj = obj;
		mainCamera.gameObject.GetComponent<CameraSmoothMove>().StopLateUpdte = true;
		mainCamera.gameObject.GetComponent<CameraSmoothMove>().m_CurrentStage = CameraSmoothMove.EcurrentStage.None;
		
		target_zoom = 7;
		mainCamera.zoom = target_zoom;
		mainCamera.zoomMin = 5;
		mainCamera.zoomMax = 20;
		
		mainCamera.camera.nearClipPlane = 10;
		
		target_Pos = new Vector3(obj.transform.position.x + -0.1f, 26.67303f, obj.transform.position.z + -35.8f);

		Main_MainCamea.instance.transform.localRotation = new Quaternion(0.3f, 0, 0, 0.9f);
		
		if(PlayerData.instance.firstzoomin == false)
		{
			mainCamera.doing_StartZoom = true;
			// Stops any running tween on the camera so the new move does not compete with it.
			iTween.Stop(mainCamera.gameObject);
			
			// iTween reads these Hashtable keys: destination, local space, duration, easing and no
			// looping.
			Hashtable args = new Hashtable();
			args.Add("Position", target_Pos);
			args.Add("islocal", true);
			args.Add("time", movetime);
			args.Add("easetype", iTween.EaseType.easeOutExpo);
			args.Add("loop", iTween.LoopType.none);
			
			iTween.MoveTo(mainCamera.gameObject, args);
		}
		else
		{
			mainCamera.doing_StartZoom = false;
			mainCamera.zoom = target_zoom;
			mainCamera.camera.fieldOfView = target_zoom;
			mainCamera.transform.position = target_Pos;
		}
	}
	
	/// <summary>
	/// Coroutine that checks once per frame until none of the listed PlayerData mode flags is set,
	/// then resets firstzoomin and runs the upgrade-done zoom on _go, so the camera moves only when
	/// no such mode is open.
	/// </summary>
	IEnumerator BuildingUpgradeFinishCameraMove(GameObject _go)
	{
		bool isContinue = true;

		while(isContinue)
		{
			if( !PlayerData.instance.stackitem_showing
				&& !PlayerData.instance.stackunit_showing
				&& !PlayerData.instance.partyActMode 
				&& !PlayerData.instance.partyEditorMode 
				&& !PlayerData.instance.partyDismissMode 
				&& !PlayerData.instance.stageinfoMode
				&& !PlayerData.instance.itemEditMode
				&& !PlayerData.instance.machinemode
				&& !PlayerData.instance.unitsearchmode 
				&& !PlayerData.instance.workdonemode
				&& !PlayerData.instance.tutorialmode
				&& !PlayerData.instance.exammode
				&& !PlayerData.instance.DayChancemode
				&& !PlayerData.instance.itemRemoveMode
				&& !PlayerData.instance.CareerChoicemode
				&& !PlayerData.instance.levelupUnitmode
				&& !PlayerData.instance.TutorialRewordmode
				&& !PlayerData.instance.unitsearchplacemode
				&& !PlayerData.instance.RandomSlotmode
				&& !PlayerData.instance.FinancialTroublemode
				&& !PlayerData.instance.Personainfomode
				&& !PlayerData.instance.Reportmode
				&& !PlayerData.instance.PartyNameChange
				&& !PlayerData.instance.Storemode
				&& !PlayerData.instance.Achivementmode
				&& !PlayerData.instance.GuardianManagermode
				&& !PlayerData.instance.LeagueInfomode
				&& !PlayerData.instance.Cutain_Close
				&& !PlayerData.instance.FriendManagermode
				&& !PlayerData.instance.RankManagermode
				&& !PlayerData.instance.LeagueDefineInfomode
				&& !PlayerData.instance.LeagueTierUpConfirmmode
				&& !PlayerData.instance.ServerGiftmode
				&& !PlayerData.instance.DailyRewardmode
				&& !PlayerData.instance.Setupmode	
				&& !PlayerData.instance.InvasionListmode
				&& !PlayerData.instance.PVPListmode
			)
			{
				isContinue = false;
				
				// Resetting firstzoomin makes Set_BuildingUpgradeDoneZoom take its tween branch.
				PlayerData.instance.firstzoomin = false;
				Set_BuildingUpgradeDoneZoom(_go);
			}
			
			yield return null;
		}
	}
	
	/// <summary>
	/// Same camera setup as Set_StageZoom, but it moves only when firstzoomin is false and then has
	/// iTween call OnComplete on this object with obj, which chains through
	/// m_UpgradeFinishBuildingList; it does not record currentStageObj and has no snap branch.
	/// </summary>
	public void Set_BuildingUpgradeDoneZoom(GameObject obj)
	{
		mainCamera.gameObject.GetComponent<CameraSmoothMove>().StopLateUpdte = true;
		mainCamera.gameObject.GetComponent<CameraSmoothMove>().m_CurrentStage = CameraSmoothMove.EcurrentStage.None;
		
		target_zoom = 7;
		mainCamera.zoom = target_zoom;
		mainCamera.zoomMin = 5;
		mainCamera.zoomMax = 20;
		
		mainCamera.camera.nearClipPlane = 10;
		
		target_Pos = new Vector3(obj.transform.position.x + -0.1f, 26.67303f, obj.transform.position.z + -35.8f);

		Main_MainCamea.instance.transform.localRotation = new Quaternion(0.3f, 0, 0, 0.9f);
		
		if(PlayerData.instance.firstzoomin == false)
		{
			mainCamera.doing_StartZoom = true;
			iTween.Stop(mainCamera.gameObject);
			
			Hashtable args = new Hashtable();
			args.Add("Position", target_Pos);
			args.Add("islocal", true);
			args.Add("time", movetime);
			args.Add("easetype", iTween.EaseType.easeOutExpo);
			args.Add("loop", iTween.LoopType.none);
			args.Add("oncomplete","OnComplete");
			args.Add("oncompletetarget",gameObject);
			args.Add("oncompleteparams",obj);
			
			iTween.MoveTo(mainCamera.gameObject, args);
		}
	}
	
	/// <summary>
	/// iTween completion callback: vals is the building passed as oncompleteparams. It drops that
	/// building from the queue, starts the tween to the next queued one if any, then starts the
	/// building's BuildInfoBuildingFinish coroutine with 5.0.
	/// </summary>
	public void OnComplete(object vals)
	{
		GameObject TempObj = (GameObject)vals;
		
		if(m_UpgradeFinishBuildingList.Contains(TempObj))
		{
			m_UpgradeFinishBuildingList.Remove(TempObj);
		}
	
		if(m_UpgradeFinishBuildingList.Count > 0)
		{
			PlayerData.instance.firstzoomin = false;
			Set_BuildingUpgradeDoneZoom(m_UpgradeFinishBuildingList[0]);
		}
		
		// The finished object must carry a StageUI, as GetComponent is dereferenced directly.
		TempObj.GetComponent<StageUI>().StartCoroutine("BuildInfoBuildingFinish", 5.0f);
		
		Debug.Log(TempObj.gameObject.name);
	}
	
	/// <summary>
	/// Sums tax over owned, restored stages up to currentStageID and caches it in PlayerData: while
	/// TaxCheck is set the stored Tax is returned, and SetBuildingAndHavestTimer clears TaxCheck to
	/// force a recount.
	/// </summary>
	public int CheckEarnTax()
	{
		int tempTax = 0;
		
		if(PlayerData.instance.TaxCheck == false)
		{
			foreach(StageUI stage in stages) 
			{
				if(!stage.testStage)
				{
					// stages is in ascending stage_idx order, so the first stage past the current
					// one ends the scan.
					if(stage.stage_idx > currentStageID)
					{
						break;
					}
					
					if(stage.stage_idx <= currentStageID)
					{
						if(stage.haveStage == true && stage.restore == true)
						{
							// Per-stage base: Get_tax times 0.1, truncated, passed through
							// PlusPercentCalcurate with 50, then halved by integer division.
							// Example: Get_tax 250 gives 25 before the percent step.
							int buildingTax = (int)(PlayerData.instance.stageDB.Get_tax(stage.stage_idx) * 0.1f);
							buildingTax = CommonUtil.PlusPercentCalcurate(50, buildingTax);
							buildingTax = buildingTax / 2;
							
							// The enum name with "Act" removed, e.g. Act1_12 becomes 1_12, is
							// compared against BUILDING_CAN_UPGRADE; a match multiplies the tax by
							// 2.5, truncated.
							int sIndex = stage.stage_idx.ToString().IndexOf("Act");
							string spacialIndex = stage.stage_idx.ToString().Remove(sIndex, 3);
							for(int i=0; i<CONSTANT.BUILDING_CAN_UPGRADE.Length; ++i)
							{
								if(spacialIndex == CONSTANT.BUILDING_CAN_UPGRADE[i])
								{
									buildingTax = (int)((float)buildingTax * 2.5f);
								}
							}
							
							int t_lev = stage.GS_BuildingLevel;
							// Levels start at 1 and the rate list starts at level 2, so level 2
							// reads entry 0; level 1 keeps the base tax.
							int t_gslist = t_lev - 2;
							
							if(t_lev > 1)
							{
								int normalTax = PlayerData.instance.m_GSnormalTaxRateList[t_gslist];
								tempTax += CommonUtil.PlusPercentCalcurate(normalTax, buildingTax);
							}
							else
							{
								tempTax += buildingTax;
							}
						}
					}
				}
			}
			// Stores twice the summed tax and marks it computed.
			PlayerData.instance.Tax = tempTax * 2;
			PlayerData.instance.TaxCheck = true;
		}
		else
		{
			tempTax = PlayerData.instance.Tax;
		}
		
		return tempTax;
	}
	
	/// <summary>
	/// On the first call stores four times CheckEarnTax in collect_tax_gold and sets
	/// CollectTaxCheck.
	/// </summary>
	public int CheckCollectTax()
	{
		int tempTax = 0;	
		
		if(PlayerData.instance.CollectTaxCheck == false)
		{
			PlayerData.instance.collect_tax_gold = CheckEarnTax() * 4;
			PlayerData.instance.CollectTaxCheck = true;
		}
		else
		{
			tempTax = CheckEarnTax() * 4;
		}
		return tempTax;
	}
	
	/// <summary>
	/// Maps the harvest type, got by calling _index on the stage number, to a server-set duration:
	/// 0 key, 1 essence, 2 honor, 4 item; any other type yields 0. The level argument does not
	/// change the result.
	/// </summary>
	public int GetHavestTimer(int _stageIdx, int _level, DelHavestBuildingInex _index)
	{
		int level = _level - 1;
		int timerMax = 0;

		if(_index(_stageIdx) == 0) timerMax = PlayerData.instance.m_GSkeyTime;
		else if(_index(_stageIdx) == 1) timerMax = PlayerData.instance.m_GSessenceTime;
		else if(_index(_stageIdx) == 2) timerMax = PlayerData.instance.m_GShonorTime;
		else if(_index(_stageIdx) == 4) timerMax = PlayerData.instance.m_GSitemTime;

		return timerMax;		
	}
	
	/// <summary>
	/// Remaining upgrade time: the full build time for the current level minus what
	/// CommonUtil.GetSeverTime returns for the server timestamp. Every twelfth stage, the last of
	/// each act, reads m_GSbuildTimeList and the rest read m_GSnormalBuildTimeList, both at level -
	/// 1, so level must be at least 1.
	/// </summary>
	public long GetUpgradeTimerCalcu(long _serverTime, int _stageidx, int _level)
	{
		long fullTime;
		if(_stageidx % 12 == 0)
		{
			fullTime = PlayerData.instance.m_GSbuildTimeList[_level-1];
		}
		else
		{
			fullTime = PlayerData.instance.m_GSnormalBuildTimeList[_level-1];
		}
		
		return fullTime - (long)CommonUtil.GetSeverTime(_serverTime);
	}
	
	/// <summary>
	/// Same table choice as GetUpgradeTimerCalcu but returns the full duration, used when no server
	/// timestamp is applied.
	/// </summary>
	public long GetUpgradeTimerCalcuByClient(int _stageidx, int _level)
	{
		long fullTime;
		if(_stageidx % 12 == 0)
		{
			fullTime = PlayerData.instance.m_GSbuildTimeList[_level-1];
		}
		else
		{
			fullTime = PlayerData.instance.m_GSnormalBuildTimeList[_level-1];
		}
		
		return fullTime;
	}
	
	/// <summary>
	/// Index of an act-final building: 12 gives 0, 24 gives 1, 84 gives 6; meaningful only for
	/// multiples of 12.
	/// </summary>
	public static int GetSpacialBuildingIndex(int _index)
	{
		return _index/12 - 1;
	}
	
	/// <summary>
	/// True when _index gives harvest type 0, 1, 2 or 4, the types GetHavestTimer has durations
	/// for.
	/// </summary>
	public bool GetHavestBuilding(int _stageIdx, DelHavestBuildingInex _index)
	{
		if(_index(_stageIdx) == 0 
		|| _index(_stageIdx) == 1 
		|| _index(_stageIdx) == 2 
		|| _index(_stageIdx) == 4)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	/// <summary>
	/// Records _stageIdx in a two-slot window, dropping the oldest when full, then closes the
	/// select icon of the oldest entry. Example: [A] plus B gives [A,B] and closes A; then C gives
	/// [B,C] and closes B. On the first call the newly added stage itself is closed.
	/// </summary>
	public void StageUITweenIconChange(StageID _stageIdx)
	{
		if(m_tweenIconStageIndexList.Count >= 2)
		{
			m_tweenIconStageIndexList.RemoveAt(0);
			m_tweenIconStageIndexList.Add(_stageIdx);
		}
		else
		{
			m_tweenIconStageIndexList.Add(_stageIdx);
		}
		
		StageUI tempStageUI = stages.Find(s => s.stage_idx == m_tweenIconStageIndexList[0]);
	
		tempStageUI.TweenSelectIconClose();
	}
	
	/// <summary>
	/// Loads the stage's server building level, resets the tax cache, sets harvest or bonus values
	/// for act-final buildings, and sets the countdown for any building with a running upgrade.
	/// Expects stage_idx from 1 upward, as the server arrays are read at idx - 1.
	/// </summary>
	public void SetBuildingAndHavestTimer(StageUI tempStage, bool _isRebuildZoom)
	{
		int idx = (int)tempStage.stage_idx;
		
		//-- Building Level
		tempStage.GS_BuildingLevel = PlayerData.instance.m_GSbuildingLevel[idx - 1];
		// Building levels feed CheckEarnTax, so its cached result is invalidated here.
		PlayerData.instance.TaxCheck = false;
		
		//-- Spacial Building
		if(idx % 12 == 0)
		{
			long serverSecond = PlayerData.instance.m_GSharvestTimer[GetSpacialBuildingIndex(idx)];
			// For act-final stages the harvest type equals the building index: stage 12 is type 0,
			// stage 48 is type 3.
			tempStage.GS_HavestType = GetSpacialBuildingIndex(idx);
			
			if(serverSecond > 0) 
			{
				// Harvest buildings (types 0, 1, 2, 4) get a countdown only while server data is
				// being applied: full duration minus the server time value.
				if(GetHavestBuilding(idx, GetSpacialBuildingIndex) == true	)
				{
					if(m_receiveServerUpgradeAndHarvestData == true)
					{
						long serverTime = (long)CommonUtil.GetSeverTime(serverSecond);
						int leftTime = GetHavestTimer(idx, tempStage.GS_BuildingLevel, GetSpacialBuildingIndex);
						tempStage.GS_HavestSecond = (float)leftTime - (float)serverTime;
						tempStage.GS_HavestTime = true;
					}
				}
				else
				{
					// Other act-final buildings at level 2 or above set a global bonus from their
					// level: type 3 trainning, 5 invasion, 6 star, each read at list index level -
					// 2.
					if(tempStage.GS_BuildingLevel >= 2)
					{
						int level = GetSpacialBuildingIndex(idx);;
						int t_gslist = tempStage.GS_BuildingLevel - 2;
						
						//-- trainning
						if(level == 3)
						{
							int normalTrain = PlayerData.instance.m_GStrainList[t_gslist];
							PlayerData.instance.m_GSBuildingUpgradeTrainPlusePercent = normalTrain;
						}
						//-- invasion
						else if(level == 5)
						{
							int normalInvasion = PlayerData.instance.m_GSinvasionList[t_gslist];
							PlayerData.instance.m_GSBuildingUpgradeInvasionMinusPercent = normalInvasion;
						}
						//-- star
						else if(level == 6)
						{
							int normalStar = PlayerData.instance.m_GSstarList[t_gslist];
							PlayerData.instance.m_GSBuildingUpgradeStarPlusePercent = normalStar;
						}
					}
				}
			}
		}
			
		//-- Upgrade
		long serverSecond2 = PlayerData.instance.m_GSbuildingTimer[idx - 1];
		// A positive server timestamp means an upgrade is in progress.
		if(serverSecond2 > 0)
		{
			long leftTime2 = 0;
			
			// Above level 10 no time is computed and leftTime2 stays 0.
			if(tempStage.GS_BuildingLevel <= 10)
			{
				if(m_receiveServerUpgradeAndHarvestData == true)
				{
					leftTime2 = GetUpgradeTimerCalcu(serverSecond2, idx, tempStage.GS_BuildingLevel);
				}
				else
				{
					// In client mode a countdown that is already running is kept, and the method
					// returns early so it is not reset to the full duration.
					if(tempStage.GS_BuildingConstructTimer > 0)
					{
						return;
					}
					leftTime2 = GetUpgradeTimerCalcuByClient(idx, tempStage.GS_BuildingLevel);
				}
			}
			// A non-negative remainder starts or continues the upgrade countdown; with
			// _isRebuildZoom false the stage is rebuilt here at once.
			if(leftTime2 >= 0)
			{
				tempStage.GS_BuildingUpgrade = true;
				tempStage.GS_BuildingConstructTimer = leftTime2;
				
				if(_isRebuildZoom == false)
				{
					tempStage.Rebuild();
				}
			}
			//-- Server time .. but time over
			else
			{
				//-- Save New LevelUp Data Normal - Spacial
				if(idx % 12 == 0)
				{
					// A negative remainder means the upgrade time has passed: the server is asked
					// to level the building up, and for act-final buildings also to reset the
					// harvest timer at the building index.
					int tIndex = GetSpacialBuildingIndex(idx);
					Singleton<MDNetwork>.Instance.WebRequestSET_HarvestTimer(PlayerData.instance.Playername, tIndex);
					Singleton<MDNetwork>.Instance.WebRequestSet_BuildingLevelUp(PlayerData.instance.Playername, idx - 1);
				}
				else
				{
					Singleton<MDNetwork>.Instance.WebRequestSet_BuildingLevelUp(PlayerData.instance.Playername, idx - 1);
				}
			}
		}
	}
	
	/// <summary>
	/// Runs the start zoom: while doing_StartZoom is set, each frame moves zoom and field of view
	/// one zoomduration step toward target_zoom, and once the gap is under one step it sets
	/// firstzoomin and stops. Example: zoom 9.8, target 7, step 0.5 goes 9.3, 8.8, 8.3, 7.8, 7.3,
	/// then ends with a gap of 0.3.
	/// </summary>
	public void Update()
	{
		//-- Camera Smooth Zoom
		if(mainCamera.doing_StartZoom == true && Mathf.Abs(mainCamera.zoom - target_zoom) > zoomduration)
		{
			if(mainCamera.zoom - target_zoom > 0)
			{
				mainCamera.zoom -= zoomduration;
				mainCamera.camera.fieldOfView -= zoomduration;
			}
			
			if(mainCamera.zoom - target_zoom < 0)
			{
				mainCamera.zoom += zoomduration;
				mainCamera.camera.fieldOfView += zoomduration;
			}
		}

		if(mainCamera.doing_StartZoom == true && Mathf.Abs(mainCamera.zoom - target_zoom) < zoomduration)
		{
				// Setting firstzoomin makes later Set_StageZoom calls snap instead of tween.
				PlayerData.instance.firstzoomin = true;
				mainCamera.doing_StartZoom = false;
		}

	}
	
	/// <summary>
	/// Rolls whether another player's invasion succeeds; on success it picks one eligible stage and
	/// applies the invasion, otherwise it shows the defend slide for the attacker.
	/// </summary>
	public void Set_Invasion(string _attckerName, List<CharactorUI> _party, GuardianID _guardianID, int _guardianLev)
	{
		float probability = 0.4f;
		
		// The chance starts at 0.4 and rises with the player's act, from +0.05 for Act2 up to +0.3
		// for Act7, so an Act4 player has 0.55 before the adjustments below.
		StageID MinStage = Get_MinStageID_byAct((StageID)PlayerData.instance.currentStageidx);
		
		if(MinStage == StageID.Act7_1)
			probability += 0.3f;
		else if(MinStage == StageID.Act6_1)
			probability += 0.25f;
		else if(MinStage == StageID.Act5_1)
			probability += 0.2f;
		else if(MinStage == StageID.Act4_1)
			probability += 0.15f;
		else if(MinStage == StageID.Act3_1)
			probability += 0.1f;
		else if(MinStage == StageID.Act2_1)
			probability += 0.05f;
		
		//-- 배신 Chance Card 이펙트
		if(PlayerData.instance.currentChanceCard == ChanceCard.defend_chancecard)
		{
			// The defend chance card replaces the chance with 0.2, dropping the act bonus.
			probability = 0.2f;
		}
		
		//-- Building Upgrade
		int t_upgrade = PlayerData.instance.m_GSBuildingUpgradeInvasionMinusPercent;
		// The invasion reduction from upgraded buildings is applied through MinusPercentCalcurate
		// after the card check.
		probability = CommonUtil.MinusPercentCalcurate(t_upgrade, probability); 
			
		//-- Invamsion
		float rand = UnityEngine.Random.Range(0, 1.0f);
		
		// Honor item protection or PVP tier 1 sets the chance to 0, so no invasion can succeed.
		if(PlayerData.instance.isHonorItemProtection > 0 || PlayerData.instance.PVPtier == 1)
		{
			probability = 0;
		}
		
		// Succeeds when the chance exceeds a uniform random value in 0..1.
		if(probability > rand)
		{
			List<StageID> tempList = new List<StageID>();
			tempList.Clear();
			
			foreach(StageUI tempStage in stages)
			{
				int tempInt = (int)tempStage.stage_idx;
				
				// Candidates are reached stages that are restored or restoring, excluding any that
				// are upgrading, restoring or already invaded.
				if(tempInt <= PlayerData.instance.currentStageidx)
				{
					if(tempStage.restore == true || tempStage.doing_restore == true)
					{
						bool isAdd = false;
						
						if(tempStage.GS_BuildingUpgrade || tempStage.doing_restore)
						{
							isAdd = true;
						}
						
						foreach(InvasionData tempInvasion in PlayerData.instance.InvasionStage_List)
						{
							if(tempInvasion.stageID == tempStage.stage_idx)
							{
								isAdd = true;
								break;
							}
						}
						
						if(isAdd == false)
						{
							tempList.Add(tempStage.stage_idx);
						}
					}
				}
			}
			
			// With no candidate the invasion is dropped without any message.
			if(tempList.Count != 0)
			{
				// Integer Random.Range excludes the upper bound, so every candidate index can be
				// picked.
				StageID targetStages = tempList[UnityEngine.Random.Range(0, tempList.Count)];
				
				// The reward window title is the localized template filled with the attacker's
				// name.
				RewardWindow.instance.Set(RewardType.Invasion, string.Format(Localization.instance.Get("invasion_title_rewardwindow"), _attckerName));
				
				foreach(StageUI stage in stages) 
				{
					if(stage.stage_idx == targetStages)
					{
						if(stage.doing_restore == true)
						{
							// Pending restore entries of the chosen stage are removed when it is
							// restoring.
							for(int i=0; i<PlayerData.instance.RestoreStage_List.Count; ++i)
							{
								if(PlayerData.instance.RestoreStage_List[i].stageID == stage.stage_idx)
								{
									PlayerData.instance.RestoreStage_List.RemoveAt(i);
								}
							}
						}
					}
				}
				
				Apply_Invasion(targetStages, _attckerName, _party, _guardianID, _guardianLev);
			}
		}
		else
		{
			Debug.Log("*** Player(" + _attckerName + ")is Invasion. But Defend yourSelf!");
			
			// The slide is looked up by object names on each call, so those names must stay as
			// written.
			AttackerDefendSlide AttackerDefend = GameObject.Find("04 - SubUI").transform.FindChild("59 - AttackerDefendSlide").GetComponent<AttackerDefendSlide>();
			
			AttackerDefend.Init(_attckerName);
		}
	}
	
	/// <summary>
	/// Records an invasion on _stageID with the attacker's party and guardian, saves it, refreshes
	/// the map without zooming, and zooms to the stage only when none of the listed PlayerData mode
	/// flags is set.
	/// </summary>
	public void Apply_Invasion(StageID _stageID, string _attckerName, List<CharactorUI> _party, GuardianID _guardianID, int _guardianLev = 1)
	{
		float maxHP = PlayerData.instance.StageCurrentHP[(int)_stageID]; // (ex. 8)
		float waitTime = maxHP * 60f; // one HP distance time
		
		InvasionData tempInvasion = new InvasionData(_stageID, _attckerName);
		
		// With 8 HP the countdown is 480.
		tempInvasion.Seconds = waitTime;
		
		// The party list is copied, so later changes to the caller's list do not reach the stored
		// invasion.
		tempInvasion.party = new List<CharactorUI>(_party);
		tempInvasion.PartyGuardianID = _guardianID;
		tempInvasion.PartyGuardian_Lev = _guardianLev;
		
		PlayerData.instance.InvasionStage_List.Add(tempInvasion);
		PlayerData.instance.InvasionNoticeCheck = false;
		// The local save always runs; the network save is added for network players.
		PlayerData.instance.StageState_Save();
		
		if(GameMain.instance.bNetworkPlayerData) { PlayerData.instance.Save_StageState_NET(); }

		// Rebuild_NotZoom applies the new invasion to the stage UI before the camera moves.
		Rebuild_NotZoom();
		
		GameObject zoomObj = null;
		
		foreach(StageUI tempStage in stages) 
		{
			if(tempStage.stage_idx == _stageID)
			{
				zoomObj = tempStage.gameObject;
			}
		}
		
		if( PlayerData.instance.stackitem_showing == false
			&& PlayerData.instance.stackunit_showing == false
			&& PlayerData.instance.partyActMode == false
			&& PlayerData.instance.partyEditorMode == false
			&& PlayerData.instance.partyDismissMode == false
			&& PlayerData.instance.stageinfoMode == false
			&& PlayerData.instance.itemEditMode == false
			&& PlayerData.instance.machinemode == false
			&& PlayerData.instance.unitsearchmode == false
			&& PlayerData.instance.workdonemode == false
			&& PlayerData.instance.tutorialmode == false
			&& PlayerData.instance.exammode == false
			&& PlayerData.instance.DayChancemode == false
			&& PlayerData.instance.itemRemoveMode == false
			&& PlayerData.instance.CareerChoicemode == false
			&& PlayerData.instance.levelupUnitmode == false
			&& PlayerData.instance.TutorialRewordmode == false
			&& PlayerData.instance.unitsearchplacemode == false
			&& PlayerData.instance.RandomSlotmode == false
			&& PlayerData.instance.FinancialTroublemode == false
			&& PlayerData.instance.Personainfomode == false
			&& PlayerData.instance.Reportmode == false
			&& PlayerData.instance.PartyNameChange == false
			&& PlayerData.instance.Storemode == false
			&& PlayerData.instance.Achivementmode == false
			&& PlayerData.instance.GuardianManagermode == false
			&& PlayerData.instance.LeagueInfomode == false
			&& PlayerData.instance.Cutain_Close == false
			&& PlayerData.instance.FriendManagermode == false
			&& PlayerData.instance.RankManagermode == false
			&& PlayerData.instance.LeagueDefineInfomode == false
			&& PlayerData.instance.LeagueTierUpConfirmmode == false
			&& PlayerData.instance.ServerGiftmode == false
			&& PlayerData.instance.DailyRewardmode == false
			&& PlayerData.instance.Setupmode == false
			&& PlayerData.instance.InvasionListmode == false
			&& PlayerData.instance.PVPListmode == false
			)
		{
			// Resetting firstzoomin makes Set_StageZoom tween rather than snap.
			PlayerData.instance.firstzoomin = false;
			Set_StageZoom(zoomObj);
		}
	}
	
	/// <summary>
	/// Queues a restore whose countdown is the HP missing from 10, times 60: a stage at 3 HP waits
	/// 420. Saves the list and refreshes the map without zooming.
	/// </summary>
	public void Apply_Restore(StageID _stageID)
	{
		float maxHP = 10;
		float totalHP = PlayerData.instance.StageCurrentHP[(int)_stageID];
		float waitTime = (maxHP - totalHP) * 60f; // one HP distance time
		
		RestoreData tempRestore = new RestoreData(_stageID, waitTime);
		
		PlayerData.instance.RestoreStage_List.Add(tempRestore);
		PlayerData.instance.StageState_Save();
		
		if(GameMain.instance.bNetworkPlayerData) { PlayerData.instance.Save_StageState_NET(); }
		
		Rebuild_NotZoom();
	}
	
	/// <summary>
	/// Returns the first StageID of the act holding _stageID, using inclusive ranges that end at
	/// each ActN_12; values from 1 to Act1_12 fall in Act1, and anything outside all ranges,
	/// including 0 and negatives, returns Start.
	/// </summary>
	public static StageID Get_MinStageID_byAct(StageID _stageID)
	{
		if((int)_stageID > -1 
		&& (int)_stageID <= (int)StageID.Act1_12 
		&& (int)_stageID != 0)
		{
			return StageID.Act1_1;
		}
		else if((int)_stageID > (int)StageID.Act1_12 
		&& (int)_stageID <= (int)StageID.Act2_12)
		{
			return StageID.Act2_1;
		}
		else if((int)_stageID > (int)StageID.Act2_12 
		&& (int)_stageID <= (int)StageID.Act3_12)
		{
			return StageID.Act3_1;
		}
		else if((int)_stageID > (int)StageID.Act3_12 
		&& (int)_stageID <= (int)StageID.Act4_12)
		{
			return StageID.Act4_1;
		}
		else if((int)_stageID > (int)StageID.Act4_12 
		&& (int)_stageID <= (int)StageID.Act5_12)
		{
			return StageID.Act5_1;
		}
		else if((int)_stageID > (int)StageID.Act5_12 
		&& (int)_stageID <= (int)StageID.Act6_12)
		{
			return StageID.Act6_1;
		}
		else if((int)_stageID > (int)StageID.Act6_12 
		&& (int)_stageID <= (int)StageID.Act7_12)
		{
			return StageID.Act7_1;
		}
		
		return StageID.Start;
	}
	
	/// <summary>
	/// Same act ranges as Get_MinStageID_byAct, returning the act label, or an empty string outside
	/// them.
	/// </summary>
	public static string Get_ActName(StageID _stageID)
	{
		if((int)_stageID > -1 
		&& (int)_stageID <= (int)StageID.Act1_12 
		&& (int)_stageID != 0)
		{
			return "Act1";
		}
		else
		if((int)_stageID > (int)StageID.Act1_12 
		&& (int)_stageID <= (int)StageID.Act2_12)
		{
			return "Act2";
		}
		else 
		if((int)_stageID > (int)StageID.Act2_12 
		&& (int)_stageID <= (int)StageID.Act3_12)
		{
			return "Act3";
		}
		else 
		if((int)_stageID > (int)StageID.Act3_12 
		&& (int)_stageID <= (int)StageID.Act4_12)
		{
			return "Act4";
		}
		else 
		if((int)_stageID > (int)StageID.Act4_12 
		&& (int)_stageID <= (int)StageID.Act5_12)
		{
			return "Act5";
		}
		else 
		if((int)_stageID > (int)StageID.Act5_12 
		&& (int)_stageID <= (int)StageID.Act6_12)
		{
			return "Act6";
		}
		else 
		if((int)_stageID > (int)StageID.Act6_12 
		&& (int)_stageID <= (int)StageID.Act7_12)
		{
			return "Act7";
		}

		return string.Empty;
		
	}
	
	/// <summary>
	/// Same act ranges, returning a per-act illustration name, or an empty string outside them.
	/// </summary>
	public static string Get_Actillust(StageID _stageID)
	{
		if((int)_stageID > -1 
		&& (int)_stageID <= (int)StageID.Act1_12 
		&& (int)_stageID != 0)
		{
			return "redwitch";
		}
		else if((int)_stageID > (int)StageID.Act1_12 
		&& (int)_stageID <= (int)StageID.Act2_12)
		{
			return "missorange";
		}
		else if((int)_stageID > (int)StageID.Act2_12 
		&& (int)_stageID <= (int)StageID.Act3_12)
		{
			return "missyellow";
		}
		else if((int)_stageID > (int)StageID.Act3_12 
		&& (int)_stageID <= (int)StageID.Act4_12)
		{
			return "missgreen";
		}
		else if((int)_stageID > (int)StageID.Act4_12 
		&& (int)_stageID <= (int)StageID.Act5_12)
		{
			return "missblue";
		}
		else if((int)_stageID > (int)StageID.Act5_12 
		&& (int)_stageID <= (int)StageID.Act6_12)
		{
			return "missindigo";
		}
		else if((int)_stageID > (int)StageID.Act6_12 
		&& (int)_stageID <= (int)StageID.Act7_12)
		{
			return "misspurple";
		}
		
		return string.Empty;
		
	}
	
	/// <summary>
	/// Same act ranges, returning the act's last StageID, or Start outside them.
	/// </summary>
	public static StageID Get_MaxStageID_byAct(StageID _stageID)
	{
		if( (int)_stageID > -1 
		 && (int)_stageID <= (int)StageID.Act1_12 
		 && (int)_stageID != 0)
		{
			return StageID.Act1_12;
		}
		else if( (int)_stageID > (int)StageID.Act1_12 
			  && (int)_stageID <= (int)StageID.Act2_12)
		{
			return StageID.Act2_12;
		}
		else if( (int)_stageID > (int)StageID.Act2_12 
			  && (int)_stageID <= (int)StageID.Act3_12)
		{
			return StageID.Act3_12;
		}
		else if( (int)_stageID > (int)StageID.Act3_12 
			  && (int)_stageID <= (int)StageID.Act4_12)
		{
			return StageID.Act4_12;
		}
		else if( (int)_stageID > (int)StageID.Act4_12
			  && (int)_stageID <= (int)StageID.Act5_12)
		{
			return StageID.Act5_12;
		}
		else if( (int)_stageID > (int)StageID.Act5_12 
			  && (int)_stageID <= (int)StageID.Act6_12)
		{
			return StageID.Act6_12;
		}
		else if( (int)_stageID > (int)StageID.Act6_12 
			  && (int)_stageID <= (int)StageID.Act7_12)
		{
			return StageID.Act7_12;
		}
		
		return StageID.Start;
	}
	
	/// <summary>
	/// Returns the search places open at the act of _stageID, growing by one per act from Kingdom
	/// alone in Act1 to seven places in Act7; outside the ranges the list is empty.
	/// </summary>
	public static List<SearchPlaceID> Can_Unlock_Place(StageID _stageID)
	{
		List<SearchPlaceID> tempList = new List<SearchPlaceID>();
		
		// The first range runs from -1 to Act1_12 excluding 0, so -1 also gives Kingdom.
		if((int)_stageID >= -1 
		&& (int)_stageID <= (int)StageID.Act1_12 
		&& (int)_stageID != 0)
		{
			tempList.Add(SearchPlaceID.Kingdom);
		}
		else 
		if((int)_stageID > (int)StageID.Act1_12 
		&& (int)_stageID <= (int)StageID.Act2_12)
		{
			tempList.Add(SearchPlaceID.Kingdom);
			tempList.Add(SearchPlaceID.Forest);
		}
		else 
		if((int)_stageID > (int)StageID.Act2_12 
		&& (int)_stageID <= (int)StageID.Act3_12)
		{
			tempList.Add(SearchPlaceID.Kingdom);
			tempList.Add(SearchPlaceID.Forest);
			tempList.Add(SearchPlaceID.Desert);
		}
		else if((int)_stageID > (int)StageID.Act3_12 
			 && (int)_stageID <= (int)StageID.Act4_12)
		{
			tempList.Add(SearchPlaceID.Kingdom);
			tempList.Add(SearchPlaceID.Forest);
			tempList.Add(SearchPlaceID.Desert);
			tempList.Add(SearchPlaceID.Seaside);
		}
		else if((int)_stageID > (int)StageID.Act4_12 
			 && (int)_stageID <= (int)StageID.Act5_12)
		{
			tempList.Add(SearchPlaceID.Kingdom);
			tempList.Add(SearchPlaceID.Forest);
			tempList.Add(SearchPlaceID.Desert);
			tempList.Add(SearchPlaceID.Seaside);
			tempList.Add(SearchPlaceID.Volcano);
		}
		else if((int)_stageID > (int)StageID.Act5_12 
			 && (int)_stageID <= (int)StageID.Act6_12)
		{
			tempList.Add(SearchPlaceID.Kingdom);
			tempList.Add(SearchPlaceID.Forest);
			tempList.Add(SearchPlaceID.Desert);
			tempList.Add(SearchPlaceID.Seaside);
			tempList.Add(SearchPlaceID.Volcano);
			tempList.Add(SearchPlaceID.Plateau);
		}
		else if((int)_stageID > (int)StageID.Act6_12 
			 && (int)_stageID <= (int)StageID.Act7_12)
		{
			tempList.Add(SearchPlaceID.Kingdom);
			tempList.Add(SearchPlaceID.Forest);
			tempList.Add(SearchPlaceID.Desert);
			tempList.Add(SearchPlaceID.Seaside);
			tempList.Add(SearchPlaceID.Volcano);
			tempList.Add(SearchPlaceID.Plateau);
			tempList.Add(SearchPlaceID.Valley);
		}
		
		return tempList;
	}
}
