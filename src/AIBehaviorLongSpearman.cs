/// <summary>
/// Long spearman behavior: reuses the spearman behavior and sets its own type.
/// </summary>
public class AIBehaviorLongSpearman: AIBehaviorSpearman
{
	public AIBehaviorLongSpearman(BaseUnit owner, float dis): base(owner, dis)
	{
		this.type = EBehaviorType.BT_LONGSPEARMAN;
	}
}
