/// <summary>
/// Assassin subclass whose constructor only sets unitID to P_ASSASSIN.
/// </summary>
public class ParagonAssassin : Assassin {
	public ParagonAssassin() {
		unitID = EUnitID.P_ASSASSIN;
	}
}
