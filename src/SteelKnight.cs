/// <summary>
/// Lancer subclass whose constructor only sets unitID to C_STEELKNIGHT.
/// </summary>
public class SteelKnight : Lancer {
	public SteelKnight() {
		unitID = EUnitID.C_STEELKNIGHT;
	}
}
