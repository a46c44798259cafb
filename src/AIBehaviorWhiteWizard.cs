/// <summary>
/// White wizard behavior: reuses the healer behavior and sets its own type.
/// </summary>
public class AIBehaviorWhiteWizard: AIBehaviorHealer
{
	public AIBehaviorWhiteWizard(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_WHITEWIZARD;
	}
}
