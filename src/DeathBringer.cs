/// <summary>
/// BlackMage subclass whose constructor only sets unitID to C_DEATHBRINGER.
/// </summary>
public class DeathBringer : BlackMage {
	public DeathBringer() {
		unitID = EUnitID.C_DEATHBRINGER;
	}
}
