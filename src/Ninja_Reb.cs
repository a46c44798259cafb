/// <summary>
/// Ninja subclass whose constructor only sets unitID to C_Rebel_NINJA.
/// </summary>
public class Ninja_Reb : Ninja {
	public Ninja_Reb() {
		unitID = EUnitID.C_Rebel_NINJA;
	}
}
