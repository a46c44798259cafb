/// <summary>
/// Guardian and water elementalist behaviors: each reuses its base class unchanged and sets its own
/// type tag, with water building on guardian.
/// </summary>
public class AIBehaviorGuardianElementalist: AIBehaviorElementalist
{
	public AIBehaviorGuardianElementalist(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_GUARDIANELEMENTALIST;
	}
}
public class AIBehaviorWaterElementalist: AIBehaviorGuardianElementalist
{
	public AIBehaviorWaterElementalist(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_WATERELEMENTALIST;
	}
}
