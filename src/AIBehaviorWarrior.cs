/// <summary>
/// Warrior behavior: reuses the swordsman behavior and sets its own type tag.
/// </summary>
public class AIBehaviorWarrior: AIBehaviorSwordsman
{
	public AIBehaviorWarrior(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_WARRIOR;
	}
}
