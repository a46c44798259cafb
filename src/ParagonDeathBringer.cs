/// <summary>
/// DeathBringer subclass whose constructor only sets unitID to P_DEATHBRINGER.
/// </summary>
public class ParagonDeathBringer : DeathBringer {
	public ParagonDeathBringer() {
		unitID = EUnitID.P_DEATHBRINGER;
	}
}
