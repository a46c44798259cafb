/// <summary>
/// Lancer subclass whose constructor only sets unitID to C_Rebel_LANCEER.
/// </summary>
public class Lancer_Reb : Lancer {
	public Lancer_Reb() {
		unitID = EUnitID.C_Rebel_LANCEER;
	}
}
