/// <summary>
/// Stomper subtype that sets unitID to P_STOMPER; the earthquake switching is inherited.
/// </summary>
public class ParagonStomper : Stomper
{
	private SkillBase earthquake_Skill;

	public ParagonStomper()
	{
		unitID = EUnitID.P_STOMPER;
	}
}
