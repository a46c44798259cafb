/*
 * Implements the melee knight: a dodge chance tied to moveSpeed, an attack-wait cycle that sends
 * the unit into an attack-move, and a hit-and-retreat loop driven by animation end events. After a
 * base attack, the knight idles unless a living knight, swordsman, defender, spearman or goliath
 * enemy remains. In that case it turns, walks 2 units back along x, and the cycle repeats.
 * DragonKnight and basher IDs skip the shared cycle here.
 */
using UnityEngine;

public class Knight : MobileUnit {
	
	/// <summary>
	/// Used by TakeDamage and reassigned from moveSpeed on every OnUpdate, so outside writes last
	/// only until the next frame.
	/// </summary>
	public float dodgeChance = 0;
	/// <summary>
	/// Must be assigned before DistanceToRetreatPoint is called.
	/// </summary>
	[System.NonSerialized] public GameObject retreatPoint;
	/// <summary>
	/// When set, OnUpdate crossfades to the interval animation while the unit is attacking a
	/// target.
	/// </summary>
	[System.NonSerialized] public bool bPlayRunInIdle;
	/// <summary>
	/// Seconds left before the next forced attack-move. It is reset to 0.7 each time it fires.
	/// </summary>
	protected float attackWaitTime = 1.0f;
	public bool bDoRetreat = true;
	
	public Knight()	
	{
		unitID = EUnitID.C_KNIGHT;
		unitClass = EUnitClass.UC_KNIGHT;
		spawnClass = unitClass;
	}
	
	public override void Awake(){
		base.Awake();
		animation["attack"].wrapMode = WrapMode.Once;
		dodgeChance = 0.06f * moveSpeed;
	}
	
	public override void OnUpdate(float deltaTime){
		base.OnUpdate(deltaTime);
		
		if(unitState == EUnitState.US_BASE_ATTACK) {
			// Attacking or playing the interval animation halves the chance. For example,
			// moveSpeed 2 gives 0.06 instead of 0.12.
			dodgeChance  = 0.03f * moveSpeed;
		}
		else if (animation.IsPlaying("interval")) {
			dodgeChance = 0.03f * moveSpeed;
		}
		else {
			dodgeChance = 0.06f * moveSpeed;
		}
		// DragonKnight IDs skip this block, and DragonKnight runs its own copy with a 0.6 s reset.
		if (unitID == EUnitID.C_DRAGONKNIGHT || unitID == EUnitID.C_Rebel_DRAGONKNIGHT) {
		}
		else{
		
			// Checked after the base update, which may have changed the state.
			if (unitState == EUnitState.US_DEAD) {
				return;
			}
			if (controller.currentBehavior.currentSubBehavior.type == EBehaviorType.BT_ATTACKTARGET) {
				attackWaitTime -= deltaTime;
				if (bPlayRunInIdle) {
					CrossFadeAnim("interval");
				}
				if ((attackWaitTime <= 0.0f) && (unitState != EUnitState.US_VICTORY) && (unitState != EUnitState.US_DEAD) && hitPoints > 0) {
					bPlayRunInIdle = false;
					controller.currentBehavior.DoTransition(new AIBehaviorAttackMove(this, 30f));
					attackWaitTime = 0.7f;
				}
			}
		}
		
	}
	
	/// <summary>
	/// Example: with moveSpeed 2 while not attacking, dodgeChance is 0.12 and dodgeNumer is 12, so
	/// rolls 0–12 dodge, 13 in 100. Because the test is &lt;=, dodgeNumer 0 still dodges on a roll
	/// of 0.
	/// </summary>
	public override float TakeDamage(float AD, BaseUnit attacker, EDamageType damageType)	{
		if( damageType != EDamageType.DT_DOT ) {
			int dodgeNumer = (int)(100 * dodgeChance);
			int randomNumer = Random.Range(0, 100);
			if (randomNumer <= dodgeNumer) {
				// succeed dodging
				battleMain.CreateInGameText(
					gameObject,
					UITEXTTYPE.DODGE);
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
		return  base.TakeDamage (AD, attacker, damageType);
	}
	
	
	public override void AnimEventAnimEnd(int param) {
		base.AnimEventAnimEnd(param);
		// DragonKnight and basher IDs get only the base handling from this override.
		if (unitID == EUnitID.C_DRAGONKNIGHT || unitID == EUnitID.C_Rebel_DRAGONKNIGHT ||
			unitID == EUnitID.C_BASHER || unitID == EUnitID.C_Rebel_BASHER || unitID == EUnitID.P_BASHER) {
		}
		else{
			if(unitState == EUnitState.US_BASE_ATTACK) {
				bool myDirectionState = true;
				foreach (BaseUnit enemy in enemies) {
					
					if (enemy.unitClass == EUnitClass.UC_KNIGHT && enemy.unitState != EUnitState.US_DEAD)	{
						myDirectionState = false;
						break;
					}
					if ((enemy.unitClass == EUnitClass.UC_SWORDSMAN  || enemy.unitClass == EUnitClass.UC_DEFENDER
						|| enemy.unitClass == EUnitClass.UC_SPEARMAN)  && enemy.unitState != EUnitState.US_DEAD) {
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
				else if(DistanceToRetreatPoint() > 1.5f && bDoRetreat) {
					ChangeUnitState(EUnitState.US_TURN, false);
					if(unitID == EUnitID.C_ASSAULTKNIGHT || unitID == EUnitID.C_DRAGONKNIGHT ||
						unitID == EUnitID.C_BASHER || unitID == EUnitID.P_BASHER) {
						// The listed IDs gain 1 dodgeChance when the turn starts and lose it when
						// the turn ends. OnUpdate also reassigns the value each frame.
						dodgeChance ++;
					}
				} else	{
					bPlayRunInIdle = true;
					ChangeUnitState(EUnitState.US_IDLE, true);
					controller.currentBehavior.DoTransition(new AIBehaviorNone(this, true));
				}
			} else if(unitState == EUnitState.US_TURN)	{
				// The spin makes the unit face back before it moves 2 units along x: toward −x for
				// team 2 and +x for team 1.
				transform.Rotate(Vector3.up, 180);
				if(unitID == EUnitID.C_ASSAULTKNIGHT || unitID == EUnitID.C_DRAGONKNIGHT ||
					unitID == EUnitID.C_BASHER || unitID == EUnitID.P_BASHER ) {
					dodgeChance --;
				}
				if(teamType == ETeamType.TT_TEAM2){
					controller.currentBehavior.DoTransition(new AIBehaviorMove(this,transform.position + new Vector3(1,0,0) * -2, 0));
				}else if(teamType == ETeamType.TT_TEAM1){
					controller.currentBehavior.DoTransition(new AIBehaviorMove(this,transform.position + new Vector3(1,0,0) * 2, 0));
				}
			}
		}
	}
	
	/// <summary>
	/// Passes this unit's position and the retreat point's position through
	/// battleMain.ProjectPointOnLine, with the origin and the x axis, and returns the distance
	/// between the results. AnimEventAnimEnd compares this distance with 1.5.
	/// </summary>
	protected float DistanceToRetreatPoint()
	{
		Vector3 v1 =  battleMain.ProjectPointOnLine (new Vector3 (0.0f, 0.0f, 0.0f), new Vector3 (1.0f, 0.0f, 0.0f),  transform.position);
		Vector3 v2 =  battleMain.ProjectPointOnLine (new Vector3 (0.0f, 0.0f, 0.0f), new Vector3 (1.0f, 0.0f, 0.0f),  retreatPoint.transform.position);
		return (v1 - v2).magnitude;
	}
}
