/// <summary>
/// Shadow behavior: reuses the rogue behavior and sets its own type tag.
/// </summary>
public class AIBehaviorShadow: AIBehaviorRogue
{
	public AIBehaviorShadow(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_SHADOW;
	}
}
