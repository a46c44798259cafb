public class AIBehaviorJavelinThrower: AIBehaviorSpearman
{
	public AIBehaviorJavelinThrower(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_JAVELINTHROWER;
	}
}
