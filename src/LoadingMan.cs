/*
 * Drives a loading screen that waits for player data to load in a fixed sequence of stages, then
 * loads the target scene asynchronously while showing progress from 0 to 100. Start resets
 * PlayerData's load flags and UI mode flags, sets IsReadyLoadData and starts either a local or a
 * network load. Update then moves posX forward one stage per frame as each matching PlayerData
 * Load_*_Done flag turns true, reaching 90 when the data is complete. It then clears those flags,
 * starts the StartLoad coroutine once, and maps the scene's load progress onto 90 to 100. Every
 * frame, posX drives the fill bar, the label and the runner object's position.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadingMan : MonoBehaviour {

	public UISprite scriptPercent;
	public UILabel textscript;
	public GameObject runobject;
	
	/// <summary>
	/// posX is both the displayed percentage and the stage cursor. The data stages in Update match
	/// it by exact value, so each step size must land it on the next checked number.
	/// </summary>
	public int posX;
	/// <summary>
	/// Stays null until StartLoad runs, which is why Update checks it before reading progress.
	/// </summary>
	AsyncOperation async;
	
	/// <summary>
	/// Phase flags: Start sets this to open the stage chain, IsLoadData marks the data as complete,
	/// and IsLoadGame keeps the scene coroutine from starting twice.
	/// </summary>
	bool IsReadyLoadData = false;
	bool IsLoadData = false;
	bool IsLoadGame = false;

    public Renderer BGRenderer;
    /// <summary>
    /// Makes sure Load_HeroInventory is requested only once while posX waits at 90. It is an
    /// instance field, so each new loading screen starts with it false.
    /// </summary>
    bool bCallHeroInvLoadOnce = false;
    public List<Texture> BGTextures = new List<Texture>();


	void Awake()
	{
	}

	/// <summary>
	/// Waits for the end of the current frame before starting the async load, then records the
	/// scene name on GameMain as levelNameForQuit.
	/// </summary>
	public IEnumerator StartLoad(string strSceneName) {
		yield return new WaitForEndOfFrame();
		
		async = Application.LoadLevelAsync(strSceneName);
		GameMain.instance.levelNameForQuit = strSceneName;
	}
	
	// Update is called once per frame
	void Update () {
		// The stage chain runs only while bNetworkPlayerData is true, so a local load started by
		// Start never enters this block.
		if (IsReadyLoadData && GameMain.instance.bNetworkPlayerData) {
			// Because the branches are else-if, at most one stage advances per frame, and a stage
			// whose flag is still false holds the whole chain there. The step sizes differ but add
			// up to 90, for example 35 to 36 on Essence and 36 to 40 on TreasureMap.
			if (posX == 0 && PlayerData.instance.Load_Option_Done) {
                // Runs once, on the frame the chain leaves stage 0.
                PlayerData.instance.Load_NotNormalQuit_PVP();
                posX++;
			}
			else if (posX == 1 && PlayerData.instance.Load_CampaignData_Done) {
				posX++;
            }
            else if (posX == 2 && PlayerData.instance.Load_WholeUnitIdx_Done) {
                posX++;
            }
            else if (posX == 3 && PlayerData.instance.Load_StackWorkDoneNotice_Done) {
                posX++;
            }
            else if (posX == 4 && PlayerData.instance.Load_GuardianEXP_Done) {
                posX++;
            }
            else if (posX == 5 && PlayerData.instance.Load_InitHaveSlot_Done) {
				posX+=5;
			}
			else if (posX == 10 && PlayerData.instance.Load_ReadySlot_Done) {
				posX+=5;
			}
			else if (posX == 15 && PlayerData.instance.Load_HaveSlot_Done) {
				posX+=5;
			}
			else if (posX == 20 && PlayerData.instance.Load_Have_inventory_Done) {
				posX+=5;
			}
			else if (posX == 25 && PlayerData.instance.Load_Stack_rewardItem_Done) {
				posX+=5;
			}
            else if (posX == 30 && PlayerData.instance.Load_PartySlot_Done) {
                posX += 5;
            }
            else if (posX == 35 && PlayerData.instance.Load_Essence_Done) {
                posX++;
            }
            else if (posX == 36 && PlayerData.instance.Load_TreasureMap_Done) {
                posX += 4;
            }
            else if (posX == 40 && PlayerData.instance.Load_Tutorial_Done) {
				posX+=5;
			}
            else if (posX == 45 && PlayerData.instance.Load_TutorialNotice_Done) {
                posX += 5;
            }
            else if (posX == 50 && PlayerData.instance.Load_StageState_Done) {
				posX+=5;
			}
			else if (posX == 55 && PlayerData.instance.Load_UnitComaDatas_Done) {
				posX+=5;
			}
			else if (posX == 60 && PlayerData.instance.Load_DayTime_Done) {
				posX+=2;
			}
			else if (posX == 62 && PlayerData.instance.Load_BanditTime_Done) {
				posX+=2;
			}
            else if (posX == 64 && PlayerData.instance.Load_TaxCollectTime_Done) {
                posX++;
            }
            else if (posX == 65 && PlayerData.instance.Load_PartyWork_Done) {
                posX+=5;
            }
            else if (posX == 70 && PlayerData.instance.Load_Key_Done) {
				posX+=3;
			}
			else if (posX == 73 && PlayerData.instance.Load_KeyTime_Done) {
				posX+=2;
			}
			else if (posX == 75 && PlayerData.instance.Load_Gold_Done) {
				posX+=5;
			}
            else if (posX == 80 && PlayerData.instance.Load_StackExamNotice_Done) {
                posX++;
            }
            else if (posX == 81 && PlayerData.instance.Load_Coupon_Done) {
                posX += 4;
            }
            else if (posX == 85 && PlayerData.instance.Load_LastRealDate_Done) {
				posX++;
			}
            else if (posX == 86 && PlayerData.instance.Load_LeagueItem_Done) {
                posX++;
            }
            else if (posX == 87 && PlayerData.instance.Load_AchivementLoad_Done) {
				posX+=3;
			}
            else if (GameMain.instance.bNetworkPlayerData && posX == 90 && !bCallHeroInvLoadOnce ) {
                bCallHeroInvLoadOnce = true;
                PlayerData.instance.Load_HeroInventory();
            }
            else if (GameMain.instance.bNetworkPlayerData && posX == 90 && PlayerData.instance.Load_UnitInvLoad_Done ) {
				// Clearing IsReadyLoadData stops the chain. The Done flags are reset so that a
				// later loading screen waits for fresh loads instead of passing stages on old
				// values.
				IsReadyLoadData = false;
				PlayerData.instance.Load_Option_Done = false;
				PlayerData.instance.Load_CampaignData_Done = false;
                PlayerData.instance.Load_WholeUnitIdx_Done = false;
                PlayerData.instance.Load_StackWorkDoneNotice_Done = false;
                PlayerData.instance.Load_GuardianEXP_Done = false;
                PlayerData.instance.Load_InitHaveSlot_Done = false;
				PlayerData.instance.Load_ReadySlot_Done = false;
				PlayerData.instance.Load_HaveSlot_Done = false;
				PlayerData.instance.Load_Have_inventory_Done = false;
				PlayerData.instance.Load_Stack_rewardItem_Done = false;
				PlayerData.instance.Load_PartySlot_Done = false;
				PlayerData.instance.Load_Essence_Done = false;
                PlayerData.instance.Load_TreasureMap_Done = false;
                PlayerData.instance.Load_Tutorial_Done = false;
				PlayerData.instance.Load_StageState_Done = false;
				PlayerData.instance.Load_UnitComaDatas_Done = false;
				PlayerData.instance.Load_DayTime_Done = false;
				PlayerData.instance.Load_BanditTime_Done = false;
                PlayerData.instance.Load_TaxCollectTime_Done = false;
                PlayerData.instance.Load_PartyWork_Done = false;
				PlayerData.instance.Load_Key_Done = false;
				PlayerData.instance.Load_KeyTime_Done = false;
				PlayerData.instance.Load_Gold_Done = false;
                PlayerData.instance.Load_StackExamNotice_Done = false;
                PlayerData.instance.Load_Coupon_Done = false;
                PlayerData.instance.Load_LeagueItem_Done = false;
                PlayerData.instance.Load_AchivementLoad_Done = false;
				PlayerData.instance.Load_UnitInvLoad_Done = false;
                
                // Triggers the scene load block below in this same frame.
                IsLoadData = true;
				
				PlayerData.instance.LoadPVPList();
				PlayerData.instance.LoadInvasionList();
				// This is set right after the PVP and invasion lists are requested, without
				// waiting for those requests to finish.
				PlayerData.instance.Load_StartLoadNET_Done = true;
			}
		}

		if (IsLoadData && !IsLoadGame) {
			IsLoadGame = true;
			// The coroutine is started by name, and the string overload of StartCoroutine passes
			// the scene name as its single argument.
			StartCoroutine("StartLoad", PlayerData.instance.TargetScene_forFirstLoading);
		}
		
		if (IsLoadGame && async != null) {
			if ( !async.isDone ) {
				// This overwrites the stage value, so from here on posX reflects only scene
				// loading. For example, progress 0.46 gives 4.6, which rounds to 5, so posX
				// becomes 95. A progress range of 0 to 1 maps to 90 to 100.
				float percent = async.progress * 10;
				int intPercent = Mathf.RoundToInt(percent);
				posX = 90;
				posX += intPercent;
			} else {
				// A finished load pins the display at 100 whatever the last progress value was.
				posX = 100;
			}
		}

		
		// Maps posX 0 to 100 onto an x position of -100 to 100, so posX 45 gives -10. The current
		// y and z are kept.
		runobject.transform.localPosition = new Vector3(-100 + (posX * 2), runobject.transform.localPosition.y, runobject.transform.localPosition.z);
		textscript.text = posX.ToString();
		// Converts the 0 to 100 scale into UISprite's 0 to 1 fill range.
		scriptPercent.fillAmount = posX * 0.01f;
	}

	// Use this for initialization
	void Start () {
        if (BGTextures.Count > 0)
        {
            // The int overload of Random.Range excludes the maximum, so the index is always valid.
            // With an empty list this block is skipped and the renderer keeps its texture.
            int random = UnityEngine.Random.Range(0, BGTextures.Count);
            BGRenderer.material.SetTexture("_MainTex", BGTextures[random]);
        }

        if (SoundManager.instance != null)
        {
            // A bgmCnt of 0 plays the "witches" clip and 2 stops the BGM. Any other value leaves
            // the current music playing.
            if (PlayerData.instance.bgmCnt == 0)
            {
                SoundManager.instance.PlayBGMAudioProcess(SoundManager.instance.GetBGAudioClip("witches"), true);
            }
            else if (PlayerData.instance.bgmCnt == 2)
            {
                SoundManager.instance.StopBGMAudio();
            }
        }
        if ( PlayerData.instance != null ) {
            PlayerData.instance._PartyManager.ReSet();

            // Only this subset of Done flags is cleared here, so stale values from an earlier load
            // cannot let Update pass these stages before new data arrives.
            PlayerData.instance.Load_CampaignData_Done = false;
            PlayerData.instance.Load_InitHaveSlot_Done = false;
            PlayerData.instance.Load_ReadySlot_Done = false;
            PlayerData.instance.Load_HaveSlot_Done = false;
            PlayerData.instance.Load_Have_inventory_Done = false;
            PlayerData.instance.Load_Stack_rewardItem_Done = false;
            PlayerData.instance.Load_PartySlot_Done = false;
            PlayerData.instance.Load_Essence_Done = false;

            PlayerData.instance.Load_Tutorial_Done = false;

            // Turns off the UI mode flags so the loaded scene does not start with a mode left
            // active from before.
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

			// Set before the load starts, so Update begins polling the Done flags from the next
			// frame.
			IsReadyLoadData = true;
			
				// When false, PlayerData.Load() is called. When true, the exam result web request
				// and Load_NET are called, and Load_NET's completion flags drive the stage chain
				// in Update.
				if ( GameMain.instance.bNetworkPlayerData == false )
				{
					PlayerData.instance.Load();
				}
                else
                {
                    Singleton<MDNetwork>.Instance.WebRequestLoadExamSuccessResult();
                    PlayerData.instance.Load_NET();
                }
		}
	}
}
