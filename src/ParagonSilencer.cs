/// <summary>
/// Silencer subclass whose constructor only sets unitID to P_SILENCER.
/// </summary>
public class ParagonSilencer : Silencer {
	public ParagonSilencer() {
		unitID = EUnitID.P_SILENCER;
	}
}
