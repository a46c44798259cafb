/*
 * Battle-side housekeeping for units and the stage is gathered here. When a boss's taunt cutscene
 * ends, its display changes are undone and the battle moves to the class-combo state. A unit's
 * death is handled by first trying a resurrection; if none applies, the unit's map tile is freed
 * and every opposing unit targeting it is notified. Projectiles are spawned from pooled or loaded
 * prefabs and aimed at a target. Background, floor and lighting materials are picked per stage,
 * challenge, dungeon or PvP mode. Victory rewards are rolled, and the terrain patch grid and
 * small-tile grid are built; the death and tile-index code reads that grid.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class BattleMain : MonoBehaviour
{
	/// <summary>
	/// 보스 도발이 끝나면 이 함수가 불림
	/// 여기서 적용하는 사항만큼 문제시 되는 부분은 TauntDone 에 적용해 주도록 하자
	/// </summary>
	public void BossTauntDone()
	{
		// Zeroing the taunt timer first means any update code checking Delta_TauntTime stops
		// treating the taunt as running.
		Delta_TauntTime = 0f;
		if(null != SoundManager.instance)
		{
			SoundManager.instance.StopVoice();
			SoundManager.instance.ReturnBGMSound();
		}

		// The boss description panel is closed before units are shown again, so it does not stay
		// over the restored battle view.
		this.battleUI.BossTauntDescMan.OnClose();

		// LightObj is normally set by one of the Set*Color methods below. If none of them assigned
		// it, Light_Default_Obj is used, so the scene always ends the taunt with some lighting
		// active.
		if(LightObj != null)
		{
			LightObj.SetActiveRecursively(true);
		}
		else
		{
			this.LightObj = Light_Default_Obj;
			LightObj.SetActiveRecursively(true);
		}
		
		// Every team1 unit gets its renderers and animation turned back on, because the taunt
		// sequence hid the player's side.
		foreach(BaseUnit u in team1Units)
		{
			Renderer[] renderers = u.GetComponentsInChildren<Renderer>();
			foreach(Renderer renderer in renderers)
			{
				renderer.enabled = true;
			}
			u.animation.enabled = true;
			u.animation.Play();
		}
		foreach(BaseUnit u in team2Units)
		{
			// The taunting boss is the one team2 unit whose renderers are left as they are.
			// Instead, its BaseUnit behaviour is re-enabled and it cross-fades to idle. Its
			// preview animation component is disabled so it no longer drives the model during
			// battle.
			if(TauntObj != u.gameObject)
			{
				Renderer[] renderers = u.GetComponentsInChildren<Renderer>();
				foreach(Renderer renderer in renderers)
				{
					renderer.enabled = true;
				}
				u.animation.enabled = true;
				u.animation.Play();
			}
			else
			{
				// GetComponent fetches the BaseUnit again from the same object that u already
				// refers to; in practice this is u itself.
				BaseUnit unit = u.gameObject.GetComponent<BaseUnit>();
				unit.enabled = true;
				unit.CrossFadeAnim("idle");
				
				PreviewCharacterAnim anim = u.gameObject.GetComponent<PreviewCharacterAnim>();
				anim.enabled = false;
			}
		}

		// The taunt-only light is switched off here, after the stage light was turned back on
		// above, so the scene is never left without a light.
		TauntLightObj.SetActiveRecursively(false);

		battleUI.CameraEvent.BG_Side.SetActiveRecursively(false);
		bottom_outside_Obj.SetActiveRecursively(true);
		this.Bottom_Render.enabled = true;
		battleUI.CameraEvent.TauntDone();

		// The camera rotation is reset and InitClassCombo is cleared before the state change, so
		// the class-combo state starts with its flag unset.
		clCamera.ROT_ABOUT = 0f;
		InitClassCombo = false;
		BATTLESTATE = EBattleState.BS_CLASSCOMBO;
	}
	
	// ManageDeath 함수를 개선함.. 부활 포션 효과를 대폭 수정
	/// <summary>
	/// 소생 포션 부분을 수정함..
	/// 부활 조건의 해피~ 조건은 ManageDeath 에서 검사하도록 하고
	/// 여기서는 부활 마법 같은 애들만 처리하도록 변경
	/// 포션이나 이런거는 ManageDeath 에서 변수값 체크해서 검사 하는데 부활 하는 타이밍이 어디인지.. 흠..
	/// ManageDeath는 prediedping 체크하고 오기 때문에 넣어도 될거 같은데.. 흠.. 물론 ElementalistBase 의 ManageCast도..
	/// </summary>
	/// <param name="deadUnit"></param>
	/// <param name="lastHitUnit"></param>
	public void ProcessDeath(BaseUnit deadUnit, BaseUnit lastHitUnit)
	{
		// The knight's run-in-idle flag is reset on every death, even when a resurrection follows
		// below. After that, exactly one branch runs. A team1 death while the Miracle summon is
		// still unused brings the unit back at full hit points and consumes the summon. Otherwise,
		// a team1 unit holding the Phoenix power-skill buff may come back. Only if neither applies
		// is the death made final.
		if( deadUnit.unitID == EUnitID.C_KNIGHT || deadUnit.unitID == EUnitID.C_Rebel_KNIGHT )
		{	//-- 기사일때는 말 사운드 되돌림
			Knight knightUnit = deadUnit as Knight;
			knightUnit.bPlayRunInIdle = false;
		}
		

		//----------
		// On death event for stage miracle summon
		//----------
		if( deadUnit.teamType == ETeamType.TT_TEAM1 && 
			battleUI.SummonMan.summonID == SummonID.Miracle &&
			false == battleUI.SummonMan.buse)
		{
			// Remove miracle buff
			battleUI.SummonMan.UseOnClick();

			// Play effect
			ParticleHelper.StartParticleEffect(deadUnit.transform, "Prefabs/Effects/bosses/jack/resurrection", Vector3.zero);

			// Resurrect death unit		//-- 잭일때만 부활
			deadUnit.Resurrect( deadUnit.maxHitPoints );
		}
		//-- 코잭일때
		else if ( deadUnit.teamType == ETeamType.TT_TEAM1 &&
					deadUnit.m_ePSkillBuff == PowerSkillID.Phoenix )	//-- 파이닉스 스킬 조건(와인드 쿠션)
		{
			// The Phoenix branch is reached only when the Miracle branch did not fire, so one
			// death never uses both. The effect plays even if the skill then returns no hit
			// points.
			ParticleHelper.StartParticleEffect(deadUnit.transform, "Prefabs/Effects/power skill/phoenix", Vector3.zero);

			//-- 파이닉스 스킬로 부활할 체력 가져옴
			float SkillHP = deadUnit.m_kPowerSkill.SkillBuff(PowerSkillID.Phoenix, 0);
			// Resurrect runs only when SkillHP is above zero. If it is zero or below, nothing
			// further happens in this call, and the tile clearing and target notifications of the
			// final branch are skipped.
			if(SkillHP > 0)
				deadUnit.Resurrect(SkillHP);
		}
		else
		{
			// Clear map tiles, pathtype
			smallTileInfo[deadUnit.smallTileIndexZ, deadUnit.smallTileIndexX].pathType &= ~EPathType.PT_BLOCK_UNIT;
			// Clearing the PT_BLOCK_UNIT bit and the standingUnit reference frees the dead unit's
			// small tile for pathing. The grid is indexed [z, x], matching how InitMapData
			// allocates smallTileInfo.
			smallTileInfo[deadUnit.smallTileIndexZ, deadUnit.smallTileIndexX].standingUnit = null;

			//dead Event Set for Target
			if(deadUnit.teamType == ETeamType.TT_TEAM1)
			{
				//튜토리얼 상황에서 전투 불가능 처리
				if (null != GameMain.instance)
					GameMain.instance.MyteamNotDie = false;

				// The foreach casts each team2 entry to MobileUnit, so a non-MobileUnit in the
				// list would throw. Only units whose current target is the dead unit receive
				// EVT_TARGET_DIED, carrying both the victim and the killer.
				foreach(MobileUnit mu in team2Units)
				{
					if(mu.targetUnit == deadUnit)
					{
						mu.controller.SendEvent(
							EEventType.EVT_TARGET_DIED, 
							new DeathEventArgs(deadUnit, lastHitUnit) );
					}
				}
			}
			else if(deadUnit.teamType == ETeamType.TT_TEAM2)
			{
				//-- 업적: 타지히드님 처치
				if (null != PlayerData.instance)
					++PlayerData.instance.Achivement_value[22];
				
				// This mirrors the team1 case: opposing team1 units aimed at the dead team2 unit
				// get the target-died event through their controller.
				foreach(MobileUnit mu in team1Units)
				{
					if(mu.targetUnit == deadUnit)
					{
						mu.controller.SendEvent(
							EEventType.EVT_TARGET_DIED, 
							new DeathEventArgs(deadUnit, lastHitUnit) );
					}
				}
			}



			// When both teams still have elementalists left, the battle switches to the elemental
			// dance state. This is checked after every final death, whichever team lost the unit.
			if(Team1IsELEMENTALISTLEFT && Team2IsELEMENTALISTLEFT)
			{
				BATTLESTATE = EBattleState.BS_ELEMENTAL_DANCEBATTLE;
			}

			// The act-boss achievement counter goes up once per final death of any of the seven
			// listed boss IDs. Resurrected units never reach this check.
			if ( deadUnit.unitID == EUnitID.C_Act_Boss_1 || 
				deadUnit.unitID == EUnitID.C_Act_Boss_2 || 
				deadUnit.unitID == EUnitID.C_Act_Boss_3 || 
				deadUnit.unitID == EUnitID.C_Act_Boss_4 || 
				deadUnit.unitID == EUnitID.C_Act_Boss_5 || 
				deadUnit.unitID == EUnitID.C_Act_Boss_6 || 
				deadUnit.unitID == EUnitID.C_Act_Boss_7 )
			{
				//-- 업적: 보스레이드(들) 처치
				if (null != PlayerData.instance)
					++PlayerData.instance.Achivement_value[19];
			}
		}
	}

	/// <summary>
	/// Destroies the unit.
	/// </summary>
	/// <param name='u'>
	/// U.
	/// </param>
	public void DestroyUnit(ref BaseUnit u, float delayTime)
	{
		// A null reference returns at once, so callers can pass an already-released slot.
		if(u == null)
			return;

		// The unit is removed from the enemies list of every unit on the opposite team before it
		// goes back to the factory, so no live unit keeps it as an enemy. The ref parameter lets
		// ReturnUnit change the caller's variable.
		if(u.teamType == ETeamType.TT_TEAM1)
		{
			foreach(BaseUnit mu in team2Units)
			{
				mu.enemies.Remove(u);
			}
		}
		else if(u.teamType == ETeamType.TT_TEAM2)
		{
			foreach(BaseUnit mu in team1Units)
			{
				mu.enemies.Remove(u);
			}
		}

		OBJFACTORY.ReturnUnit(u.unitID, ref u);
	}

	public void DestroyEditorUnit(BaseUnit u, float delayTime)
	{
		if(u == null)
			return;

		// Unlike DestroyUnit, the object is destroyed outright after delayTime seconds rather than
		// pooled, and no enemies lists are touched.
		GameObject.Destroy(u.gameObject, delayTime);
	}

	/// <summary>
	/// Switchs the unit lists.
	/// </summary>
	/// <param name='unit'>
	/// Unit.
	/// </param>
	public void SwitchUnitLists(BaseUnit unit)
	{
		// The unit moves from its team's live list to that team's dead list. Calling this while a
		// foreach runs over team1Units or team2Units would throw, because it changes those lists.
		// A teamType other than the two teams changes nothing.
		if(unit.teamType == ETeamType.TT_TEAM1)
		{
			team1Units.Remove(unit);
			team1UnitsDead.Add(unit);
		}
		else if(unit.teamType == ETeamType.TT_TEAM2)
		{
			team2Units.Remove(unit);
			team2UnitsDead.Add(unit);
		}
	}

	/// <summary>
	/// Sets the physics ignore collision.
	/// </summary>
	/// <param name='unitList'>
	/// Unit list.
	/// </param>
	/// <param name='projectileObject'>
	/// Projectile object.
	/// </param>
	/// <param name='target'>
	/// Target.
	/// </param>
	private void SetPhysicsIgnoreCollision(ref List<BaseUnit> unitList, ref GameObject projectileObject, ref BaseUnit target)
	{
		// The projectile is set to ignore collisions with every non-null unit in the list except
		// the target, so along its path it can only hit the unit it was fired at. Each entry is
		// cast to MobileUnit.
		foreach(MobileUnit mu in unitList)
		{
			if(mu == null)
				continue;
			
			if(mu != target)
			{
				Physics.IgnoreCollision(projectileObject.collider, mu.collider);
			}
		}
	}

	private ProjectileBase CreateProjectileObject(string prefabName, BaseUnit parent, Vector3 firePos, Quaternion rot, int projectileLayer)
	{
		// An empty prefab name gives null instead of a load attempt; callers such as
		// SpawnTargetProjectile must check for that result.
		if( prefabName == string.Empty )
			return null;

		return CreateProjectileObject(
			Resources.Load( prefabName ) as GameObject, parent, firePos, rot, projectileLayer);
	}

	private ProjectileBase CreateProjectileObject(EProjectileID projID, BaseUnit parent, Vector3 firePos, Quaternion rot, int projectileLayer)
	{
		GameObject resource = null;
		// The projectile comes from the factory pool instead of being instantiated, so position,
		// rotation, tag and layer are all set explicitly on the reused object. projID is recorded
		// too, unlike in the GameObject overload.
		OBJFACTORY.GetProjectile(projID, ref resource);

		GameObject projectileObject = resource;

		projectileObject.transform.position = firePos;
		projectileObject.transform.rotation = rot;
		projectileObject.tag = "Projectile";
		projectileObject.layer = projectileLayer;

		ProjectileBase pb = projectileObject.GetComponent<ProjectileBase>();
		pb.owner = parent;
		pb.projID = projID;

		return pb;
	}

	private ProjectileBase CreateProjectileObject(GameObject projectileResource, BaseUnit parent, Vector3 firePos, Quaternion rot, int projectileLayer)
	{
		// A new instance is created at firePos with rot. It is tagged Projectile and placed on the
		// given layer, and its owner is set so hits can be credited to the firing unit.
		GameObject projectileObject = (GameObject)GameObject.Instantiate(projectileResource, firePos, rot);
		projectileObject.tag = "Projectile";
		projectileObject.layer = projectileLayer;

		ProjectileBase pb = projectileObject.GetComponent<ProjectileBase>();
		pb.owner = parent;

		return pb;
	}

	public ProjectileBase SpawnTargetProjectile(string prefabName, BaseUnit parent, Vector3 firePos, BaseUnit target, int projectileLayer)
	{
		if(target == null)
			return null;

		Vector3 targetAimPoint = target.transform.position;
		targetAimPoint.y += (target.unitHeight * 0.5f);

		// The rotation faces from firePos toward the target's pivot position. If the two positions
		// are equal there is no direction, and null is returned.
		Quaternion z = Quaternion.LookRotation(target.transform.position - firePos);
		if(target.transform.position - firePos == Vector3.zero)
			return null;

		// The string overload can return null, for an empty name or a failed load. That case is
		// logged and null is passed on; otherwise the target is attached to the projectile.
		ProjectileBase pb = CreateProjectileObject(prefabName, parent, firePos, z, projectileLayer);
		
		if(pb == null)
		{
			Debug.Log("Projectile Null");
			return null;
		}

		pb.targetUnit = target;
		return pb;
	}

	public ProjectileBase SpawnTargetProjectile(EProjectileID projID, BaseUnit parent, Vector3 firePos, BaseUnit target, int projectileLayer)
	{
		if(target == null)
			return null;

		Vector3 targetAimPoint = target.transform.position;
		targetAimPoint.y += (target.unitHeight * 0.5f);

		Quaternion z = Quaternion.LookRotation(target.transform.position - firePos);
		if(target.transform.position - firePos == Vector3.zero)
			return null;

		// The pooled overload gives no null check here. The target is set directly on the returned
		// projectile.
		ProjectileBase pb = CreateProjectileObject(projID, parent, firePos, z, projectileLayer);
		pb.targetUnit = target;
		return pb;
	}

	public Vector3 ProjectPointOnLine(Vector3 linePoint, Vector3 lineVec, Vector3 point)
	{
		// The offset from linePoint is projected onto lineVec with a dot product. For example,
		// linePoint (0,0,0), lineVec (1,0,0) and point (3,4,0) give a length of 3, so the result
		// is (3,0,0). The result is the true foot of the perpendicular only when lineVec has unit
		// length.
		Vector3 translate = point - linePoint;
		float iOnLen = Vector3.Dot(translate, lineVec);
		return linePoint + lineVec * iOnLen;
	}

	void OnDestroy()
	{
		Debug.Log("[BattleMain] - OnDestroy");
	}

	/// <summary>
	/// battle min Sets the bottom b stage.
	/// </summary>
	/// <param name='stageID'>
	/// Stage ID.
	/// </param>
	public void SetupBottom_bStage(StageID stageID)
	{
		// The floor renderer gets the stage's floor material only when the database returns one;
		// otherwise the material it already has stays.
		Material bottomMaterial = PlayerData.instance.stageDB.GetStage_BottomObj(stageID);
		if(bottomMaterial != null)
			Bottom_Render.material = bottomMaterial;
	}

	/// <summary>
	/// battle min Sets the bottom b dungeon.
	/// </summary>
	/// <param name='dungeonID'>
	/// Dungeon I.
	/// </param>
	public void SetupBottom_bDungeon(DungeonID dungeonID)
	{
		// The dungeon version reads Bottom_Obj from the dungeon's stage data and keeps the current
		// floor material when that is null.
		Material bottomMaterial = PlayerData.instance.dungeonDB.GetStageData(dungeonID).Bottom_Obj;
		if(bottomMaterial != null)
			Bottom_Render.material = bottomMaterial;
	}

	/// <summary>
	/// battle min Sets the bottom b league.
	/// </summary>
	public void SetupBottom_bLeague()
	{
		// League battles take their floor material from the PvP data and follow the same
		// keep-if-null rule.
		Material bottomMaterial = PlayerData.instance.pvpDB.GetPvPData().Bottom_Obj;
		if(bottomMaterial != null)
			Bottom_Render.material = bottomMaterial;
	}

	/// <summary>
	/// 팀 내의 힐러 존재 유무 체크
	/// </summary>
	/// <returns>The for non healers.</returns>
	/// <param name="team">Team.</param>
	public bool CheckForNonHealers(ETeamType team)
	{
		// Despite its name, the method returns false as soon as it finds one living unit that is
		// not an elementalist. It returns true when every living unit is an elementalist, when all
		// units are dead, or when the list is empty.
		List<BaseUnit> units = null;
		if(team == ETeamType.TT_TEAM1)
		{
			units = team1Units;
		}
		else if(team == ETeamType.TT_TEAM2)
		{
			units = team2Units;
		}
		
		foreach(BaseUnit unit in units)
		{ 
			if(unit.unitClass != EUnitClass.UC_ELEMENTALIST && unit.unitState != EUnitState.US_DEAD)
				return false;
		}
		
		return true;
	}
	
	/// <summary>
	/// ChallengeMode.Set RandomStage Index 값에 해당되는 배경으로 설정..
	/// </summary>
	public void SetChallengeModeBattleColor()
	{
		// Challenge mode styles the scene from the stage index that ChallengeMode picked at
		// random. The big background material goes onto three renderers: the default background
		// and both iso background objects.
		if (null != BG_Default_Obj && null != Iso_BGObj)
		{
			Material BG_mat = PlayerData.instance.stageDB.GetStage_BGObj(ChallengeMode.GetSetRandomStageIndex);
			if (null != BG_mat)
			{
				Renderer BG_renderer = BG_Default_Obj.GetComponent<Renderer>();
				BG_renderer.material = BG_mat;
	
				BG_renderer = Iso_BGObj.GetComponent<Renderer>();
				BG_renderer.material = BG_mat;
				BG_renderer = Iso_BGObj2.GetComponent<Renderer>();
				BG_renderer.material = BG_mat;
			}
		}
		
		// Each child renderer of the side-view object gets the same material. If the database has
		// none, the materials stay as they are.
		if (null != iso_view_outside_Obj)
		{
			Material iso_view_mat = PlayerData.instance.stageDB.GetStage_iso_view_outside_Obj(ChallengeMode.GetSetRandomStageIndex);
			if (null != iso_view_mat)
			{
				foreach (Renderer iso_view in iso_view_outside_Obj.GetComponentsInChildren<Renderer>())
				{
					iso_view.material = iso_view_mat;
				}
			}
		}
		
		if (null != bottom_outside_Obj)
		{
			Material bottom_view_mat = PlayerData.instance.stageDB.GetStage_bottom_outside_Obj(ChallengeMode.GetSetRandomStageIndex);
			if (null != bottom_view_mat)
			{
				Renderer bottom_view = bottom_outside_Obj.GetComponent<Renderer>();
				bottom_view.material = bottom_view_mat;
			}
		}

		//         조명 추가..         //
		GameObject defaultlight = GameObject.Find("combat_lighting_set_default");
		// If the chosen stage has its own light prefab, the scene's default lighting set is
		// deactivated and a new instance of the prefab becomes LightObj. Otherwise the default set
		// itself becomes LightObj. BossTauntDone later reactivates whichever object this left
		// there.
		GameObject lightObj = PlayerData.instance.stageDB.GetStage_LightObj(ChallengeMode.GetSetRandomStageIndex);
		if(null != lightObj)
		{
			defaultlight.SetActiveRecursively(false);
			this.LightObj = (GameObject)Instantiate(lightObj);
		}
		else
		{
			this.LightObj = defaultlight;
		}		
		
	}

	public void SetStageColor()
	{
		//         구조물 배경 큰 구 배경         //
		if (null != BG_Default_Obj && null != Iso_BGObj)//offense case, default == null
		{
			// The same four layers are styled from the stage held in PlayerData.Stageidx. Those
			// layers are the background sphere, the side view, the bottom plane and the lighting.
			// Each part is skipped when its scene object is missing.
			Material BG_mat = PlayerData.instance.stageDB.GetStage_BGObj((StageID)PlayerData.instance.Stageidx);
			if (null != BG_mat)
			{
				Renderer BG_renderer = BG_Default_Obj.GetComponent<Renderer>();
				BG_renderer.material = BG_mat;
				
				BG_renderer = Iso_BGObj.GetComponent<Renderer>();
				BG_renderer.material = BG_mat;
				BG_renderer = Iso_BGObj2.GetComponent<Renderer>();
				BG_renderer.material = BG_mat;
				
			}
		}
		
		//         구조물 측면 큰 구        //
		if (null != iso_view_outside_Obj)//offense case, default == null
		{
			Material iso_view_mat = PlayerData.instance.stageDB.GetStage_iso_view_outside_Obj((StageID)PlayerData.instance.Stageidx);
			if (null != iso_view_mat)
			{
				foreach (Renderer iso_view in iso_view_outside_Obj.GetComponentsInChildren<Renderer>())
				{
					iso_view.material = iso_view_mat;
				}
				
			}
		}
		
		//          구조물 아래쪽 평면          //
		if (null != bottom_outside_Obj)//offense case, default == null
		{
			Material bottom_view_mat = PlayerData.instance.stageDB.GetStage_bottom_outside_Obj((StageID)PlayerData.instance.Stageidx);
			if (null != bottom_view_mat)
			{
				Renderer bottom_view = bottom_outside_Obj.GetComponent<Renderer>();
				bottom_view.material = bottom_view_mat;
			}
		}
		
		//         조명 추가..         //
		GameObject defaultlight = GameObject.Find("combat_lighting_set_default");
		// The lighting rule matches the challenge-mode version: a stage-specific light replaces
		// the default set, and otherwise the default set is kept as LightObj.
		GameObject lightObj = PlayerData.instance.stageDB.GetStage_LightObj((StageID)PlayerData.instance.Stageidx);
		if(null != lightObj)
		{
			defaultlight.SetActiveRecursively(false);
			this.LightObj = (GameObject)Instantiate(lightObj);
		}
		else
		{
			this.LightObj = defaultlight;
		}		
	}

	public void SetDungeonColor()
	{
		// Nothing is changed when the dungeon at Dungeonidx has no stage data. Here the background
		// material is assigned without checking it for null first.
		DungeonDB.StageData data = PlayerData.instance.dungeonDB.GetStageData((DungeonID)PlayerData.instance.Dungeonidx);
		
		if(data != null)
		{
			if(null != BG_Default_Obj && null != Iso_BGObj)
			{
				Renderer BG_renderer = BG_Default_Obj.GetComponent<Renderer>();
				Material BG_material = PlayerData.instance.dungeonDB.GetStage_BGObj((DungeonID)PlayerData.instance.Dungeonidx);
				BG_renderer.material = BG_material;
				
				BG_renderer = Iso_BGObj.GetComponent<Renderer>();
				BG_renderer.material = BG_material;
				BG_renderer = Iso_BGObj2.GetComponent<Renderer>();
				BG_renderer.material = BG_material;
			}
			
			if(null != iso_view_outside_Obj)
			{
				Material iso_view_material = PlayerData.instance.dungeonDB.GetStage_iso_view_outside_Obj((DungeonID)PlayerData.instance.Dungeonidx);
				if (null != iso_view_material)
				{
					foreach (Renderer iso_view in iso_view_outside_Obj.GetComponentsInChildren<Renderer>())
					{
						iso_view.material = iso_view_material;
					}
				}
			}
			
			if(null != bottom_outside_Obj)
			{
				Material bottom_view_material = PlayerData.instance.dungeonDB.GetStage_bottom_outside_Obj((DungeonID)PlayerData.instance.Dungeonidx);
				if (null != bottom_view_material)
				{
					Renderer bottom_view = bottom_outside_Obj.GetComponent<Renderer>();
					bottom_view.material = bottom_view_material;
				}
			}
			
			//         조명 추가..         //
			GameObject defaultlight = GameObject.Find("combat_lighting_set_default");
			// The dungeon lighting follows the same replace-or-keep-default rule as the stage and
			// challenge versions.
			GameObject lightObj = PlayerData.instance.dungeonDB.GetStage_LightObj((DungeonID)PlayerData.instance.Dungeonidx);
			if(null != lightObj)
			{
				defaultlight.SetActiveRecursively(false);
				this.LightObj = (GameObject)Instantiate(lightObj);
			}
			else
			{
				this.LightObj = defaultlight;
			}
		}
	}

	
	public void SetPVPColor()
	{
		// PvP styling runs only while GameMain has a BattleManager. All materials and the light
		// prefab come from the single PvP data record rather than from a per-stage lookup.
		if(null != GameMain.instance.BattleManager)
		{
			PvPDB.PvPData data = PlayerData.instance.pvpDB.GetPvPData();
			
			if(null != data)
			{
				if(null != BG_Default_Obj && null != Iso_BGObj)
				{
					Renderer BG_renderer = BG_Default_Obj.GetComponent<Renderer>();
					BG_renderer.material = data.BGObj;
					
					BG_renderer = Iso_BGObj.GetComponent<Renderer>();
					BG_renderer.material = data.BGObj;
					BG_renderer = Iso_BGObj2.GetComponent<Renderer>();
					BG_renderer.material = data.BGObj;
				}
				
				if(null != iso_view_outside_Obj)
				{
					Material iso_view_material = data.iso_view_outside;
					if (null != iso_view_material)
					{
						foreach (Renderer iso_view in iso_view_outside_Obj.GetComponentsInChildren<Renderer>())
						{
							iso_view.material = iso_view_material;
						}
					}
				}
				
				if(null != bottom_outside_Obj)
				{
					Material bottom_view_material = data.bottom_outside;
					if (null != bottom_view_material)
					{
						Renderer bottom_view = bottom_outside_Obj.GetComponent<Renderer>();
						bottom_view.material = bottom_view_material;
					}
				}
				
				//         조명 추가..         //
				GameObject defaultlight = GameObject.Find("combat_lighting_set_default");
				if(null != data.LightObj)
				{
					defaultlight.SetActiveRecursively(false);
					this.LightObj = (GameObject)Instantiate(data.LightObj);
				}
				else
				{
					this.LightObj = defaultlight;
				}	
			}
		}
	}
	
	private CharactorUI CreateCaptureUnit(int iStage)
	{
		// The capture roll continues only when the random value is at most 0.07, so roughly seven
		// battles in a hundred can yield a captured unit.
		float fProb = UnityEngine.Random.Range(0.0f, 1.0f);
		if(fProb > 0.07f)
			return null;
		
		List<CharactorUI> unitList = new List<CharactorUI>();
		// Only enemy party entries whose unitID is below 1099 can be captured. One of them is
		// picked uniformly at random.
		foreach(CharactorUI ui in party2)
		{
			if((int)ui.unitID < 1099)
				unitList.Add(ui);
		}
		
		if(unitList.Count < 1)
		{
			// Capture 가능한 유닛이 하나도 없다면...
			return null;
		}
		
		int idx = UnityEngine.Random.Range(0, unitList.Count);
		CharactorUI userUnitUI = unitList[idx];
		
		UnityEngine.Debug.Log("Enemy Capture : " + userUnitUI.unitID.ToString());
		
		// The weights 61, 27, 9 and 3 go to CalculateProbability to pick a base rarity index.
		// Normal difficulty adds 1 and hard adds 2, so a roll of 1 on hard gives rarity 3.
		List<float> probArray = new List<float>();
		probArray.Add(61);
		probArray.Add(27);
		probArray.Add(9);
		probArray.Add(3);
		
		int choice = CommonUtil.CalculateProbability(probArray);
		
		if(choice < 0)
			return null;
		
		if(PlayerData.instance.battleDifficulty == Difficulty.normal)
			choice += 1;

		if(PlayerData.instance.battleDifficulty == Difficulty.hard)
			choice += 2;
		
		CharactorUI unit = new CharactorUI(PlayerData.instance.WholeUnitIdx, userUnitUI.unitID, (Rarity)(choice), 1, 0.0f, false,-1);
		
		// Five bonus points are given per rarity step and spread one at a time across strength,
		// agility and vitality. Random.Range(0, 3) returns 0, 1 or 2. For example, choice 2 gives
		// 10 points, and rarity 0 gives none.
		int remainPoint = choice*5;
		float randStat_str = 0;
		float randStat_agi = 0;
		float randStat_vit = 0;
		
		while(remainPoint > 0)
		{
			int choice2 = UnityEngine.Random.Range(0, 3);
			switch(choice2)
			{
			case 0:
				randStat_str += 1;
				remainPoint--;
				break;
				
			case 1:
				randStat_agi += 1;
				remainPoint--;
				break;
				
			case 2:
				randStat_vit += 1;
				remainPoint--;
				break;
			}
		}
		
		unit.nameidx = userUnitUI.nameidx;
		unit.Name = userUnitUI.Name;
		
		// The enemy's name is copied. If its name index is empty, a random one is drawn by gender:
		// 1 to 175 for male and 1 to 280 for female, since the integer Random.Range excludes its
		// maximum. Any other gender leaves the index empty.
		if(string.IsNullOrEmpty(unit.nameidx))
		{
			UnitGender gender = PlayerData.instance.unitpackDB.GetUnitGender((UnitID)unit.unitID);
			if(gender == UnitGender.Male)
			{
				unit.nameidx = CharactorUI.Convert_Name(UnityEngine.Random.Range(1, 176), UnitGender.Male);
			}
			else if(gender == UnitGender.Female)
			{
				unit.nameidx = CharactorUI.Convert_Name(UnityEngine.Random.Range(1, 281), UnitGender.Female);
			}
		}
		
		// Each trait is drawn from 1 to 5. Base stats are fixed at 10, the bonus points are added,
		// and skills and default items are applied after that.
		Diligence diligence = (Diligence)UnityEngine.Random.Range(1, 6);
		Intelligence intelligence = (Intelligence)UnityEngine.Random.Range(1, 6);
		Physical physical = (Physical)UnityEngine.Random.Range(1, 6);
		Courage courage = (Courage)UnityEngine.Random.Range(1, 6);
		
		unit.Set_Stat(10.0f, 10.0f, 10.0f, diligence, intelligence, physical, courage);
		unit.Set_ADDStat(randStat_str, randStat_agi, randStat_vit, 0);
		unit.Set_Skill();
		
		unit.Set_DefaultItem();
		unit.Apply_Inventory();
		
		return unit;
	}
	
	private ItemUI CreateCapturePowerSkill(int iStage)
	{
		SceneInGame inGameScene = Singleton<SceneManager>.Instance.GetScene<SceneInGame>();
		if(null == inGameScene)
			return null;
		
		// The dungeon's drop table sets both the overall chance and the main-pool chance. A first
		// roll above m_fChance gives no item.
		DropPowerSkill drop = inGameScene.GetPowerSkillDrop(iStage);
		
		float fProb = UnityEngine.Random.Range(0.0f, 1.0f);
		if(fProb > drop.m_fChance)
			return null;
		
		PowerSkillID ePSkillIndex = PowerSkillID.None;
		float fMain = UnityEngine.Random.Range(0.0f, 1.0f);
		// If the second roll beats m_fMain, the skill is drawn from every PowerSkillID except
		// None, Count and those listed in m_kKind. Find yields the enum's default value when there
		// is no match, and here that is compared with None.
		if(fMain > drop.m_fMain) //main 보다 큰 경우 모든 종류 중에 랜덤
		{
			List<PowerSkillID> lSubIndex = new List<PowerSkillID>();
			foreach ( PowerSkillID ePSkill in Enum.GetValues( typeof(PowerSkillID) ))
			{				
				if( ePSkill == PowerSkillID.None || ePSkill == PowerSkillID.Count )
					continue;
				
				PowerSkillID eMainSkill = drop.m_kKind.Find(t => t.Equals(ePSkill));
				if(PowerSkillID.None == eMainSkill)
					lSubIndex.Add(ePSkill);
			}
			
			int iSubIdx = UnityEngine.Random.Range(0, lSubIndex.Count);
			ePSkillIndex = lSubIndex[iSubIdx];
		}
		else
		{
			int iIndex = UnityEngine.Random.Range(0, drop.m_kKind.Count);
			ePSkillIndex = drop.m_kKind[iIndex];
		}
		
		// The item ID is 2000 plus the skill's enum value. The star count equals the battle
		// difficulty as an integer, and the level is ten times that plus one; for example,
		// difficulty 2 gives level 21.
		ItemID eID = (ItemID)(2000 + (int)ePSkillIndex);
		ItemUI item = new ItemUI(eID, -1);
		int iStarValue = (int)PlayerData.instance.battleDifficulty;
		item.Set_Star((ItemStar)iStarValue);
		item.m_iLevel = ((iStarValue*10) + 1);

		return item;
	}
	
	private void StageReward_Result(int stageID, int gold, List<int> itemIDs, List<int> itemStars, int special, int map)
	{
		CharactorUI captureUnit = null;
		int skillXP = 0;
		// Capture units and skill XP are granted only when the player was not defending. A defence
		// victory passes a null capture unit and zero XP.
		if(false == PlayerData.instance.bDefend)
		{
			captureUnit = CreateCaptureUnit(stageID);
			
			SceneInGame inGameScene = Singleton<SceneManager>.Instance.GetScene<SceneInGame>();
			skillXP = inGameScene.GetSkillXp(stageID);
		}
		
		battleUI.OnVictory(stageID, gold, itemIDs, itemStars, special, null, captureUnit, map, skillXP);
	}
	
	private void PvpReward_Load(int gold, int goldBonus, int cash)
	{
		battleUI.OnVictoryLeague(gold, goldBonus, cash);
	}
	
	private void DungeonReward_Load(int dungeonID, int gold, List<int> itemIDs, List<int> itemStars, int special, int map)
	{
		// Dungeon victories may carry a rolled power-skill item as the bonus, but never a captured
		// unit or skill XP.
		ItemUI bonus = CreateCapturePowerSkill(dungeonID);
		
		battleUI.OnVictory(dungeonID, gold, itemIDs, itemStars, special, bonus, null, map, 0);
	}

	/// <summary>
	/// 전투 패배를 자기가 포기하면.. 승리 연출을 돌리기 위해 만듦.. 아군들 체력 0 만듦..
	/// </summary>
	public void OnGiveUP()
	{
		// Setting buse marks the Miracle summon as used, so ProcessDeath cannot resurrect anyone.
		// Every player unit is then set to zero hit points, which lets normal death handling end
		// the battle.
		this.battleUI.SummonMan.buse = true;
		foreach(BaseUnit unit in this.team1Units)
		{
			unit.hitPoints = 0.0f;
		}
	}
	
	private int GetPatchID(float x, float z)
	{
		// The patch ID packs the row times 100 plus the column. For example, with tileWidth times
		// patchSize equal to 10, the point (35, 27) falls in column 3, row 2, which gives ID 203.
		// IDs stay unique only while there are fewer than 100 patch columns.
		float mapX = x / (tileWidth * patchSize);
		float mapZ = z / (tileHeight * patchSize);
		
		return ((int)mapZ * 100 + (int)mapX);
	}
	
	public int GetSmallTileXIndex(float x)
	{
		// The world coordinate is divided by the small tile size and clamped into the grid. With a
		// size of 0.5, x = 3.2 gives index 6; negative values give 0, and values past the edge
		// give the last column.
		int retVal = (int)(x / smallTileSize);
		if(retVal < 0) retVal = 0;
		if(retVal >= smallTileWidthNum) retVal = smallTileWidthNum-1;
		return retVal;
	}
	
	public int GetSmallTileZIndex(float z)
	{
		int retVal = (int)(z / smallTileSize);
		if(retVal < 0) retVal = 0;
		if(retVal >= smallTileHeightNum) retVal = smallTileHeightNum-1;
		return retVal;
	}
	
	public float GetSmallTileXIndexPos(int x)
	{
		// The position is the index times the tile size plus a fixed 0.5. For example, with a size
		// of 1, index 3 gives 3.5.
		float retVal = x * smallTileSize + 0.5f;
		return retVal;
	}
	
	public float GetSmallTileZIndexPos(int z)
	{
		float retVal = z * smallTileSize + 0.5f;
		return retVal;
	}
	
	private void AnalyseMapInit()
	{
		// Every object tagged Terrain gets a ClTerrainPatch before any raycast runs, so the
		// GetComponent call after a hit finds one.
		GameObject[] terrains = GameObject.FindGameObjectsWithTag("Terrain");
		foreach(GameObject resObject in terrains)
		{
			resObject.AddComponent<ClTerrainPatch>();
		}
		
		// Integer division means tiles left over beyond a whole patch are not covered. The ray for
		// each patch starts 6.75 units into it.
		int horNum = tileWidthNum / patchSize;
		int verNum = tileHeightNum / patchSize;
		
		for(int i = 0; i < verNum; i++)
		{
			float z = i*tileHeight * patchSize + 6.75f;
			for(int j = 0; j < horNum; j++)
			{
				float x = j*tileWidth * patchSize + 6.75f;
				// The raycast is limited to layer 18 by this bitmask. It starts ten units above
				// the ground plane and points straight down.
				int layer = 1 << 18;
				
				Vector3 RayPos = new Vector3(x, 0.0f, z);
				
				Ray ray = new Ray(RayPos + (Vector3.up * 10.0f), Vector3.down);
				RaycastHit hit;
				Physics.Raycast(ray, out hit, Mathf.Infinity, layer);
				
				if(hit.collider)
				{
					ClTerrainPatch terr = hit.collider.gameObject.GetComponent<ClTerrainPatch>();
					terr.indexX = j*patchSize;
					terr.indexZ = i*patchSize;
					
					terr.startX = j*tileWidth * patchSize;
					terr.startZ = i*tileHeight * patchSize;
					
					int id = GetPatchID(x, z);
					// Dictionary.Add throws if two grid cells produce the same patch ID, for
					// example when two rays hit patches with the same computed ID.
					// CreateBlockViewAll later visits every patch registered here.
					dicTerrainPatch.Add(id, terr);
					listTerrainPatch.Add(terr);
				}
			}
		}
	}
	
	private void InitMapData()
	{
		// The small-tile grid splits each map tile into smallDividePer parts on each axis. These
		// counts must be set before any GetSmallTile*Index call, since those calls clamp against
		// them.
		smallTileWidthNum = tileWidthNum*smallDividePer;
		smallTileHeightNum = tileHeightNum*smallDividePer;
		
		// 미리 계산된 대각선 타일까지의 거리데이터 셋을 구함
		tileDistanceInfo = new TileDistanceInfo[31, 31];
		
		// Distances are measured from the centre of the origin tile to the centre and four corners
		// of each tile at a relative offset. Adding preCalcSightRange turns negative offsets into
		// valid array indices, so later sight checks can look up distances instead of computing
		// them.
		Vector2 srcPos = new Vector2(halfSmallTileSize, halfSmallTileSize);
		
		Vector2[] corner = new Vector2[4];
		for(int i = -15; i <= preCalcSightRange; i++)
		{
			for(int j = -15; j <= preCalcSightRange; j++)
			{
				tileDistanceInfo[i + preCalcSightRange, j + preCalcSightRange] = new TileDistanceInfo();
				
				Vector2 dstPos = new Vector2(j*smallTileSize + halfSmallTileSize, i*smallTileSize + halfSmallTileSize);
				
				tileDistanceInfo[i + preCalcSightRange, j + preCalcSightRange].center_dist = (dstPos - srcPos).magnitude;
				
				corner[0] = new Vector2(dstPos.x-halfSmallTileSize, dstPos.y-halfSmallTileSize);
				corner[1] = new Vector2(dstPos.x+halfSmallTileSize, dstPos.y-halfSmallTileSize);
				corner[2] = new Vector2(dstPos.x-halfSmallTileSize, dstPos.y+halfSmallTileSize);
				corner[3] = new Vector2(dstPos.x+halfSmallTileSize, dstPos.y+halfSmallTileSize);
				
				for(int k = 0; k < 4; k++)
				{
					tileDistanceInfo[i + preCalcSightRange, j + preCalcSightRange].corner_dist[k] = (corner[k] - srcPos).magnitude;
				}
			}
		}
		
		// The grid is stored as [z, x], rows first, which is the order ProcessDeath uses when it
		// clears a tile.
		smallTileInfo = new SmallTileInfo[smallTileHeightNum, smallTileWidthNum];
		for(int i = 0; i < smallTileHeightNum; i++)
		{
			for(int j = 0; j < smallTileWidthNum; j++)
			{
				smallTileInfo[i, j] = new SmallTileInfo();
			}
		}
	}
	
	public float GetWorldMapWidth()
	{
		// The world size is the small-tile count times the tile size, which matches the range the
		// index clamps allow.
		return smallTileWidthNum * smallTileSize;
	}
	
	public float GetWorldMapHeight()
	{
		return smallTileHeightNum * smallTileSize;
	}
	
	public void CreateBlockViewAll()
	{
		// A block view is built for each terrain patch that AnalyseMapInit registered. Patches
		// whose raycast hit nothing are not included.
		foreach(KeyValuePair<int, ClTerrainPatch> item in dicTerrainPatch)
		{
			CreateBlockView(item.Value);
		}
	}
}
