/// <summary>
/// SteelKnight subclass whose constructor only sets unitID to C_Rebel_STEELKNIGHT.
/// </summary>
public class SteelKnight_Reb : SteelKnight {
	public SteelKnight_Reb() {
		unitID = EUnitID.C_Rebel_STEELKNIGHT;
	}
}
