/// <summary>
/// Knight subclass whose constructor only sets unitID to C_LANCER.
/// </summary>
public class Lancer : Knight {
	public Lancer() {
		unitID = EUnitID.C_LANCER;
	}
}
