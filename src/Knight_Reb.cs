/// <summary>
/// Knight subclass whose constructor only sets unitID to C_Rebel_KNIGHT.
/// </summary>
public class Knight_Reb : Knight {
	public Knight_Reb() {
		unitID = EUnitID.C_Rebel_KNIGHT;
	}
}
