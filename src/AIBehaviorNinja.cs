/// <summary>
/// Ninja behavior: reuses the Shadow behavior and sets its own type tag.
/// </summary>
public class AIBehaviorNinja: AIBehaviorShadow
{
	public AIBehaviorNinja(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_NINJA;
	}
}
