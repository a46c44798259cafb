/// <summary>
/// Pirate behavior: reuses the rogue behavior and sets its own type tag.
/// </summary>
public class AIBehaviorPirate: AIBehaviorRogue
{
	public AIBehaviorPirate(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_PIRATE;
	}
}
