using UnityEngine;

public class ClAIStateSkill: AIState
{
	public ClAIStateSkill(BaseUnit owner, BaseUnit target): base(owner)
	{
		this.target = target;
	}
	
	private BaseUnit target;
	
	public override void OnEnterState()
	{
		// A null target is allowed, and then the owner's existing target is kept.
		if (this.target != null)
		{
			this.owner.isAttackTarget = true;
			this.owner.targetID = this.target.ID;
			this.owner.targetUnit = this.target;
		}
		this.owner.ChangeUnitState(EUnitState.US_SKILL, false);
	}
	
	public override void OnExitState()
	{
		// Only the flag is cleared; the target fields stay set.
		this.owner.isAttackTarget = false;
	}
	
	public override string GetDescription()
	{
		return "Skill";
	}
}
