/// <summary>
/// Demolisher behavior: reuses the Destroyer behavior and sets its own type tag.
/// </summary>
public class AIBehaviorDemolisher: AIBehaviorDestroyer
{
	public AIBehaviorDemolisher(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_DEMOLISHER;
	}
}
