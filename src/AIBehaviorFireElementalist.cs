/// <summary>
/// Fire elementalist behavior: reuses combat elementalist behavior and sets its own type.
/// </summary>
public class AIBehaviorFireElementalist: AIBehaviorCombatElementalist
{
	public AIBehaviorFireElementalist(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_FIREELEMENTALIST;
	}
}
