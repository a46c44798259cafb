/// <summary>
/// Greater healer behavior: reuses the healer behavior and sets its own type.
/// </summary>
public class AIBehaviorGreaterHealer: AIBehaviorHealer
{
	public AIBehaviorGreaterHealer(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_GREATERHEALER;
	}
}
