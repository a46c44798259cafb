/*
 * Knight-class AssaultKnight that either stops or turns back toward its retreat point after each
 * base attack. When an attack animation ends, it idles if no living knight, swordsman, defender,
 * spearman or goliath enemy remains, and also if no retreat is due. Otherwise it enters the turn
 * state: an attack landing in that state knocks the target back, and the end of its animation
 * rotates the unit and sends it two units along x.
 */
using UnityEngine;

public class Basher : AssaultKnight
{
	public Basher()
	{
		unitID = EUnitID.C_BASHER;
		unitClass = EUnitClass.UC_KNIGHT;
		spawnClass = unitClass;
	}

	public override void AnimEventBaseAttack(int param)
	{
		base.AnimEventBaseAttack(param);
		if (unitState == EUnitState.US_TURN)
		{
			// The knockback applies only in the turn state, with a distance of 3.
			targetUnit.Knockback(3f);
		}
	}

	public override void AnimEventAnimEnd(int param)
	{
		base.AnimEventAnimEnd(param);
		if (unitState == EUnitState.US_BASE_ATTACK)
		{
			bool flag = true;
			foreach (BaseUnit enemy in enemies)
			{
				if (enemy.unitClass == EUnitClass.UC_KNIGHT && enemy.unitState != EUnitState.US_DEAD)
				{
					flag = false;
					break;
				}
				if ((enemy.unitClass == EUnitClass.UC_SWORDSMAN || enemy.unitClass == EUnitClass.UC_DEFENDER || enemy.unitClass == EUnitClass.UC_SPEARMAN) && enemy.unitState != EUnitState.US_DEAD)
				{
					flag = false;
					break;
				}
				if (enemy.unitClass == EUnitClass.UC_GOLIATH && enemy.unitState != EUnitState.US_DEAD)
				{
					flag = false;
					break;
				}
			}
			if (flag)
			{
				bPlayRunInIdle = true;
				ChangeUnitState(EUnitState.US_IDLE, true);
				controller.currentBehavior.DoTransition(new AIBehaviorNone(this, true));
			}
			else if ((DistanceToRetreatPoint() > 1.5f && bDoRetreat) ? true : false)
			{
				// A retreat turn needs both bDoRetreat and a distance of more than 1.5 from the
				// retreat point.
				ChangeUnitState(EUnitState.US_TURN, false);
			}
			else
			{
				bPlayRunInIdle = true;
				ChangeUnitState(EUnitState.US_IDLE, true);
				controller.currentBehavior.DoTransition(new AIBehaviorNone(this, true));
			}
		}
		else if (unitState == EUnitState.US_TURN)
		{
			base.transform.Rotate(Vector3.up, 180f);
			if (teamType == ETeamType.TT_TEAM2)
			{
				// Team 2 heads toward negative x, so from x=10 its goal is x=8; team 1 below heads
				// to x=12.
				controller.currentBehavior.DoTransition(new AIBehaviorMove(this, base.transform.position + new Vector3(1f, 0f, 0f) * -2f, 0f));
			}
			else if (teamType == ETeamType.TT_TEAM1)
			{
				controller.currentBehavior.DoTransition(new AIBehaviorMove(this, base.transform.position + new Vector3(1f, 0f, 0f) * 2f, 0f));
			}
		}
	}
}
