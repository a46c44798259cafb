/// <summary>
/// DeathBringer subclass whose constructor only sets unitID to C_Rebel_DEATHBRINGER.
/// </summary>
public class DeathBringer_Reb : DeathBringer {
	public DeathBringer_Reb() {
		unitID = EUnitID.C_Rebel_DEATHBRINGER;
	}
}
