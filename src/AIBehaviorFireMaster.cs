/// <summary>
/// Fire master behavior: reuses the mage behavior and sets its own type tag.
/// </summary>
public class AIBehaviorFireMaster: AIBehaviorMage
{
	public AIBehaviorFireMaster(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_FIREMASTER;
	}
}
