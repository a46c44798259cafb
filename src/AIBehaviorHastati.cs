/// <summary>
/// Hastati behavior: reuses the javelin thrower behavior and sets its own type.
/// </summary>
public class AIBehaviorHastati: AIBehaviorJavelinThrower
{
	public AIBehaviorHastati(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_HASTATI;
	}
}
