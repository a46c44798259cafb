/// <summary>
/// Titan behavior: reuses the Goliath behavior and sets the BT_GOLIATH type tag.
/// </summary>
public class AIBehaviorTitan: AIBehaviorGoliath
{
	public AIBehaviorTitan(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_GOLIATH;
	}
}
