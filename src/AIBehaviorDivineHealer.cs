/// <summary>
/// Divine healer behavior: reuses the healer behavior and sets its own type.
/// </summary>
public class AIBehaviorDivineHealer: AIBehaviorHealer
{
	public AIBehaviorDivineHealer(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_DIVINEHEALER;
	}
}
