/// <summary>
/// Destroyer behavior: reuses the swordsman behavior and sets its own type tag.
/// </summary>
public class AIBehaviorDestroyer: AIBehaviorSwordsman
{
	public AIBehaviorDestroyer(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_DESTROYER;
	}
}
