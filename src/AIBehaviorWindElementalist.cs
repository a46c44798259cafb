/// <summary>
/// Wind elementalist behavior: reuses combat elementalist behavior and sets its own type.
/// </summary>
public class AIBehaviorWindElementalist: AIBehaviorCombatElementalist
{
	public AIBehaviorWindElementalist(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_WINDELEMENTALIST;
	}
}
