/// <summary>
/// Silencer subclass whose constructor only sets unitID to C_Rebel_SILENCER.
/// </summary>
public class Silencer_Reb : Silencer {
	public Silencer_Reb() {
		unitID = EUnitID.C_Rebel_SILENCER;
	}
}
