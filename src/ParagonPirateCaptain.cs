/// <summary>
/// PirateCaptain subclass whose constructor only sets unitID to P_PIRATECAPTAIN.
/// </summary>
public class ParagonPirateCaptain : PirateCaptain {
	public ParagonPirateCaptain() {
		unitID = EUnitID.P_PIRATECAPTAIN;
	}
}
