/// <summary>
/// Black mage behavior: reuses the mage behavior and sets its own type.
/// </summary>
public class AIBehaviorBlackMage: AIBehaviorMage
{
	public AIBehaviorBlackMage(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_BLACKMAGE;
	}
}
