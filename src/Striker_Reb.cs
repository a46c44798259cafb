/// <summary>
/// Striker subclass whose constructor only sets unitID to C_Rebel_STRIKER.
/// </summary>
public class Striker_Reb : Striker {
	public Striker_Reb() {
		unitID = EUnitID.C_Rebel_STRIKER;
	}
}
