/*
 * Fills BattleMain's per-team unit and equipment ID lists, either from the battleSetup object or
 * from party lists passed in by the caller, and hands those IDs to
 * OBJFACTORY.SmartAddPartyObjects. Both InitBattleMain overloads then run the same closing order:
 * InitTeams, InitIngameUIs, and finally the portrait HP panels. The bUseBattleSetup and
 * isEditorMode flags choose the data source throughout: summon, guardian and guardian-effect setup
 * each read battleSetup first, then live game data outside editor mode, and otherwise do nothing.
 * Spawn points are read from named scene objects, and guardian skill effects are spawned under
 * GuardianEffect with a screen side that depends on the guardian and team.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class BattleMain : MonoBehaviour
{
	/// <summary>
	/// Appends twelve positions in a fixed order, team 1 slots 1–6 and then team 2 slots 1–6, so
	/// indices 0–5 belong to team 1 and 6–11 to team 2. The list is not cleared first, so a second
	/// call appends another twelve. Each named object must exist in the scene, or the .transform
	/// access on the null that GameObject.Find returns throws.
	/// </summary>
	private void GetSpawnLocations(){
		spawnLocations.Add(GameObject.Find("SpawnLoc_Team11").transform.position);
		spawnLocations.Add(GameObject.Find("SpawnLoc_Team12").transform.position);
		spawnLocations.Add(GameObject.Find("SpawnLoc_Team13").transform.position);
		spawnLocations.Add(GameObject.Find("SpawnLoc_Team14").transform.position);
		spawnLocations.Add(GameObject.Find("SpawnLoc_Team15").transform.position);
		spawnLocations.Add(GameObject.Find("SpawnLoc_Team16").transform.position);
		
		spawnLocations.Add(GameObject.Find("SpawnLoc_Team21").transform.position);
		spawnLocations.Add(GameObject.Find("SpawnLoc_Team22").transform.position);
		spawnLocations.Add(GameObject.Find("SpawnLoc_Team23").transform.position);
		spawnLocations.Add(GameObject.Find("SpawnLoc_Team24").transform.position);
		spawnLocations.Add(GameObject.Find("SpawnLoc_Team25").transform.position);
		spawnLocations.Add(GameObject.Find("SpawnLoc_Team26").transform.position);
	}
	
	/// <summary>
	/// Editor/test entry point. With bUseBattleSetup, each occupied slot appends one entry to every
	/// team list, so index k lines up across team1UnitIDs, team1WeapIDs and the other lists. Empty
	/// slots are skipped, which shifts later units down: if Team1_Slot1 is C_NONE and Slot2 is set,
	/// Slot2's data lands at index 0. No list is cleared here, so the ID lists carry over whatever
	/// they already held.
	/// </summary>
	public void InitBattleMain() {
		// battleUIInfo is refreshed only when battleUI exists; otherwise it keeps its earlier
		// value.
		if( battleUI != null ) {
			battleUI.OnInit();
			battleUIInfo = battleUI.GetBattleUIInfo();
		}

		if( bUseBattleSetup ) {
			// team1 (use BattleSetup)
			if( battleSetup.Team1_Slot1 != EUnitID.C_NONE ) {
				team1UnitIDs.Add( battleSetup.Team1_Slot1 );
				team1WeapIDs.Add( battleSetup.weapItemT1S1 );
				team1WeapRankIDs.Add( battleSetup.weapItemRankT1S1 );
				team1ShieldIDs.Add( battleSetup.shieldItemT1S1 );
				team1ShieldRankIDs.Add( battleSetup.shieldItemRankT1S1 );
				team1ArmorIDs.Add( battleSetup.armorItemT1S1 );
				team1ArmorRankIDs.Add( battleSetup.armorItemRankT1S1 );
				team1MoveIDs.Add( battleSetup.movementItemT1S1 );
				team1MoveRankIDs.Add( battleSetup.movementItemRankT1S1 );
				team1AccessIDs.Add( battleSetup.accessItemT1S1 );
				team1AccessRankIDs.Add( battleSetup.accessItemRankT1S1 );
			}
			
			if( battleSetup.Team1_Slot2 != EUnitID.C_NONE ) {
				team1UnitIDs.Add( battleSetup.Team1_Slot2 );
				team1WeapIDs.Add( battleSetup.weapItemT1S2 );
				team1WeapRankIDs.Add( battleSetup.weapItemRankT1S2 );
				team1ShieldIDs.Add( battleSetup.shieldItemT1S2 );
				team1ShieldRankIDs.Add( battleSetup.shieldItemRankT1S2 );
				team1ArmorIDs.Add( battleSetup.armorItemT1S2 );
				team1ArmorRankIDs.Add( battleSetup.armorItemRankT1S2 );
				team1MoveIDs.Add( battleSetup.movementItemT1S2 );
				team1MoveRankIDs.Add( battleSetup.movementItemRankT1S2 );
				team1AccessIDs.Add( battleSetup.accessItemT1S2 );
				team1AccessRankIDs.Add( battleSetup.accessItemRankT1S2 );
			}
			
			if( battleSetup.Team1_Slot3 != EUnitID.C_NONE ) {
				team1UnitIDs.Add( battleSetup.Team1_Slot3 );
				team1WeapIDs.Add( battleSetup.weapItemT1S3 );
				team1WeapRankIDs.Add( battleSetup.weapItemRankT1S3 );
				team1ShieldIDs.Add( battleSetup.shieldItemT1S3 );
				team1ShieldRankIDs.Add( battleSetup.shieldItemRankT1S3 );
				team1ArmorIDs.Add( battleSetup.armorItemT1S3 );
				team1ArmorRankIDs.Add( battleSetup.armorItemRankT1S3 );
				team1MoveIDs.Add( battleSetup.movementItemT1S3 );
				team1MoveRankIDs.Add( battleSetup.movementItemRankT1S3 );
				team1AccessIDs.Add( battleSetup.accessItemT1S3 );
				team1AccessRankIDs.Add( battleSetup.accessItemRankT1S3 );
			}
			
			if( battleSetup.Team1_Slot4 != EUnitID.C_NONE ) {
				team1UnitIDs.Add( battleSetup.Team1_Slot4 );
				team1WeapIDs.Add( battleSetup.weapItemT1S4 );
				team1WeapRankIDs.Add( battleSetup.weapItemRankT1S4 );
				team1ShieldIDs.Add( battleSetup.shieldItemT1S4 );
				team1ShieldRankIDs.Add( battleSetup.shieldItemRankT1S4 );
				team1ArmorIDs.Add( battleSetup.armorItemT1S4 );
				team1ArmorRankIDs.Add( battleSetup.armorItemRankT1S4 );
				team1MoveIDs.Add( battleSetup.movementItemT1S4 );
				team1MoveRankIDs.Add( battleSetup.movementItemRankT1S4 );
				team1AccessIDs.Add( battleSetup.accessItemT1S4 );
				team1AccessRankIDs.Add( battleSetup.accessItemRankT1S4 );
			}
			
			if( battleSetup.Team1_Slot5 != EUnitID.C_NONE ) {
				team1UnitIDs.Add( battleSetup.Team1_Slot5 );
				team1WeapIDs.Add( battleSetup.weapItemT1S5 );
				team1WeapRankIDs.Add( battleSetup.weapItemRankT1S5 );
				team1ShieldIDs.Add( battleSetup.shieldItemT1S5 );
				team1ShieldRankIDs.Add( battleSetup.shieldItemRankT1S5 );
				team1ArmorIDs.Add( battleSetup.armorItemT1S5 );
				team1ArmorRankIDs.Add( battleSetup.armorItemRankT1S5 );
				team1MoveIDs.Add( battleSetup.movementItemT1S5 );
				team1MoveRankIDs.Add( battleSetup.movementItemRankT1S5 );
				team1AccessIDs.Add( battleSetup.accessItemT1S5 );
				team1AccessRankIDs.Add( battleSetup.accessItemRankT1S5 );
			}
			
			if( battleSetup.Team1_Slot6 != EUnitID.C_NONE ) {
				team1UnitIDs.Add( battleSetup.Team1_Slot6 );
				team1WeapIDs.Add( battleSetup.weapItemT1S6 );
				team1WeapRankIDs.Add( battleSetup.weapItemRankT1S6 );
				team1ShieldIDs.Add( battleSetup.shieldItemT1S6 );
				team1ShieldRankIDs.Add( battleSetup.shieldItemRankT1S6 );
				team1ArmorIDs.Add( battleSetup.armorItemT1S6 );
				team1ArmorRankIDs.Add( battleSetup.armorItemRankT1S6 );
				team1MoveIDs.Add( battleSetup.movementItemT1S6 );
				team1MoveRankIDs.Add( battleSetup.movementItemRankT1S6 );
				team1AccessIDs.Add( battleSetup.accessItemT1S6 );
				team1AccessRankIDs.Add( battleSetup.accessItemRankT1S6 );
			}
			
			
			
			// team2 (use BattleSetup)
			
			
			if( battleSetup.Team2_Slot1 != EUnitID.C_NONE ) {
				// Team 2 follows the same rule: one parallel entry per occupied slot, with empty
				// slots skipped.
				team2UnitIDs.Add( battleSetup.Team2_Slot1 );
				team2WeapIDs.Add( battleSetup.weapItemT2S1 );
				team2WeapRankIDs.Add( battleSetup.weapItemRankT2S1 );
				team2ShieldIDs.Add( battleSetup.shieldItemT2S1 );
				team2ShieldRankIDs.Add( battleSetup.shieldItemRankT2S1 );
				team2ArmorIDs.Add( battleSetup.armorItemT2S1 );
				team2ArmorRankIDs.Add( battleSetup.armorItemRankT2S1 );
				team2MoveIDs.Add( battleSetup.movementItemT2S1 );
				team2MoveRankIDs.Add( battleSetup.movementItemRankT2S1 );
				team2AccessIDs.Add( battleSetup.accessItemT2S1 );
				team2AccessRankIDs.Add( battleSetup.accessItemRankT2S1 );
			}
			
			if( battleSetup.Team2_Slot2 != EUnitID.C_NONE ) {
				team2UnitIDs.Add( battleSetup.Team2_Slot2 );
				team2WeapIDs.Add( battleSetup.weapItemT2S2 );
				team2WeapRankIDs.Add( battleSetup.weapItemRankT2S2 );
				team2ShieldIDs.Add( battleSetup.shieldItemT2S2 );
				team2ShieldRankIDs.Add( battleSetup.shieldItemRankT2S2 );
				team2ArmorIDs.Add( battleSetup.armorItemT2S2 );
				team2ArmorRankIDs.Add( battleSetup.armorItemRankT2S2 );
				team2MoveIDs.Add( battleSetup.movementItemT2S2 );
				team2MoveRankIDs.Add( battleSetup.movementItemRankT2S2 );
				team2AccessIDs.Add( battleSetup.accessItemT2S2 );
				team2AccessRankIDs.Add( battleSetup.accessItemRankT2S2 );
			}
			
			if( battleSetup.Team2_Slot3 != EUnitID.C_NONE ) {
				team2UnitIDs.Add( battleSetup.Team2_Slot3 );
				team2WeapIDs.Add( battleSetup.weapItemT2S3 );
				team2WeapRankIDs.Add( battleSetup.weapItemRankT2S3 );
				team2ShieldIDs.Add( battleSetup.shieldItemT2S3 );
				team2ShieldRankIDs.Add( battleSetup.shieldItemRankT2S3 );
				team2ArmorIDs.Add( battleSetup.armorItemT2S3 );
				team2ArmorRankIDs.Add( battleSetup.armorItemRankT2S3 );
				team2MoveIDs.Add( battleSetup.movementItemT2S3 );
				team2MoveRankIDs.Add( battleSetup.movementItemRankT2S3 );
				team2AccessIDs.Add( battleSetup.accessItemT2S3 );
				team2AccessRankIDs.Add( battleSetup.accessItemRankT2S3 );
			}
			
			if( battleSetup.Team2_Slot4 != EUnitID.C_NONE ) {
				team2UnitIDs.Add( battleSetup.Team2_Slot4 );
				team2WeapIDs.Add( battleSetup.weapItemT2S4 );
				team2WeapRankIDs.Add( battleSetup.weapItemRankT2S4 );
				team2ShieldIDs.Add( battleSetup.shieldItemT2S4 );
				team2ShieldRankIDs.Add( battleSetup.shieldItemRankT2S4 );
				team2ArmorIDs.Add( battleSetup.armorItemT2S4 );
				team2ArmorRankIDs.Add( battleSetup.armorItemRankT2S4 );
				team2MoveIDs.Add( battleSetup.movementItemT2S4 );
				team2MoveRankIDs.Add( battleSetup.movementItemRankT2S4 );
				team2AccessIDs.Add( battleSetup.accessItemT2S4 );
				team2AccessRankIDs.Add( battleSetup.accessItemRankT2S4 );
			}
			
			if( battleSetup.Team2_Slot5 != EUnitID.C_NONE ) {
				team2UnitIDs.Add( battleSetup.Team2_Slot5 );
				team2WeapIDs.Add( battleSetup.weapItemT2S5 );
				team2WeapRankIDs.Add( battleSetup.weapItemRankT2S5 );
				team2ShieldIDs.Add( battleSetup.shieldItemT2S5 );
				team2ShieldRankIDs.Add( battleSetup.shieldItemRankT2S5 );
				team2ArmorIDs.Add( battleSetup.armorItemT2S5 );
				team2ArmorRankIDs.Add( battleSetup.armorItemRankT2S5 );
				team2MoveIDs.Add( battleSetup.movementItemT2S5 );
				team2MoveRankIDs.Add( battleSetup.movementItemRankT2S5 );
				team2AccessIDs.Add( battleSetup.accessItemT2S5 );
				team2AccessRankIDs.Add( battleSetup.accessItemRankT2S5 );
			}
			
			if( battleSetup.Team2_Slot6 != EUnitID.C_NONE ) {
				team2UnitIDs.Add( battleSetup.Team2_Slot6 );
				team2WeapIDs.Add( battleSetup.weapItemT2S6 );
				team2WeapRankIDs.Add( battleSetup.weapItemRankT2S6 );
				team2ShieldIDs.Add( battleSetup.shieldItemT2S6 );
				team2ShieldRankIDs.Add( battleSetup.shieldItemRankT2S6 );
				team2ArmorIDs.Add( battleSetup.armorItemT2S6 );
				team2ArmorRankIDs.Add( battleSetup.armorItemRankT2S6 );
				team2MoveIDs.Add( battleSetup.movementItemT2S6 );
				team2MoveRankIDs.Add( battleSetup.movementItemRankT2S6 );
				team2AccessIDs.Add( battleSetup.accessItemT2S6 );
				team2AccessRankIDs.Add( battleSetup.accessItemRankT2S6 );
			}
		}

		// Both teams' IDs reach the factory before InitTeams runs. When bUseBattleSetup is false,
		// the lists are passed as they already stand.
		OBJFACTORY.SmartAddPartyObjects( team1UnitIDs );
		OBJFACTORY.SmartAddPartyObjects( team2UnitIDs );

		InitTeams();

		InitIngameUIs();
		// Runs last, so it reads team1Units, team2Units and the rarity lists as they stand after
		// InitTeams and InitIngameUIs.
		InitUnitPortraitHP( team1Units, team2Units, party1Rarity, party2Rarity );
	}

	/// <summary>
	/// Runtime entry point. party1 and party2 store the caller's list objects themselves, not
	/// copies, so later changes to those lists show through here. Only unit IDs are filled on this
	/// path, and the equipment lists are left as they are.
	/// </summary>
	public void InitBattleMain( ref List<CharactorUI> team1, ref List<CharactorUI> team2 ) {
		// The battle timer restarts at its maximum on every call of this overload.
		m_battleTimer = m_battleTimerMax;

		if( battleUI != null ) {							// battleUI를 통한 UI초기화를 시도하기에
			battleUI.OnInit();							// nonnull성공이다.
			battleUIInfo = battleUI.GetBattleUIInfo();
		}
		
		party1 = team1;
		party2 = team2;

		// Needs party1 and party2 already assigned. Outside editor mode, the same unit IDs later
		// reach SmartAddPartyObjects a second time through team1UnitIDs and team2UnitIDs.
		PreloadParties();

		if( !isEditorMode ) {
			
			//m_team1WholeIdx 저장
			m_team1WholeIdx.Clear();
			
			// 팀1 셋팅
			for( int _i = 0; _i < party1.Count; _i++ ) {
				// m_team1WholeIdx is cleared just above but team1UnitIDs is not, so the unit IDs
				// append to any earlier contents. The WholeIdx entry at index i belongs to
				// party1[i]. No such index list is kept for team 2.
				team1UnitIDs.Add( party1[_i].unitID );
				m_team1WholeIdx.Add( party1[_i].WholeIdx );
			}
			
			// 팀2 셋팅
			for( int _i = 0; _i < party2.Count; _i++ ) {
				team2UnitIDs.Add( party2[_i].unitID );
			}
		}
		
		// In editor mode these lists are not filled here, so only their existing contents are
		// passed.
		OBJFACTORY.SmartAddPartyObjects( team1UnitIDs );
		OBJFACTORY.SmartAddPartyObjects( team2UnitIDs );

		InitTeams();

		InitIngameUIs();
		InitUnitPortraitHP( team1Units, team2Units, party1Rarity, party2Rarity );
	}

	// party안 모든 유닛들 리소스 미리 불러오기.
	public void PreloadParties() {
		// Builds throwaway ID lists in party order, so preloading does not touch the team ID
		// lists.
		List<EUnitID> tmpParty1 = new List<EUnitID>();
		List<EUnitID> tmpParty2 = new List<EUnitID>();

		for( int _i=0; _i<party1.Count; _i++ ) {
			tmpParty1.Add( party1[_i].unitID );
		}
		for( int _i=0; _i<party2.Count; _i++ ) {
			tmpParty2.Add( party2[_i].unitID );
		}
		// Goes through GameMain.instance rather than the OBJFACTORY member used by the other
		// methods here.
		GameMain.instance.OBJFACTORY.SmartAddPartyObjects( tmpParty1 );
		GameMain.instance.OBJFACTORY.SmartAddPartyObjects( tmpParty2 );
	}

	/// <summary>
	/// Each team's panel receives its units before its rarity list. battleUI is dereferenced
	/// without a null check, so it must be assigned before this call.
	/// </summary>
	public void InitUnitPortraitHP( List<BaseUnit> team1, List<BaseUnit> team2, List<Rarity> team1Rarity, List<Rarity> team2Rarity ) {
		battleUI.team1PortraitHPMan.Set( team1 );
		battleUI.team1PortraitHPMan.SetRarity( team1Rarity );
		battleUI.team2PortraitHPMan.Set( team2 );
		battleUI.team2PortraitHPMan.SetRarity( team2Rarity );
	}

	/// <summary>
	/// With battleSetup in use, its summonID wins. Outside editor mode, the player's current summon
	/// is used, or None when PlayerData.instance is missing. In editor mode without battleSetup,
	/// SummonMan is never set.
	/// </summary>
	private void InitSummon() {

		if( bUseBattleSetup ) {
			// summon (use BattleSetup)
			battleUI.SummonMan.Set(battleSetup.summonID);
		}else if( !isEditorMode ) {
			// 이부분에서 PlayerData.instance 가 Null 이 되는경우가 발생했음.
			if( PlayerData.instance != null ) {
				battleUI.SummonMan.Set(PlayerData.instance._currentSummonID);
			}else{
				battleUI.SummonMan.Set(SummonID.None);
			}
		}
	}
	
	/// <summary>
	/// Uses the same source order as InitSummon. When GameMain.instance is null, both sides fall
	/// back to misswhite at level 0. In editor mode without battleSetup, neither guardian panel is
	/// set.
	/// </summary>
	private void InitGuardian() {
		if( bUseBattleSetup ) {
			// guardian (use BattleSetup)
			battleUI.team1GuardianMan.Set( battleSetup.team1guardian , battleSetup.team1guardianLev , ETeamType.TT_TEAM1 );
			battleUI.team2GuardianMan.Set( battleSetup.team2guardian , battleSetup.team2guardianLev, ETeamType.TT_TEAM2 );
		}else if( !isEditorMode) {
			if( GameMain.instance != null ) {
				battleUI.team1GuardianMan.Set( GameMain.instance.myPartyGuardianID , GameMain.instance.myPartyGuardian_Lev , ETeamType.TT_TEAM1);
				battleUI.team2GuardianMan.Set( GameMain.instance.oppPartyGuardianID , GameMain.instance.oppPartyGuardian_Lev , ETeamType.TT_TEAM2);
			}else{
				battleUI.team1GuardianMan.Set( GuardianID.misswhite , 0 , ETeamType.TT_TEAM1);
				battleUI.team2GuardianMan.Set( GuardianID.misswhite , 0 , ETeamType.TT_TEAM2);
			}
		}
	}

	// 가디언 + 효과 관련
	public void Create_GuardianSkillEffect(GuardianID _guardianID, ETeamType _teamtype)
	{
		// Builds the resource path from the guardian ID. If Resources.Load finds nothing, the
		// method returns without creating anything.
		string effectpath = GuardianUI.Get_Guardian_SkillEffectPath(_guardianID);

		GameObject effectPrefab = (GameObject) Resources.Load(effectpath);
		if(effectPrefab!= null)
		{
			// The effect is instantiated as a child of the GuardianEffect object. The prefab must
			// carry UIAnchor_GuardianSkillEffect, because uiAnchor is used without a null check.
			GameObject go = NGUITools.AddChild( GuardianEffect, effectPrefab );
			
			UIAnchor_GuardianSkillEffect uiAnchor = go.GetComponent<UIAnchor_GuardianSkillEffect>();

			uiAnchor.Owner_guardianID = _guardianID;
			
			// chione anchors on the caster's own side: Left for team 1, Right for team 2.
			if( _guardianID == GuardianID.chione ) {
				if( _teamtype == ETeamType.TT_TEAM1 ) {
					uiAnchor.side = UIAnchor_GuardianSkillEffect.Side.Left;
				}
				else if( _teamtype == ETeamType.TT_TEAM2 ) {
					uiAnchor.side = UIAnchor_GuardianSkillEffect.Side.Right;
				}
			}
			else if( _guardianID == GuardianID.parvati) {
				// parvati is mirrored: Right for team 1, Left for team 2. For either guardian, a
				// team type other than TT_TEAM1 or TT_TEAM2 leaves side at the prefab's value.
				if( _teamtype == ETeamType.TT_TEAM1 ) {
					uiAnchor.side = UIAnchor_GuardianSkillEffect.Side.Right;
				}
				else if( _teamtype == ETeamType.TT_TEAM2 ) {
					uiAnchor.side = UIAnchor_GuardianSkillEffect.Side.Left;
				}
			}
			else {
				// Every other guardian is centred, whatever the team.
				uiAnchor.side = UIAnchor_GuardianSkillEffect.Side.Center;
			}
		}
	}

	/// <summary>
	/// General in-game UI prefabs are initialised first, then one guardian-effect prefab set per
	/// side.
	/// </summary>
	private void InitIngameUIs() {

		OBJFACTORY.InitInGameUIPrefabs();

		// Uses the same source order as InitGuardian, so the effect prefabs match the guardians
		// that the panels show.
		if( bUseBattleSetup ) {
			// guardian (use BattleSetup)
			OBJFACTORY.InitGuardianEffectPrefabs( battleSetup.team1guardian );
			OBJFACTORY.InitGuardianEffectPrefabs( battleSetup.team2guardian );
		}else if( !isEditorMode ){
			if( GameMain.instance != null ) {
				
				OBJFACTORY.InitGuardianEffectPrefabs( GameMain.instance.myPartyGuardianID );
				OBJFACTORY.InitGuardianEffectPrefabs( GameMain.instance.oppPartyGuardianID );
			}else{
				// The fallback initialises misswhite twice, once per side, matching InitGuardian's
				// fallback. In editor mode without battleSetup, only the general UI prefabs are
				// initialised.
				OBJFACTORY.InitGuardianEffectPrefabs( GuardianID.misswhite );
				OBJFACTORY.InitGuardianEffectPrefabs( GuardianID.misswhite );
			}
			
		}

	}
}
