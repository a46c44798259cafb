/// <summary>
/// Cyclops behavior: reuses the Goliath behavior and sets its own type tag.
/// </summary>
public class AIBehaviorCyclops: AIBehaviorGoliath
{
	public AIBehaviorCyclops(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_CYCLOPS;
	}
}
