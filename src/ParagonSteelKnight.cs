/// <summary>
/// SteelKnight subclass whose constructor only sets unitID to P_STEELKNIGHT.
/// </summary>
public class ParagonSteelKnight : SteelKnight {
	public ParagonSteelKnight() {
		unitID = EUnitID.P_STEELKNIGHT;
	}
}
