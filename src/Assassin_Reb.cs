/// <summary>
/// Assassin subclass whose constructor only sets unitID to C_Rebel_ASSASSIN.
/// </summary>
public class Assassin_Reb : Assassin {
	public Assassin_Reb() {
		unitID = EUnitID.C_Rebel_ASSASSIN;
	}
}
