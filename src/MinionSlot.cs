/*
 * Drives one unit slot in the party screens. Rebuild paints the unit's icon, level and rarity
 * stars. OnDrag lifts the unit onto the cursor, and OnPress on release moves or swaps it into the
 * slot under the finger through PartyManager, then saves and repaints the slot lists. OnClick
 * opens the unit info page or, in dismiss mode, a confirm page. Dismiss_Confirm_Yes and
 * Dismiss_Confirm_No close that page, and Yes removes the unit and updates achievement counters.
 * The dragged unit sits in the static _draggedUnit, shared by every slot, and Check_Set_Unit keeps
 * the last unit of a main squad in place.
 */
using UnityEngine;

public class MinionSlot : MonoBehaviour {
	public Warning					warningPage;

	public UnitInfoPage				unitinfo_page;

	public DismissConfirm			dimiss_confirmPage;
	public StageInfo				stageinfo;

	private PartyManager			_PartyManager;

	public PartyUnit				UnitData;
	/// <summary>
	/// Position of this slot in its list, -1 by default; it is the target index for moves into an
	/// empty slot and the squad key for Check_Set_Unit.
	/// </summary>
	public int						index = -1;

	public SlotType					slottype;

	UISprite						icon;
	UILabel							level;
	public UISprite					rarity;

	/// <summary>
	/// Marks an opponent's unit; only such slots open the enemy info view in stage info mode.
	/// </summary>
	public bool						isEnemy = false;

	/// <summary>
	/// Resolves the info, warning and dismiss pages by scene path, and finds icon, level and rarity
	/// under the parent.
	/// </summary>
	public void Start() {
		// find main game object
		Main main = Singleton< SceneManager >.Instance.GetScene< SceneInGame >().GetUIMenu().GetComponent< Main >();
		unitinfo_page = main.unitinfo_page;

		// SubUI is cached on PlayerData the first time any slot needs it.
		if( PlayerData.instance.SubUI == null ) {
			PlayerData.instance.SubUI = GameObject.Find( "04 - SubUI" );
		}
		dimiss_confirmPage = Utilities.Find( PlayerData.instance.SubUI.transform, "13 - DismissConfirm" ).GetComponent< DismissConfirm >();

		icon = Utilities.FindComponent< UISprite >( transform.parent, "icon" );
		level = Utilities.FindComponent< UILabel >( transform.parent, "level" );
		rarity = Utilities.FindComponent< UISprite >( transform.parent, "rarity" );

		warningPage = Utilities.Find( PlayerData.instance.SubUI.transform, "00 - Warning" ).GetComponent< Warning >();

		_PartyManager = PlayerData.instance._PartyManager;
	}

	public void Update()
	{
	}

	public void Rebuild()
	{
		// References still null are looked up one level higher, under the grandparent, rather than
		// the parent used by Start.
		if( icon == null ) {

			icon = Utilities.FindComponent< UISprite >( transform.parent.parent, "icon" );

		}
		if( level == null ) {

			level = Utilities.FindComponent< UILabel >( transform.parent.parent, "level" );

		}
        if (rarity == null)
        {

            rarity = Utilities.FindComponent<UISprite>(transform.parent.parent, "rarity");

        }

		// Three states: no character data hides everything, and an empty or zero unit ID dims icon
		// and level to half. Otherwise the sprite name is derived from the unit ID, stored back on
		// the unit and shown at full alpha.
		if( UnitData.myCharUI != null ) {
			if( UnitData.myCharUI.unitID != EUnitID.C_EMPTY && (int)UnitData.myCharUI.unitID != 0 ) {
				UnitData.myCharUI.spriteName = CharactorUI.ConvertUI( UnitData.myCharUI.unitID );

				icon.spriteName = UnitData.myCharUI.spriteName;
				icon.alpha = 1f;

				level.text = "Lv" + UnitData.myCharUI.lev;
				level.alpha = 1f;

                if (rarity != null)
                {
                    // Rarity value 0 shows one star, and Veteran through Legendary map to two
                    // through six stars; any other value hides the stars.
                    if ((int)UnitData.myCharUI.rarity == 0)
                    {
                        rarity.alpha = 1f;
                        rarity.spriteName = "star1";
                    }
                    else if (UnitData.myCharUI.rarity == Rarity.Veteran)
                    {
                        rarity.alpha = 1f;
                        rarity.spriteName = "star2";
                    }
                    else if (UnitData.myCharUI.rarity == Rarity.Elite)
                    {
                        rarity.alpha = 1f;
                        rarity.spriteName = "star3";
                    }
                    else if (UnitData.myCharUI.rarity == Rarity.Ace)
                    {
                        rarity.alpha = 1f;
                        rarity.spriteName = "star4";
                    }
                    else if (UnitData.myCharUI.rarity == Rarity.Hero)
                    {
                        rarity.alpha = 1f;
                        rarity.spriteName = "star5";
                    }
                    else if (UnitData.myCharUI.rarity == Rarity.Legendary)
                    {
                        rarity.alpha = 1f;
                        rarity.spriteName = "star6";
                    }
                    else
                    {
                        rarity.alpha = 0f;
                    }
                }
			}
			else {
				icon.alpha = 0.5f;

				level.text = "Lv" + UnitData.myCharUI.lev;
				level.alpha = 0.5f;

                if (rarity != null)
                {
                    rarity.alpha = 0f;
                }
			}
		}
		else {
			level.alpha = 0f;
			icon.alpha = 0f;

            if (rarity != null)
            {
                rarity.alpha = 0f;
            }
		}
	}

	/// <summary>
	/// Hides icon, level and stars without touching UnitData, so the slot looks vacant while its
	/// unit rides the cursor.
	/// </summary>
	void LookLikeEmpty() {
		if( icon == null ) {

			icon = Utilities.FindComponent< UISprite >( transform.parent.parent, "icon" );

		}
		if( level == null ) {

			level = Utilities.FindComponent< UILabel >( transform.parent.parent, "level" );

		}
        if (rarity == null)
        {

            rarity = Utilities.FindComponent<UISprite>(transform.parent.parent, "rarity");

        }

		level.alpha = 0f;
		icon.alpha = 0f;

        if (rarity != null)
        {
            rarity.alpha = 0f;
        }
	}

	void OnPress(bool isPressed)
    {
        // Drops are ignored in stage info mode, and the release must carry a dragged unit that has
        // character data.
        if (!PlayerData.instance.stageinfoMode)
        {
            if (!isPressed && _draggedUnit != null && _draggedUnit.myCharUI != null)
            {
                // The target is whatever NGUI last hit under the finger. A drop on anything
                // without a MinionSlot moves nothing, but the saving, repainting and drag reset
                // below still run.
                Collider col = UICamera.lastHit.collider;
                MinionSlot colSlot = (col != null) ? col.GetComponent<MinionSlot>() : null;

                if (colSlot != null)															// 터치하는 슬롯이 있을때..
                {
                    PartyUnit colSlot_Data = colSlot.UnitData;

                    // Onto an occupied slot the two units are swapped by whole index; onto an
                    // empty ready slot the unit moves to that slot's index. Dropping onto an empty
                    // have slot only logs.
                    if (slottype == SlotType.HaveSlot)											// have slot
                    {
                        if (colSlot.slottype == SlotType.HaveSlot)								// have -> have
                        {
                            if (colSlot.UnitData.myCharUI == null)
                            {
                                Debug.Log("have -> have(null)");
                            }
                            else
                            {
                                _PartyManager.SwapUnitToParty(_draggedUnit.WHEREIAM, _draggedUnit.myCharUI.WholeIdx, colSlot_Data.WHEREIAM, colSlot_Data.myCharUI.WholeIdx);
                                Debug.Log("have -> have");
                            }
                        }
                        else
                        {																		// have -> ready
                            if (colSlot.UnitData.myCharUI == null)
                            {																	// have -> ready(null)
                                _PartyManager.MoveUnitToParty_withIndex(_draggedUnit.WHEREIAM, _draggedUnit.myCharUI.WholeIdx, colSlot_Data.WHEREIAM, colSlot.index);

                                Debug.Log("have -> ready(null)");
                            }
                            else
                            {																	// have -> ready
                                _PartyManager.SwapUnitToParty(_draggedUnit.WHEREIAM, _draggedUnit.myCharUI.WholeIdx, colSlot_Data.WHEREIAM, colSlot_Data.myCharUI.WholeIdx);

                                Debug.Log("have -> ready");
                            }
                        }
                    }
                    else
                    {																			// ready slot

                        if (colSlot.slottype == SlotType.HaveSlot)								// ready -> have
                        {
                            if (colSlot.UnitData.myCharUI == null)
                            {																	// ready -> have(null)
                                // Leaving a ready slot for an empty have slot needs Check_Set_Unit
                                // to pass for this slot's index. If it fails, the warning page is
                                // shown and nothing moves.
                                if (Check_Set_Unit(index))
                                {
                                    _PartyManager.MoveUnitToParty(_draggedUnit.WHEREIAM, _draggedUnit.myCharUI.WholeIdx, colSlot_Data.WHEREIAM);

                                    Debug.Log( "test party move to m draggedUnit.WHEREIAM ="  + _draggedUnit.WHEREIAM + ",_draggedUnit.myCharUI.WholeIdx= "+ _draggedUnit.myCharUI.WholeIdx+",colSlot_Data.WHEREIAM ="+colSlot_Data.WHEREIAM  );

                                    Debug.Log("ready -> have(null)");
                                }
                                else
                                {
                                    if( warningPage == null ) {
                                        warningPage = Utilities.Find( PlayerData.instance.SubUI.transform, "00 - Warning" ).GetComponent< Warning >();
									}

                                    warningPage.gameObject.SetActiveRecursively(true);
                                    warningPage.Set("warning_title_PartyEdit", "warning_desc_PartyEidt", true);
                                }
                            }
                            else
                            {																	// ready -> have
                                _PartyManager.SwapUnitToParty(_draggedUnit.WHEREIAM, _draggedUnit.myCharUI.WholeIdx, colSlot_Data.WHEREIAM, colSlot_Data.myCharUI.WholeIdx);

                                Debug.Log("ready -> have");
                            }
                        }
                        else
                        {																		// ready -> ready
                            if (colSlot.UnitData.myCharUI == null)
                            {																	// ready -> ready(null)
                                _PartyManager.MoveUnitToParty_withIndex(_draggedUnit.WHEREIAM, _draggedUnit.myCharUI.WholeIdx, colSlot_Data.WHEREIAM, colSlot.index);

                                Debug.Log("ready -> ready(null)");
                            }
                            else
                            {																	// ready -> ready
                                _PartyManager.SwapUnitToParty(_draggedUnit.WHEREIAM, _draggedUnit.myCharUI.WholeIdx, colSlot_Data.WHEREIAM, colSlot_Data.myCharUI.WholeIdx);

                                Debug.Log("ready -> ready");
                            }
                        }
                    }
                }

				// Only local mode saves both slot lists here; in network mode this method saves
				// nothing.
				if( !GameMain.instance.bNetworkPlayerData  ) {
                    PlayerData.instance.Save_ReadySlot();
                    PlayerData.instance.Save_HaveSlot();
                }

				// Party editor mode repaints both lists, while party act mode repaints the ready
				// list and then the PartyAct UI.
				if( PlayerData.instance.partyEditorMode ) {
					Rebuild_ReadySlot();
					Rebuild_HaveSlot();
                }
                else if (PlayerData.instance.partyActMode)
                {
                    Rebuild_ReadySlot();
                }

                if (PlayerData.instance.partyActMode)
                {
					if( PlayerData.instance.SubUI == null ) {
						PlayerData.instance.SubUI = GameObject.Find( "04 - SubUI" );
					}

                    GameObject knightScene = Singleton<SceneManager>.Instance.GetScene("Knight Root");

                    // When Knight Root is missing the method returns here, before the cursor is
                    // cleared and _draggedUnit is reset.
                    if (knightScene == null)
                    {
                        Debug.LogError("Not Found Node : Knight Root");
                        return;
                    }

                    Transform UI = knightScene.transform.Find("UI");
                    PartyAct partyAct_instance = UI.GetComponent<PartyAct>();
                    partyAct_instance.Rebuild();
                }

				// Clearing the cursor and the shared drag reference lets the next OnDrag on any
				// slot start a new drag.
				UICursor.Clear();
				_draggedUnit = null;
			}
		}
	}

	/// <summary>
	/// Finds the have list under the Party Edit page of SubUI by name on each call, then reapplies
	/// it.
	/// </summary>
	public void Rebuild_HaveSlot()
	{
		Transform p_trm = Utilities.Find( GameObject.Find( "04 - SubUI" ).transform, "03 - Party Edit" );
		HaveSlotManager haveSlot_instance = Utilities.Find( p_trm, "HaveSlot" ).GetComponent< HaveSlotManager >();
		haveSlot_instance.ApplyHaveSlot();
	}

	/// <summary>
	/// Reapplies the ready list found at UI/BottomLeft/List under the Knight Root scene, and logs
	/// and returns if that scene is missing.
	/// </summary>
	public void Rebuild_ReadySlot()
	{
        GameObject knightScene = Singleton<SceneManager>.Instance.GetScene("Knight Root");

        if (knightScene == null)
        {
            Debug.LogError("Not Found Node : Knight Root");
            return;
        }

        Transform readySlot = knightScene.transform.Find("UI/BottomLeft/List");
        ReadySlotManager readySlot_instance = readySlot.GetComponent<ReadySlotManager>();
        readySlot_instance.ApplyReadySlot();
	}

	/// <summary>
	/// Does nothing for a slot without character data. In dismiss mode a unit may be dismissed if
	/// Check_Set_Unit passes or it is not on a ready slot; otherwise the warning page is shown. The
	/// confirm page receives this slot's transform as its target.
	/// </summary>
	void OnClick()	{
		if (UnitData.myCharUI != null) {
			if( PlayerData.instance.partyDismissMode ) {
				if( Check_Set_Unit( index ) ) {
					dimiss_confirmPage.gameObject.SetActiveRecursively( true );
					dimiss_confirmPage.Set( "desc_dismiss_confirm", UnitData );
					dimiss_confirmPage._target = transform;
				}
				else {
					if( !UnitData.myCharUI.isreadyslot ) {
						dimiss_confirmPage.gameObject.SetActiveRecursively( true );
						dimiss_confirmPage.Set( "desc_dismiss_confirm", UnitData );
						dimiss_confirmPage._target = transform;
					}
					else {
						if( warningPage == null ) {
							warningPage = Utilities.Find( PlayerData.instance.SubUI.transform, "00 - Warning" ).GetComponent< Warning >();
						}

						warningPage.gameObject.SetActiveRecursively( true );
						warningPage.Set( "warning_title_PartyEdit", "warning_desc_PartyEidt", true );
					}
				}
			}
			else if( PlayerData.instance.stageinfoMode && isEnemy && !unitinfo_page.gameObject.active ) {
				// 정보창
				if( stageinfo != null ) {
					unitinfo_page.gameObject.SetActiveRecursively( true );
					// The page's Start is called by hand after activation, before its data is set.
					unitinfo_page.Start();
					unitinfo_page.SetUnitData_Enemy( UnitData.myCharUI, stageinfo.oppLeagueItems, stageinfo );
				}
				else {
					unitinfo_page.gameObject.SetActiveRecursively( true );
					unitinfo_page.Start();
					System.Collections.Generic.List< LeagueItem >	temptempLeaguelist = new System.Collections.Generic.List< LeagueItem >();
					temptempLeaguelist.Clear();
					unitinfo_page.SetUnitData_Enemy( UnitData.myCharUI, temptempLeaguelist, null );
				}
            }
			else if( !unitinfo_page.gameObject.active ) {
                // 정보창
                unitinfo_page.gameObject.SetActiveRecursively(true);
                unitinfo_page.Start();
				unitinfo_page.SetUnitData( UnitData.myCharUI );
            }
		}
	}

	/// <summary>
	/// A drag starts once per press, only in party editor mode and outside stage info and dismiss
	/// modes. BasedOnDelta lets NGUI decide from the finger's movement whether a click is still
	/// sent; the slot is then hidden and the unit's sprite follows the cursor.
	/// </summary>
	void OnDrag (Vector2 delta) {
		if (_draggedUnit == null && UnitData.myCharUI != null && PlayerData.instance.partyEditorMode
		    && !PlayerData.instance.stageinfoMode && !PlayerData.instance.partyDismissMode) {
			UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
			_draggedUnit = UnitData;
			LookLikeEmpty();
			UpdateCursor();
		}
	}

	/// <summary>
	/// The cursor sprite is taken from this slot's icon atlas, using the name Rebuild stored on the
	/// unit.
	/// </summary>
	void UpdateCursor () {
		if (_draggedUnit.myCharUI != null)
			UICursor.Set(icon.atlas, _draggedUnit.myCharUI.spriteName);
		else
			UICursor.Clear();
	}

	/// <summary>
	/// The parameter hides the UnitData field, so the unit removed is the one passed in. The unit
	/// is removed by whole index, and the list it came from is reapplied and saved by mode.
	/// </summary>
	public void Dismiss_Confirm_Yes( PartyUnit UnitData ) {
		dimiss_confirmPage._target = null;
		dimiss_confirmPage.gameObject.SetActiveRecursively( false );

		PlayerData.instance.SalaryCheck = false;

		if( PlayerData.instance.SubUI == null ) {
			PlayerData.instance.SubUI = GameObject.Find( "04 - SubUI" );
		}
		PartyEdit partyEdit_instance = Utilities.FindComponent< PartyEdit >( PlayerData.instance.SubUI.transform, "03 - Party Edit" );

		// A ready-slot unit also repaints PartyAct. If that component is missing, the method logs
		// and returns before any achievement counter changes.
		if( UnitData.myCharUI.isreadyslot ) {
			PlayerData.instance.RemoveCharactorUI( UnitData.myCharUI.WholeIdx );

			partyEdit_instance.readySlot.ApplyReadySlot();
			if( GameMain.instance.bNetworkPlayerData  ) {
				PlayerData.instance.Save_ReadySlot_NET();
			}
			else {
				PlayerData.instance.Save_ReadySlot();
			}

            PartyAct partyAct_instance = Singleton<SceneManager>.Instance.GetScene<SceneKnight>().GetUI().GetComponent<PartyAct>();

            if (partyAct_instance == null)
            {
                Debug.LogError("Not Found Node : Knight Root");
                return;
            }

            partyAct_instance.Rebuild();
        }
		else {
			PlayerData.instance.RemoveCharactorUI( UnitData.myCharUI.WholeIdx );
			// Bench units are re-sorted after the removal and before the have list is repainted.
			PlayerData.instance.ReSortBench();

			partyEdit_instance.haveSlot.ApplyHaveSlot();
			if( GameMain.instance.bNetworkPlayerData  ) {
				PlayerData.instance.Save_HaveSlot_NET();
			}
			else {
				PlayerData.instance.Save_HaveSlot();
			}
		}

		// Each counter change is saved locally or over the network, but only BadBoss is checked at
		// the end.
		PlayerData.instance.Achivement_value[ 13 ]--;		// 군벌장
		if( !GameMain.instance.bNetworkPlayerData ) {
			PlayerData.instance.Save_One_Achivement( AchivementID.Warlord );
		}
		else {
			PlayerData.instance.Save_Achvmnt_Warlord_NET();
		}

		// Dismissing a level 12 unit lowers counter 17 by 12.
		PlayerData.instance.Achivement_value[ 17 ] = PlayerData.instance.Achivement_value[ 17 ] - UnitData.myCharUI.lev;		// 경력의 기사단
		if( !GameMain.instance.bNetworkPlayerData ) {
			PlayerData.instance.Save_One_Achivement( AchivementID.ExpertKnitage );
		}
		else {
			PlayerData.instance.Save_Achvmnt_ExpertKnitage_NET();
		}

		// Only Hero and Legendary units change their own counters (15 and 16); other rarities
		// leave both unchanged.
		if( UnitData.myCharUI.rarity == Rarity.Hero ) {
			PlayerData.instance.Achivement_value[ 15 ]--;		// 정예의 기사단
			if( !GameMain.instance.bNetworkPlayerData ) {
				PlayerData.instance.Save_One_Achivement( AchivementID.EliteKnightage );
			}
			else {
				PlayerData.instance.Save_Achvmnt_EliteKnightage_NET();
			}
		}
		else if( UnitData.myCharUI.rarity == Rarity.Legendary ) {
			PlayerData.instance.Achivement_value[ 16 ]--;		// 전설의 기사단
			if( !GameMain.instance.bNetworkPlayerData ) {
				PlayerData.instance.Save_One_Achivement( AchivementID.UniqueKnightage );
			}
			else {
				PlayerData.instance.Save_Achvmnt_UniqueKnightage_NET();
			}
		}

		PlayerData.instance.Achivement_value[ 21 ]++;
		
		if( !GameMain.instance.bNetworkPlayerData ) {
			PlayerData.instance.Save_One_Achivement( AchivementID.BadBoss );
		}
		else {
			PlayerData.instance.Save_Achvmnt_BadBoss_NET();
		}

		PlayerData.instance.AchivementMan.Check_One_Achivement( AchivementID.BadBoss );

	}

	/// <summary>
	/// Closes the confirm page and drops its target without changing any data.
	/// </summary>
	public void Dismiss_Confirm_No() {
		dimiss_confirmPage._target = null;
		dimiss_confirmPage.gameObject.SetActiveRecursively( false );
	}

	/// <summary>
	/// Static, so all slots share it: OnDrag sets it, and OnPress reads and clears it on release.
	/// </summary>
	protected static PartyUnit		_draggedUnit;

	/// <summary>
	/// Maps a ready-slot index to its squad, five slots each: 0-4 is squad 1 and 20-24 is squad 5.
	/// Returns false only when the squad has one unit or fewer and is flagged as a main squad. An
	/// index outside 0-24 (a reserve place) returns true.
	/// </summary>
	public bool Check_Set_Unit( int index ) {
		// partyindex stays -1 when index is outside 0-24; the null group then returns true before
		// the array is read.
		int		partyindex = -1;
		PartyGroup	tmpPartygroup = null;

		if( index >= 0 && index < 5 ) {			// 0 ~ 4 	1부대
			partyindex = 0;
			tmpPartygroup = PlayerData.instance._PartyManager.GetPartyByID( EPartyID.PID_PARTY1 );
		}
		else {
			if( index >= 5 && index < 10 ) {		// 5 ~ 9	2부대
				partyindex = 1;
				tmpPartygroup = PlayerData.instance._PartyManager.GetPartyByID( EPartyID.PID_PARTY2 );
			}
			else {
				if( index >= 10 && index < 15 ) {	// 10 ~ 14	3부대
					partyindex = 2;
					tmpPartygroup = PlayerData.instance._PartyManager.GetPartyByID( EPartyID.PID_PARTY3 );
				}
				else {
					if( index >= 15 && index < 20 ) {	// 15 ~ 19	4부대
						partyindex = 3;
						tmpPartygroup = PlayerData.instance._PartyManager.GetPartyByID( EPartyID.PID_PARTY4 );
					}
					else {
						if( index >= 20 && index < 25 ) {	// 20 ~ 24	5부대
							partyindex = 4;
							tmpPartygroup = PlayerData.instance._PartyManager.GetPartyByID( EPartyID.PID_PARTY5 );
						}
					}
				}
			}
		}

		// A reserve place (index -1) belongs to no squad: its unit may always leave.
		if( tmpPartygroup == null || tmpPartygroup.COUNT > 1 ) {
			return true;
		}
		else {
			// Index 7 falls in squad 2 (partyindex 1): with one unit left there and
			// PartyslotbMain[1] true, the move is refused.
			if( PlayerData.instance.PartyslotbMain[ partyindex ] ) {
				return false;
			}
			else {
				return true;
			}
		}
	}
}
