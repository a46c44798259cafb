/// <summary>
/// Lancer subclass whose constructor only sets unitID to C_STRIKER.
/// </summary>
public class Striker : Lancer {
	public Striker() {
		unitID = EUnitID.C_STRIKER;
	}
}
