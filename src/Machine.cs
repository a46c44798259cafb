/*
 * Runs the machine screen, where a chosen unit gains XP from essence (exp mode), consumes a second
 * unit (mix mode), or is upgraded with a second unit and a star pig (star mode). OnOpen clears
 * every flag, hides the main HUD and moves the camera along Spline coroutines to the mode menu.
 * OnEXP, OnMix or OnStarMode then picks a mode. Update is a per-frame state machine over the mode,
 * slot and activation flags; it rewrites labels and step messages and drives the mixer animation.
 * The Set_* methods fill the slots, and Try_Active and Confirm_Yes commit. After the open wait,
 * Update calls ActiveDone, which ends in a result page.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Implements IpanelDepthManager through GetGameobject at the end of the class. Almost every public
/// field is scene wiring assigned in the inspector. The bool fields are the shared state that the
/// input methods write and Update reads every frame.
/// </summary>
public class Machine : MonoBehaviour, IpanelDepthManager {
	/// <summary>
	/// The notice lists are hidden while the machine is open, and OnClose shows and rebuilds them.
	/// </summary>
	public NoticeListManager NoticeListMan;
	public NoticeListManagerMain NoticeListManMain;
	public StageStarPigManager m_stageStarPigManager;
	public MachineStarPig m_MachineStarPig;

	/// <summary>
	/// These HUD buttons are hidden with OnHide by OnOpen and OnClose_forRetry, and OnClose brings
	/// them back with OnShow. The store button comes back only once PlayerData.StoreTutorialDone is
	/// set.
	/// </summary>
	public MainIconStore Storebutton;
	public MainIconFriend Friendbutton;
	public MainIconAchivement Achivebutton;
	public MainIconInventory Inventory_Button;
    public TaxCollectManager taxcollectMan;
    public MainIconGift servergift_button;

	/// <summary>
	/// Its "Take 001" clip is set to play backwards in OnOpen and forwards in Do_Active. Update
	/// treats a clip time above 4 seconds as the end of the activation animation.
	/// </summary>
	public GameObject MixxerObj;
   	
	/// <summary>
	/// Display managers for the three slots: the target unit, the sacrificed unit and the star pig.
	/// OnOpen, OnBack, OnClose, OnClose_forRetry and OnReSet close all three after a null check.
	/// </summary>
	public MachineUnit_ObjManager Unit_ObjMan;
    public MachineUnit_ObjManager Unit_ObjMan2;
	public MachineUnit_ObjManager Unit_ObjMan3;
	
	public GameObject essence_finger;

	public Warning warningPage;
   	public Confirm confirmPage;
	public UILabel mainphysical_label;
	public UILabel prevLevel;
	/// <summary>
	/// Scratch preview value. Update zeroes it at the start of every frame and refills it only on
	/// the branches that compute a next-level preview.
	/// </summary>
	public float exp;
	public UILabel nextLevel;
   	public GameObject ModeSelect;
   	
	public MachineUnitManger UnitMan;
	public MachineXPCardManger XPCardMan;
	public EssenceMachine EssenceMan;
	public MachineResult machinResultPage;
	public MachineResultForStarMode m_machineResultForStarMode;

	public UILabel message;
	/// <summary>
	/// Amount in play: the essence chosen in exp mode, or the sacrifice-derived XP from
	/// Set_Unit2_Mix in mix mode. ActiveDone sends it to the server, and Show_Result overwrites it
	/// with the final XP.
	/// </summary>
	public float selectXPessence = 0f;
    public UILabel selectXPessenceLabel;
	public UIInput_addLabel selectXPessenceInput;
    public GameObject InputButton;
  	
  	public CharactorUI _selectUnit;
  	public CharactorUI _selectUnit2;
 	
 	public UiShowHideManager LevelScreen;
  	
 	/// <summary>
 	/// Mode flags. OnEXP, OnMix and OnStarMode each set one of the three, clear the other two and
 	/// set isSetMode. OnOpen and OnBack clear all four.
 	/// </summary>
 	public bool expMode = false;
 	public bool mixMode = false;
	public bool starMode = false;
 	public bool isSetMode = false;
 	
 	/// <summary>
 	/// Progress flags read by Update: isSetUnit for the target slot, isSetUnit2 for the sacrifice
 	/// slot, isSetUnit3 for the star pig slot, and isSetCard for a positive essence amount. OnOpen,
 	/// ActiveDone and both result methods clear them.
 	/// </summary>
 	public bool isSetUnit = false;
 	public bool isSetUnit2 = false;
	public bool isSetUnit3 = false;
 	public bool isSetCard = false;
 	
 	/// <summary>
 	/// isShowconfirm keeps Try_Active from opening the confirm page twice. bActive is raised by
 	/// Do_Active. bAnimDone marks the frame where the mixer clip passed 4 seconds, which moves
 	/// Update from the shrink phase to the open wait.
 	/// </summary>
 	public bool isShowconfirm = false;
 	public bool bActive = false;
 	public bool bAnimDone = false;
 	
 	/// <summary>
 	/// Gate for unit selection and closing: every Set_* input method and CloseOrBack_SendMessage do
 	/// nothing while it is false. Confirm_Yes and ActiveDone clear it. OnOpen, Confirm_No, both
 	/// result methods and the end of the center camera flight set it again.
 	/// </summary>
 	public bool canClose = true;
   	
  	public GameObject ActiveButton;
  	public GameObject mixing_effect_cover;
  	public GameObject mixing_effect;
  	public GameObject mixing_effect_open;
  	/// <summary>
  	/// Seconds to wait after the animation finishes. Do_Active sets it to 1, and Update counts it
  	/// down by Time.deltaTime, calling ActiveDone on the frame it drops below zero (about 60 frames
  	/// later at 60 fps).
  	/// </summary>
  	public float _openwait;
  	
  	public GameObject _UnitObj;
  	public GameObject _SacrificeXPObj;
  	public GameObject _SacrificeEssenceObj;
  	public GameObject _SacrificeUnitObj;
	public GameObject _DescObj;
  	/// <summary>
  	/// Shared scale for the slot objects during activation. Update lowers it by one per second, so
  	/// the objects shrink from 1 to 0 in about a second and then stay at 0. OnOpen and
  	/// OnClose_forRetry put it back to 1.
  	/// </summary>
  	public float _delta_scale = 1f;

  	/// <summary>
  	/// Overlay frames toggled per step. OnOpen shows the essence frame until the camera reaches the
  	/// mode menu, and Try_Active shows it again while confirming.
  	/// </summary>
  	public GameObject _BlockFrame_Essence;
  	public GameObject _BlockFrame_Mix;
  	
  	public GameObject WaitPageObj;
  	
  	/// <summary>
  	/// True until the first normal OnOpen starts the full center flight; later opens place the
  	/// camera at EndCameraPos at once. The tutorial tour path leaves it unchanged.
  	/// </summary>
  	public bool CanCameramove = true;

    public GameObject m_goSelectStarPigMode;
	public GameObject m_goStarPig;

	public GameObject _elecEffect;
	public GameObject _essence;
   
  	public bool zoomin = false;
  	
  	public AudioClip LevelScreen_Sound;

	/// <summary>
	/// Spline components that the coroutines find or add on the camera and on LookAtPos, then
	/// destroy and set to null once the camera arrives. OnClose also destroys a camera spline that
	/// is still in flight.
	/// </summary>
	public Spline Camera_movementSpline;
	public Spline LookAt_movementSpline;
	public Transform CameraLookAt_Update;
	public Transform FirstCameraPos;
	public Transform MidCameraPos1;
	public Transform MidCameraPos2;
	public Transform EndCameraPos;
	public Transform EndCameraLookAt;
	public Transform MixMode_EndCameraPos;
	/// <summary>
	/// Control points for the tutorial tour in Wait_Show_Around. The other camera positions serve
	/// the normal center flight and the mode-specific moves.
	/// </summary>
	public Transform Event18_FirstCameraPos;
	public Transform Event18_MidCameraPos;
	public Transform Event18_Mid1CameraPos;
	public Transform Event18_EndCameraPos;
	public Transform StartLookAtPos;
	public Transform MidLookAtPos;
	public Transform EndLookAtPos;
	public Transform LookAtPos;
   
	/// <summary>
	/// Stage index sent with WebRequestStarPigUsing in Confirm_Yes; this class only reads it.
	/// </summary>
	public int GETSETStarPigStageIdx { get; set; }
   
   	/// <summary>
   	/// Hides the level screen and the star pig mode selector before the first frame. OnEXP, OnMix
   	/// and OnStarMode bring the level screen back.
   	/// </summary>
   	public void Awake()
   	{
      	LevelScreen.gameObject.SetActiveRecursively(false); 
		m_goSelectStarPigMode.gameObject.SetActive(false);
   	}
   
   	/// <summary>
   	/// Runs every frame as a state machine. Labels are cleared first, then the mode flag picks one
   	/// of three branches. Each branch steps through the slot flags to choose a step message, a
   	/// next-level preview and the activation phases. Those phases shrink the slot objects while the
   	/// mixer clip runs, then count _openwait down to ActiveDone. With no mode chosen, only the step
   	/// 0 message is set.
   	/// </summary>
   	public void Update()
   	{
		// Keeps the camera aimed at the current look target. OnOpen clears it, and the camera
		// setup and coroutines set it again.
		if(CameraLookAt_Update != null)
			Main_MainCamea.instance.transform.LookAt(CameraLookAt_Update);
		
		// Cleared every frame so that a branch which does not write a label leaves it empty
		// instead of showing an old value.
		prevLevel.text = string.Empty;
		exp = 0f;
		nextLevel.text = string.Empty;
		mainphysical_label.text = string.Empty;
		
      	// Without a target unit, the essence input and its button stay off whatever mode is
      	// active.
      	if(!isSetUnit)
      	{
            if(selectXPessenceInput.enabled)
            {
                selectXPessenceInput.enabled=false;
            }
			
         	if(InputButton.activeSelf)
         		InputButton.SetActiveRecursively(false);
      	}
      	
      	if(isSetMode) 
      	{
         	prevLevel.text = string.Empty;
			exp = 0f;
			nextLevel.text = string.Empty;
			mainphysical_label.text = string.Empty;
         	
         	// Exp mode shows step 1 until a target is set, step 2 until an essence amount is set,
         	// step 3 with a preview, and step 4 during activation.
         	if(expMode) 
         	{
            	if(isSetUnit) 
            	{
               		mainphysical_label.text = Localization.instance.Get(_selectUnit.physical.ToString());
					prevLevel.text = _selectUnit.lev.ToString();
					exp = 0f;
					nextLevel.text = string.Empty;
					
               		if(!selectXPessenceInput.enabled)
               		{
               			selectXPessenceInput.enabled=true;
               		}
					
					if(!InputButton.activeSelf)
               		{
						InputButton.SetActiveRecursively(true);
					}
					
					// One-time reveal of the description object when tutorial index 101 is at 6.
					// The index moves to 7 and is saved to the network or locally, so this branch
					// runs on one frame only.
					if( ! _DescObj.activeSelf &&
						PlayerData.instance.tutorial_doneIdx[101]==6 )
					{
						_DescObj.SetActiveRecursively(true);
						PlayerData.instance.tutorial_doneIdx[101] = 7;
					
						if(GameMain.instance.bNetworkPlayerData)
							PlayerData.instance.Save_Tutorial_NET();
						else PlayerData.instance.Tutorial_Save();
					}
               		
               		// The finger hint is hidden during tutorialmode and shown otherwise, until an
               		// essence amount is set below.
               		if(PlayerData.instance.tutorialmode)
               		{
						if(essence_finger.activeSelf)
							essence_finger.gameObject.SetActiveRecursively(false);
               		}
               		else
               		{
						if(!essence_finger.activeSelf)
							essence_finger.gameObject.SetActiveRecursively(true);
               		}
					
               		if(isSetCard) 
               		{ 
						if(essence_finger.activeSelf)
       						essence_finger.gameObject.SetActiveRecursively(false);
					
						mainphysical_label.text = Localization.instance.Get(_selectUnit.physical.ToString());
						prevLevel.text = _selectUnit.lev.ToString();
						exp = selectXPessence;
						// The preview scales the essence by the target's physical multiplier and
						// adds the target's current exp. For 200 essence on an Active unit with
						// 1000 exp, af is 210 + 1000 = 1210, and CalcLevel(1210) is shown as the
						// next level. A physical value outside these five leaves af at 0, so only
						// the current exp counts.
						float af = 0f;
					
						if(_selectUnit.physical == Physical.Athletic)
							af = exp*1.1f;
						else if(_selectUnit.physical == Physical.Active)
							af = exp*1.05f;
						else if(_selectUnit.physical == Physical.Standard)
							af = exp*1f;
						else if(_selectUnit.physical == Physical.Slowcoach)
							af = exp*0.95f;
						else if(_selectUnit.physical == Physical.Feeble)
							af = exp*0.9f;
					
						af += _selectUnit.exp;
					
						float temp = CharactorUI.CalcLevel( (int)af );

						nextLevel.text = ((int)temp).ToString();
						message.text = Localization.instance.Get("machine_step_3");

                  		// Shown every frame until activation; the bActive branch below hides it
                  		// again on each of those frames.
                  		ActiveButton.SetActiveRecursively(true);
                  		
							// Activation phase one runs after Do_Active and before the clip passes
							// 4 seconds. It hides the inputs and shrinks the slot objects.
							if (bActive && !bAnimDone) 
							{
               					if(InputButton.activeSelf)
         							InputButton.SetActiveRecursively(false);
         						
               					ActiveButton.SetActiveRecursively(false);
               					message.text = Localization.instance.Get("machine_step_4");
               					
               					// The clip time is read each frame; once it passes 4 seconds, the
               					// open effect fires.
               					AnimationState hasseenAnimState = MixxerObj.animation["Take 001"];
               					if(hasseenAnimState.time > 4.0f)
               					{
               						// The open effect plays once, because setting bAnimDone on the
               						// same frame keeps this branch from spawning it again.
               						GameObject effect = ParticleHelper.StartParticleEffect(MixxerObj.transform, mixing_effect_open, Vector3.zero);
               						effect.transform.localScale = new Vector3(1f, 1f, 1f);
               						NGUITools.SetLayer(effect, 20);
               						
               						bAnimDone = true;
               					}
               					else
               					{
               						// Shrinks at one unit per second and clamps at 0, so the scale
               						// never goes negative.
               						if(_delta_scale > 0f)
               						{
										_delta_scale -= Time.deltaTime;
         								
               							if(_delta_scale <= 0f)
               							{
               								_delta_scale = 0f;
               							}
               							
										_UnitObj.transform.localScale =
												new Vector3(_delta_scale, _delta_scale, _delta_scale);
										_SacrificeXPObj.transform.localScale =
												new Vector3(_delta_scale, _delta_scale, _delta_scale);
										_SacrificeEssenceObj.transform.localScale =
												new Vector3(_delta_scale, _delta_scale, _delta_scale);
										_SacrificeUnitObj.transform.localScale =
												new Vector3(_delta_scale, _delta_scale, _delta_scale);
               						}
               					}
							}
							else if (bActive && bAnimDone && _openwait > 0f) 
							{
								_DescObj.SetActiveRecursively(false);
               					ActiveButton.SetActiveRecursively(false);
               					message.text = Localization.instance.Get("machine_step_4");
								
								_openwait -= Time.deltaTime;

								// Zeroing _openwait makes the branch condition false from the next
								// frame, so ActiveDone runs once per activation.
								if(_openwait < 0f)
								{
									prevLevel.text = string.Empty;
									exp = 0f;
									nextLevel.text = string.Empty;

									_openwait = 0f;
									mainphysical_label.text = string.Empty;

									// On the first finished enhance, tutorial index 13 moves from
									// 8 to 9. The notice is removed, 5000 gold is granted and
									// saved through the network or locally, and the gold display
									// is rebuilt.
									if(PlayerData.instance.tutorial_Enable
											&& PlayerData.instance.tutorial_doneIdx[13] == 8)
									{ 
										PlayerData.instance.tutorial_doneIdx[13] = 9;

										if(GameMain.instance.bNetworkPlayerData)
											PlayerData.instance.Save_Tutorial_NET();
										else PlayerData.instance.Tutorial_Save();

										NoticeListManager.instance.noticLists.RemoveBaseNotice(
																		BaseNoticeID.Event_11);
										PlayerData.instance.LeftTutorialNotice_Save();

										RewardWindow.instance.Set(RewardType.Quest,
														Localization.instance.Get("tutorial_reward"),
														Buytype.gameGold, 5000);

										PlayerData.instance.gold += 5000;

										if(GameMain.instance.bNetworkPlayerData)
											PlayerData.instance.Save_Gold_NET(
												EGoldSource.GS_TUTORIAL_PLUS, 5000);
										else PlayerData.instance.Gold_Save();

										GoldManager.instance.Rebuild();
									}

									ActiveDone();
								}
							}
					}
					else
					{
						ActiveButton.SetActiveRecursively(false);
                  		message.text = Localization.instance.Get("machine_step_2");
					}
            	}
            	else
            	{
               		message.text = Localization.instance.Get("machine_step_1");
            	}
         	}
         
         	// Mix mode follows the same phases as exp mode, but step 3 needs a sacrifice unit
         	// instead of an essence amount.
         	if(mixMode) 
         	{
            	if(isSetUnit) 
            	{
					mainphysical_label.text = Localization.instance.Get(_selectUnit.physical.ToString());
					prevLevel.text = _selectUnit.lev.ToString();
					exp = 0f;
					nextLevel.text = string.Empty;

					if(isSetUnit2)
		            { 
						mainphysical_label.text = Localization.instance.Get(_selectUnit.physical.ToString());
						prevLevel.text = _selectUnit.lev.ToString();
						// Preview XP from the sacrifice is 100, plus half its exp, plus 400 per
						// rarity step. A sacrifice with 600 exp and rarity value 2 gives 100 + 300
						// + 800 = 1200; for a Standard target with 500 exp, af is 1700 and is
						// passed to CalcLevel. This value feeds only the preview; ActiveDone sends
						// selectXPessence from Set_Unit2_Mix.
						exp = 100f +
								_selectUnit2.exp*0.5f + (int)_selectUnit2.rarity * 400;

						float af = 0f;

						if(_selectUnit.physical == Physical.Athletic)
							af = exp*1.1f;
						else if(_selectUnit.physical == Physical.Active)
							af = exp*1.05f;
						else if(_selectUnit.physical == Physical.Standard)
							af = exp*1f;
						else if(_selectUnit.physical == Physical.Slowcoach)
							af = exp*0.95f;
						else if(_selectUnit.physical == Physical.Feeble)
							af = exp*0.9f;

						af += _selectUnit.exp;

						float temp = CharactorUI.CalcLevel( (int)af );

						nextLevel.text = ((int)temp).ToString();
						message.text = Localization.instance.Get("machine_step_3_1");

                  		ActiveButton.SetActiveRecursively(true);
                  		
							if (bActive && !bAnimDone) 
							{
								if(InputButton.activeSelf)
         							InputButton.SetActiveRecursively(false);
         						
               					ActiveButton.SetActiveRecursively(false);
               					message.text = Localization.instance.Get("machine_step_4");

               					AnimationState hasseenAnimState = MixxerObj.animation["Take 001"];
               					if(hasseenAnimState.time > 4.0f)
               					{
               						GameObject effect = ParticleHelper.StartParticleEffect(MixxerObj.transform, mixing_effect_open, Vector3.zero);
               						effect.transform.localScale = new Vector3(1f, 1f, 1f);
               						NGUITools.SetLayer(effect, 20);
               						
               						bAnimDone = true;
               					}
               					else
               					{
               						if(_delta_scale > 0f)
               						{
										_delta_scale -= Time.deltaTime;
         								
               							if(_delta_scale <= 0f)
               							{
               								_delta_scale = 0f;
               							}
               							
										_UnitObj.transform.localScale =
												new Vector3(_delta_scale, _delta_scale, _delta_scale);
										_SacrificeXPObj.transform.localScale =
												new Vector3(_delta_scale, _delta_scale, _delta_scale);
										_SacrificeEssenceObj.transform.localScale =
												new Vector3(_delta_scale, _delta_scale, _delta_scale);
										_SacrificeUnitObj.transform.localScale =
												new Vector3(_delta_scale, _delta_scale, _delta_scale);
               						}
               					}
							}
							else if (bActive && bAnimDone && _openwait > 0f) 
							{
               					ActiveButton.SetActiveRecursively(false);
								_DescObj.SetActiveRecursively(false);
               					message.text = Localization.instance.Get("machine_step_4");

								_openwait -= Time.deltaTime;

								if(_openwait < 0f)
								{
									prevLevel.text = string.Empty;
									exp = 0f;
									nextLevel.text = string.Empty;
									
									_openwait = 0f;
									mainphysical_label.text = string.Empty;

									// ActiveDone runs before the achievement update. The MixMaster
									// counter in Achivement_value[3] is then raised, saved by the
									// local or network path, and checked.
									ActiveDone();
									
									PlayerData.instance.Achivement_value[3]++;

									if(!GameMain.instance.bNetworkPlayerData)
										PlayerData.instance.Save_One_Achivement(
															AchivementID.MixMaster);
									else PlayerData.instance.Save_Achvmnt_MixMaster_NET();
										
									PlayerData.instance.AchivementMan.Check_One_Achivement(
															AchivementID.MixMaster);
								}
							}
					}
		            else 
		            {
		               message.text = Localization.instance.Get("machine_step_2_Mix");
		            }
            	}
            	else  
            	{
               		message.text = Localization.instance.Get("machine_step_1");
            	}
         	}
			
			// Star mode needs all three slots. The star pig object is shown while slot 3 is empty.
			// It is hidden once isSetUnit3 is set, which is also when the Active button appears.
			// Activation then runs the same phases as the other modes and also shrinks
			// m_goStarPig.
			if(starMode) 
         	{   
				if(isSetUnit) 
            	{
					message.text = Localization.instance.Get("machine_step_starmode_2");

					if(isSetUnit2)
		            { message.text = Localization.instance.Get("machine_step_starmode_3");
					  m_MachineStarPig.gameObject.SetActive(true);

						if(isSetUnit3) {

							ActiveButton.SetActiveRecursively(true);
							m_MachineStarPig.gameObject.SetActive(false);

                  		
							if (bActive && !bAnimDone) 
							{
								if(InputButton.activeSelf)
         							      InputButton.SetActiveRecursively(false);
         						
               					        ActiveButton.SetActiveRecursively(false);
               					        message.text = Localization.instance.Get("machine_step_4");
               					
               					        AnimationState hasseenAnimState = MixxerObj.animation["Take 001"];
               					        if(hasseenAnimState.time > 4.0f)
               					        {
               						            GameObject effect = ParticleHelper.StartParticleEffect(MixxerObj.transform, mixing_effect_open, Vector3.zero);
               						            effect.transform.localScale = new Vector3(1f, 1f, 1f);
               						            NGUITools.SetLayer(effect, 20);
               						
               						            bAnimDone = true;
               					        }
               					        else
               					        {
               						            if(_delta_scale > 0f)
               						            {
										                      _delta_scale -= Time.deltaTime;
         								
               							                  if(_delta_scale <= 0f)
               							                  {
               								                        _delta_scale = 0f;
               							                  }
               							
										                      _UnitObj.transform.localScale =
												                    new Vector3(_delta_scale, _delta_scale, _delta_scale);
										                      _SacrificeXPObj.transform.localScale =
												                    new Vector3(_delta_scale, _delta_scale, _delta_scale);
										                      _SacrificeEssenceObj.transform.localScale =
												                    new Vector3(_delta_scale, _delta_scale, _delta_scale);
										                      _SacrificeUnitObj.transform.localScale =
												                    new Vector3(_delta_scale, _delta_scale, _delta_scale);
										                      m_goStarPig.transform.localScale =
												                    new Vector3(_delta_scale, _delta_scale, _delta_scale);
               						            }
               					        }
							}
							else if (bActive && bAnimDone && _openwait > 0f) 
							{
               					ActiveButton.SetActiveRecursively(false);
								_DescObj.SetActiveRecursively(false);
               					message.text = Localization.instance.Get("machine_step_4");

								_openwait -= Time.deltaTime;

								if(_openwait < 0f)
								{
									prevLevel.text = string.Empty;
									exp = 0f;
									nextLevel.text = string.Empty;

									_openwait = 0f;
									mainphysical_label.text = string.Empty;

									// No tutorial or achievement step follows in star mode;
									// ActiveDone shows the star result directly.
									ActiveDone();

								}
							}
						} 
					}
		           	else 
		            {
		               message.text = Localization.instance.Get("machine_step_starmode_2");
		            }
            	}
            	else  
            	{  
               		message.text = Localization.instance.Get("machine_step_starmode_1");
            	}
         	}
            
      	} 
		else 
		{
      		// No mode is chosen yet, since OnOpen and OnBack leave isSetMode false.
      		message.text = Localization.instance.Get("machine_step_0");
      	}
   	}

	/// <summary>
	/// Resets the machine to its starting state and begins the camera move. It is also the restart
	/// path for Confirm_No and OnReSet, so every flag, slot, scale and essence display is cleared
	/// here. The camera's position, rotation and zoom are stored in Main_MainCamea before zoom and
	/// field of view are set to 28.
	/// </summary>
	public void OnOpen() {
		// If the menu has no Main component, the method logs an error and returns before any
		// reset.
		SceneInGame sig = Singleton<SceneManager>.Instance.GetScene<SceneInGame>();
		Main mainUI = sig.GetUIMenu().GetComponent<Main>();
		if (mainUI == null)	{
			Debug.LogError("Not Found Node : InGame Root/Menu");
			return;
		}
		// Star pig info is requested on each open. CheckStarPigMenuActive reads
		// PlayerData.m_StarPigInfoDic when the mode menu appears.
		Singleton<MDNetwork>.Instance.WebRequestStarPigInfoLoad(PlayerData.instance.Playername);

		mainUI.DisableIconByMachine(false);

		WaitPageObj.gameObject.SetActiveRecursively(false);

		ChatSystem.instance.OnClose();

		m_MachineStarPig.gameObject.SetActive(false);

		Main_MainCamea.instance.SetPlanMeshControll(false);
		
		// Tutorial index 13 moves from 7 to 8 here; Update moves it to 9 after the first finished
		// enhance.
		if (PlayerData.instance.tutorial_Enable && PlayerData.instance.tutorial_doneIdx[13] == 7) {
			PlayerData.instance.tutorial_doneIdx[13] = 8;
			TutorialManager.instance.Set(TutorialType.Event_11, 8);

			if(GameMain.instance.bNetworkPlayerData)
				PlayerData.instance.Save_Tutorial_NET();
			else PlayerData.instance.Tutorial_Save();
		}
		
		// The tutorial for index 101 restarts from 0 only while it is below 6 and the player has
		// essence. The same test at the camera step below picks the tour path.
		if(PlayerData.instance.tutorial_Enable
				&& PlayerData.instance.tutorial_doneIdx[101] < 6
				&& PlayerData.instance.current_Essence > 0) {
			_DescObj.SetActiveRecursively(false);
			
			PlayerData.instance.tutorial_doneIdx[101] = 0;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_81, 0);
		} else {
	  		_DescObj.SetActiveRecursively(true);
		}
		
		_elecEffect.SetActiveRecursively(false);

		CameraLookAt_Update = null;

		// canClose is false only while the HUD buttons are being hidden and is raised again right
		// after.
		canClose = false;
		
		essence_finger.gameObject.SetActiveRecursively(false);

		NoticeListMan.gameObject.SetActiveRecursively(false);
		NoticeListManMain.gameObject.SetActiveRecursively(false);
		
		Storebutton.OnHide();
		Achivebutton.OnHide();
		Friendbutton.OnHide();
		Inventory_Button.OnHide();
	            taxcollectMan.OnHide();
		servergift_button.OnHide();
		
		canClose = true;

		// The essence object is rewound and made invisible through its renderers and widget alpha;
		// OnEXP shows it again.
		_essence.animation.Rewind("move");
		foreach(Renderer render in _essence.GetComponentsInChildren<Renderer>())
			render.enabled = false;
		foreach(UIWidget ui in _essence.GetComponentsInChildren<UIWidget>())
			ui.alpha = 0f;

		isSetMode = false;
		expMode = false;
		mixMode = false;
		starMode = false;

		// The mixer clip is set to play backwards from its start; Do_Active sets its speed back to
		// 1.
		MixxerObj.animation.Rewind();
		MixxerObj.animation["Take 001"].speed = -1f;
		MixxerObj.animation.Play("Take 001");
		
		ActiveButton.SetActiveRecursively(false);
		// Slot objects shrunk by a previous activation return to full size.
		_delta_scale = 1f;
		_UnitObj.transform.localScale =
				new Vector3(_delta_scale, _delta_scale, _delta_scale);
		_SacrificeXPObj.transform.localScale =
				new Vector3(_delta_scale, _delta_scale, _delta_scale);
		_SacrificeEssenceObj.transform.localScale =
				new Vector3(_delta_scale, _delta_scale, _delta_scale);
		_SacrificeUnitObj.transform.localScale =
				new Vector3(_delta_scale, _delta_scale, _delta_scale);
		m_goStarPig.transform.localScale =
				new Vector3(_delta_scale, _delta_scale, _delta_scale);

		// The camera state is stored before the machine changes zoom and position.
		Main_MainCamea.instance.Prev_MainCameraPos
								= Main_MainCamea.instance.transform.localPosition;
		Main_MainCamea.instance.Prev_MainCameraRot
								= Main_MainCamea.instance.transform.localRotation;

		Main_MainCamea.instance.Prev_MainCameraZoom = Main_MainCamea.instance.zoom;
		Main_MainCamea.instance.zoom = 28f;
		Main_MainCamea.instance.camera.fieldOfView = 28f;

		if (Unit_ObjMan != null) {
			Unit_ObjMan.Close();
		}
		if (Unit_ObjMan2 != null) {
			Unit_ObjMan2.Close();
		}
		if (Unit_ObjMan3 != null) {
			Unit_ObjMan3.Close();
		}

		// ReSet_XpCard and EssenceMan.OnClose clear the essence choice. The slot flags below then
		// put Update back at the step 0 message.
		ReSet_XpCard();
		EssenceMan.OnClose();
		
		selectXPessence = 0f;
        
		selectXPessenceLabel.text = string.Empty;
        
		isSetUnit = false;
		isSetUnit2 = false;
		isSetUnit3 = false;
		isSetCard = false;
		isShowconfirm = false;
		bActive = false;
		bAnimDone = false;

		// Marks the player as in the machine until OnClose clears it.
		PlayerData.instance.machinemode = true;
		ModeSelect.gameObject.SetActiveRecursively(false);
		
		UnitMan.transform.gameObject.SetActiveRecursively(false);
		XPCardMan.gameObject.SetActiveRecursively(false);

		_BlockFrame_Essence.SetActiveRecursively(true);
		_BlockFrame_Mix.SetActiveRecursively(false);

		// There are three camera entries: the tutorial tour, which chains into the center flight;
		// the first center flight; or a direct jump to the end position with the mode menu shown
		// at once.
		if(PlayerData.instance.tutorial_Enable
				&& PlayerData.instance.tutorial_doneIdx[101] < 6
				&& PlayerData.instance.current_Essence > 0) {
			Main_MainCamea.instance.transform.position = Event18_FirstCameraPos.position;
			LookAtPos.position = StartLookAtPos.position;
			CameraLookAt_Update = LookAtPos;
			StartCoroutine("Wait_Show_Around");
	   	} else {
		   	if (CanCameramove) {
				Main_MainCamea.instance.transform.position = FirstCameraPos.position;
				
				CameraLookAt_Update = EndCameraLookAt;
				StartCoroutine("Wait_Show_Center");
				
				CanCameramove = false;
		   	} else {
				Main_MainCamea.instance.transform.position = EndCameraPos.position;
				CameraLookAt_Update = EndCameraLookAt;
				
				ModeSelect.gameObject.SetActiveRecursively(true);
		        CheckStarPigMenuActive();

				UnitMan.transform.gameObject.SetActiveRecursively(false);
				XPCardMan.gameObject.SetActiveRecursively(false);

				_BlockFrame_Essence.SetActiveRecursively(false);
				_BlockFrame_Mix.SetActiveRecursively(false);
				
			   	canClose = true;
		   	}
	   	}
	}
	
	/// <summary>
	/// Tutorial tour. It waits one frame, then moves the camera along three points and the look
	/// target along four, updating each spline once per frame. The second Init argument is five per
	/// whole unit of distance, so a distance of 12.7 gives (int)12.7 * 5 = 60.
	/// </summary>
	private IEnumerator Wait_Show_Around() {
		yield return null;

		Camera_movementSpline = Main_MainCamea.instance.gameObject.GetComponent<Spline>();
		if(Camera_movementSpline == null)
			Camera_movementSpline = Main_MainCamea.instance.gameObject.AddComponent<Spline>();

		Vector3[] controlPoints = new Vector3[3];
		controlPoints[0] = Event18_FirstCameraPos.position;
		controlPoints[1] = Event18_MidCameraPos.position;
		controlPoints[2] = Event18_EndCameraPos.position;

		Camera_movementSpline.Init(controlPoints,
				(int)((Event18_EndCameraPos.position - Event18_FirstCameraPos.position).magnitude) * 5,
				100f,
				1f);

		LookAt_movementSpline = LookAtPos.gameObject.GetComponent<Spline>();
		if(LookAt_movementSpline == null)
			LookAt_movementSpline = LookAtPos.gameObject.AddComponent<Spline>();

		Vector3[] LookAt_controlPoints = new Vector3[4];
		LookAt_controlPoints[0] = StartLookAtPos.position;
		LookAt_controlPoints[1] = MidLookAtPos.position;
		LookAt_controlPoints[2] = EndLookAtPos.position;
		LookAt_controlPoints[3] = EndCameraLookAt.position;

		LookAt_movementSpline.Init(LookAt_controlPoints,
				(int)((EndCameraLookAt.position - StartLookAtPos.position).magnitude) * 5,
				100f,
				1f);
		

		while(true) {
			yield return null;

			Camera_movementSpline.Update();
			
			Main_MainCamea.instance.transform.position = Camera_movementSpline.CURPOS;

			LookAt_movementSpline.Update();
			
			LookAtPos.position = LookAt_movementSpline.CURPOS;
		
			// Both distances must drop below 0.1 on the same frame before the splines are
			// destroyed.
			if((Main_MainCamea.instance.transform.position - Event18_EndCameraPos.position).magnitude < 0.1f) {
				if((LookAtPos.position - EndCameraLookAt.position).magnitude < 0.1f) {
					GameObject.Destroy(Camera_movementSpline);
					Camera_movementSpline = null;

					GameObject.Destroy(LookAt_movementSpline);
					LookAt_movementSpline = null;
	
					CameraLookAt_Update = EndCameraLookAt;
		   			// Wait_Show_Center waits a frame before calling GetComponent. By then the
		   			// Spline destroyed above is gone, so a new one is added.
		   			StartCoroutine("Wait_Show_Center");
					break;
				}
			}
		}

		yield return null;
   	}

	/// <summary>
	/// Normal flight through four camera points, with two per whole unit of distance as the second
	/// Init argument. On arriving within 0.1 of EndCameraPos, it shows the mode menu and refreshes
	/// the star pig button. It also hides the unit and card managers and the block frames, destroys
	/// the spline and sets canClose.
	/// </summary>
	private IEnumerator Wait_Show_Center() {
		yield return null;

		Camera_movementSpline = Main_MainCamea.instance.gameObject.GetComponent<Spline>();
		if(Camera_movementSpline == null)
			Camera_movementSpline = Main_MainCamea.instance.gameObject.AddComponent<Spline>();

		Vector3[] controlPoints = new Vector3[4];
		controlPoints[0] = FirstCameraPos.position;
		controlPoints[1] = MidCameraPos1.position;
		controlPoints[2] = MidCameraPos2.position;
		controlPoints[3] = EndCameraPos.position;

		Camera_movementSpline.Init(controlPoints,
				(int)((EndCameraPos.position - FirstCameraPos.position).magnitude) * 2,
				100f,
				1f);

		for(;;)
		{
			yield return null;
			
			Camera_movementSpline.Update();
			
			Main_MainCamea.instance.transform.position = Camera_movementSpline.CURPOS;
			
			if((Main_MainCamea.instance.transform.position - EndCameraPos.position).magnitude < 0.1f)
			{
				ModeSelect.gameObject.SetActiveRecursively(true);
				CheckStarPigMenuActive();
				
				UnitMan.transform.gameObject.SetActiveRecursively(false);
				XPCardMan.gameObject.SetActiveRecursively(false);
				
				_BlockFrame_Essence.SetActiveRecursively(false);
				_BlockFrame_Mix.SetActiveRecursively(false);
				
				GameObject.Destroy(Camera_movementSpline);
				Camera_movementSpline = null;

			   	canClose = true;

				break;
			}
		}

		yield return null;
	}

	/// <summary>
	/// The star button starts grey at 100/255 with its collider off. It turns white and clickable
	/// when any checked entry's second element converts to 100 or more. Keys 1 through Count are
	/// checked and missing keys are skipped, so with keys 1, 2 and 5 (Count 3), key 5 is never
	/// looked at.
	/// </summary>
	public void CheckStarPigMenuActive() {
		Transform trSrarPigButton
				= ModeSelect.transform.FindChild("StarReinforce");

		UISprite uiBasicSprite
				= trSrarPigButton.FindChild("icon").GetComponent<UISprite>();
		UISprite uiDecoSprite
				= trSrarPigButton.FindChild("icon_Deco").GetComponent<UISprite>();
		uiBasicSprite.color = new UnityEngine.Color(100f/255f, 100f/255f, 100f/255f);
		uiDecoSprite.color = new UnityEngine.Color(100f/255f, 100f/255f, 100f/255f);

		// Only the icon's collider is toggled; the deco sprite changes color only.
		uiBasicSprite.GetComponent<BoxCollider>().enabled = false;

		if(PlayerData.instance.m_StarPigInfoDic.Count > 0)
		{
			for(int iLoop=1; iLoop<=PlayerData.instance.m_StarPigInfoDic.Count; iLoop++)
			{
				if(PlayerData.instance.m_StarPigInfoDic.ContainsKey(iLoop))
				{
					List<object> zList = PlayerData.instance.m_StarPigInfoDic[iLoop];

					object value = zList[1];

					if(Convert.ToInt32(value) >= 100)
					{
						uiBasicSprite.color = new UnityEngine.Color(255f/255f, 255f/255f, 255f/255f);
						uiDecoSprite.color = new UnityEngine.Color(255f/255f, 255f/255f, 255f/255f);

						uiBasicSprite.GetComponent<BoxCollider>().enabled = true;
	
						break;
					}
				}
			}
		}
	}
   	
   	/// <summary>
   	/// Starts activation. It turns on the electric effect, sets a one-second open wait, raises
   	/// bActive and clears bAnimDone so that Update enters phase one. Two particle effects start on
   	/// layer 20: one on the mixer1/mixer2 child, and a cover scaled to 101 and offset by 1 on z.
   	/// Then the mixer clip plays forward.
   	/// </summary>
   	public void Do_Active()
   	{      		
		_elecEffect.SetActiveRecursively(true);
   		
   		if(InputButton.activeSelf)
   			InputButton.SetActiveRecursively(false);
   			
   		_openwait = 1f;
   		
   		bActive = true;
   		bAnimDone = false;
   		
   		GameObject effect = ParticleHelper.StartParticleEffect(Utilities.Find(Utilities.Find(MixxerObj.transform, "mixer1"),"mixer2"), mixing_effect, Vector3.zero);
		effect.transform.localScale = new Vector3(1f, 1f, 1f);
   		NGUITools.SetLayer(effect, 20);
   		
		effect = ParticleHelper.StartParticleEffect(MixxerObj.transform, mixing_effect_cover, new Vector3(0f, 0f, 1f));
		effect.transform.localScale = new Vector3(101f, 101f, 101f);
   		NGUITools.SetLayer(effect, 20);
   		
   		MixxerObj.animation["Take 001"].speed = 1f;
   		MixxerObj.animation.Play("Take 001");
   	}
   	
   /// <summary>
   /// Ends activation. For exp and mix, Show_Result is attached to Machine_EssenceRatio_Load_Pass
   /// before the ratio request goes out (true for mix, false for exp), and Show_Result detaches
   /// itself. Star mode shows its result at once and reloads star pig info. Clearing the slot flags
   /// returns Update to the mode's first step message.
   /// </summary>
   public void ActiveDone() {
		_elecEffect.SetActiveRecursively(false);
		canClose = false;

	    if(mixMode || expMode) {  // Mix And Enhance
			Singleton<MDNetwork>.Instance.Machine_EssenceRatio_Load_Pass
					+= Show_Result;
		} else if(starMode) {
			Show_ResultForStarMode();

			WaitPageObj.gameObject.SetActiveRecursively(false);

			Singleton<MDNetwork>.Instance.WebRequestStarPigInfoLoad(PlayerData.instance.Playername);
		}
		
		if(mixMode) {
   			Singleton<MDNetwork>.Instance.WebRequestMachineEssenceRatio(selectXPessence, true);
		} else if(expMode) {
   			Singleton<MDNetwork>.Instance.WebRequestMachineEssenceRatio(selectXPessence, false);
		}

		_DescObj.SetActiveRecursively(false);

		isSetUnit = false;
		isSetUnit2 = false;
		isSetUnit3 = false;
     	isSetCard = false;
		isShowconfirm = false;
   }
	
	/// <summary>
	/// Shows the star result for the target unit and restores canClose, which ActiveDone cleared
	/// just before calling this.
	/// </summary>
	private void Show_ResultForStarMode() {
		WaitPageObj.gameObject.SetActiveRecursively(false);
		
		canClose = true;
		
		m_machineResultForStarMode.gameObject.SetActiveRecursively(true);
		
		m_machineResultForStarMode.Success_Result(_selectUnit);
		
		_DescObj.SetActiveRecursively(false);
		
		isSetUnit = false;
		isSetUnit2 = false;
		isSetUnit3 = false;
		isSetCard = false;
		isShowconfirm = false;
	}

	/// <summary>
	/// Handles the server's usable essence and ratio. The final exp is the usable essence ×
	/// physical multiplier × ratio. For example, 500 × 1.05 × 1.2 = 630. In mix mode the usable
	/// essence already holds the multiplier from Set_Unit2_Mix, so only the ratio applies.
	/// </summary>
	public void Show_Result(float _canuse_essence, float _essence_ratio) {
		// Detaching first means a later reply does not run this method again.
		Singleton<MDNetwork>.Instance.Machine_EssenceRatio_Load_Pass
					-= Show_Result;

		WaitPageObj.gameObject.SetActiveRecursively(false);
		
		canClose = true;
		
		// Drawn once per result. Above 0.66 gives Success, below 0.33 gives Fail, and the range
		// between gives Standard, each close to a third. The same selectXPessence goes to the page
		// in all three cases.
		float f = UnityEngine.Random.Range(0f, 1f);
		
		// Without braces, this if governs the whole else-if chain, so mix mode applies no
		// multiplier. For 300 usable essence on a Feeble unit with ratio 1.5, the result is 300 ×
		// 0.9 × 1.5 = 405.
		if(!mixMode)
		if(_selectUnit.physical == Physical.Athletic)
			_canuse_essence *= 1.1f;
		else if(_selectUnit.physical == Physical.Active)
			_canuse_essence *= 1.05f;
		else if(_selectUnit.physical == Physical.Standard)
			_canuse_essence *= 1f;
		else if(_selectUnit.physical == Physical.Slowcoach)
			_canuse_essence *= 0.95f;
		else if(_selectUnit.physical == Physical.Feeble)
			_canuse_essence *= 0.9f;
		
		selectXPessence = _canuse_essence * _essence_ratio;
		
		if(f > 0.66f)
		{
			machinResultPage.gameObject.SetActiveRecursively(true);
			
			machinResultPage.Success_Result(_selectUnit, selectXPessence,
					MachineResultType.Success);
		} else if(f < 0.33f) {
			machinResultPage.gameObject.SetActiveRecursively(true);
			
			machinResultPage.Success_Result(_selectUnit, selectXPessence,
					MachineResultType.Fail);
		} else {
			machinResultPage.gameObject.SetActiveRecursively(true);
			
			machinResultPage.Success_Result(_selectUnit, selectXPessence,
					MachineResultType.Standard);
		}
		
		_DescObj.SetActiveRecursively(false);
		
		isSetUnit = false;
		isSetUnit2 = false;
		isSetUnit3 = false;
		isSetCard = false;
		isShowconfirm = false;
	}

   	/// <summary>
   	/// Sets the mix target unless selection is locked. A unit at or above CONSTANT.MIX_MAX_LEVEL
   	/// gets the max-level warning and leaves isSetUnit unchanged.
   	/// </summary>
   	public void Set_Unit_Mix(CharactorUI _selectUI) {
      	if(canClose) 
      	{		
			if(_selectUI.lev >= CONSTANT.MIX_MAX_LEVEL) {
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("machine_max_level_title", "machine_max_level_desc", true);
			} else {
 				_selectUnit = _selectUI;
				if(Unit_ObjMan != null) {
					Unit_ObjMan.SetUnitData(_selectUnit);
				}
				isSetUnit = true;
			}
      	}
   	}
   
   	/// <summary>
   	/// Sets the sacrifice and the essence value sent later. It reads _selectUnit.physical, so the
   	/// target must be set first. The cast truncates before the multiplier: 400 exp gives (int)(30 +
   	/// 200) = 230, and an Active target makes it 241.5, kept as a float. A physical value outside
   	/// the five keeps 230.
   	/// </summary>
   	public void Set_Unit2_Mix(CharactorUI _selectUI) {
      	if(canClose) 
      	{
      			_selectUnit2 = _selectUI;
		
				if(Unit_ObjMan2 != null) {
					Unit_ObjMan2.Close();
					Unit_ObjMan2.SetUnitData(_selectUnit2);
				}
				
					selectXPessence = (int)(30 + _selectUnit2.exp * 0.5f);
					if(_selectUnit.physical == Physical.Athletic)
						selectXPessence = selectXPessence * 1.1f;
					else if(_selectUnit.physical == Physical.Active)
						selectXPessence = selectXPessence * 1.05f;
					else if(_selectUnit.physical == Physical.Standard)
						selectXPessence = selectXPessence * 1f;
					else if(_selectUnit.physical == Physical.Slowcoach)
						selectXPessence = selectXPessence * 0.95f;
					else if(_selectUnit.physical == Physical.Feeble)
						selectXPessence = selectXPessence * 0.9f;
				
      			isSetUnit2 = true;
      	}
   	}
   	
   	/// <summary>
   	/// Sets the star target. Legendary units are refused with the max-rarity warning, and militia
   	/// ids in the M_SWORDSMAN to M_ROGUE range get their own warning. That range check depends on
   	/// the militia ids being contiguous in EUnitID.
   	/// </summary>
   	public void Set_Unit_StarMixForMilitia(CharactorUI _selectUI) {
      	if(canClose) 
      	{
			{
	  			if(_selectUI.rarity == Rarity.Legendary) {
		  			warningPage.gameObject.SetActiveRecursively(true);
					warningPage.Set("machine_max_level_title", "machine_max_rarity_desc", true);
				} else if(_selectUI.unitID >= EUnitID.M_SWORDSMAN
						&& _selectUI.unitID <= EUnitID.M_ROGUE) {
					warningPage.gameObject.SetActiveRecursively(true);
					warningPage.Set("machine_max_level_title", "machine_dontuse_mili", true);
				} else {
					isSetUnit = true;
					_selectUnit = _selectUI;

    				if(Unit_ObjMan != null) {
						Unit_ObjMan.SetUnitData(_selectUnit);
					}
				}
			}
		}
	}
   	
   	/// <summary>
   	/// The star sacrifice checks run in order, and the first failure shows its warning. The unit
   	/// must be Common, at least CONSTANT.MIX_MILITIA_MAX_LEVEL, and of the hero's job according to
   	/// Check_IsSameJobMilitia. Only then are isSetUnit2 and the slot display set.
   	/// </summary>
   	public void Set_Unit2_StarMixForMilitia(CharactorUI _heroUnit,
			CharactorUI _selectUI) {
		if(canClose) 
      	{
			if(_selectUI.rarity != Rarity.Common) {
	  			warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("machine_dontMilitia_desc",
						"machine_use_mili", true);
			} else if(_selectUI.lev < CONSTANT.MIX_MILITIA_MAX_LEVEL) {
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("machine_max_level_title", "machine_maxlevel_desc",
						true);
			} else if(!Check_IsSameJobMilitia(_heroUnit.unitID, _selectUI.unitID)) {
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("machine_max_level_title",
						"machine_dont_affiliation", true);
			} else {
				isSetUnit2 = true;
				this._selectUnit2 = _selectUI;

	    		if(Unit_ObjMan2 != null) {
					Unit_ObjMan2.Close();
					Unit_ObjMan2.SetUnitData(this._selectUnit2);
				}
			}
		}
	}

	/// <summary>
	/// Builds a placeholder CharactorUI with an empty ReceiveUnit and the STAR_PIG id, used only
	/// for the third slot display. No flag is changed here.
	/// </summary>
	public void Set_Unit3_StarMixStarPig() {
		CharactorUI tempCharUI = new CharactorUI(new ReceiveUnit(), 0);
		tempCharUI.unitID = EUnitID.STAR_PIG;
		
		Unit_ObjMan3.SetUnitData(tempCharUI);
	}
   	
   	/// <summary>
   	/// Maps each militia id to two inclusive hero ranges, one C_ and one P_, using enum ordering.
   	/// For M_ARCHER, a hero between C_ARCHER and C_STINGER or between P_AUGERSHOOTER and P_STINGER
   	/// matches. Any other id, or a hero outside both ranges, returns false.
   	/// </summary>
   	private bool Check_IsSameJobMilitia(EUnitID _hero, EUnitID _mID) {
   		switch(_mID) {
   			case EUnitID.M_SWORDSMAN:
   				if((_hero >= EUnitID.C_SWORDSMAN && _hero <= EUnitID.C_SWORDDANCER)
   					|| (_hero >= EUnitID.P_DEMOLISHER
							&& _hero <= EUnitID.P_SWORDDANCER)) {
					return true;
				}
				
				break;
			case EUnitID.M_ARCHER:
   				if((_hero >= EUnitID.C_ARCHER && _hero <= EUnitID.C_STINGER)
   					|| (_hero >= EUnitID.P_AUGERSHOOTER
							&& _hero <= EUnitID.P_STINGER)) {
					return true;
				}
				
				break;
			case EUnitID.M_MAGE:
   				if((_hero >= EUnitID.C_MAGE && _hero <= EUnitID.C_SILENCER)
   					|| (_hero >= EUnitID.P_FIREMASTER && _hero <= EUnitID.P_SILENCER)) {
					return true;
				}
				
				break;
			case EUnitID.M_KNIGHT:
   				if((_hero >= EUnitID.C_KNIGHT && _hero <= EUnitID.C_BASHER)
   					|| (_hero >= EUnitID.P_STRIKER
							&& _hero <= EUnitID.P_BASHER)) {
					return true;
				}
				
				break;
			case EUnitID.M_DEFENDER:
   				if((_hero >= EUnitID.C_DEFENDER && _hero <= EUnitID.C_SUPPRESSOR)
   					|| (_hero >= EUnitID.P_DREADNAUGHT
							&& _hero <= EUnitID.P_SUPPRESSOR)) {
					return true;
				}
				
				break;
			case EUnitID.M_ELEMENTALIST:
   				if((_hero >= EUnitID.C_ELEMENTALIST && _hero <= EUnitID.C_EARTHELEMENTALIST)
   					|| (_hero >= EUnitID.P_WINDELEMENTALIST
							&& _hero <= EUnitID.P_EARTHELEMENTALIST)) {
					return true;
				}
				
				break;
			case EUnitID.M_SPEARMAN:
   				if((_hero >= EUnitID.C_SPEARMAN && _hero <= EUnitID.C_HASTATI)
   					|| (_hero >= EUnitID.P_EXECUTIONER
							&& _hero <= EUnitID.P_HASTATI)) {
					return true;
				}
				
				break;
			case EUnitID.M_GOLIATH:
   				if((_hero >= EUnitID.C_GOLIATH && _hero <= EUnitID.C_STOMPER)
   					|| (_hero >= EUnitID.P_GIGANTES
							&& _hero <= EUnitID.P_STOMPER)) {
					return true;
				}
				
				break;
			case EUnitID.M_ROGUE:
   				if((_hero >= EUnitID.C_ROGUE && _hero <= EUnitID.C_ASSASSIN)
   					|| (_hero >= EUnitID.P_PIRATECAPTAIN
							&& _hero <= EUnitID.P_ASSASSIN)) {
					return true;
				}
				
				break;
   		}
   		
   		return false;
	}
   
   	/// <summary>
   	/// Sets the enhance target. Level 40 or more is refused with a warning, except on tutorial step
   	/// 3 of index 101, which accepts the unit anyway. On either accepting path, an enabled tutorial
   	/// at step 3 moves to 4. The unit is then loaded into the slot, EssenceMan opens with the
   	/// unit's exp passed to SetMax, and isSetUnit is set.
   	/// </summary>
   	public void Set_Unit_Enhance(CharactorUI _selectUI) {
      	if(canClose) 
      	{
	  		if(_selectUI.lev >= 40) {
				if(PlayerData.instance.tutorial_Enable
						&& PlayerData.instance.tutorial_doneIdx[101] == 3) {
					Debug.Log("Event_81_tutorial Keep going");
					
					PlayerData.instance.tutorial_doneIdx[101] = 4;
					TutorialManager.instance.gameObject.SetActiveRecursively(true);
					TutorialManager.instance.Set(TutorialType.Event_81, 4);			

					_selectUnit = _selectUI;
					if(Unit_ObjMan != null) {
						Unit_ObjMan.Close();
						Unit_ObjMan.SetUnitData(_selectUnit);
					}
					EssenceMan.OnOpen();
					EssenceMan.SetMax(_selectUI.exp);
					isSetUnit = true;
				} else {
		  			warningPage.gameObject.SetActiveRecursively(true);
					warningPage.Set("machine_max_level_title", "machine_max_level_desc"
							, true); 
				}
			} else {
				if(PlayerData.instance.tutorial_Enable
						&& PlayerData.instance.tutorial_doneIdx[101] == 3) { 
					Debug.Log("Event_81_tutorial Keep going");
					
					PlayerData.instance.tutorial_doneIdx[101] = 4;
					TutorialManager.instance.gameObject.SetActiveRecursively(true);
					TutorialManager.instance.Set(TutorialType.Event_81, 4);			
				}
				
				_selectUnit = _selectUI;
				if(Unit_ObjMan != null) {
					Unit_ObjMan.Close();
					Unit_ObjMan.SetUnitData(_selectUnit);
				}
				EssenceMan.OnOpen();
				EssenceMan.SetMax(_selectUI.exp);
				isSetUnit = true;
			}
      	}
   	}
   
   	/// <summary>
   	/// Clamps the typed essence to the lower of what the player owns and what brings the unit up to
   	/// CalcMaxEXP(39). With a ceiling of 5000, unit exp 4200 and 1000 essence, the limit is 800:
   	/// input 500 stays 500, and 900 becomes 800. Empty, 0 or negative input gives 0 with isSetCard
   	/// cleared. int.Parse throws on text that is not a whole number. The result goes to
   	/// EssenceMan.SetXP.
   	/// </summary>
   	public void Set_XP_Input(string _InputStr) {
      	if(canClose) 
      	{
			int temp = 0;

			if(!string.IsNullOrEmpty(_InputStr)) {
		   		temp = int.Parse(_InputStr);
			}

			// CalcMaxEXP(39) is the exp ceiling; the limit is the gap between it and the unit's
			// current exp.
			float MaxExp = CharactorUI.CalcMaxEXP(39); 
			
			int _Maxessence = (int)(MaxExp - _selectUnit.exp);
      		
      		float f_num = 0f;
      		
      		if(_Maxessence < PlayerData.instance.current_Essence)
      			f_num = _Maxessence;
      		else f_num = PlayerData.instance.current_Essence;
      		
      		if(temp > 0 && temp <= (int)f_num) { 
				selectXPessence = temp;
				selectXPessenceInput.text = selectXPessence.ToString();
			    if(temp > 0) isSetCard = true;
		     	else isSetCard = false;
			} else if(temp > 0) {
				temp = (int)f_num;
				
				selectXPessence = temp;
			    selectXPessenceInput.text = selectXPessence.ToString();
		     	if(temp > 0) isSetCard = true;
		     	else isSetCard = false;
		     } else {
				temp = 0;
				
				selectXPessence = temp;
			    selectXPessenceInput.text = "0";
		     	isSetCard = false;
		     }

			EssenceMan.SetXP(selectXPessence);
      	}
   	}
   
   	/// <summary>
   	/// The XP card value is truncated to a whole number before display, but isSetCard follows the
   	/// untruncated value. A card of 0.5 therefore sets the flag while showing 0.
   	/// </summary>
   	public void Set_XpCard_Enhance(float XPcard_exp) {
      	if(canClose) 
      	{
			selectXPessence = (int)XPcard_exp;

			selectXPessenceInput.text = selectXPessence.ToString();
			selectXPessenceLabel.text = selectXPessence.ToString() + " XP";

			if(XPcard_exp > 0f) isSetCard = true;
			else isSetCard = false;
      	}
   	}
   
   	/// <summary>
   	/// Clears the essence choice and its label; the input field text is left as it is.
   	/// </summary>
   	public void ReSet_XpCard() {
		selectXPessence = 0f;
        
		selectXPessenceLabel.text = string.Empty;
        
		isSetCard = false;
   	}
   
   	/// <summary>
   	/// Opens the confirm page once per attempt, with text for the current mode. Exp mode shows the
   	/// multiplied amount, so 200 essence on a Feeble unit reads 180 XP; mix mode shows
   	/// selectXPessence as it is. isShowconfirm stays set until Confirm_No, ActiveDone, a result
   	/// method or OnOpen clears it.
   	/// </summary>
   	public void Try_Active() {
		if(!isShowconfirm) {
			isShowconfirm = true;
			
			confirmPage.gameObject.SetActiveRecursively(true);
			XPCardMan.gameObject.SetActiveRecursively(false);

			_BlockFrame_Mix.SetActiveRecursively(false);
			_BlockFrame_Essence.SetActiveRecursively(true);
			
			if(expMode) {
				float af = 0f;
				
				if(_selectUnit.physical == Physical.Athletic)
					af = selectXPessence * 1.1f;
				else if(_selectUnit.physical == Physical.Active)
					af = selectXPessence * 1.05f;
				else if(_selectUnit.physical == Physical.Standard)
					af = selectXPessence * 1f;
				else if(_selectUnit.physical == Physical.Slowcoach)
					af = selectXPessence * 0.95f;
				else if(_selectUnit.physical == Physical.Feeble)
					af = selectXPessence * 0.9f;
				
				confirmPage.Set(af + " XP", Localization.instance.Get("machine_confirm")
						+ Localization.instance.Get("warnning_machine_confirm"));
			}
			
			if(mixMode) {
				confirmPage.Set(selectXPessence + " XP",
						Localization.instance.Get("machine_mix_confirm") + 
								Localization.instance.Get("warnning_machine_confirm"));
			}

			if(starMode) {
				confirmPage.Set(Localization.instance.Get("StarPigEnhancerMsgTitle"), Localization.instance.Get("StarPigEnhancerMsgDesc"));
			}

			// Points the confirm page at this object; Confirm_Yes and Confirm_No clear it again.
			confirmPage._target = this.transform;
		}
	}
   
   	/// <summary>
   	/// Commits the activation. Do_Active starts the animation and selection is locked. Then the
   	/// cost is paid: the sacrifice is removed in mix and star mode, or the essence is deducted
   	/// (truncated to int) in exp mode. Star mode also reports the stage index to the server, and
   	/// finally the slots are saved.
   	/// </summary>
   	public void Confirm_Yes() {
   		Do_Active();
		canClose = false;
		confirmPage._target = null;

      	confirmPage.gameObject.SetActiveRecursively(false);

		if(mixMode)
			Remove_Unit(_selectUnit2);

      	if(expMode) {
     		PlayerData.instance.current_Essence -= (int)selectXPessence;
     		EssenceManager.instance.Rebuild();
      	}
		
		if(starMode) {
			Remove_Unit(_selectUnit2);

			Singleton<MDNetwork>.Instance.WebRequestStarPigUsing(PlayerData.instance.Playername, GETSETStarPigStageIdx);
		}
		
		EssenceMan.Close_forActive();

    	if(GameMain.instance.bNetworkPlayerData) { // Mix And Enhance
			PlayerData.instance.Save_ReadySlot_NET();
    		PlayerData.instance.Save_HaveSlot_NET();
		} else {
			PlayerData.instance.Save_ReadySlot();
    		PlayerData.instance.Save_HaveSlot();
		}
   	}
   
   	/// <summary>
   	/// Cancels. It unlocks selection, hides the page, and clears the essence choice and the target;
   	/// then OnOpen rebuilds the whole screen.
   	/// </summary>
   	public void Confirm_No() {
		canClose = true;
		confirmPage._target = null;

      	confirmPage.gameObject.SetActiveRecursively(false);
      	
      	isShowconfirm = false;
      	
      	ReSet_XpCard();
      	EssenceMan.OnClose();
      	XPCardMan.gameObject.SetActiveRecursively(false);

      	_selectUnit = null;
      	isSetUnit = false;
		
		OnOpen();  //Machine 리셋시키고 재시작하기...
   	}
   
   	/// <summary>
   	/// Closes the machine. The menu icons and plan mesh control are restored first, even when
   	/// canClose is false and the rest is skipped. When closing is allowed, it stops any camera
   	/// flight, restores stage zoom, and clears machinemode, the slots and the essence choice. It
   	/// then hides the level screen, shows the notices, HUD buttons and chat again, and deactivates
   	/// the machine.
   	/// </summary>
   	public void OnClose() {
		GameObject sceneIG = Singleton<SceneManager>.Instance.GetScene("InGame Root");
		Main mainUI = sceneIG.GetComponent<SceneInGame>().GetUIMenu().GetComponent<Main>();
		if (mainUI == null)	{
			Debug.LogError("Not Found Node : InGame Root/Menu");
			return;
		}
		mainUI.DisableIconByMachine(true);

		Main_MainCamea.instance.SetPlanMeshControll(true);
	
		if(canClose) {
	   		if (Camera_movementSpline != null) {
				GameObject.Destroy(Camera_movementSpline);
				Camera_movementSpline = null;
			}

	     	// Stage zoom is restored through the StageManager found under the scene root at this
	     	// path.
	     	StageManager table = sceneIG.transform.Find("00 - Table/StageManager")
	     																.GetComponent<StageManager>();
	     	table.Set_CurrentStageZoom();
	     	
      		PlayerData.instance.machinemode = false;
      		
      		if(Unit_ObjMan != null) {
				Unit_ObjMan.Close();
			}
			if(Unit_ObjMan2 != null) {
				Unit_ObjMan2.Close();
			}
			if(Unit_ObjMan3 != null) {
				Unit_ObjMan3.Close();
			}

      		ReSet_XpCard();
      		EssenceMan.OnClose();
			
			LevelScreen.HideImmediate();
	   		LevelScreen.gameObject.SetActiveRecursively(false); 

			_DescObj.SetActiveRecursively(false);

	   		NoticeListManagerMain.instance.Check_AbleExamUnit();
			NoticeListManMain.gameObject.SetActiveRecursively(true);
			NoticeListManMain.Rebuild();
	   		NoticeListMan.gameObject.SetActiveRecursively(true);
			NoticeListMan.Rebuild();
			
			if(PlayerData.instance.StoreTutorialDone)
				Storebutton.OnShow();

			Achivebutton.OnShow();
			Friendbutton.OnShow();
			Inventory_Button.OnShow();
			taxcollectMan.OnShow();
                   	servergift_button.OnShow();
		    
		    ChatSystem.instance.OnOpen();

		    // Deactivating the object also stops the coroutines it is running.
		    gameObject.SetActiveRecursively(false);
	    }
   	}

   	/// <summary>
   	/// Deactivates the machine without restoring the HUD: buttons and notices stay hidden, slot
   	/// scales return to 1, and zoomin is set. OnReSet reactivates the object and calls OnOpen.
   	/// </summary>
   	public void OnClose_forRetry() {
		zoomin = true;
			
		if(Unit_ObjMan != null) {
			Unit_ObjMan.Close();
		}
		if(Unit_ObjMan2 != null) {
			Unit_ObjMan2.Close();
		}
		if(Unit_ObjMan3 != null) {
			Unit_ObjMan3.Close();
		}

		_DescObj.SetActiveRecursively(false);
		
		LevelScreen.HideImmediate();
		
		NoticeListMan.gameObject.SetActiveRecursively(false);
		NoticeListManMain.gameObject.SetActiveRecursively(false);
		
		Storebutton.OnHide();
		Achivebutton.OnHide();
		Friendbutton.OnHide();
		Inventory_Button.OnHide();
		taxcollectMan.OnHide();
	    	servergift_button.OnHide();
		
		_delta_scale = 1f;
		_UnitObj.transform.localScale =
				new Vector3(_delta_scale, _delta_scale, _delta_scale);
		_SacrificeXPObj.transform.localScale =
				new Vector3(_delta_scale, _delta_scale, _delta_scale);
		_SacrificeEssenceObj.transform.localScale =
				new Vector3(_delta_scale, _delta_scale, _delta_scale);
		_SacrificeUnitObj.transform.localScale =
				new Vector3(_delta_scale, _delta_scale, _delta_scale);
		
		gameObject.SetActiveRecursively(false);
   	}

   	/// <summary>
   	/// Exp mode needs essence; with none, a warning shows and nothing else changes. Otherwise the
   	/// essence object plays and becomes visible, the camera moves to EndCameraPos, the level screen
   	/// opens with its sound, and the unit list opens. Tutorial step 2 of index 101 moves to 3.
   	/// </summary>
   	public void OnEXP() {
		if(PlayerData.instance.current_Essence > 0) {
			_essence.animation.Play("move");
			foreach(Renderer render in _essence.GetComponentsInChildren<Renderer>())
				render.enabled = true;
			foreach(UIWidget ui in _essence.GetComponentsInChildren<UIWidget>())
				ui.alpha = 1f;
		
			StartCoroutine(Wait_Show_EXPCenter());

			expMode = true;
			mixMode = false;
			starMode = false;

			isSetMode = true;
			
			ModeSelect.gameObject.SetActiveRecursively(false);
			
			LevelScreen.gameObject.SetActiveRecursively(true);
			LevelScreen.HideImmediate();
			LevelScreen.ShowWindow();
			
			if (SoundManager.instance != null)
				SoundManager.instance.PlaySEAudioProcess(LevelScreen_Sound);
			
			UnitMan.transform.gameObject.SetActiveRecursively(true);
			UnitMan.OnOpen();

			if(PlayerData.instance.tutorial_Enable
					&& PlayerData.instance.tutorial_doneIdx[101] == 2) {
				Debug.Log("Event_81_tutorial Keep going");

				PlayerData.instance.tutorial_doneIdx[101] = 3;
				TutorialManager.instance.gameObject.SetActiveRecursively(true);
				TutorialManager.instance.Set(TutorialType.Event_81, 3);			
			}   	
	   	} else {
		  	warningPage.gameObject.SetActiveRecursively(true);
			warningPage.Set("warnning_title_Enhance_machine",
					"warnning_message_Enhance_machine", true);
		}
   	}
   
	/// <summary>
	/// Two-point move from wherever the camera is to EndCameraPos, with 70 as the third Init
	/// argument instead of 100. The loop ends within 0.1 of the target, and no mode menu or
	/// canClose change follows.
	/// </summary>
	private IEnumerator Wait_Show_EXPCenter() {
		yield return null;

		Camera_movementSpline
				= Main_MainCamea.instance.gameObject.GetComponent<Spline>();
		if(Camera_movementSpline == null)
			Camera_movementSpline
					= Main_MainCamea.instance.gameObject.AddComponent<Spline>();

		Vector3[] controlPoints = new Vector3[2];
		controlPoints[0] = Main_MainCamea.instance.transform.position;
		controlPoints[1] = EndCameraPos.position;

		Camera_movementSpline.Init(controlPoints,
				(int)((EndCameraPos.position - Main_MainCamea.instance.transform.position).magnitude) * 5,
				70f,
				1f);

		for(;;) {
			yield return null;

			Camera_movementSpline.Update();
			
			Main_MainCamea.instance.transform.position = Camera_movementSpline.CURPOS;
			
			if((Main_MainCamea.instance.transform.position - EndCameraPos.position).magnitude < 0.1f)
			{
				GameObject.Destroy(Camera_movementSpline);
				Camera_movementSpline = null;

				break;
			}
		}

		yield return null;
   	}

   	/// <summary>
   	/// Works like OnEXP without the essence check or the tutorial step. The essence object is
   	/// hidden, and the camera goes to MixMode_EndCameraPos.
   	/// </summary>
   	public void OnMix() {
		foreach(Renderer render in _essence.GetComponentsInChildren<Renderer>())
			render.enabled = false;
		foreach(UIWidget ui in _essence.GetComponentsInChildren<UIWidget>())
			ui.alpha = 0f;
		
		StartCoroutine(Wait_Show_MixCenter());
			
		expMode = false;
		mixMode = true;
		starMode = false;
		
		isSetMode = true;
		
		ModeSelect.gameObject.SetActiveRecursively(false);
			
		LevelScreen.gameObject.SetActiveRecursively(true);
		LevelScreen.HideImmediate();
		LevelScreen.ShowWindow();
			
		if (SoundManager.instance != null)
			SoundManager.instance.PlaySEAudioProcess(LevelScreen_Sound);
			
		UnitMan.transform.gameObject.SetActiveRecursively(true);
		UnitMan.OnOpen();
   	}

	/// <summary>
	/// Same two-point move as Wait_Show_EXPCenter, but toward MixMode_EndCameraPos; star mode
	/// reuses it.
	/// </summary>
	private IEnumerator Wait_Show_MixCenter() {
		yield return null;

		Camera_movementSpline = Main_MainCamea.instance.gameObject.GetComponent<Spline>();
		if(Camera_movementSpline == null)
			Camera_movementSpline = Main_MainCamea.instance.gameObject.AddComponent<Spline>();

		Vector3[] controlPoints = new Vector3[2];
		controlPoints[0] = Main_MainCamea.instance.transform.position;
		controlPoints[1] = MixMode_EndCameraPos.position;

		Camera_movementSpline.Init(controlPoints,
				(int)((MixMode_EndCameraPos.position - Main_MainCamea.instance.transform.position).magnitude) * 5,
				70f,
				1f);

		for(;;) {
			yield return null;

			Camera_movementSpline.Update();
			
			Main_MainCamea.instance.transform.position = Camera_movementSpline.CURPOS;
			
			if((Main_MainCamea.instance.transform.position - MixMode_EndCameraPos.position).magnitude < 0.1f) {
				GameObject.Destroy(Camera_movementSpline);
				Camera_movementSpline = null;
				
				break;
			}
		}

		yield return null;
	}

	/// <summary>
	/// Enters star mode. It reloads star pig info, hides the essence object, reuses the mix camera
	/// position, and opens the unit list as OnMix does.
	/// </summary>
	public void OnStarMode() {
		Singleton<MDNetwork>.Instance.WebRequestStarPigInfoLoad(PlayerData.instance.Playername);

		foreach(Renderer render in _essence.GetComponentsInChildren<Renderer>())
			render.enabled = false;
		foreach(UIWidget ui in _essence.GetComponentsInChildren<UIWidget>())
			ui.alpha = 0f;

		StartCoroutine(Wait_Show_MixCenter());

		expMode = false;
		mixMode = false;
		starMode = true;

		isSetMode = true;

		ModeSelect.gameObject.SetActiveRecursively(false);

		LevelScreen.gameObject.SetActiveRecursively(true);
		LevelScreen.HideImmediate();
		LevelScreen.ShowWindow();

		if(SoundManager.instance != null)
			SoundManager.instance.PlaySEAudioProcess(LevelScreen_Sound);

		UnitMan.transform.gameObject.SetActiveRecursively(true);
		UnitMan.OnOpen();
	}

   	/// <summary>
   	/// Restarts the machine. In local play, PlayerData.Load runs first; then the slot displays
   	/// close, the object is reactivated, and OnOpen runs.
   	/// </summary>
   	public void OnReSet() {
		if(!GameMain.instance.bNetworkPlayerData)
			PlayerData.instance.Load();

		zoomin = true;
			
		if(Unit_ObjMan != null) {
			Unit_ObjMan.Close();
		}
		if(Unit_ObjMan2 != null) {
			Unit_ObjMan2.Close();
		}
		if(Unit_ObjMan3 != null) {
			Unit_ObjMan3.Close();
		}
	   	
	   	gameObject.SetActiveRecursively(true);
		
		OnOpen();  //Machine 리셋시키고 재시작하기...
   	}

   	public void OnActive() {
   		Try_Active();
   	}

   	/// <summary>
   	/// Consumes a unit. Equipped items go to PlayerData.Stack_rewardItem, except empty slots and
   	/// base items at base star. The inventory is then cleared and applied, and the unit is removed
   	/// by WholeIdx. A ready-slot unit saves the ready slots; a bench unit resorts the bench and
   	/// saves the owned slots.
   	/// </summary>
   	public void Remove_Unit(CharactorUI UnitUI) {
		foreach(ItemUI item in UnitUI.heroinven.item) {
			if(item.itemID == ItemID.none)
				continue;
				
			if(ItemUI.Check_BaseItem(item.itemID) && item.star == ItemStar.Base)
				continue;
				
			PlayerData.instance.Stack_rewardItem.item.Add(item);
		}
		
		UnitUI.heroinven.item.Clear();
		UnitUI.Apply_Inventory();
		
		PlayerData.instance.RemoveCharactorUI(UnitUI.WholeIdx);

		if(UnitUI.isreadyslot) {
			if(GameMain.instance.bNetworkPlayerData)
				PlayerData.instance.Save_ReadySlot_NET();
			else PlayerData.instance.Save_ReadySlot();
		}
		
		if(!UnitUI.isreadyslot) {
			PlayerData.instance.ReSortBench();
	        
			if(GameMain.instance.bNetworkPlayerData)
				PlayerData.instance.Save_HaveSlot_NET();
			else PlayerData.instance.Save_HaveSlot();
		}
	}

	/// <summary>
	/// Returns from a mode to the mode menu without moving the camera. The mode and slot flags
	/// clear, the slot displays close, and the frames hide. The star button is rechecked and the
	/// description is shown.
	/// </summary>
	public void OnBack() {
		expMode = false;
	 	mixMode = false;
		starMode = false;
	 	isSetMode = false;
	 	
	 	isSetUnit = false;
	 	isSetUnit2 = false;
		isSetUnit3 = false;
		
		if(Unit_ObjMan != null) {
			Unit_ObjMan.Close();
		}
		if(Unit_ObjMan2 != null) {
			Unit_ObjMan2.Close();
		}
		if(Unit_ObjMan3 != null) {
			Unit_ObjMan3.Close();
		}
		
		_BlockFrame_Mix.SetActiveRecursively(false);
		_BlockFrame_Essence.SetActiveRecursively(false);

		ModeSelect.gameObject.SetActiveRecursively(true);
		CheckStarPigMenuActive();

		ActiveButton.SetActiveRecursively(false);

		_DescObj.SetActiveRecursively(true);
	}

	/// <summary>
	/// Back-button handler, ignored while canClose is false. If the "02 - UnitMan" child is active,
	/// its MachineUnitManger handles the back action; otherwise the machine closes.
	/// </summary>
	public void CloseOrBack_SendMessage() {
		if(!canClose) return; 
		
		if(transform.FindChild("02 - UnitMan").gameObject.activeSelf == true) {
		    transform.FindChild("02 - UnitMan").GetComponent<MachineUnitManger>().OnBack();
		    return;
		}
		else {
			OnClose();  
			return;
		}
	}

	/// <summary>
	/// Returns the machine's own GameObject to callers that use it through IpanelDepthManager.
	/// </summary>
	public GameObject GetGameobject() {
		return this.gameObject;
	}
}
