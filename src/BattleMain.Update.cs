/*
 * Runs the battle as a per-frame state machine keyed on BATTLESTATE. BS_INIT waits until both
 * teams have units, sets up summons, guardians and AIs, and after a countdown goes to a boss taunt
 * or to the class-combo intro. The class-combo states lead to timed combat or to the elemental
 * dance battle, and both of those end in BS_ENDCOMBAT, which reports defeat or victory for
 * challenge, league, dungeon or stage play. The states share countdown fields (Delta_*), one-time
 * latches (Init_Taunt, InitClassCombo, ClassComboApply, CameraStartingApply, bEndMatch) and the
 * team health totals, which each combat frame recomputes and the end state reads. After the state
 * branch, function keys pause, resume or change speed, and VictoryAnimEvent sends the victory
 * event to the winners half a second after it starts.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using System;
using Attribute = System.Attribute;

public partial class BattleMain : MonoBehaviour
{
    /// <summary>
    /// Called once per frame. Each branch handles one state and may set a new BATTLESTATE, which is
    /// handled from the next frame on. A branch that returns early also skips the function-key
    /// checks at the bottom for that frame.
    /// </summary>
    void Update()
    {
        // While the flag is set, timeScale is written as 0.5 every frame. Clearing the flag does
        // not restore an earlier scale here.
        if (bUseSlowSpeed)
            Time.timeScale = 0.5f;

        if( BATTLESTATE == EBattleState.BS_INIT )
        {
            // bInitAIs gates the one-time setup. While either team list is empty the setup does
            // not run and the state stays in BS_INIT.
            if( bInitAIs == false )
            {
                if( team1Units.Count > 0 && team2Units.Count > 0 )
                {
                    // The flag is set before the setup calls, so every later frame goes to the
                    // countdown branch instead.
                    bInitAIs = true;
                    InitSummon();
                    InitGuardian();
                    SetTeam1AI();
                    SetTeam2AI();

                    // The intro countdown starts from InitTime. When it runs out, TauntObj decides
                    // between the taunt and the class-combo intro.
                    Delta_InitTime = InitTime;

                    //InitTime이후 여기는 한번만 들어옴.
                    battleUI.BossTauntDescMan.OnClose();
                    TauntObj = null;
                    // A non-null result routes the intro to BS_BOSSTAUNT once the countdown ends.
                    // A null result goes straight to the class-combo intro.
                    TauntObj = GetTauntUnitOBj();
                }    
            }
            else
            {
                // If InitTime is zero or less, this test fails from the start and no transition
                // out of BS_INIT happens in this branch.
                if( Delta_InitTime > 0f )
                {
                    Delta_InitTime -= Time.deltaTime;
                    if( Delta_InitTime <= 0f )
                    {
                        // Clamping to zero makes the test above fail on later frames, so the
                        // transition below happens once.
                        Delta_InitTime = 0f;

                        if( TauntObj != null )
                        {
                            // Clearing the latch lets the taunt state run its one-time setup on
                            // its first frame.
                            Init_Taunt = false;
                            BATTLESTATE = EBattleState.BS_BOSSTAUNT;
                        }
                        else
                        {
                            // Clearing the latch lets the class-combo state run its one-time setup
                            // on its first frame.
                            InitClassCombo = false;
                            BATTLESTATE = EBattleState.BS_CLASSCOMBO; 

                            // On the no-taunt path, every unit on both teams gets its AudioSource
                            // enabled at full volume and its animation re-enabled and played here.
                            foreach (BaseUnit unit in team1Units)
                    {
                        AudioSource source = unit.GetComponent<AudioSource>();
                        source.volume = 1f;
                        source.enabled = true;

                        unit.animation.enabled = true;
                        unit.animation.Play();
                    }
                    foreach (BaseUnit unit in team2Units)
                    {
                        AudioSource source = unit.GetComponent<AudioSource>();
                        source.volume = 1f;
                        source.enabled = true;

                        unit.animation.enabled = true;
                        unit.animation.Play();
                    }
                        }
                    }
                }
            }
        }//if( BATTLESTATE == EBattleState.BS_INIT )
        else if( BATTLESTATE == EBattleState.BS_COMEDOWN )
        {
            // The countdown runs until Delta_ComeDown is zero or less. The state then becomes
            // whatever NextBATTLESTATE holds at that moment.
            if( Delta_ComeDown > 0f )
            {
                Delta_ComeDown -= Time.deltaTime;
                
            }
            else
            {
                BATTLESTATE = NextBATTLESTATE;
            }
        }
        else if( BATTLESTATE == EBattleState.BS_BOSSTAUNT )
        {
            // One-time setup on the first frame of the taunt: UI, lighting, hiding of the other
            // units, and the taunt animation.
            if( Init_Taunt == false )
            {
                Init_Taunt = true;

                // Three seconds is the taunt length used when the taunting unit has no "taunt"
                // clip.
                TauntTime = 3.0f;
                battleUI.BossTauntDescMan.OnOpen();
                BaseUnit base_unit = TauntObj.GetComponent<BaseUnit>();
                if( base_unit != null )
                {
                    battleUI.BossTauntDescMan.Set( base_unit );
                }

                // The side background is switched on and the bottom objects and bottom renderer
                // are hidden while the taunt plays.
                battleUI.CameraEvent.BG_Side.SetActiveRecursively( true );

                bottom_outside_Obj.SetActiveRecursively( false );
                Bottom_Render.enabled = false;

                // The default lighting object is looked up by name only while the cached reference
                // is null.
                if ( Light_Default_Obj == null )
                {
                    Light_Default_Obj = GameObject.Find( "combat_lighting_set_default" ); 
                }

                // Whichever lighting set is current is hidden. If none is set yet, the default set
                // becomes LightObj first, so the same object is used later.
                if( LightObj != null )
                {
                    LightObj.SetActiveRecursively( false );
                }
                else
                {
                    LightObj = Light_Default_Obj;
                    LightObj.SetActiveRecursively( false );
                }
                // The taunt light is placed one unit above the taunting unit's position.
                TauntLightObj.SetActiveRecursively( true );
                TauntLightObj.transform.position = new Vector3(TauntObj.transform.position.x
                                                               , TauntObj.transform.position.y + 1f
                                                               , TauntObj.transform.position.z);
                // Every team1 unit is hidden by disabling all child renderers and its animation.
                foreach( BaseUnit unit in team1Units )
                {
                    Renderer[] _rendererList = unit.GetComponentsInChildren< Renderer >();
                    foreach( Renderer _rendererObj in _rendererList )
                    {
                        _rendererObj.enabled = false;
                    }
                    unit.animation.enabled = false;
                }
                // Team2 units are hidden the same way, except the one whose GameObject is
                // TauntObj. Only team2 is compared against TauntObj.
                foreach( BaseUnit unit in team2Units )
                {
                    if( TauntObj != unit.gameObject )
                    {
                        Renderer[] _rendererList = unit.GetComponentsInChildren< Renderer >();
                        foreach( Renderer _rendererObj in _rendererList )
                        {
                            _rendererObj.enabled = false;
                        }
                        unit.animation.enabled = false;
                    }
                    else
                    {
                        // The taunting unit's BaseUnit is disabled, and a newly added
                        // PreviewCharacterAnim plays "taunt" outside the battle logic.
                        BaseUnit baseunit = unit.gameObject.GetComponent< BaseUnit >();
                        baseunit.enabled = false;

                        PreviewCharacterAnim anim = unit.gameObject.AddComponent< PreviewCharacterAnim >();
                        anim.enabled = true;
                        anim.CrossFadeAnim_NotBattle( "taunt" );

                        // When the clip exists, its length replaces the 3 s default; for example,
                        // a 2.4 s clip gives TauntTime 2.4.
                        AnimationClip _aniClip = unit.gameObject.animation.GetClip( "taunt"  );
                        if( _aniClip != null ) 
                            TauntTime = _aniClip.length;
                        

                        AudioSource source = unit.GetComponent<AudioSource>();
                        source.volume = 1f;
                        source.enabled = true;
                    }
                }
                // The countdown starts from the taunt length chosen above, and the camera taunt
                // event starts on the taunting unit.
                Delta_TauntTime = TauntTime;

                battleUI.CameraEvent.StartTaunt( TauntObj );
            }
            

            // BossTauntDone is called on the frame the countdown drops below zero. After that the
            // counter stays negative and this block does nothing more.
            if( Delta_TauntTime > 0f )
            {
                Delta_TauntTime -= Time.deltaTime;
                if( Delta_TauntTime < 0f )
                {
                    BossTauntDone();
                }
            }
        } //if( BATTLESTATE == EBattleState.BS_BOSSTAUNT )
        else if( BATTLESTATE == EBattleState.BS_CLASSCOMBO )
        {
            // One-time setup: both teams' combo description managers run Apply and then Rebuild.
            // The countdown to the apply phase also starts here.
            if( InitClassCombo == false )
            {
                InitClassCombo = true;
                Delta_InitClassComboTime = InitClassComboTime;

                battleUI.team1ClassComboDescMan.Apply();
                battleUI.team2ClassComboDescMan.Apply();

                battleUI.team1ClassComboDescMan.Rebuild();
                battleUI.team2ClassComboDescMan.Rebuild();

            }
            // After InitClassComboTime seconds, ClassComboApply is cleared so the apply state
            // collects its units on its first frame.
            if( Delta_InitClassComboTime > 0f )
            {
                Delta_InitClassComboTime -= Time.deltaTime;

                if( Delta_InitClassComboTime < 0f )
                {
                    ClassComboApply = false;
                    BATTLESTATE = EBattleState.BS_CLASSCOMBOAPPLY;
                }
            }
        }
        else if( BATTLESTATE == EBattleState.BS_CLASSCOMBOAPPLY )
        {
            // Delta_WaitForClasCombo is a 10 s limit set when the units are collected. When it
            // runs out, ranges are restored and combat starts whether or not every supporting unit
            // has shot.
            if( Delta_WaitForClasCombo > 0f )
            {
                Delta_WaitForClasCombo -= Time.deltaTime;
                if( Delta_WaitForClasCombo < 0f )
                {
                    // Each unit gets back the range saved in Orign_attackRange when it was
                    // collected.
                    for( int i = 0; i < SupportingFireUnits.Count ; ++i )
                    {
                        SupportingFireUnits[i].attackRange_SCALED = SupportingFireUnits[i].Orign_attackRange;
                    }
                    SetTeam1AI();
                    SetTeam2AI();

                    BATTLESTATE = EBattleState.BS_COMBAT;
                    // The early return also skips the health totals and the function keys for this
                    // frame.
                    return;

                }
            }

            // One-time collection from slots 0 and 1 of each team's combo list, so each
            // ListClassComboDescUI needs at least two entries. Every combo in those slots whose
            // comboID is SupportingFire adds its listClassUnits.
            if( ClassComboApply == false )
            {
                Delta_WaitForClasCombo = 10f;
                // SupportingFireUnits and SupportingFireUnit_bShot are parallel lists. The flag at
                // index i belongs to unit i, so both are cleared together and filled together.
                SupportingFireUnits.Clear();
                SupportingFireUnit_bShot.Clear();
                ClassComboApply = true;
                ClassComboData classComboData;
                classComboData = battleUI.team1ClassComboDescMan.ListClassComboDescUI[0].classComboData;
                if( classComboData != null && classComboData.comboID == ClassComboID.SupportingFire )
                {
                    foreach (BaseUnit unit in classComboData.listClassUnits)
                    {
                        SupportingFireUnits.Add( unit );
                        SupportingFireUnit_bShot.Add( false );
                    }
                }

                classComboData = battleUI.team1ClassComboDescMan.ListClassComboDescUI[1].classComboData;
                if( classComboData != null && classComboData.comboID == ClassComboID.SupportingFire )
                {
                    foreach (BaseUnit unit in classComboData.listClassUnits)
                    {
                        SupportingFireUnits.Add( unit );
                        SupportingFireUnit_bShot.Add( false );
                    }
                }

                classComboData = battleUI.team2ClassComboDescMan.ListClassComboDescUI[0].classComboData;
                if( classComboData != null && classComboData.comboID == ClassComboID.SupportingFire )
                {
                    foreach (BaseUnit unit in classComboData.listClassUnits)
                    {
                        SupportingFireUnits.Add( unit );
                        SupportingFireUnit_bShot.Add( false );
                    }
                }

                classComboData = battleUI.team2ClassComboDescMan.ListClassComboDescUI[1].classComboData;
                if( classComboData != null && classComboData.comboID == ClassComboID.SupportingFire )
                {
                    foreach (BaseUnit unit in classComboData.listClassUnits)
                    {
                        SupportingFireUnits.Add( unit );
                        SupportingFireUnit_bShot.Add( false );
                    }
                }


                // Each collected unit's current range is saved and then set to 20 for this phase.
                // For example, range 3 is saved as Orign_attackRange 3, becomes 20, and is set
                // back to 3 by either exit of the phase.
                for( int i = 0 ; i < SupportingFireUnits.Count; ++i )
                {
                    SupportingFireUnits[i].Orign_attackRange = SupportingFireUnits[i].attackRange_SCALED;
                    SupportingFireUnits[i].attackRange_SCALED = 20f;
                }
            }
            
            // bSupportingFire is set true and then cleared by any unit whose bShot flag is still
            // false. Only those units are updated, with unscaled Time.deltaTime rather than
            // CombatSpeed.
            if( bSupportingFire == false )
            {
                bSupportingFire = true;
                for( int i = 0 ; i < SupportingFireUnits.Count; ++i )
                {
                    if( SupportingFireUnit_bShot[i] == false )
                    {
                        bSupportingFire = false;

                        // An exception from one unit's update is discarded, and the loop goes on
                        // to the next unit.
                        try
                        {
                            SupportingFireUnits[i].OnUpdate( Time.deltaTime );
                        }
                        catch (Exception ex)
                        {
                        }


                    }
                }

                // When no flag is false, which includes an empty list, ranges are restored, both
                // AIs are set again, and combat starts.
                if( bSupportingFire == true )
                {
                    for( int i = 0; i < SupportingFireUnits.Count ; ++i )
                    {
                        SupportingFireUnits[i].attackRange_SCALED = SupportingFireUnits[i].Orign_attackRange;
                    }
                    SetTeam1AI();
                    SetTeam2AI();

                    BATTLESTATE = EBattleState.BS_COMBAT;
                    return;
                }
            }


            // Team health totals are recomputed during this phase so the UI shows current values.
            // A failing read for one unit is discarded and that unit adds nothing.
            team1Health = 0f;
            for( int i = 0; i < team1Units.Count; ++i )
            {
                try
                {
                    team1Health += team1Units[i].hitPoints;
                }
                catch (Exception ex)
                {
                }
            }

            team2Health = 0f;
            for( int i = 0; i < team2Units.Count; ++i )
            {
                try
                {
                    team2Health += team2Units[i].hitPoints;
                }
                catch (Exception ex)
                {
                }
            }

            // The UI totals and battleUI.OnUpdate run only when battleUIInfo exists.
            if ( battleUIInfo != null )
            {
                battleUIInfo.Team1Health = team1Health;
                battleUIInfo.Team2Health = team2Health;

                battleUI.OnUpdate();
            }

        
        }
        else if( BATTLESTATE == EBattleState.BS_COMBAT )
        {
            // The battle timer counts down in unscaled seconds, not multiplied by CombatSpeed. The
            // display truncates it, so 59.7 shows as "59".
            m_battleTimer -= Time.deltaTime;
            {
                battleUI.GS_BattleTimer = ((int)m_battleTimer).ToString();
            }

            
            // Timeout fires once the truncated timer reaches 0, which means any value below 1.0.
            // The totals compared here are the ones summed on the previous combat frame.
            if ((int)m_battleTimer <= 0)
            {
                Debug.Log("team1Health=" + team1Health + ", team2Health =" + team2Health);
                // The higher total wins and a tie goes to team 2. The loser's total is zeroed,
                // which steers BS_ENDCOMBAT into that team's branch.
                if( team1Health > team2Health )
                {
                    team2Health = 0f;
                    StartCoroutine(VictoryAnimEvent(team1Units));
                }
                else
                {
                    team1Health = 0f;
                    StartCoroutine(VictoryAnimEvent(team2Units));
                }

                // bEndMatch is cleared so BS_ENDCOMBAT runs its result handling. This path does
                // not kill the losing units or fade the skill descriptions.
                bEndMatch = false;
                BATTLESTATE = EBattleState.BS_ENDCOMBAT;
                return;
            }


            // Holding PageUp or PageDown turns the camera by one unit of ROT_ABOUT per frame.
            if (Input.GetKey(KeyCode.PageUp))
            {
                clCamera.ROT_ABOUT += 1.0f;
            }
            if (Input.GetKey(KeyCode.PageDown))
            {
                clCamera.ROT_ABOUT -= 1.0f;
            }

            // Guardians advance by deltaTime scaled with CombatSpeed, the same step the units get
            // below.
            battleUI.team1GuardianMan.OnUpdate( Time.deltaTime * CombatSpeed );
            battleUI.team2GuardianMan.OnUpdate( Time.deltaTime * CombatSpeed );


            // Runs on the first frame of combat or of the dance battle, whichever comes first,
            // because both states share the CameraStartingApply latch. It applies the saved
            // double-speed setting, starts the camera setting, and enables audio on all units
            // except TauntObj.
            if (!CameraStartingApply)
            {
                if (PlayerData.instance != null)
                {
                    if( PlayerData.instance.x2Fast == true )
                    {
                        OnDoubleFast();
                    }
                }
                CameraStartingApply = true;
                battleUI.CameraEvent.StartSetting();
                AudioSource source;
                foreach (BaseUnit unit in team1Units)
                {
                    source = unit.GetComponent<AudioSource>();
                    source.volume = 1f;
                    source.enabled = true;
                }
                foreach (BaseUnit unit in team2Units)
                {
                    if (TauntObj != unit.gameObject)
                    {
                        source = unit.GetComponent<AudioSource>();
                        source.volume = 1f;
                        source.enabled = true;
                    }
                }
            }

            // bStartMatch is cleared and then set again after both team loops.
            bStartMatch = false;

            //SET PATH FINDING REQUESTS
            UpdatePathSearches();

            // Each unit advances by deltaTime × CombatSpeed; for example, 0.016 s at speed 2 is
            // 0.032. Its hitPoints are then added to the total. The two steps have separate try
            // blocks, so a failing update still lets the unit's health be counted.
            team1Health = 0f;
            for (int i = 0; i < team1Units.Count; ++i)
            {
                try
                {
                    team1Units[i].OnUpdate(Time.deltaTime * CombatSpeed);
                }
                catch (Exception ex)
                {
                }
                try
                {
                    team1Health += team1Units[i].hitPoints;
                }
                catch (Exception ex)
                {
                }
                // The ready flag is set once the loop reaches the last index, so any non-empty
                // team becomes ready. Nothing in this method clears it, and an empty team leaves
                // it unchanged.
                if (i == team1Units.Count-1)
                    team1_ready = true;
            }

            team2Health = 0f;
            for (int i = 0; i < team2Units.Count; ++i)
            {
                try
                {
                    team2Units[i].OnUpdate(Time.deltaTime * CombatSpeed);
                }
                catch (Exception ex)
                {
                }
                try
                {
                    team2Health += team2Units[i].hitPoints;
                }
                catch (Exception ex)
                {
                }
                if (i == team2Units.Count-1)
                    team2_ready = true;
            }

            // Win checks run only after both teams have become ready.
            bStartMatch = (team1_ready && team2_ready);

            if ( battleUIInfo != null )
            {
                battleUIInfo.Team1Health = team1Health;
                battleUIInfo.Team2Health = team2Health;

                battleUI.OnUpdate();
            }
            
            battleUI.SummonMan.OnUpdate( Time.deltaTime * CombatSpeed );
            Left_SkillDescManager.OnUpdate( Time.deltaTime * CombatSpeed );
            Right_SkillDescManager.OnUpdate( Time.deltaTime * CombatSpeed );
            battleUI.team1PortraitHPMan.OnUpdate( Time.deltaTime * CombatSpeed );
            battleUI.team2PortraitHPMan.OnUpdate( Time.deltaTime * CombatSpeed );

            if (bStartMatch)
            {
                // When CheckForNonHealers returns true for both teams, the battle switches to
                // BS_ELEMENTAL_DANCEBATTLE.
                Team1IsELEMENTALISTLEFT = CheckForNonHealers(ETeamType.TT_TEAM1);
                Team2IsELEMENTALISTLEFT = CheckForNonHealers(ETeamType.TT_TEAM2);

                if (Team1IsELEMENTALISTLEFT && Team2IsELEMENTALISTLEFT)
                {
                    BATTLESTATE = EBattleState.BS_ELEMENTAL_DANCEBATTLE;
                    return;
                }

                // Team 1's loss is tested first, so if both totals reach zero on the same frame,
                // team 2 wins. Every losing unit not already dead is set to 0 HP and OnDeath(null)
                // is called, which also covers the flee flags.
                if ( team1Health == 0 || bTeam1Flee )
                {
                    foreach (BaseUnit unit in team1Units)
                    {
                        if (unit.unitState != EUnitState.US_DEAD)
                        {
                            unit.hitPoints = 0f;
                            unit.OnDeath(null);
                        }
                    }
                    StartCoroutine(VictoryAnimEvent(team2Units));
                    // Both skill description panels are faded to alpha 0 when combat ends this
                    // way.
                    Left_SkillDescManager.Set_Alpha( 0f );
                    Right_SkillDescManager.Set_Alpha( 0f );
                    BATTLESTATE = EBattleState.BS_ENDCOMBAT;
                    return;
                }

                else if ( team2Health == 0 || bTeam2Flee )
                {
                    foreach (BaseUnit unit in team2Units)
                    {
                        if (unit.unitState != EUnitState.US_DEAD)
                        {
                            unit.hitPoints = 0f;
                            unit.OnDeath(null);
                        }
                    }
                    StartCoroutine(VictoryAnimEvent(team1Units));
                    Left_SkillDescManager.Set_Alpha( 0f );
                    Right_SkillDescManager.Set_Alpha( 0f );
                    BATTLESTATE = EBattleState.BS_ENDCOMBAT;
                    return;
                }
            }

        }
        else if (BATTLESTATE == EBattleState.BS_ELEMENTAL_DANCEBATTLE)
        {
            // The dance battle repeats combat's camera keys, guardian update, first-frame setup
            // and path searches. Its damage comes from a once-per-second tick instead of the
            // units' own attacks.
            if (Input.GetKey(KeyCode.PageUp))
            {
                clCamera.ROT_ABOUT += 1.0f;
            }
            if (Input.GetKey(KeyCode.PageDown))
            {
                clCamera.ROT_ABOUT -= 1.0f;
            }

            battleUI.team1GuardianMan.OnUpdate(Time.deltaTime * CombatSpeed);
            battleUI.team2GuardianMan.OnUpdate(Time.deltaTime * CombatSpeed);


            if (!CameraStartingApply)
            {
                if (PlayerData.instance != null)
                {
                    if (PlayerData.instance.x2Fast == true)
                    {
                        OnDoubleFast();
                    }
                }
                CameraStartingApply = true;
                battleUI.CameraEvent.StartSetting();
                AudioSource source;
                foreach (BaseUnit unit in team1Units)
                {
                    source = unit.GetComponent<AudioSource>();
                    source.volume = 1f;
                    source.enabled = true;
                }
                foreach (BaseUnit unit in team2Units)
                {
                    if (TauntObj != unit.gameObject)
                    {
                        source = unit.GetComponent<AudioSource>();
                        source.volume = 1f;
                        source.enabled = true;
                    }
                }
            }

            bStartMatch = false;

            //SET PATH FINDING REQUESTS
            UpdatePathSearches();

            team1Health = 0f;
            // The sums cross over: team2Attackdamage adds team1 units' baseAttackDamage and is
            // dealt to team 2, and team1Attackdamage adds team 2's and is dealt to team 1. Dead
            // units' attack values are counted too.
            float team2Attackdamage = 0.0f;

            for (int i = 0; i < team1Units.Count; ++i)
            {
                try
                {
                    team1Units[i].OnUpdate(Time.deltaTime * CombatSpeed);
                }
                catch (Exception ex)
                {
                }
                try
                {
                    team2Attackdamage += team1Units[i].baseAttackDamage;
                    team1Health += team1Units[i].hitPoints;
                    
                }
                catch (Exception ex)
                {
                }
            }

            team2Health = 0f;
            float team1Attackdamage = 0.0f;
            for (int i = 0; i < team2Units.Count; ++i)
            {
                try
                {
                    team2Units[i].OnUpdate(Time.deltaTime * CombatSpeed);
                }
                catch (Exception ex)
                {
                }
                try
                {
                    team1Attackdamage += team2Units[i].baseAttackDamage;
                    team2Health += team2Units[i].hitPoints;
                }
                catch (Exception ex)
                {
                }
            }



            // DanceDelta accumulates unscaled seconds, and its whole-second part triggers a tick
            // when it exceeds Dancebefore. For example, with DanceDelta at 2.3 and Dancebefore at
            // 1, one tick fires and Dancebefore becomes 2. At most one tick fires per frame, even
            // after a long frame.
            DanceDelta += Time.deltaTime;

            Danceafter = (int)DanceDelta;

            if (Dancebefore < Danceafter)
            {
                Dancebefore = Danceafter;

                for ( int i = 0; i < team1Units.Count; ++i )
                {
                    // Each tick, every living unit takes the opposing attack total divided by its
                    // team's full unit count, as pure damage with no source. For example, 90 split
                    // over 3 units is 30 each. Dead units still count in the divisor.
                    float _team1Damage = team1Attackdamage / (float)team1Units.Count;
                    if( team1Units[i].unitState != EUnitState.US_DEAD )
                    {
                        team1Units[i].TakeDamage( _team1Damage, null, EDamageType.DT_PURE);
                    }
                }

                for ( int i = 0; i < team2Units.Count; ++i )
                {
                    float _team2Damage = team2Attackdamage / (float)team2Units.Count;
                    if( team2Units[i].unitState != EUnitState.US_DEAD )
                    {
                        team2Units[i].TakeDamage( _team2Damage, null, EDamageType.DT_PURE);
                    }                       
                }
            }
            if ( battleUIInfo != null )
            {
                battleUIInfo.Team1Health = team1Health;
                battleUIInfo.Team2Health = team2Health;

                battleUI.OnUpdate();
            }
            // Every dance frame clears the camera shake lists, closes both guardians and clears
            // the skill descriptions. The summon manager gets unscaled deltaTime here.
            clCamera.cameraBigShakeList.Clear();
            clCamera.cameraSmallShakeList.Clear();
            clCamera.SHAKE = false;

            battleUI.SummonMan.OnUpdate( Time.deltaTime );
            battleUI.team1GuardianMan.CloseGuardian();
            battleUI.team2GuardianMan.CloseGuardian();
            Left_SkillDescManager.ClearSkillDescUI();
            Right_SkillDescManager.ClearSkillDescUI();
            battleUI.team1PortraitHPMan.OnUpdate( Time.deltaTime * CombatSpeed );
            battleUI.team2PortraitHPMan.OnUpdate( Time.deltaTime * CombatSpeed );

            // The loss checks use <= 0 and test team 1 first, then kill the losing side's
            // remaining units in the same way as in combat.
            if ( team1Health <= 0 || bTeam1Flee )
            {
                foreach (BaseUnit unit in team1Units)
                {
                    if (unit.unitState != EUnitState.US_DEAD)
                    {
                        unit.hitPoints = 0f;
                        unit.OnDeath(null);
                    }
                }
                StartCoroutine(VictoryAnimEvent(team2Units));
                Left_SkillDescManager.Set_Alpha( 0f );
                Right_SkillDescManager.Set_Alpha( 0f );
                BATTLESTATE = EBattleState.BS_ENDCOMBAT;
                return;
            }

            else if ( team2Health <= 0 || bTeam2Flee )
            {
                foreach (BaseUnit unit in team2Units)
                {
                    if (unit.unitState != EUnitState.US_DEAD)
                    {
                        unit.hitPoints = 0f;
                        unit.OnDeath(null);
                    }
                }
                StartCoroutine(VictoryAnimEvent(team1Units));
                Left_SkillDescManager.Set_Alpha( 0f );
                Right_SkillDescManager.Set_Alpha( 0f );
                BATTLESTATE = EBattleState.BS_ENDCOMBAT;
                return;
            }
        }
        else if( BATTLESTATE == EBattleState.BS_PAUSE )
        {

        }
        else if( BATTLESTATE == EBattleState.BS_ENDCOMBAT )
        {
            // Runs on every frame of the end state: it clears shake, closes guardians, clears
            // skill descriptions, and resets speed with OnOriginFast.
            clCamera.cameraBigShakeList.Clear();
            clCamera.cameraSmallShakeList.Clear();
            clCamera.SHAKE = false;

            battleUI.SummonMan.OnUpdate( Time.deltaTime );
            battleUI.team1GuardianMan.CloseGuardian();
            battleUI.team2GuardianMan.CloseGuardian();
            Left_SkillDescManager.ClearSkillDescUI();
            Right_SkillDescManager.ClearSkillDescUI();

            OnOriginFast();

            // In challenge mode, each dead team1 unit at index i is mapped through
            // m_team1WholeIdx[i], which must run parallel to team1Units, to the challenge item
            // with the same WholeIdx. That item is flagged to show its dead sprite. A matching
            // item that is not an Item_ChallengeSummonUnit makes the cast throw.
            if( PlayerData.instance.GetSetChallengeModeBattleFalg == true )
            {
                List< Item_ChallengeParent > GetSetChallengeSummonUnit = ChallengeMode.GetSetChallengeSummonUnit;
                if( GetSetChallengeSummonUnit != null )
                {
                    for( int i = 0 ; i < team1Units.Count; ++i )
                    {
                        if( team1Units[i].unitState == EUnitState.US_DEAD )
                        {
                            int deadIdx = m_team1WholeIdx[i];
                            foreach( Item_ChallengeParent t in GetSetChallengeSummonUnit )
                            {
                                if( t.WholeIdx == deadIdx )
                                {
                                    Item_ChallengeSummonUnit cast = (Item_ChallengeSummonUnit)t;
                                    cast.GetSetDeadSprite = true;
                                }
                            }
                        }                    
                    }
                }
            }


            // Team 1's loss is tested first. On the first frame, bEndMatchDelay latches the delay
            // from delay_victoryanimTick. When the delay has run out, the result is reported once
            // and bEndMatch then stops any repeat.
            if( team1Health <= 0f || bTeam1Flee == true )
            {
                if( bEndMatch == false)
                {
                    if( bEndMatchDelay == false )
                    {
                        delta_victoryanimTick = delay_victoryanimTick;
                        bEndMatchDelay = true;
                    }

                    if( delta_victoryanimTick > 0 )
                    {
                        delta_victoryanimTick -= Time.deltaTime;
                    }
                    else
                    {
                        // Without PlayerData the method returns on every frame after the delay,
                        // and bEndMatch stays false.
                        if (PlayerData.instance == null)
                        {
                            return;
                        }
                        //Chalegen
                        if( PlayerData.instance.GetSetChallengeModeBattleFalg )
                        {
                            battleUI.OnDefeatChallengeModeBattle(); 
                            bEndMatch = true;
                            bEndBgmPlay = true;
                        }

                        else if (PlayerData.instance.bLeague)
                        {
                            // In a league defeat, the abnormal-quit marker is cleared and saved,
                            // and then the result is sent with code 2 and both player names.
                            PlayerData.instance.PrevNotNormalQuit_PvP = false;
                            PlayerData.instance.PrevNotNormalQuit_PvP_OppName = string.Empty;
                            PlayerData.instance.Save_NotNormalQuit_PVP();
                            MDNetwork.Instance.WebRequestPVPResult( /* bVictory = 2 */ 2 , PlayerData.instance.Playername, GameMain.instance.oppName );

                            battleUI.OnDefeatLeague();

                            // 업적
                            PlayerData.instance.Achivement_value[0] += 1;
                            // Achievement counter 0 is increased, and Warmonger and Slaughterer
                            // are saved locally or over the network depending on
                            // bNetworkPlayerData.
                            if (GameMain.instance.bNetworkPlayerData == false)
                            {
                                PlayerData.instance.Save_One_Achivement(AchivementID.Warmonger);
                            }
                            else
                            {
                                PlayerData.instance.Save_Achvmnt_Warmonger_NET();
                            }
                            if ( GameMain.instance != null )
                            {
                                if (GameMain.instance.bNetworkPlayerData == false)
                                {
                                    PlayerData.instance.Save_One_Achivement(AchivementID.Slaughterer);
                                }
                                else
                                {
                                    PlayerData.instance.Save_Achvmnt_Slaughterer_NET();
                                }
                                PlayerData.instance.bCheckAchivement = false;
                            }

                            PlayerData.instance.bCheckAchivement = false;
                            bEndMatch = true;
                            bEndBgmPlay = true;
                        }
                        else
                        {
                            // A dungeon defeat passes Dungeonidx cast to DungeonID, and any other
                            // defeat passes Stageidx cast to StageID.
                            if( PlayerData.instance.bDungeon )
                            {
                                battleUI.OnDefeat( ( DungeonID ) PlayerData.instance.Dungeonidx );
                            }
                            else
                            {
                                battleUI.OnDefeat( ( StageID ) PlayerData.instance.Stageidx );
                            }

                            //업적
                            PlayerData.instance.Achivement_value[0] += 1;
                            if (GameMain.instance.bNetworkPlayerData == false)
                            {
                                PlayerData.instance.Save_One_Achivement(AchivementID.Warmonger);
                            }
                            else
                            {
                                PlayerData.instance.Save_Achvmnt_Warmonger_NET();
                            }
                            if ( GameMain.instance != null )
                            {
                                if (GameMain.instance.bNetworkPlayerData == false)
                                {
                                    PlayerData.instance.Save_One_Achivement(AchivementID.Slaughterer);
                                }
                                else
                                {
                                    PlayerData.instance.Save_Achvmnt_Slaughterer_NET();
                                }
                                PlayerData.instance.bCheckAchivement = false;
                            }
                            PlayerData.instance.bCheckAchivement = false;
                            bEndMatch = true;
                            bEndBgmPlay = true;
                        }
                    }
                }

                // bEndBgmPlay makes the music change happen once per result. bgmCnt 0 plays the
                // "defeat" clip, 2 stops the BGM, and any other value leaves the music as it is.
                if (bEndMatch && bEndBgmPlay)
                {
                    bEndBgmPlay = false;

                    if (SoundManager.instance != null && PlayerData.instance != null)
                    {
						if( PlayerData.instance.bgmCnt == 0)
                        	SoundManager.instance.PlayBGMAudioProcess(SoundManager.instance.GetBGAudioClip("defeat"), false, true);
                        else if (PlayerData.instance.bgmCnt == 2)
                            SoundManager.instance.StopBGMAudio();
                    }
                }
            }

            else if ( team2Health <= 0f || bTeam2Flee == true )
            {
                // Victory follows the same delay and once-only latch. A league win first clears
                // the abnormal-quit marker and sends result code 1.
                if( bEndMatch == false)
                {
                    if ( bEndMatchDelay == false )
                    {
                        delta_victoryanimTick = delay_victoryanimTick;
                        bEndMatchDelay = true;
                    }

                    if ( delta_victoryanimTick > 0 )
                    {
                        delta_victoryanimTick -= Time.deltaTime;
                    }
                    else
                    {
                        if (PlayerData.instance == null)
                        {
                            return;
                        }

                        //Chalegen
                        if( PlayerData.instance.GetSetChallengeModeBattleFalg )
                        {
                        }
                        else if (PlayerData.instance.bLeague)
                        {
                            PlayerData.instance.PrevNotNormalQuit_PvP = false;
                            PlayerData.instance.PrevNotNormalQuit_PvP_OppName = string.Empty;
                            PlayerData.instance.Save_NotNormalQuit_PVP();

                            MDNetwork.Instance.WebRequestPVPResult( /* bVictory = 1 */ 1 , PlayerData.instance.Playername, GameMain.instance.oppName );
                        }
                        

                        // The reward step is chosen by mode in order: challenge opens the
                        // challenge victory UI, dungeon requests the dungeon reward at
                        // battleDifficulty, league requests the PvP reward, and otherwise the
                        // stage reward is requested.
                        if ( PlayerData.instance != null )
                        {
                            if( PlayerData.instance.GetSetChallengeModeBattleFalg )
                            {
                                battleUI.OnVictoryByChallengeModeBattle();
                            }
                            else if( PlayerData.instance.bDungeon )
                            {
                                MDNetwork.Instance.WebRequestGetDungeonReward( PlayerData.instance.Dungeonidx,
                                    PlayerData.instance.battleDifficulty );
                            }
                            else if (PlayerData.instance.bLeague)
                            {
                                MDNetwork.Instance.WebRequestGetPvpReward();
                            }
                            else
                                MDNetwork.Instance.WebRequestGetStageReward( PlayerData.instance.Stageidx,
                                    PlayerData.instance.battleDifficulty );
                        }

                        //업적
                        PlayerData.instance.Achivement_value[0] += 1;
                        // Victory increases the same achievement counter and saves the same two
                        // achievements as defeat.
                        if (GameMain.instance.bNetworkPlayerData == false)
                        {
                            PlayerData.instance.Save_One_Achivement(AchivementID.Warmonger);
                        }
                        else
                        {
                            PlayerData.instance.Save_Achvmnt_Warmonger_NET();
                        }

                        if ( GameMain.instance != null )
                        {
                            if (GameMain.instance.bNetworkPlayerData == false)
                            {
                                PlayerData.instance.Save_One_Achivement(AchivementID.Slaughterer);
                            }
                            else
                            {
                                PlayerData.instance.Save_Achvmnt_Slaughterer_NET();
                            }
                            PlayerData.instance.bCheckAchivement = false;
                        }
                        PlayerData.instance.bCheckAchivement = false;


                        bEndMatch = true;
                        bEndBgmPlay = true;
                    }
                }

                // Same once-only music change as defeat, using the "victory" clip.
                if (bEndMatch && bEndBgmPlay)
                {
                    bEndBgmPlay = false;

                    if (SoundManager.instance != null && PlayerData.instance != null)
                    {
						if( PlayerData.instance.bgmCnt == 0)
                        	SoundManager.instance.PlayBGMAudioProcess(SoundManager.instance.GetBGAudioClip("victory"), false, true);
                        else if (PlayerData.instance.bgmCnt == 2)
                            SoundManager.instance.StopBGMAudio();
                    }
                }
            }

            

        }//if (BATTLESTATE == EBattleState.BS_ENDCOMBAT)

        // These keys are read on every frame that reaches the end of Update, whatever the state:
        // F1 pauses, F2 resumes, and F3 to F6 select quarter, half, normal or double speed.
        if (Input.GetKeyDown(KeyCode.F1))
        {
            OnPause();
        }
        if (Input.GetKeyDown(KeyCode.F2))
        {
            OnResume();
        }

        if (Input.GetKeyDown(KeyCode.F3))
        {
            //1/4배속
            OnQuarterFast();
        }
        if (Input.GetKeyDown(KeyCode.F4))
        {
            //1/2배속
            OnHalfFast();
        }
        if (Input.GetKeyDown(KeyCode.F5))
        {
            //1/1배속
            OnOriginFast();
        }
        if (Input.GetKeyDown(KeyCode.F6))
        {
            //2배속
            OnDoubleFast();
        }
        if (Input.GetKeyDown(KeyCode.F8))
        {
        }
        if (Input.GetKeyDown(KeyCode.F9))
        {
        }
        if (Input.GetKeyDown(KeyCode.F10))
        {
        }
        if (Input.GetKeyDown(KeyCode.F11))
        {
            // F11 calls both CreateInGameSkill methods with the defender's block skill and its
            // defensive tag.
            CreateInGameSkill_Left(EUnitID.C_DEFENDER, SkillID.block, SkillTag.defensive);
            CreateInGameSkill_Right(EUnitID.C_DEFENDER, SkillID.block, SkillTag.defensive);
        }

    }

    /// <summary>
    /// Waits 0.5 s of scaled game time, because WaitForSeconds follows Time.timeScale, and then
    /// sends EVT_VICTORY to each unit in the list that is not dead at that moment. A unit that dies
    /// during the wait gets no event.
    /// </summary>
    private IEnumerator VictoryAnimEvent( List<BaseUnit> units ) 
    {
        yield return new WaitForSeconds(0.5f);
        foreach (BaseUnit unit in units) 
        {
            if (unit.unitState != EUnitState.US_DEAD) 
            {
                unit.controller.SendEvent(EEventType.EVT_VICTORY);
            }
        }
    }
}
