/// <summary>
/// Fire mage behavior: reuses the mage behavior and sets its own type tag.
/// </summary>
public class AIBehaviorFireMage: AIBehaviorMage
{
	public AIBehaviorFireMage(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_FIREMAGE;
	}
}
