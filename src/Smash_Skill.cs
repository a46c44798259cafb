/// <summary>
/// An attack-effect skill that stacks attack speed across consecutive base attacks. The first hit
/// only starts a window of timeBetweenProc seconds. Each later hit inside the window adds
/// addAttackSpeedAmount while attackSpeed is below addCap, and restarts the window. OnUpdate must
/// be called every frame; when the window runs out, it removes everything that was added.
/// </summary>
public class Smash_Skill : SkillBase
{
	private float totalAdded;
	public float timeCounter;
	private bool bStartTimer;
	public float addAttackSpeedAmount = 0.1f;
	public float timeBetweenProc = 2.0f;
	public float addCap = 4.0f;
	
	public Smash_Skill()
	{
	    skillID = ESkillID.SI_SMASH;
	    skillType = ESkillType.ST_ATTACKEFFECT;
	}
	
	public override void AssignEvents()
	{
		skillOwner.BaseAttack_Delegate += Hit;
		timeCounter = timeBetweenProc;
	}
	
	public void OnUpdate(float dTime)
	{
		if (!bStartTimer) {
			return;
		}

		timeCounter -= dTime;
		if (timeCounter <= 0.0f) {
			skillOwner.attackSpeed -= totalAdded;
			totalAdded = 0.0f;
			bStartTimer = false;
		}
	}
	
	public float Hit(BaseUnit targetUnit) 
	{
		if (!bStartTimer) {
			bStartTimer = true;
			timeCounter = timeBetweenProc;
		}else {
			// The cap is checked before adding, so speed can overshoot by one step: 3.95 plus 0.1
			// reaches 4.05.
			if (skillOwner.attackSpeed < addCap) {
				skillOwner.attackSpeed += addAttackSpeedAmount;   
				totalAdded += addAttackSpeedAmount;
			}
			timeCounter = timeBetweenProc;
		}
		return 0.0f;
	}
}
