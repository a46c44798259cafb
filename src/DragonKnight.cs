/*
 * Drives a knight that can fly over units blocking its path. When it is blocked and no living
 * cyclops, colossus or gigantes enemy exists, it leaps into the air. The leap moves to US_FLYING
 * on animation end event 100, and enemies aiming at it lose their target. A blocker that can stop
 * flyers forces US_LANDING, and event 200 ends the flight and resumes the attack on targetUnit. On
 * the ground it attacks the blocker instead. It starts unseen, becomes visible when attacking,
 * landing or fighting a blocker, and dodges non-DOT hits.
 */
using UnityEngine;

public class DragonKnight : AssaultKnight {
	/// <summary>
	/// True from entering US_LEAP until animation end event 100. While it is set, ChangeUnitState
	/// ignores every request.
	/// </summary>
	protected bool bIsLeaping = false;
	/// <summary>
	/// Set on the first leap and not cleared in this class, so PathBlocked starts at most one leap.
	/// </summary>
	protected bool bFlownOnce = false;
	
	public DragonKnight() { unitID = EUnitID.C_DRAGONKNIGHT; }
	
	public override void Awake(){
		base.Awake();
		animation["attack"].wrapMode = WrapMode.Once;
		bUseFlightPathing = true;
		bUseStraightPathing = false;
	}
	
	/// <summary>
	/// The unit starts unseen. Reaching US_BASE_ATTACK, fighting a blocker on the ground, or
	/// landing makes it visible again.
	/// </summary>
	public override void InitUnit()	{
		base.InitUnit();
		bCanBeSeen = false;
	}

	/// <summary>
	/// Attack-wait cycle with a 0.6 s reset. While the sub-behavior is attacking a target,
	/// attackWaitTime counts down. At zero, if the unit is alive and not in victory, it switches to
	/// an attack-move with 30. For example, at 60 fps about 36 frames pass between transitions.
	/// </summary>
	public override void OnUpdate(float deltaTime){
		base.OnUpdate(deltaTime);
		// The death check comes after the base update because that update may have just killed the
		// unit.
		if (unitState == EUnitState.US_DEAD) {
			return;
		}
		if (controller.currentBehavior.currentSubBehavior.type == EBehaviorType.BT_ATTACKTARGET) {
			attackWaitTime -= deltaTime;
			// bPlayRunInIdle is set by AnimEventAnimEnd when the unit idles after an attack.
			if (bPlayRunInIdle) {
				CrossFadeAnim("interval");
			}
			if ((attackWaitTime <= 0.0f) && (unitState != EUnitState.US_VICTORY) && (unitState != EUnitState.US_DEAD) && hitPoints > 0) {
				bPlayRunInIdle = false;
				controller.currentBehavior.DoTransition(new AIBehaviorAttackMove(this, 30));
				attackWaitTime = 0.6f;
			}
		}
	}
	
	/// <summary>
	/// A block with no known blocker is ignored.
	/// </summary>
	public override void PathBlocked()
	{
	}
	
	/// <summary>
	/// Only stores the target and does nothing else.
	/// </summary>
	public override void SetTarget(BaseUnit _targetUnit) {
		targetUnit = _targetUnit;
	}
	
	/// <summary>
	/// Decides between flying over, fighting or landing when blockUnit stands in the way. For
	/// example, with no living air-defense enemy, a blocker that cannot stop flyers, no earlier
	/// leap, and a non-dragon-knight target, the unit leaps. A later block while grounded makes it
	/// attack the blocker.
	/// </summary>
	public override void PathBlocked(BaseUnit blockUnit) {
		bool bAirDefenseUnit = false;
		// Scans for any living enemy of the listed cyclops, colossus or gigantes IDs. Any one of
		// them rules out the leap.
		foreach(BaseUnit Unit in enemies){
			if(Unit.unitID == EUnitID.C_CYCLOPS || Unit.unitID == EUnitID.C_Rebel_CYCLOPS || Unit.unitID == EUnitID.C_COLOSSUS
				|| Unit.unitID == EUnitID.C_Rebel_COLOSSUS || Unit.unitID == EUnitID.C_GIGANTES || Unit.unitID == EUnitID.C_Rebel_GIGANTES
				|| Unit.unitID == EUnitID.C_GIGANTES || Unit.unitID == EUnitID.C_Rebel_GIGANTES){
				if(Unit.unitState != EUnitState.US_DEAD){
					bAirDefenseUnit = true;
					break;
				}
			}
		}

		if(bAirDefenseUnit == false){
			Debug.Log ("I CAN FLY!!!");
		}
		

		// The leap also needs a non-null target that is not a dragon knight of either ID.
		// Otherwise a grounded unit fights the blocker, and a flying one lands only if the blocker
		// can stop flyers.
		if(bAirDefenseUnit == false && !blockUnit.bCanBlockFlying && bFlownOnce == false && targetUnit != null && targetUnit.unitID != EUnitID.C_DRAGONKNIGHT && targetUnit.unitID != EUnitID.C_Rebel_DRAGONKNIGHT) {
			ChangeUnitState(EUnitState.US_LEAP, true);
			bFlownOnce = true;
		} else if (!bIsFlying) {
			bCanBeSeen = true;
			targetUnit = blockUnit;
			controller.currentBehavior.DoTransition(new AIBehaviorAttackTarget(this, blockUnit, attackRange_SCALED));
		} else if(blockUnit.bCanBlockFlying){
			ChangeUnitState(EUnitState.US_LANDING, true);
		}
	}
	
	/// <summary>
	/// Non-DOT damage is dodged when an integer roll from 0 to 99 is at most 100 × dodgeChance,
	/// truncated. For example, dodgeChance 0.09 gives 10 dodging rolls (0–9). A dodge shows the
	/// dodge text and team-side portrait effects, then returns 0. DOT damage always goes to the
	/// base.
	/// </summary>
	public override float TakeDamage(float AD, BaseUnit attacker, EDamageType damageType){
		if( damageType != EDamageType.DT_DOT ) {
			int dodgeNumer = (int)(100 * dodgeChance);
			int randomNumer = Random.Range(0, 100);
			if (randomNumer <= dodgeNumer) {
				battleMain.CreateInGameText(gameObject, UITEXTTYPE.DODGE);
				if (teamType == ETeamType.TT_TEAM1) {
					battleMain.CreateInGameSkill_Left(unitID, SkillID.dodge, SkillTag.defensive);
					battleMain.battleUI.team1PortraitHPMan.ShowEffect(this);
				} else if (teamType == ETeamType.TT_TEAM2) {
					battleMain.CreateInGameSkill_Right(unitID, SkillID.dodge, SkillTag.defensive);
					battleMain.battleUI.team2PortraitHPMan.ShowEffect(this);
				}
				return 0;
			}
		}
		return base.TakeDamage(AD, attacker, damageType);
	}
	
	
	/// <summary>
	/// Applies a state change with the flight states added, subject to several locks checked in
	/// order: the leap lock, then same-state, then a skill animation in progress.
	/// </summary>
	public override void ChangeUnitState(EUnitState eState, bool force)	
	{
		// Locked while the leap-ready animation plays. AnimEventAnimEnd with param 100 releases
		// the lock.
		if (unitState == EUnitState.US_LEAP && bIsLeaping == true) {
			return;
		}
		
		bool bChangeAnim = true;
		// Repeating the current state does nothing, so animations are not restarted.
		if(unitState == eState)
		{
			bChangeAnim = false;
			return;
		}
		
		// A skill animation in progress blocks the change unless the new state is dead, victory or
		// knockback, the unit's class is mage, or it is silenced.
		if(currentSkill.bPlayingAnimation == true &&
			eState != EUnitState.US_DEAD &&
				eState != EUnitState.US_VICTORY  &&
					eState != EUnitState.US_KNOCKBACK
						&& unitClass != EUnitClass.UC_MAGE
						&& bSilenced == false)
		{
			return;
		}
		
		unitState = eState;
		
		// Any pending queued state is discarded once a new state takes effect.
		queuedStateChange = EUnitState.US_INVALID;
		
		if(eState == EUnitState.US_IDLE)
		{
			if (bChangeAnim) {
				CrossFadeAnim("idle");
			}
			isAbleNextAction = true;
			isAttackTarget = false;
			unitCommandState = EUnitCommandState.UCS_NONE;
		}
		else if(eState == EUnitState.US_MOVE)
		{
			if (bChangeAnim) {
				if (currentSkill.SKILLID == ESkillID.SI_SHIELDDASH) {
					CrossFadeAnim(currentSkill.skillAnimString);
				} else {
					CrossFadeAnim("run");
				}
			}
			isAbleNextAction = true;
		}
		else if(eState == EUnitState.US_BASE_ATTACK)
		{
			bCanBeSeen = true;
			// The skill runs only if the previous action allowed a next one.
			if( isAbleNextAction )
			{
				if (bChangeAnim) {
					currentSkill.DoSkill();
				}
			}
		}
		else if(eState == EUnitState.US_DEAD)
		{
			CrossFadeAnim("dead");
			// Death forces hit points to 0 and drops the target, even if damage left them
			// positive.
			hitPoints = 0;
			unitStateTime = 0;
			targetUnit = null;
		}
		else if(eState == EUnitState.US_TURN)
		{
			CrossFadeAnim("turn");
		}
		else if (eState == EUnitState.US_KNOCKBACK) {
			CrossFadeAnim("run");
		}else if(eState == EUnitState.US_LEAP) {
			// Enemies aiming at this unit are told their target is lost as it takes off.
			foreach (BaseUnit enemy in enemies) {
				if(enemy.targetUnit == this) {
					enemy.controller.SendEvent (EEventType.EVT_TARGET_LOST);	
				}
			}
			bIsLeaping = true;
			bIsFlying = true;
			CrossFadeAnim("leap ready");
		}else if(eState == EUnitState.US_FLYING) {
			bIsFlying = true;
			CrossFadeAnim("leap fly");
		}else if(eState == EUnitState.US_LANDING) {
			CrossFadeAnim("leap land");
		}
		else if (eState == EUnitState.US_VICTORY) {
			// Faces the camera, then keeps only the y and w parts of the rotation, so the look-at
			// pitch and roll are dropped.
			transform.LookAt(battleMain.clCamera.transform, Vector3.up);
			Quaternion newQuaterion = transform.localRotation;
			newQuaterion.x = 0f;
			newQuaterion.z = 0f;
			transform.localRotation = newQuaterion;
			animation.Play("victory");
			isAbleNextAction = true;
		}
	}
	
	
	/// <summary>
	/// Handles the end of an animation. Base attacks and turns follow the knight retreat cycle.
	/// Leap and landing use event params: 100 ends the leap lock and enters flight, and 200
	/// finishes the landing.
	/// </summary>
	public override void AnimEventAnimEnd(int param)
	{
		base.AnimEventAnimEnd(param);
		if(unitState == EUnitState.US_BASE_ATTACK)
		{
			bool myDirectionState = true;
			// If any living enemy is a knight, swordsman, defender, spearman or goliath, the unit
			// turns back when it is more than 1.5 from its retreat point and bDoRetreat is set.
			// Otherwise it idles with the interval animation.
			foreach (BaseUnit enemy in enemies) {
				if (enemy.unitClass == EUnitClass.UC_KNIGHT && enemy.unitState != EUnitState.US_DEAD)	{
					myDirectionState = false;
					break;
				}
				if ((enemy.unitClass == EUnitClass.UC_SWORDSMAN || enemy.unitClass == EUnitClass.UC_DEFENDER 
					|| enemy.unitClass == EUnitClass.UC_SPEARMAN) && enemy.unitState != EUnitState.US_DEAD) {
					myDirectionState = false;
					break;
				}
				if (enemy.unitClass == EUnitClass.UC_GOLIATH && enemy.unitState != EUnitState.US_DEAD) {
					myDirectionState = false;
					break;
				}
			}
			if (myDirectionState) {
				bPlayRunInIdle = true;
				ChangeUnitState(EUnitState.US_IDLE, true);
				controller.currentBehavior.DoTransition(new AIBehaviorNone(this, true));
			}
			else if(DistanceToRetreatPoint() > 1.5f && bDoRetreat)
			{
				ChangeUnitState(EUnitState.US_TURN, false);
			}
			else
			{
				bPlayRunInIdle = true;
				ChangeUnitState(EUnitState.US_IDLE, true);
				controller.currentBehavior.DoTransition(new AIBehaviorNone(this, true));
			}
		}
		else if(unitState == EUnitState.US_TURN)
		{
			// A turn ends with a 180° spin and a move of 2 units along x: toward −x for team 2 and
			// +x for team 1.
			transform.Rotate(Vector3.up, 180);
			if(teamType == ETeamType.TT_TEAM2){
					controller.currentBehavior.DoTransition(new AIBehaviorMove(this,transform.position + new Vector3(1,0,0) * -2,0));
			}else if(teamType == ETeamType.TT_TEAM1){
					controller.currentBehavior.DoTransition(new AIBehaviorMove(this,transform.position + new Vector3(1,0,0) * 2,0));
			}
		} else if(unitState == EUnitState.US_LEAP) {
			if(param == 100) {
				bIsLeaping = false;
				ChangeUnitState(EUnitState.US_FLYING, true);
			}
		} else if(unitState == EUnitState.US_LANDING) {
			// Only event 200 completes the landing. Other params leave the unit in US_LANDING.
			if (param == 200){
				if(bCanBeSeen == false){
					bCanBeSeen = true;
				}
				bIsFlying = false;
				// Resumes attacking the stored targetUnit, which PathBlocked may have replaced
				// with the blocker.
				controller.currentBehavior.DoTransition(new AIBehaviorAttackTarget(this, targetUnit, attackRange_SCALED));
			}
		}
	}
}
