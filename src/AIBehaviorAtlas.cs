/// <summary>
/// Atlas behavior: reuses the Titan behavior and sets its own type tag.
/// </summary>
public class AIBehaviorAtlas: AIBehaviorTitan
{
	public AIBehaviorAtlas(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_ATLAS;
	}
}
