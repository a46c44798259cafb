/// <summary>
/// Steel knight behavior: reuses the lancer behavior and sets its own type.
/// </summary>
public class AIBehaviorSteelKnight: AIBehaviorLancer
{
	public AIBehaviorSteelKnight(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_STEELKNIGHT;
	}
}
