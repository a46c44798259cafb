/// <summary>
/// Lancer behavior: reuses the knight behavior and sets its own type tag.
/// </summary>
public class AIBehaviorLancer: AIBehaviorKnight
{
	public AIBehaviorLancer(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_LANCEER;
	}
}
